using System;

namespace Privitia
{
    // obfuscator proxy: int ToString
    internal static class IntFormatter
    {
        internal static readonly Func<object, string> Instance = value => value.ToString();
        internal static readonly Func<object, string> o8C = value => value.ToString();

        internal static string Format<T>(ref T value, Func<object, string> selector) => selector(value);
        internal static string b8<T>(ref T value, Func<object, string> selector) => selector(value);
    }
}
