using System;

namespace Privitia
{
    // obfuscator proxy: DateTime.Ticks
    internal static class DateTimeTicks
    {
        internal static readonly Func<DateTime, long> DefaultTimeout = time => time.Ticks;

        internal static long ComputeTimeout(ref DateTime time, Func<DateTime, long> selector) => selector(time);
    }
}
