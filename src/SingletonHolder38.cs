using System;

namespace Privitia
{
    // obfuscator proxy: string.Concat of two
    internal static class SingletonHolder38
    {
        internal static readonly Func<string, string, string> Instance1 = (a, b) => string.Concat(a, b);

        internal static string Invoke(string a, string b, Func<string, string, string> selector) => selector(a, b);
        internal static string b8(string a, string b, Func<string, string, string> selector) => selector(a, b);
        internal static string Concat(string a, string b, Func<string, string, string> selector) => selector(a, b);
    }
}
