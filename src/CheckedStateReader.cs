using System;
using System.IO.Ports;
using System.Windows;

namespace Privitia
{
    // proxy: UIElement.IsKeyboardFocusWithin (an editable ComboBox has it while its text box has the focus) / SerialPort.IsOpen
    public static class CheckedStateReader
    {
        public static readonly Func<object, bool> Instance = o => ((UIElement)o).IsKeyboardFocusWithin;
        public static readonly Func<object, bool> ReadySignal = o => ((SerialPort)o).IsOpen;

        public static bool IsReady(object source, Func<object, bool> op) => op(source);
    }
}
