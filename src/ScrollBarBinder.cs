using System;
using System.Windows.Controls.Primitives;

namespace Privitia
{
    // proxy: RangeBase.Value = value (scroll bars, progress bar)
    public static class ScrollBarBinder
    {
        public static readonly Action<object, double> Default = (target, value) => ((RangeBase)target).Value = value;
        public static readonly Action<object, double> dku = (target, value) => ((RangeBase)target).Value = value;

        public static void Set(object target, double value, Action<object, double> op) => op(target, value);

        public static void b8(object target, double value, Action<object, double> op) => op(target, value);
    }
}
