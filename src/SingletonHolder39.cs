using System;
using System.Windows.Input;

namespace Privitia
{
    // obfuscator proxy: KeyEventArgs.Key
    internal static class SingletonHolder39
    {
        internal static readonly Func<KeyEventArgs, Key> Instance1 = e => e.Key;

        internal static Key Get(KeyEventArgs e, Func<KeyEventArgs, Key> selector) => selector(e);
    }
}
