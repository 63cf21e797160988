using System;
using System.Windows.Input;

namespace Privitia
{
    // proxy: Mouse.OverrideCursor = cursor
    public static class StatusReporter
    {
        public static readonly Action<Cursor> Instance1 = cursor => Mouse.OverrideCursor = cursor;
        public static readonly Action<Cursor> ukN = cursor => Mouse.OverrideCursor = cursor;

        public static void Report(Cursor cursor, Action<Cursor> op) => op(cursor);

        public static void b8(Cursor cursor, Action<Cursor> op) => op(cursor);
    }
}
