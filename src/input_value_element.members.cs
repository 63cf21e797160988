using System.Windows;

namespace Privitia
{
    /// <summary>
    /// Members that the input_value_element pieces call and no piece holds.
    /// </summary>
    public partial class input_value_element : Window
    {
        // string table
        internal static object GetResource(int id) => ResourceStrings.ResourceStrings.GetString(id);
    }
}
