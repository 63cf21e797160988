using System;
using System.Windows;

namespace Privitia
{
    // proxy: window.Owner = owner
    public static class DialogOpener
    {
        public static readonly Action<Window, Window> Default = (window, owner) => window.Owner = owner;
        public static readonly Action<Window, Window> Owner = (window, owner) => window.Owner = owner;
        public static readonly Action<Window, Window> Instance = (window, owner) => window.Owner = owner;

        public static void Open(Window window, Window owner, Action<Window, Window> op) => op(window, owner);
    }
}
