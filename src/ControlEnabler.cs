using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Privitia
{
    // proxy: Popup.IsOpen / MenuItem.IsChecked
    public static class ControlEnabler
    {
        public static readonly Action<object, bool> Instance = (target, value) => ((Popup)target).IsOpen = value;
        public static readonly Action<object, bool> SlG = (target, value) => ((MenuItem)target).IsChecked = value;

        public static void SetConnectionState(object target, bool value, Action<object, bool> op) => op(target, value);
    }
}
