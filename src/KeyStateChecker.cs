using System;
using System.Windows.Input;

namespace Privitia
{
    // proxy: Keyboard.IsKeyDown(key)
    public static class KeyStateChecker
    {
        public static readonly Func<Key, bool> Instance = key => Keyboard.IsKeyDown(key);

        public static bool Invoke(Key key, Func<Key, bool> op) => op(key);
    }
}
