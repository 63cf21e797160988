/*
 * Implements a dialog that edits a label and a description for the entry keyed by reg_select. On
 * load it reads both values from Memory_alluction, positions itself at window_x/window_y while
 * staying inside the virtual screen, and focuses the label box. Return moves focus from the label
 * box to the description box. The OK button, by click or by Return/Space, writes both texts back
 * and closes the window. Escape or the close button closes without saving.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Privitia
{
    /// <summary>
    /// label_and_description_windows.xaml 的互動邏輯
    /// </summary>
    public partial class label_and_description_windows : Window
    {
        /// <summary>
        /// Key used for every Memory_alluction read and write here, so it must be set before the
        /// window loads.
        /// </summary>
        public string reg_select { get; set;}
        public int window_x { get; set; }
        public int window_y { get; set; }

        public label_and_description_windows()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes the label first, then the description, both under the same reg_select key.
        /// </summary>
        public void input_lable_disription_ok_()
        {
            Memory_alluction.set_variable_lable_(input_lable_disription_lable.Text, reg_select);
            Memory_alluction.set_variable_description_(input_lable_disription_description.Text, reg_select);
        }

        private void input_lable_disription_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool ok;
            // Only Return and Space lead to actions; Space in the label box does nothing here, and
            // Return in the description box does nothing.
            if (e.Key == Key.Return | e.Key == Key.Space) ok = true;
            else ok = false;

            if (ok)
            {
                if (input_lable_disription_lable.IsFocused)
                {
                    if (e.Key == Key.Return)
                    {
                        input_lable_disription_description.Focus();
                        bool not_empty = input_lable_disription_description.Text.Length > 0;
                        if (not_empty) input_lable_disription_description.SelectAll();
                    }
                }
                else if (input_lable_disription_ok.IsFocused)
                {
                    input_lable_disription_ok_();
                    this.Close();
                }
            }//if (ok)
            else
            {
                // Escape closes without saving, whatever control has focus.
                bool esc;
                if (e.Key == Key.Escape) esc = true;
                else esc = false;
                if (esc) this.Close();
            }
        }//private void input_lable_disription_PreviewKeyDown(object sender, KeyEventArgs e)


        private void input_lable_disription_ok_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            input_lable_disription_ok_();
            this.Close();
        }

        private void input_lable_disription_close_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void input_lable_disription_close_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Any key, not only Return, closes the window while the close button has focus.
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            input_lable_disription_lable.Text = Memory_alluction.get_variable_lable_(reg_select);
            input_lable_disription_description.Text = Memory_alluction.get_variable_description_(reg_select);

            int x= (int)SystemParameters.VirtualScreenWidth;
            int y = (int)SystemParameters.VirtualScreenHeight;

            // Clamps to the right edge. Example: screen width 1920, window_x 1700, width 300 gives
            // 2000 ≥ 1920, so Left becomes 1620.
            bool screen_out_x = window_x + windows.ActualWidth >= x;

            if (screen_out_x) windows.Left = x - windows.ActualWidth;
            else windows.Left = window_x;

            bool screen_out_y = window_y + windows.ActualHeight >= y;

            // On bottom overflow the window is also lifted by project_data.height_cell beyond the
            // plain clamp.
            if (screen_out_y) windows.Top = y - windows.ActualHeight - project_data.height_cell;
            else windows.Top = window_y;

            input_lable_disription_lable.Focus();
            bool not_empty = input_lable_disription_lable.Text.Length > 0;
            if (not_empty) input_lable_disription_lable.SelectAll();
        }
    }
}
