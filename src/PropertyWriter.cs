using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privitia
{
    // proxy: Control.Foreground / Panel.Background = brush
    public static class PropertyWriter
    {
        public static readonly Action<object, Brush> Target = (target, brush) => ((Control)target).Foreground = brush;
        public static readonly Action<object, Brush> Instance = (target, brush) => ((Control)target).Foreground = brush;
        public static readonly Action<object, Brush> z8P = (target, brush) => ((Control)target).Foreground = brush;
        public static readonly Action<object, Brush> NgH = (target, brush) => ((Panel)target).Background = brush;

        public static void Write(object target, Brush brush, Action<object, Brush> op) => op(target, brush);

        public static void b8(object target, Brush brush, Action<object, Brush> op) => op(target, brush);
    }
}
