using System;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    // obfuscator proxy: TextBox/ComboBox Text, ToUpper, Uid, Tag
    internal static class SingletonHolder28
    {
        internal static readonly Func<object, string> Instance2 = target => ((TextBox)target).Text;
        internal static readonly Func<object, string> Instance3 = target => ((ComboBox)target).Text;
        internal static readonly Func<object, string> Instance4 = target => ((string)target).ToUpper();
        internal static readonly Func<object, string> Instance8 = target => ((UIElement)target).Uid;
        internal static readonly Func<object, string> Instance9 = target => Convert.ToString(((FrameworkElement)target).Tag);

        internal static string Invoke(object target, Func<object, string> selector) => selector(target);
        internal static string GetText(object target, Func<object, string> selector) => selector(target);
        internal static string b8(object target, Func<object, string> selector) => selector(target);
    }
}
