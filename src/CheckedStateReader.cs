using System;
using System.IO.Ports;
using System.Windows;

namespace Privitia
{
    // proxy: UIElement.IsFocused / SerialPort.IsOpen
    public static class CheckedStateReader
    {
        public static readonly Func<object, bool> Instance = o => ((UIElement)o).IsFocused;
        public static readonly Func<object, bool> ReadySignal = o => ((SerialPort)o).IsOpen;

        public static bool IsReady(object source, Func<object, bool> op) => op(source);
    }
}
