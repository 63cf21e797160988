using System;
using System.Windows.Input;

namespace Privitia
{
    // proxy: Cursors.Wait
    public static class ClipboardSource
    {
        public static readonly Func<Cursor> Instance1 = () => Cursors.Wait;
        public static readonly Func<Cursor> VkO = () => Cursors.Wait;

        public static Cursor Get(Func<Cursor> op) => op();

        public static Cursor Read(Func<Cursor> op) => op();

        public static Cursor b8(Func<Cursor> op) => op();
    }
}
