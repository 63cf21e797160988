using System;
using System.Windows.Controls;

namespace Privitia
{
    // proxy: Panel.Children
    public static class ChildrenAccessor
    {
        public static readonly Func<object, UIElementCollection> Instance = o => ((Panel)o).Children;

        public static UIElementCollection Invoke(object panel, Func<object, UIElementCollection> op) => op(panel);
    }
}
