using System;
using System.Windows.Forms;

namespace Privitia
{
    // obfuscator proxy: WinForms MessageBox.Show(text, caption, buttons)
    internal static class SingletonHolder43
    {
        internal static readonly Func<string, string, MessageBoxButtons, DialogResult> Instance1 = (text, caption, buttons) => MessageBox.Show(text, caption, buttons);

        internal static DialogResult Show(string text, string caption, MessageBoxButtons buttons, Func<string, string, MessageBoxButtons, DialogResult> selector) => selector(text, caption, buttons);
        internal static DialogResult b8(string text, string caption, MessageBoxButtons buttons, Func<string, string, MessageBoxButtons, DialogResult> selector) => selector(text, caption, buttons);
    }
}
