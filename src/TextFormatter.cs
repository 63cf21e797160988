using System;

namespace Privitia
{
    // obfuscator proxy: string.Concat of three
    internal static class TextFormatter
    {
        internal static readonly Func<string, string, string, string> Instance = (a, b, c) => string.Concat(a, b, c);
        internal static readonly Func<string, string, string, string> vQ4 = (a, b, c) => string.Concat(a, b, c);

        internal static string Concat(string a, string b, string c, Func<string, string, string, string> selector) => selector(a, b, c);
        internal static string b8(string a, string b, string c, Func<string, string, string, string> selector) => selector(a, b, c);
    }
}
