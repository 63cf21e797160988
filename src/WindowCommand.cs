using System;
using System.Windows;

namespace Privitia
{
    // proxy: Window.ShowDialog()
    public static class WindowCommand
    {
        public static readonly Func<Window, bool?> ObjectKey = window => window.ShowDialog();

        public static bool? Register(Window window, Func<Window, bool?> op) => op(window);
    }
}
