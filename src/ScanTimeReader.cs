using System;

namespace Privitia
{
    // obfuscator proxy: Convert.ToDouble
    internal static class ScanTimeReader
    {
        internal static readonly Func<object, double> Default = value => Convert.ToDouble(value);

        internal static double Read(object value, Func<object, double> selector) => selector(value);
    }
}
