/*
 * Holds two public string fields, each initialised to empty text.
 */
namespace Privitia
{
    public class string_lenght_2
    {
        public string Text;

        public string stic;

        public string_lenght_2()
        {
            // Empty rather than null until a caller reassigns them.
            Text = "";
            stic = "";
        }
    }
}
