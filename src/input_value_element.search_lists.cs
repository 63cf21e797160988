/*
 * Drives the keyboard and dismissal behaviour of three suggestion lists, each shown in a popup
 * under its own text box: input, output and a function-stack text box. In each list, Up and Down
 * fall through to normal list navigation. Any other key closes that list and returns focus to its
 * text box, and Return first copies the selected item's Uid into the box. Clicking with the left
 * button or moving the window hides all three lists together, so no popup is left open on its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// input_value_element.xaml 的互動邏輯
    /// </summary>
    public partial class input_value_element : Window
    {
        private void Listbox_search_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool p_Key_Enter;
            // Up and Down leave the flag false so the list box moves its selection. For example,
            // Escape sets it true and closes the list without changing the text, while Return also
            // writes the selection.
            if (e.Key == Key.Up)
            {
                p_Key_Enter = false;
            }
            else
            {
                p_Key_Enter = e.Key != Key.Down;
            }
            if (p_Key_Enter)
            {
                if (e.Key == Key.Return)
                {
                    ListBoxItem listBoxItem = listbox_search.Items[listbox_search.SelectedIndex] as ListBoxItem;
                    // The item's Uid holds the value to insert, not the displayed content.
                    input_text_element.Text = listBoxItem.Uid;
                }
                // Selecting all after refocusing means the next keystroke replaces the accepted
                // value rather than appending to it.
                input_text_element.Focus();
                input_text_element.SelectAll();
                listbox_search.Items.Clear();
                input_popup.IsOpen = false;
                listbox_search.Visibility = Visibility.Hidden;
            }
        }

        private void Output_listbox_search_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool p_Key_Enter;
            if (e.Key == Key.Up)
            {
                p_Key_Enter = false;
            }
            else
            {
                p_Key_Enter = e.Key != Key.Down;
            }
            if (p_Key_Enter)
            {
                if (e.Key == Key.Return)
                {
                    ListBoxItem listBoxItem = output_listbox_search.Items[output_listbox_search.SelectedIndex] as ListBoxItem;
                    output_text_element.Text = listBoxItem.Uid;
                }
                output_text_element.Focus();
                output_text_element.SelectAll();
                output_listbox_search.Items.Clear();
                output_popup.IsOpen = false;
                output_listbox_search.Visibility = Visibility.Hidden;
            }
        }

        private void Fun_listbox_search_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool p_Key_Enter;
            if (e.Key == Key.Up)
            {
                p_Key_Enter = false;
            }
            else
            {
                p_Key_Enter = e.Key != Key.Down;
            }
            if (p_Key_Enter)
            {
                TextBox text = new TextBox();
                // The search stops at the first canvas whose Uid equals text_uid_box_open_search
                // and whose second child is a TextBox; that box is the one the list was opened
                // for.
                for (int i = 0; i < input_windows_function_stak_reg.Children.Count; i++)
                {
                    Canvas canvas = input_windows_function_stak_reg.Children[i] as Canvas;
                    text = canvas.Children[1] as TextBox;
                    if (text != null && canvas.Uid == text_uid_box_open_search)
                    {
                        break;
                    }
                }
                // When the second child inspected last is not a TextBox, the key does nothing and
                // the list stays open.
                if (text != null)
                {
                    if (e.Key == Key.Return)
                    {
                        ListBoxItem listBoxItem = fun_listbox_search.Items[fun_listbox_search.SelectedIndex] as ListBoxItem;
                        text.Text = listBoxItem.Uid;
                    }
                    text.Focus();
                    text.SelectAll();
                    fun_listbox_search.Items.Clear();
                    fun_popup.IsOpen = false;
                    fun_listbox_search.Visibility = Visibility.Hidden;
                }
            }
        }

        private void Windows_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Preview events tunnel, so this runs before the clicked control handles the press.
            listbox_search.Visibility = Visibility.Hidden;
            output_listbox_search.Visibility = Visibility.Hidden;
            input_popup.IsOpen = false;
            output_popup.IsOpen = false;
            fun_listbox_search.Visibility = Visibility.Hidden;
            fun_popup.IsOpen = false;
        }

        private void Windows_LocationChanged(object sender, EventArgs e)
        {
            // A popup keeps its own screen position, so the lists are hidden rather than left
            // behind when the window moves.
            listbox_search.Visibility = Visibility.Hidden;
            output_listbox_search.Visibility = Visibility.Hidden;
            input_popup.IsOpen = false;
            output_popup.IsOpen = false;
            fun_listbox_search.Visibility = Visibility.Hidden;
            fun_popup.IsOpen = false;
        }

    }
}
