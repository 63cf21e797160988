using System.Windows;

namespace Privitia
{
    public static class Functions
    {
        // owner of a child window
        public static void ciq(Window window, Window owner)
        {
            window.Owner = owner;
        }

        // child window takes the owner's icon
        public static void set_ico(Window window, Window owner)
        {
            window.Icon = owner.Icon;
        }

        // opens the window modally; callers read its results afterwards
        public static bool? siclick(Window window)
        {
            return window.ShowDialog();
        }
    }
}
