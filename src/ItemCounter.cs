using System;
using System.IO.Ports;
using System.Windows.Controls.Primitives;

namespace Privitia
{
    // obfuscator proxy: string Length, SelectedIndex, serial BytesToRead
    internal static class ItemCounter
    {
        internal static readonly Func<object, int> Instance1 = target => ((string)target).Length;
        internal static readonly Func<object, int> Instance2 = target => ((SerialPort)target).BytesToRead;
        internal static readonly Func<object, int> Instance4 = target => ((Selector)target).SelectedIndex;
        internal static readonly Func<object, int> Instance6 = target => ((SerialPort)target).BytesToRead;

        internal static int ReadSignal(object target, Func<object, int> selector) => selector(target);
    }
}
