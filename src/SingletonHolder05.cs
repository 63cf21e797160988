using System;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    // obfuscator proxy: window Close, TextBox SelectAll
    internal static class SingletonHolder05
    {
        internal static readonly Action<object> Instance1 = target => ((Window)target).Close();
        internal static readonly Action<object> Instance6 = target => ((TextBox)target).SelectAll();

        internal static void Invoke(object target, Action<object> selector) => selector(target);
    }
}
