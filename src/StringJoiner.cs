using System;

namespace Privitia
{
    // obfuscator proxy: string.Concat of n parts
    internal static class StringJoiner
    {
        internal static readonly Func<string[], string> Handler = parts => string.Concat(parts);

        internal static string Join(string[] parts, Func<string[], string> selector) => selector(parts);
    }
}
