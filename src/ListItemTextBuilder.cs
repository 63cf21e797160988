using System;

namespace Privitia
{
    // obfuscator proxy: string.Concat of three
    internal static class ListItemTextBuilder
    {
        internal static readonly Func<string, string, string, string> Handler = (a, b, c) => string.Concat(a, b, c);
        internal static readonly Func<string, string, string, string> Default = (a, b, c) => string.Concat(a, b, c);

        internal static string Build(string a, string b, string c, Func<string, string, string, string> selector) => selector(a, b, c);
    }
}
