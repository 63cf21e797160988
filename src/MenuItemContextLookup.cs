using System;
using System.Windows;

namespace Privitia
{
    // proxy: FrameworkElement.Parent
    public static class MenuItemContextLookup
    {
        public static readonly Func<object, DependencyObject> Instance = o => ((FrameworkElement)o).Parent;

        public static DependencyObject Invoke(object element, Func<object, DependencyObject> op) => op(element);
    }
}
