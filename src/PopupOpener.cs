using System;
using System.Windows.Controls;

namespace Privitia
{
    // proxy: ComboBox.IsDropDownOpen = value
    public static class PopupOpener
    {
        public static readonly Action<object, bool> Instance = (target, value) => ((ComboBox)target).IsDropDownOpen = value;

        public static void SetConnectionState(object target, bool value, Action<object, bool> op) => op(target, value);
    }
}
