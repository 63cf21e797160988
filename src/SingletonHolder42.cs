using System;

namespace Privitia
{
    // obfuscator proxy: DateTime ToString
    internal static class SingletonHolder42
    {
        internal static readonly Func<object, string> Instance1 = value => value.ToString();

        internal static string Format<T>(ref T value, Func<object, string> selector) => selector(value);
    }
}
