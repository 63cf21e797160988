/*
 * Shows a Windows Forms message box with the question icon and the first button as default,
 * returning the user's choice.
 */
using System.Windows.Forms;

namespace Privitia
{
    // Windows Forms question box
    public static class WF_UI
    {
        public static DialogResult show_question(string text, string caption, MessageBoxButtons buttons, MessageBoxOptions options)
        {
            return MessageBox.Show(text, caption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, options);
        }
    }
}
