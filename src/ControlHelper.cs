using System;
using System.Collections;
using System.IO.Ports;
using System.Windows;
using System.Windows.Threading;

namespace Privitia
{
    // proxy: Close, timer Stop/Start, port Close, Items.Clear, UpdateLayout
    public static class ControlHelper
    {
        public static readonly Action<object> Instance1 = o => ((Window)o).Close();
        public static readonly Action<object> Instance2 = o => ((DispatcherTimer)o).Stop();
        public static readonly Action<object> Instance3 = o => ((DispatcherTimer)o).Start();
        public static readonly Action<object> Instance4 = o => ((SerialPort)o).Close();
        public static readonly Action<object> Instance9 = o => ((IList)o).Clear();
        public static readonly Action<object> Instance17 = o => ((UIElement)o).UpdateLayout();
        public static readonly Action<object> Instance18 = o => ((Window)o).Close();

        public static void b8(object target, Action<object> op) => op(target);

        public static void Invoke(object target, Action<object> op) => op(target);

        public static void Apply(object target, Action<object> op) => op(target);

        public static void Clear(object target, Action<object> op) => op(target);

        public static void ClosePopup(object target, Action<object> op) => op(target);
    }
}
