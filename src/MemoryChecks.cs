using System;

namespace Privitia
{
    // obfuscator proxy: string Contains
    internal static class MemoryChecks
    {
        internal static readonly Func<string, string, bool> Comparison = (text, part) => text.Contains(part);
        internal static readonly Func<string, string, bool> Instance = (text, part) => text.Contains(part);

        internal static bool Contains(string text, string part, Func<string, string, bool> selector) => selector(text, part);
        internal static bool Matches(string text, string part, Func<string, string, bool> selector) => selector(text, part);
    }
}
