using System;

namespace Privitia
{
    // obfuscator proxy: DateTime.Now
    internal static class SystemClock
    {
        internal static readonly Func<DateTime> ClockSource = () => DateTime.Now;

        internal static DateTime GetNow(Func<DateTime> selector) => selector();
    }
}
