using System;

namespace Privitia
{
    // obfuscator proxy: Convert.ToInt32
    internal static class SingletonHolder33
    {
        internal static readonly Func<object, int> Instance1 = value => Convert.ToInt32(value);

        internal static int Invoke(object value, Func<object, int> selector) => selector(value);
        internal static int Get(object value, Func<object, int> selector) => selector(value);
        internal static int b8(object value, Func<object, int> selector) => selector(value);
    }
}
