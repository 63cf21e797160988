using System;
using System.Globalization;

namespace Privitia
{
    // obfuscator proxy: CultureInfo.CurrentCulture
    internal static class CultureProvider
    {
        internal static readonly Func<CultureInfo> CYh = () => CultureInfo.CurrentCulture;

        internal static CultureInfo b8(Func<CultureInfo> selector) => selector();
    }
}
