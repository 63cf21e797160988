using System;
using System.Windows;

namespace Privitia
{
    // proxy: MessageBox.Show(text, caption)
    public static class ErrorReporter
    {
        public static readonly Func<string, string, MessageBoxResult> Default = (text, caption) => MessageBox.Show(text, caption);

        public static MessageBoxResult Report(string text, string caption, Func<string, string, MessageBoxResult> op) => op(text, caption);
    }
}
