using System;

namespace Privitia
{
    // obfuscator proxy: error code ToString
    internal static class ErrorCodeFormatter
    {
        internal static readonly Func<object, string> Default = value => value.ToString();

        internal static string Format<T>(ref T value, Func<object, string> selector) => selector(value);
    }
}
