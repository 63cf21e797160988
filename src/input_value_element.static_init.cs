/*
 * Sets the static input_kebord field to an empty string and select_input_fun_history to 2 before
 * first use of the window type.
 */
using System.Windows;
using System.Windows.Controls;



namespace Privitia
{
    /// <summary>
    /// input_value_element.xaml 的互動邏輯
    /// </summary>
    public partial class input_value_element : Window
    {
        static input_value_element()
        {
            input_kebord = "";
            select_input_fun_history = 2;

        }
    }
}
