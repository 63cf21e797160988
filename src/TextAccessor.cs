using System;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    // proxy: reads a text (ComboBox.Text, FileName, Tag) or changes a string's case
    public static class TextAccessor
    {
        public static readonly Func<object, string> Instance3 = o => ((ComboBox)o).Text;
        public static readonly Func<object, string> Instance4 = o => ((string)o).ToUpper();
        public static readonly Func<object, string> Instance6 = o => ((System.Windows.Forms.FileDialog)o).FileName;
        public static readonly Func<object, string> Instance8 = o => Convert.ToString(((FrameworkElement)o).Tag);
        public static readonly Func<object, string> Instance12 = o => ((string)o).ToLower();

        public static string Get(object source, Func<object, string> op) => op(source);

        public static string Apply(string source, Func<object, string> op) => op(source);
    }
}
