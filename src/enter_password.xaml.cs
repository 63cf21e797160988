/*
 * Modal password prompt that reports its result in stop_and_enterpass_download once it closes: 1
 * when the padded entry equals the stored password or online_pass is set, 2 when the user confirms
 * an upload without a password, and 0 otherwise. A mouse click or the Return key on a button runs
 * the same logic. The constructor resets the public flags, so they must be set after construction
 * and before the window loads.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for enter_password.xaml
    /// </summary>
    public partial class enter_password : Window
    {

        /// <summary>
        /// When true, every entry is accepted, including a wrong or empty one.
        /// </summary>
        public bool online_pass;
     /// <summary>
     /// Result code read after closing: 0 none or rejected, 1 accepted, 2 skip confirmed.
     /// </summary>
     public int stop_and_enterpass_download;

        /// <summary>
        /// Read in Window_Loaded to decide whether the skip button is shown.
        /// </summary>
        public bool disp_button_stop_and_download;
     public enter_password()
        {
            online_pass=false;
            stop_and_enterpass_download = 0;
            this.disp_button_stop_and_download = false;

            InitializeComponent();

        }

        private void Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            
            // The stored password is the first 16 bytes of vars_main.pasword, decoded as UTF-8.
            string pasword = Encoding.UTF8.GetString(vars_main.pasword, 0, 16);


            string strwdwpw = this.enter_password_box.Password;

            int password_number_try = Encoding.UTF8.GetByteCount(this.enter_password_box.Password);

            // Pads the entry toward 16 bytes so it can match the stored form. The loop adds one
            // PASSWORD_INSERT per missing byte, so a 10-byte entry gets 6 appends. An entry of 16
            // bytes or more is left unpadded.
            while (password_number_try < 16)
            {
                strwdwpw = strwdwpw + vars_main.PASSWORD_INSERT;

                password_number_try = password_number_try + 1;
            }

            bool valid_ok_ = pasword == strwdwpw || online_pass;

            if (valid_ok_==true)
            {
                stop_and_enterpass_download=1;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("The password is not correct.");
            }

            // Closes after both a match and a mismatch, so a wrong password leaves the code at 0.
            this.Close();

        }

        private void Button_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            // Return key path, matching Button_MouseLeftButtonDown step for step.
            bool key_enter_ = e.Key == Key.Return;

            if (key_enter_)
            {
                string pasword = Encoding.UTF8.GetString(vars_main.pasword, 0, 16);

                string strwdwpw = this.enter_password_box.Password;

                int password_number_try = Encoding.UTF8.GetByteCount(this.enter_password_box.Password);

                while (password_number_try < 16)
                {
                    strwdwpw = strwdwpw + vars_main.PASSWORD_INSERT;

                    password_number_try = password_number_try + 1;
                }

                bool valid_ok_ = pasword == strwdwpw || online_pass;

                if (valid_ok_==true)
                {
                    stop_and_enterpass_download = 1;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("The password is not correct.");
                }

                this.Close();
            }

        }

        private void Button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
          

            System.Windows.Forms.DialogResult din =System.Windows.Forms.MessageBox.Show("Do you want to upload program without password ?","",System.Windows.Forms.MessageBoxButtons.YesNo);
            bool und_statue_ = din == System.Windows.Forms.DialogResult.Yes;

            // Answering No keeps the window open and leaves the result unchanged.
            if (und_statue_)
            {
                stop_and_enterpass_download = 2;
                this.Close();
            }

        }

        private void Button_PreviewKeyDown_1(object sender, KeyEventArgs e)
        {
            bool keyenter = e.Key == Key.Return;

            if (keyenter)
            {

                System.Windows.Forms.DialogResult din = System.Windows.Forms.MessageBox.Show("Do you want to upload program without password ?", "", System.Windows.Forms.MessageBoxButtons.YesNo);
                bool und_statue_ = din == System.Windows.Forms.DialogResult.Yes;

                if (und_statue_)
                {
                    stop_and_enterpass_download = 2;
                    this.Close();
                }
            }


        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The skip button is shown only when both the flag is set and download_protecton is 0.
            // Otherwise the main button is labeled "Ok".
            bool disp_button_ = this.disp_button_stop_and_download && (vars_main.download_protecton == 0);

            if (disp_button_)
            {
                this.button_disp_button_stop_and_download.Visibility = Visibility.Visible;
            }
            else
            {
                this.button_enter_password.Content = "Ok";
            }

            this.enter_password_box.Clear();



        }
    }
}
