using System;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    // proxy: Window.Title, ComboBox.Text and the file dialog's Filter, InitialDirectory, FileName, DefaultExt
    public static class ItemTextSetter
    {
        public static readonly Action<object, string> Instance3 = (target, text) => ((Window)target).Title = text;
        public static readonly Action<object, string> Instance4 = (target, text) => ((System.Windows.Forms.FileDialog)target).Filter = text;
        public static readonly Action<object, string> Instance5 = (target, text) => ((ComboBox)target).Text = text;
        public static readonly Action<object, string> Instance9 = (target, text) => ((System.Windows.Forms.FileDialog)target).InitialDirectory = text;
        public static readonly Action<object, string> Instance10 = (target, text) => ((System.Windows.Forms.FileDialog)target).FileName = text;
        public static readonly Action<object, string> Instance11 = (target, text) => ((System.Windows.Forms.FileDialog)target).DefaultExt = text;

        public static void Set(object target, string text, Action<object, string> op) => op(target, text);
    }
}
