using System;
using System.Windows.Controls.Primitives;

namespace Privitia
{
    // obfuscator proxy: set SelectedIndex
    internal static class SingletonHolder56
    {
        internal static readonly Action<object, int> Instance1 = (target, index) => ((Selector)target).SelectedIndex = index;

        internal static void Invoke(object target, int index, Action<object, int> selector) => selector(target, index);
        internal static void Set(object target, int index, Action<object, int> selector) => selector(target, index);
    }
}
