using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Privitia
{
    // proxy: e.Source, Selector.SelectedItem, ContentControl.Content
    public static class EventSourceHelper
    {
        public static readonly Func<object, object> Instance = o => ((RoutedEventArgs)o).Source;
        public static readonly Func<object, object> Source = o => ((RoutedEventArgs)o).Source;
        public static readonly Func<object, object> SelectionProperty = o => ((Selector)o).SelectedItem;
        public static readonly Func<object, object> ContentProperty = o => ((ContentControl)o).Content;

        public static object GetControlProperty(object source, Func<object, object> op) => op(source);
    }
}
