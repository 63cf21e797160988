using System;
using System.Windows;

namespace Privitia
{
    // proxy: UIElement.Focus()
    public static class TextClearer
    {
        public static readonly Func<object, bool> Instance = o => ((UIElement)o).Focus();
        public static readonly Func<object, bool> U8y = o => ((UIElement)o).Focus();

        public static bool Apply(object target, Func<object, bool> op) => op(target);

        public static bool b8(object target, Func<object, bool> op) => op(target);
    }
}
