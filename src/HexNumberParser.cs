using System;
using System.Globalization;

namespace Privitia
{
    // obfuscator proxy: int.TryParse(text, style, provider, out value)
    internal static class HexNumberParser
    {
        internal delegate bool TryParseHandler(string text, NumberStyles style, IFormatProvider provider, out int value);

        internal static readonly TryParseHandler lHN = int.TryParse;

        internal static bool b8(string text, NumberStyles style, IFormatProvider provider, ref int value, TryParseHandler selector) => selector(text, style, provider, out value);
    }
}
