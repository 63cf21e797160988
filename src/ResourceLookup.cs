using System;
using System.Windows.Media;

namespace Privitia
{
    // proxy: the brushes the code paints with
    public static class ResourceLookup
    {
        // message list items
        public static readonly Func<Brush> Entry = () => Brushes.DarkGreen;
        // add-function box: valid / invalid name, list item
        public static readonly Func<Brush> ValidKey = () => Brushes.Black;
        public static readonly Func<Brush> InvalidKey = () => Brushes.Red;
        public static readonly Func<Brush> ItemKey = () => Brushes.Black;
        // network number column
        public static readonly Func<Brush> SelectedNetworkBackground = () => Brushes.SteelBlue;
        public static readonly Func<Brush> SelectedNetworkForeground = () => Brushes.White;
        public static readonly Func<Brush> NetworkBackground = () => Brushes.LightGray;
        public static readonly Func<Brush> NetworkForeground = () => Brushes.Black;
        public static readonly Func<Brush> BlankBrush = () => Brushes.Transparent;
        // cell canvas reset
        public static readonly Func<Brush> CgQ = () => Brushes.Transparent;
        // input window: label / tag search items, used / unused / invalid operand
        public static readonly Func<Brush> UHj = () => Brushes.White;
        public static readonly Func<Brush> BHM = () => Brushes.Yellow;
        public static readonly Func<Brush> OHx = () => Brushes.LightGreen;
        public static readonly Func<Brush> Vk5 = () => Brushes.White;
        public static readonly Func<Brush> lkY = () => Brushes.Red;

        public static Brush Get(Func<Brush> op) => op();

        public static Brush Find(Func<Brush> op) => op();

        public static Brush GetBrush(Func<Brush> op) => op();

        public static Brush b8(Func<Brush> op) => op();
    }
}
