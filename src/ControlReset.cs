using System;
using System.Windows;

namespace Privitia
{
    // proxy: UIElement.Focus()
    public static class ControlReset
    {
        public static readonly Func<object, bool> Instance = o => ((UIElement)o).Focus();

        public static bool Invoke(object target, Func<object, bool> op) => op(target);
    }
}
