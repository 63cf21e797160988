using System;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    // proxy: Control.FontWeight = value
    public static class PropertySetter
    {
        public static readonly Action<object, FontWeight> eHy = (target, weight) => ((Control)target).FontWeight = weight;

        public static void b8(object target, FontWeight weight, Action<object, FontWeight> op) => op(target, weight);
    }
}
