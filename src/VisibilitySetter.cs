using System;
using System.Windows;

namespace Privitia
{
    // proxy: UIElement.Visibility = value
    public static class VisibilitySetter
    {
        public static readonly Action<object, Visibility> VisibleState = (target, value) => ((UIElement)target).Visibility = value;

        public static void SetVisibility(object target, Visibility value, Action<object, Visibility> op) => op(target, value);
    }
}
