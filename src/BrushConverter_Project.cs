/*
 * Turns a hex colour string into a WPF brush through the framework's BrushConverter.
 */
using System.Windows.Media;

namespace Privitia
{
    public static class BrushConverter_Project
    {
        // "#RRGGBB" / "#AARRGGBB" -> brush
        public static Brush b8_h_2D_11(string hex)
        {
            return (Brush)new BrushConverter().ConvertFromString(hex);
        }
    }
}
