using System;

namespace Privitia
{
    // obfuscator proxy: string.Concat of three objects
    internal static class ObjectFormatter
    {
        internal static readonly Func<object, object, object, string> Instance = (a, b, c) => string.Concat(a, b, c);

        internal static string Format(object a, object b, object c, Func<object, object, object, string> selector) => selector(a, b, c);
    }
}
