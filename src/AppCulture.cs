using System.Globalization;
using System.Windows.Forms;

namespace Privitia
{
    // message box options of the current UI culture (right-to-left for Persian/Arabic)
    public static class AppCulture
    {
        public static MessageBoxOptions CurrentMessageBoxStyle
        {
            get
            {
                if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
                {
                    return MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign;
                }
                return 0;
            }
        }
    }
}
