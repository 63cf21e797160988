using System;

namespace Privitia
{
    // obfuscator proxy (not System.StringComparer): string equality (IgnoreCase), inequality (mD)
    internal static class StringComparer
    {
        internal static readonly Func<string, string, bool> IgnoreCase = (a, b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        internal static readonly Func<string, string, bool> mD = (a, b) => !string.Equals(a, b, StringComparison.Ordinal);

        internal static bool AreEqual(string a, string b, Func<string, string, bool> selector) => selector(a, b);
    }
}
