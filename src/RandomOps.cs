using System;

namespace Privitia
{
    // obfuscator proxy: Random.Next(min, max)
    internal static class RandomOps
    {
        internal static readonly Func<Random, int, int, int> BKo = (random, min, max) => random.Next(min, max);

        internal static int b8(Random random, int min, int max, Func<Random, int, int, int> selector) => selector(random, min, max);
    }
}
