/*
 * Shows a dialog for changing the password held in the 16-byte buffer vars_main.pasword. The
 * constructor hides the old-password row when the stored buffer holds nothing but the padding
 * string, and it sets the checkbox from vars_main.download_protecton. On OK, each entry is checked
 * to be at most 16 UTF-8 bytes and the new password must match its repeat. Offline, the padded old
 * entry is compared with the stored buffer and the new password is written there directly. Online,
 * padded old and new bytes and the protection flag go into vars_main change fields, and
 * MainWindow.step_online_2 is set to "Password_change".
 */
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// Логика взаимодействия для change_password.xaml
    /// </summary>
    public partial class change_password : Window
    {
        public change_password()
        {
            // Resources must be initialised first, because the constructor calls
            // GetStringResource(0) a few lines later.
            InitializeResources();
            InitializeComponent();
            // The password counts as set if any character in the decoded buffer differs from
            // string resource 0.
            bool password_set = false;
            string izm = Encoding.UTF8.GetString(vars_main.pasword, 0, 16);
            // The loop is bounded by both max_pasword and the decoded length, so a short decode
            // cannot overrun Substring.
            for (int i = 0; i < vars_main.max_pasword && i < izm.Length; i++)
            {
                if (izm.Substring(i, 1) != GetStringResource(0))
                {
                    password_set = true;
                }
            }
            if (password_set == false)
            {
                old_pass_stak.Visibility = Visibility.Collapsed;
            }
            // Only the value 1 checks the box, and any other value leaves it unchecked.
            if (vars_main.download_protecton == 1)
            {
                Protection_download_chakbox.IsChecked = true;
            }
        }

        private void OK_change_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            byte[] input_old_password = Encoding.UTF8.GetBytes(old_password.Password);
            byte[] new_password_input = Encoding.UTF8.GetBytes(new_password.Password);
            byte[] repeat_password_input = Encoding.UTF8.GetBytes(Repeat_new_password.Password);

            // The limits count UTF-8 bytes rather than characters, so 9 Cyrillic letters (18
            // bytes) are rejected.
            if (input_old_password.Length > 16)
            {
                MessageBox.Show(GetStringResource(6) + input_old_password.Length.ToString() + GetStringResource(76), GetStringResource(134));
                return;
            }

            if (new_password_input.Length > 16)
            {
                MessageBox.Show(GetStringResource(6) + new_password_input.Length.ToString() + GetStringResource(76), GetStringResource(134));
                return;
            }

            if (repeat_password_input.Length > 16)
            {
                MessageBox.Show(GetStringResource(6) + repeat_password_input.Length.ToString() + GetStringResource(76), GetStringResource(134));
                return;
            }

            if (new_password.Password != Repeat_new_password.Password)
            {
                MessageBox.Show(GetStringResource(148));
                return;
            }

            string izm = Encoding.UTF8.GetString(vars_main.pasword, 0, 16);
            string izmen = old_password.Password;
            string password1 = new_password.Password;

            // Padding appends string resource 0 until the character count reaches 16, which gives
            // the entry the same shape as the decoded stored buffer in izm.
            for (int i = old_password.Password.Length; i < 16; i++)
            {
                izmen = izmen + GetStringResource(0);
            }
            for (int i = password1.Length; i < 16; i++)
            {
                password1 = password1 + GetStringResource(0);
            }

            if (IsOnline() == false)
            {
                // A wrong old password shows a message and closes the dialog, so nothing is
                // changed.
                if (izmen != izm)
                {
                    MessageBox.Show(GetStringResource(226));
                    this.Close();
                    return;
                }

                // The unpadded new bytes are stored, and slots past their length are filled with
                // byte 32.
                byte[] crip_new = Encoding.UTF8.GetBytes(new_password.Password);
                for (int i = 0; i < 16; i++)
                {
                    if (i < crip_new.Length)
                    {
                        vars_main.pasword[i] = crip_new[i];
                    }
                    else
                    {
                        vars_main.pasword[i] = 32;
                    }
                }

                MessageBox.Show(GetStringResource(284));
                this.Close();
                return;
            }

            // The online path takes bytes from the padded strings, so each buffer receives 16
            // bytes when each character encodes to one byte.
            byte[] old_bytes = Encoding.UTF8.GetBytes(izmen);
            byte[] new_bytes = Encoding.UTF8.GetBytes(password1);

            for (int i = 0; i < 16; i++)
            {
                if (i < izmen.Length)
                {
                    vars_main.old_password_changepas[i] = old_bytes[i];
                }
                else
                {
                    vars_main.old_password_changepas[i] = 32;
                }
            }
            for (int i = 0; i < 16; i++)
            {
                if (i < izmen.Length)
                {
                    vars_main.new_password_changepas[i] = new_bytes[i];
                }
                else
                {
                    vars_main.new_password_changepas[i] = 32;
                }
            }

            bool? Protection_download_Change = Protection_download_chakbox.IsChecked;

            // IsChecked is a nullable bool, so null falls through to 0 like false.
            if (Protection_download_Change == true)
            {
                vars_main.download_protecton_password_changepas = 1;
            }
            else
            {
                vars_main.download_protecton_password_changepas = 0;
            }
            // This is set only after both change buffers and the flag are filled.
            MainWindow.step_online_2 = "Password_change";

            this.Close();
        }

        private void Cancel_change_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        internal static void InitializeResources()
        {
            ResourceStrings.ResourceStrings.Initialize();
        }

        internal static string GetStringResource(int index)
        {
            return ResourceStrings.ResourceStrings.GetString(index);
        }

        internal static bool IsOnline()
        {
            return data_shared_program.online_run;
        }
    }
}
