using System;
using System.Windows.Controls;

namespace Privitia
{
    // obfuscator proxy: set TextBox/ComboBox Text
    internal static class SingletonHolder47
    {
        internal static readonly Action<object, string> Instance1 = (target, text) => ((TextBox)target).Text = text;
        internal static readonly Action<object, string> Instance5 = (target, text) => ((ComboBox)target).Text = text;

        internal static void Invoke(object target, string text, Action<object, string> selector) => selector(target, text);
    }
}
