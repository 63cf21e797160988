using System;
using System.Windows.Input;

namespace Privitia
{
    // proxy: Keyboard.ClearFocus() (the status page boxes give up focus before a page is added)
    public static class BusyIndicator
    {
        public static readonly Action hlO = () => Keyboard.ClearFocus();

        public static void b8(Action op) => op();
    }
}
