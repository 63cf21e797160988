using System;

namespace Privitia
{
    // obfuscator proxy: Substring
    internal static class StringSlicer
    {
        internal static readonly Func<string, int, int, string> Instance = (text, start, length) => text.Substring(start, length);
        internal static readonly Func<string, int, int, string> l5 = (text, start, length) => text.Substring(start, length);

        internal static string Slice(string text, int start, int length, Func<string, int, int, string> selector) => selector(text, start, length);
        internal static string b8(string text, int start, int length, Func<string, int, int, string> selector) => selector(text, start, length);
    }
}
