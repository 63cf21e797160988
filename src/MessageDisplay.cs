using System;
using System.Windows;

namespace Privitia
{
    // proxy: MessageBox.Show(text)
    public static class MessageDisplay
    {
        public static readonly Func<string, MessageBoxResult> Default = text => MessageBox.Show(text);
        public static readonly Func<string, MessageBoxResult> lX = text => MessageBox.Show(text);

        public static MessageBoxResult Show(string text, Func<string, MessageBoxResult> op) => op(text);

        public static MessageBoxResult b8(string text, Func<string, MessageBoxResult> op) => op(text);
    }
}
