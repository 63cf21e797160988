using System;

namespace Privitia
{
    // obfuscator proxy: string.Concat of two objects
    internal static class ContentFormatter
    {
        internal static readonly Func<object, object, string> FormatOptions = (a, b) => string.Concat(a, b);

        internal static string Format(object a, object b, Func<object, object, string> selector) => selector(a, b);
    }
}
