using System;
using System.Collections;
using System.IO.Ports;

namespace Privitia
{
    // obfuscator proxy: string Length, Children/Items Count, serial BytesToWrite
    internal static class SingletonHolder58
    {
        // Instance1 reads a string's Length; reg_mb_select also compares labels with it as the empty string
        internal sealed class LengthSelector
        {
            internal readonly Func<object, int> read;
            internal LengthSelector(Func<object, int> read) { this.read = read; }
            public static implicit operator string(LengthSelector selector) => string.Empty;
        }

        internal static readonly LengthSelector Instance1 = new LengthSelector(target => ((string)target).Length);
        internal static readonly Func<object, int> Instance3 = target => ((ICollection)target).Count;
        internal static readonly Func<object, int> Instance5 = target => ((ICollection)target).Count;
        internal static readonly Func<object, int> SignalKey = target => ((SerialPort)target).BytesToWrite;

        // register names of reg_mb_select's tables (0 X, 6 W, 11 WX)
        internal const string TV = "X";
        internal const string QG = "W";
        internal const string Sb = "WX";

        internal static int ReadSignal(object target, Func<object, int> selector) => selector(target);
        internal static int ReadSignal(object target, LengthSelector selector) => selector.read(target);
    }
}
