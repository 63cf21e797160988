using System;

namespace Privitia
{
    // obfuscator proxy: string.Concat of four
    internal static class StringFormatter
    {
        internal static readonly Func<string, string, string, string, string> Default = (a, b, c, d) => string.Concat(a, b, c, d);
        internal static readonly Func<string, string, string, string, string> Handler = (a, b, c, d) => string.Concat(a, b, c, d);
        internal static readonly Func<string, string, string, string, string> JQg = (a, b, c, d) => string.Concat(a, b, c, d);

        internal static string Format(string a, string b, string c, string d, Func<string, string, string, string, string> selector) => selector(a, b, c, d);
        internal static string b8(string a, string b, string c, string d, Func<string, string, string, string, string> selector) => selector(a, b, c, d);
    }
}
