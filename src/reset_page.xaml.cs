/*
 * Lets the user pick a reset target and reports it only through the public integer number_reset.
 * The first combo box picks a category, and choosing index 4 or higher shows a second combo box
 * that is refilled with ten fixed entries. Pressing OK maps the two selected indices to one code
 * through a fixed table, stores it and closes the window. The close button stores -1 instead. The
 * field can still be read after Close, so whoever opened the window can take the result from it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// reset_page.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class reset_page : Window
    {
        /// <summary>
        /// Holds the chosen code, with -1 for no choice. Any selection pair that the OK table does
        /// not cover leaves the previous value in place.
        /// </summary>
        public int number_reset;

        public reset_page()
        {
            // Starts at -1, so a window that closes without a mapped choice reports -1.
            number_reset = -1;
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the second combo box in step with the first. Indices 0 to 3 hide it, and any index
        /// from 4 up shows it with a rebuilt list. An empty selection (-1) counts as below 4 and
        /// hides it.
        /// </summary>
        private void select_reset_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(select_reset.SelectedIndex < 4)
            {
                // Hidden rather than Collapsed keeps its layout space reserved, so the window
                // layout does not shift as the box appears and disappears.
                select_reset2.Visibility = Visibility.Hidden;
            }
            else
            {
                select_reset2.Visibility = Visibility.Visible;
            }
            if (select_reset.SelectedIndex > 3)
            {
                // Clearing first stops entries from piling up when the user moves between indices
                // 4 and 5. Both categories share this one list, and its order matches the index
                // table in the OK handler.
                select_reset2.Items.Clear();
                System.Windows.Controls.ComboBoxItem comboBoxItem1 = new System.Windows.Controls.ComboBoxItem();
                comboBoxItem1.Content = "PC_RST 리셋";
                select_reset2.Items.Add(comboBoxItem1);
                System.Windows.Controls.ComboBoxItem comboBoxItem2 = new System.Windows.Controls.ComboBoxItem();
                comboBoxItem2.Content = "METRO_RST 리셋";
                select_reset2.Items.Add(comboBoxItem2);
                System.Windows.Controls.ComboBoxItem comboBoxItem3 = new System.Windows.Controls.ComboBoxItem();
                comboBoxItem3.Content = "AGENT_RST 리셋";
                select_reset2.Items.Add(comboBoxItem3);
                System.Windows.Controls.ComboBoxItem comboBoxItem4 = new System.Windows.Controls.ComboBoxItem();
                comboBoxItem4.Content = "RPT_RST 리셋";
                select_reset2.Items.Add(comboBoxItem4);
                System.Windows.Controls.ComboBoxItem comboBoxItem5 = new System.Windows.Controls.ComboBoxItem();
                comboBoxItem5.Content = "KIOSK_RST 리셋";
                select_reset2.Items.Add(comboBoxItem5);
                System.Windows.Controls.ComboBoxItem comboBoxItem6 = new System.Windows.Controls.ComboBoxItem();
                comboBoxItem6.Content = "VIRTUAL_PC_RST 리셋";
                select_reset2.Items.Add(comboBoxItem6);
                System.Windows.Controls.ComboBoxItem comboBoxItem7 = new System.Windows.Controls.ComboBoxItem();
                comboBoxItem7.Content = "FRONT_RST 리셋";
                select_reset2.Items.Add(comboBoxItem7);
                System.Windows.Controls.ComboBoxItem comboBoxItem8 = new System.Windows.Controls.ComboBoxItem();
                comboBoxItem8.Content = "MS OFFICE 리셋";
                select_reset2.Items.Add(comboBoxItem8);
                System.Windows.Controls.ComboBoxItem comboBoxItem9 = new System.Windows.Controls.ComboBoxItem();
                comboBoxItem9.Content = "한컴오피스 리셋";
                select_reset2.Items.Add(comboBoxItem9);
                System.Windows.Controls.ComboBoxItem comboBoxItem10 = new System.Windows.Controls.ComboBoxItem();
                comboBoxItem10.Content = "PELMERIX FPC 리셋";
                select_reset2.Items.Add(comboBoxItem10);
                // Preselecting the first entry lets OK yield a code even if the user never opens
                // this box. For example, first index 4 then gives 29.
                select_reset2.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Turns the two selected indices into number_reset through exact equality checks, then
        /// closes. Because it handles PreviewMouseLeftButtonDown, only the left mouse button
        /// triggers it, and it runs before the button's own click handling.
        /// </summary>
        private void ok_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Indices 0 to 3 need no second choice: 0, 1, 2 and 3 give 39, 38, 36 and 30.
            bool Select_check = select_reset.SelectedIndex == 0;
            if (Select_check)
            {
                number_reset = 39;
            }
            bool check_se2 = select_reset.SelectedIndex == 1;
            if (check_se2)
            {
                number_reset = 38;
            }
            bool check_se3 = select_reset.SelectedIndex == 2;
            if (check_se3)
            {
                number_reset = 36;
            }
            bool check_se4 = select_reset.SelectedIndex == 3;
            if (check_se4)
            {
                number_reset = 30;
            }
            bool check_se1 = select_reset.SelectedIndex == 4;
            if (check_se1)
            {
                // For first index 4, second index 0 gives 29 and indices 1 to 9 give 10 to 18, so
                // index 3 gives 12. An empty second selection leaves the value unchanged.
                bool check2 = select_reset2.SelectedIndex == 0;
                if (check2)
                {
                    number_reset = 29;
                }
                bool check3 = select_reset2.SelectedIndex == 1;
                if (check3)
                {
                    number_reset = 10;
                }
                bool check4 = select_reset2.SelectedIndex == 2;
                if (check4)
                {
                    number_reset = 11;
                }
                bool check5 = select_reset2.SelectedIndex == 3;
                if (check5)
                {
                    number_reset = 12;
                }
                bool check6 = select_reset2.SelectedIndex == 4;
                if (check6)
                {
                    number_reset = 13;
                }
                bool check8 = select_reset2.SelectedIndex == 5;
                if (check8)
                {
                    number_reset = 14;
                }
                bool check9 = select_reset2.SelectedIndex == 6;
                if (check9)
                {
                    number_reset = 15;
                }
                bool check10 = select_reset2.SelectedIndex == 7;
                if (check10)
                {
                    number_reset = 16;
                }
                bool check11 = select_reset2.SelectedIndex == 8;
                if (check11)
                {
                    number_reset = 17;
                }
                bool check12 = select_reset2.SelectedIndex == 9;
                if (check12)
                {
                    number_reset = 18;
                }
            }
            bool check_se5 = select_reset.SelectedIndex == 5;
            if (check_se5)
            {
                // For first index 5, second index 0 gives 28 and any index k from 1 to 9 gives k,
                // so index 4 gives 4.
                bool check2 = select_reset2.SelectedIndex == 0;
                if (check2)
                {
                    number_reset = 28;
                }
                bool check3 = select_reset2.SelectedIndex == 1;
                if (check3)
                {
                    number_reset = 1;
                }
                bool check4 = select_reset2.SelectedIndex == 2;
                if (check4)
                {
                    number_reset = 2;
                }
                bool check5 = select_reset2.SelectedIndex == 3;
                if (check5)
                {
                    number_reset = 3;
                }
                bool check6 = select_reset2.SelectedIndex == 4;
                if (check6)
                {
                    number_reset = 4;
                }
                bool check8 = select_reset2.SelectedIndex == 5;
                if (check8)
                {
                    number_reset = 5;
                }
                bool check9 = select_reset2.SelectedIndex == 6;
                if (check9)
                {
                    number_reset = 6;
                }
                bool check10 = select_reset2.SelectedIndex == 7;
                if (check10)
                {
                    number_reset = 7;
                }
                bool check11 = select_reset2.SelectedIndex == 8;
                if (check11)
                {
                    number_reset = 8;
                }
                bool check12 = select_reset2.SelectedIndex == 9;
                if (check12)
                {
                    number_reset = 9;
                }
            }
                // Closes whether or not a code was set. A first index above 5 or an empty
                // selection keeps the earlier value, which is -1 on a fresh window.
                this.Close();

        }

        /// <summary>
        /// Cancels the window. Close does not leave the method, so the -1 assignment still runs
        /// after it and replaces any earlier code.
        /// </summary>
        private void close_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
            number_reset = -1;
        }

        private void select_reset2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
