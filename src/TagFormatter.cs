using System;

namespace Privitia
{
    // obfuscator proxy: string.Concat of two
    internal static class TagFormatter
    {
        internal static readonly Func<string, string, string> Instance1 = (a, b) => string.Concat(a, b);

        internal static string Format(string a, string b, Func<string, string, string> selector) => selector(a, b);
        internal static string Join(string a, string b, Func<string, string, string> selector) => selector(a, b);
        internal static string Combine(string a, string b, Func<string, string, string> selector) => selector(a, b);
        internal static string b8(string a, string b, Func<string, string, string> selector) => selector(a, b);
    }
}
