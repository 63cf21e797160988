using System;
using System.Windows;

namespace Privitia
{
    // proxy: MessageBox.Show(text)
    public static class StatusLogger
    {
        public static readonly Func<string, MessageBoxResult> Default = text => MessageBox.Show(text);
        public static readonly Func<string, MessageBoxResult> UI = text => MessageBox.Show(text);

        public static MessageBoxResult Log(string text, Func<string, MessageBoxResult> op) => op(text);

        public static MessageBoxResult b8(string text, Func<string, MessageBoxResult> op) => op(text);
    }
}
