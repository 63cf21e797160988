using System;
using System.Windows.Controls;

namespace Privitia
{
    // proxy: sets a label's/item's Content, or scrolls a list to an item
    public static class ListItemSetter
    {
        public static readonly Action<object, object> NormalBrush = (target, value) => ((ContentControl)target).Content = value;
        public static readonly Action<object, object> ErrorBrush = (target, value) => ((ContentControl)target).Content = value;
        public static readonly Action<object, object> MessageBrush = (target, item) => ((ListBox)target).ScrollIntoView(item);

        public static void SetText(object target, object value, Action<object, object> op) => op(target, value);
    }
}
