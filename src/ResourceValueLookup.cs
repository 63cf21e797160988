using System;
using System.Windows;

namespace Privitia
{
    // proxy: FontWeights.Bold
    public static class ResourceValueLookup
    {
        public static readonly Func<FontWeight> FHv = () => FontWeights.Bold;

        public static FontWeight b8(Func<FontWeight> op) => op();
    }
}
