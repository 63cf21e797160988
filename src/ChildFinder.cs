using System;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    // proxy: Children[index]
    public static class ChildFinder
    {
        public static readonly Func<UIElementCollection, int, UIElement> Instance = (children, index) => children[index];

        public static UIElement Invoke(UIElementCollection children, int index, Func<UIElementCollection, int, UIElement> op) => op(children, index);
    }
}
