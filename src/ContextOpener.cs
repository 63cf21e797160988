using System;
using System.Windows;

namespace Privitia
{
    // proxy: window.Owner = owner
    public static class ContextOpener
    {
        public static readonly Action<Window, Window> Instance = (window, owner) => window.Owner = owner;

        public static void Invoke(Window window, Window owner, Action<Window, Window> op) => op(window, owner);
    }
}
