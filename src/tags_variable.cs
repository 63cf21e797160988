/*
 * Lists the project's tags from proj_data, which the caller sets before the window loads. Add,
 * Edit and double-click open tag_input as a dialog. When it returns "Ok", the tag is created or
 * changed in proj_data.tags and the list is rebuilt; Delete removes the selected tag. List rows
 * follow the order of proj_data.tags, so a row index is also the tag's index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// Text library: the project's tags (name -> register), added and edited through tag_input.
    /// A tag keeps its type in Variable ("bit" / "word", as the tag codec writes it) and its whole register in Registry_number.
    /// </summary>
    public partial class tags_variable : Window
    {
        /// <summary>
        /// Must be set before Loaded fires, because loading_tags reads its tags.
        /// </summary>
        public project_data proj_data;

        ListBox list_tags = new ListBox { Height = 300, Margin = new Thickness(5) };
        Button add_button = new Button { Width = 80, Margin = new Thickness(5), Content = "Add" };
        Button edit_button = new Button { Width = 80, Margin = new Thickness(5), Content = "Edit" };
        Button delete_button = new Button { Width = 80, Margin = new Thickness(5), Content = "Delete" };
        Button close_button = new Button { Width = 80, Margin = new Thickness(5), Content = "Close" };

        public tags_variable()
        {
            Title = "Text library";
            Width = 400;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            StackPanel stak_all = new StackPanel();
            stak_all.Children.Add(list_tags);
            StackPanel stak_buttons = new StackPanel { Orientation = Orientation.Horizontal };
            stak_buttons.Children.Add(add_button);
            stak_buttons.Children.Add(edit_button);
            stak_buttons.Children.Add(delete_button);
            stak_buttons.Children.Add(close_button);
            stak_all.Children.Add(stak_buttons);
            Content = stak_all;

            Loaded += (s, e) => loading_tags();
            add_button.PreviewMouseLeftButtonDown += (s, e) => edit_tag(-1);
            // With no row selected, SelectedIndex is -1, so Edit and double-click open tag_input
            // as Add does.
            edit_button.PreviewMouseLeftButtonDown += (s, e) => edit_tag(list_tags.SelectedIndex);
            list_tags.MouseDoubleClick += (s, e) => edit_tag(list_tags.SelectedIndex);
            delete_button.PreviewMouseLeftButtonDown += delete_button_PreviewMouseLeftButtonDown;
            close_button.PreviewMouseLeftButtonDown += (s, e) => Close();
        }

        private void loading_tags()
        {
            // Rows are added in tag order, which edit_tag and delete rely on to turn a row index
            // into a tag index.
            list_tags.Items.Clear();
            for (int i = 0; i < proj_data.tags.Count; i++)
            {
                list_tags.Items.Add(proj_data.tags[i].tag_name + " = " + proje_proprties.tags_value_format(proj_data.tags[i]));
            }
        }

        // index < 0: add a new tag
        private void edit_tag(int index)
        {
            tag_input tag_input = new tag_input();
            tag_input.Owner = this;
            tag_input.proj_data = proj_data;
            tag_input.select_index = index;
            // the name box is open only in update: a new tag is an update of no row (select_index -1)
            tag_input.opration = data_shared_program.update_opration;
            if (index >= 0)
            {
                tag_input.tag_name.Text = proj_data.tags[index].tag_name;
                // tag_input asks the register letter and its number apart
                tag_input.variable.Text = proj_data.tags[index].Registry_number.Substring(0, 1);
                tag_input.Registry_number.Text = proj_data.tags[index].Registry_number.Substring(1);
            }
            tag_input.ShowDialog();
            // Any other result, such as closing the window, leaves the tags unchanged.
            if (tag_input.button_cilik != "Ok")
            {
                return;
            }
            // An edit changes the existing tags_reg in place; a new tag is appended only after all
            // of its fields are filled.
            tags_reg tag = index >= 0 ? proj_data.tags[index] : new tags_reg();
            tag.tag_name = tag_input.tag_name.Text.Trim();
            // The letters X, Y, M, S, T and C give type "bit", and any other letter, such as "D",
            // gives "word". The match is exact, so "x" counts as word.
            tag.Variable = Array.IndexOf(new[] { "X", "Y", "M", "S", "T", "C" }, tag_input.variable.Text) >= 0 ? "bit" : "word";
            // Joins the letter and the number again, so "D" and "100" give "D100".
            tag.Registry_number = tag_input.variable.Text + tag_input.Registry_number.Text;
            if (index < 0)
            {
                proj_data.tags.Add(tag);
            }
            loading_tags();
        }

        private void delete_button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With no row selected nothing happens; with one, the tag is removed at once, without
            // asking for confirmation.
            if (list_tags.SelectedIndex >= 0)
            {
                proj_data.tags.RemoveAt(list_tags.SelectedIndex);
                loading_tags();
            }
        }
    }
}
