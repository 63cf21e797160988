/*
 * Handles keyboard input for a window whose register fields sit in canvases stacked in
 * input_windows_function_stak_reg, each canvas's Uid holding its position and its second child
 * being the editable box. Enter first offers to create a tag for the typed label through
 * chek_add_auto_add_tag, then moves focus to the next canvas's field or, at the end, calls
 * ok_input_windows_function_fun. Down hands focus to the search list, F2 stores the focused
 * field's text in reg_label before visible__lablediscription runs, and Escape closes the window.
 * Tag creation reads the last selected cell of the selected page and appends to proj_data.tags.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
	public partial class input_value_element : Window
	{
		/// <summary>
		/// Tab closes the popup before any other key is checked; the parent canvas's Uid is parsed
		/// as an integer, so a non-numeric Uid throws FormatException.
		/// </summary>
		private void input_windows_function_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Tab)
			{
				fun_popup.IsOpen = false;
			}
			TextBox textBox = e.Source as TextBox;
			ComboBox comboBox = e.Source as ComboBox;
			Canvas canvas = new Canvas();
			int num = 0;
			if (textBox != null)
			{
				canvas = (textBox.Parent as Canvas);
				num = System.Convert.ToInt32(canvas.Uid);
			}
			else if (comboBox != null)
			{
				canvas = (comboBox.Parent as Canvas);
				num = System.Convert.ToInt32(canvas.Uid);
			}
			bool flag;
			// Down moves into the search list only when the text box holds focus and the list has
			// at least one item; the first entry is selected and the opening canvas's Uid is kept
			// in text_uid_box_open_search.
			if (textBox != null && e.Key == Key.Down && textBox.IsKeyboardFocusWithin)
			{
				flag = (fun_listbox_search.Items.Count > 0);
			}
			else
			{
				flag = false;
			}
			if (flag)
			{
				text_uid_box_open_search = canvas.Uid;
				fun_listbox_search.SelectedIndex = 0;
				fun_listbox_search.Focus();
			}
			// Keyboard.IsKeyDown reads the live key state, not e.Key. The loop finds the canvas
			// whose second child holds focus; if none does, textBox2 stays a new TextBox outside
			// the window and reg_label keeps its previous value.
			if (Keyboard.IsKeyDown(Key.F2))
			{
				TextBox textBox2 = new TextBox();
				for (int i = 0; i < input_windows_function_stak_reg.Children.Count; i++)
				{
					Canvas canvas2 = input_windows_function_stak_reg.Children[i] as Canvas;
					TextBox textBox3 = canvas2.Children[1] as TextBox;
					if (textBox3.IsKeyboardFocusWithin)
					{
						reg_label = textBox3.Text;
						textBox2 = textBox3;
						break;
					}
				}
				visible__lablediscription();
				textBox2.Focus();
			}
			if (Keyboard.IsKeyDown(Key.Escape))
			{
				this.Close();
			}
		}

		/// <summary>
		/// Runs only when the label is non-empty and is neither an existing tag nor accepted by the
		/// two register checks, and auto_tag_add is on; it then shows tag_input modally and, on
		/// confirmation, adds a tags_reg and rechecks inputs by type_input. checked makes any
		/// overflowing arithmetic throw.
		/// </summary>
		public void chek_add_auto_add_tag(TextBox textBox, string add_label, int uid_)
		{
			checked
			{
				Cell cell = new Cell();
				// The last entry of cells_selected is the cell being edited; an empty list makes
				// Count - 1 equal -1 and the indexer throws.
				int index = proj_data.pages_project[proj_data.page_selected].cells_selected[proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1].row_select;
				int index2 = proj_data.pages_project[proj_data.page_selected].cells_selected[proj_data.pages_project[proj_data.page_selected].cells_selected.Count - 1].column_select;
				cell = proj_data.pages_project[proj_data.page_selected].rows_page[index].elements_row[index2];
				Memory memory = new Memory();
				memory.valid = cell.memory[uid_].valid;
				memory.memory_ = add_label;
				memory.minimum = cell.memory[uid_].minimum;
				memory.maximum = cell.memory[uid_].maximum;
				// A tag_uid of zero or more means the label names an existing tag, so memory_
				// becomes that tag's register number, with its Variable prefixed only for one
				// resource-defined variable kind.
				int tag_uid = memory.check_tag_exist(add_label, proj_data);
				if (tag_uid >= 0)
				{
					if (proj_data.tags[tag_uid].Variable == (string)GetResource(7796))
					{
						memory.memory_ = string.Concat(proj_data.tags[tag_uid].Variable, proj_data.tags[tag_uid].Registry_number);
					}
					else
					{
						memory.memory_ = proj_data.tags[tag_uid].Registry_number;
					}
				}
				bool flag;
				// For example, an empty label gives flag false and returns without prompting.
				if (memory.chek_valid_range(memory.memory_) || tag_uid >= 0 || memory.chek_range(memory.memory_))
				{
					flag = false;
				}
				else
				{
					flag = (add_label.Length > 0);
				}
				if (!flag)
				{
					return;
				}
				if (!program_setting.auto_tag_add)
				{
					return;
				}
				tag_input tag_input = new tag_input();
				tag_input.Owner = this;
				// The dialog is prefilled from the last tag, splitting its register into the first
				// character and the rest, e.g. "D100" gives "D" and "100"; the name is then
				// overwritten with add_label.
				if (proj_data.tags.Count > 0)
				{
					tag_input.tag_name.Text = proj_data.tags[proj_data.tags.Count - 1].tag_name;
					tag_input.variable.Text = proj_data.tags[proj_data.tags.Count - 1].Registry_number.Substring(0, 1);
					tag_input.Registry_number.Text = proj_data.tags[proj_data.tags.Count - 1].Registry_number.Substring(1);
				}
				tag_input.opration = (string)GetResource(8008);
				tag_input.tag_name.Text = add_label;
				// The non-short-circuit | evaluates every IndexOf. If both this block and the next
				// match, the second assignment to tag_type_bit_or_word wins; the default bit or
				// word type is filled only when still empty.
				if (System.Array.IndexOf(memory.valid, ResourceStrings.ResourceStrings.GetString(712)) >= 0 | System.Array.IndexOf(memory.valid, ResourceStrings.ResourceStrings.GetString(718)) >= 0 | System.Array.IndexOf(memory.valid, (string)GetResource(730)) >= 0 | System.Array.IndexOf(memory.valid, (string)GetResource(724)) >= 0 | System.Array.IndexOf(memory.valid, (string)GetResource(736)) >= 0 | System.Array.IndexOf(memory.valid, ResourceStrings.ResourceStrings.GetString(742)) >= 0)
				{
					data_shared_program.tag_type_bit_or_word = (string)GetResource(8020);
					if (data_shared_program.tag_type_bit.Length == 0)
					{
						data_shared_program.tag_type_bit = ResourceStrings.ResourceStrings.GetString(724);
					}
				}
				if (System.Array.IndexOf(memory.valid, ResourceStrings.ResourceStrings.GetString(766)) >= 0 | System.Array.IndexOf(memory.valid, (string)GetResource(774)) >= 0 | System.Array.IndexOf(memory.valid, (string)GetResource(790)) >= 0 | System.Array.IndexOf(memory.valid, ResourceStrings.ResourceStrings.GetString(782)) >= 0 | (System.Array.IndexOf(memory.valid, ResourceStrings.ResourceStrings.GetString(736)) >= 0 && System.Array.IndexOf(memory.valid, (string)GetResource(724)) == -1) | (System.Array.IndexOf(memory.valid, (string)GetResource(742)) >= 0 && System.Array.IndexOf(memory.valid, (string)GetResource(724)) == -1) | System.Array.IndexOf(memory.valid, (string)GetResource(748)) >= 0 | System.Array.IndexOf(memory.valid, (string)GetResource(754)) >= 0 | System.Array.IndexOf(memory.valid, (string)GetResource(760)) >= 0)
				{
					data_shared_program.tag_type_bit_or_word = (string)GetResource(8030);
					if (data_shared_program.tag_type_word.Length == 0)
					{
						data_shared_program.tag_type_word = ResourceStrings.ResourceStrings.GetString(748);
					}
				}
				tag_input.proj_data = proj_data;
				tag_input.ShowDialog();
				// Any button_cilik value other than resource 8042, compared ignoring case, returns
				// without adding a tag.
				if (!string.Equals(tag_input.button_cilik, (string)GetResource(8042), System.StringComparison.OrdinalIgnoreCase))
				{
					return;
				}
				tags_reg tags_reg = new tags_reg();
				memory.Tag = string.Concat(tags_reg.Variable, tags_reg.Registry_number);
				tags_reg.tag_name = tag_input.tag_name.Text;
				tags_reg.Variable = data_shared_program.tag_type_bit_or_word;
				// The register number is rebuilt by joining the two edited fields, reversing the
				// split used for prefilling.
				tags_reg.Registry_number = tag_input.variable.Text + tag_input.Registry_number.Text;
				proj_data.tags.Add(tags_reg);
				// type_input picks the recheck; values other than 0, 1 or 2 run none.
				if (type_input == 0)
				{
					chek_input_box_input();
				}
				if (type_input == 1)
				{
					chek_box_output();
				}
				if (type_input == 2)
				{
					chek_input_box_function(textBox);
				}
			}
		}

		private void Input_register_textbox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			TextBox textBox = e.Source as TextBox;
			ComboBox comboBox = e.Source as ComboBox;
			Canvas canvas = new Canvas();
			int num = 0;
			if (textBox != null)
			{
				canvas = (textBox.Parent as Canvas);
				num = System.Convert.ToInt32(canvas.Uid);
			}
			else if (comboBox != null)
			{
				canvas = (comboBox.Parent as Canvas);
				num = System.Convert.ToInt32(canvas.Uid);
			}
			bool flag;
			if (e.Key == Key.Return)
			{
				flag = ((textBox != null && textBox.IsKeyboardFocusWithin) || (comboBox != null && comboBox.IsKeyboardFocusWithin));
			}
			else
			{
				flag = false;
			}
			if (!flag)
			{
				return;
			}
			// Only text boxes go through the tag check; a focused combo box goes straight to
			// moving focus.
			if (textBox != null && textBox.IsKeyboardFocusWithin)
			{
				chek_add_auto_add_tag(textBox, textBox.Text, num);
			}
			checked
			{
				// num is the canvas position: with three canvases, Enter in num 1 focuses
				// Children[2]'s field, while Enter in num 2, or in front of a canvas with only one
				// child, calls ok_input_windows_function_fun. Existing text is selected so typing
				// replaces it.
				if (num >= input_windows_function_stak_reg.Children.Count - 1)
				{
					ok_input_windows_function_fun();
				}
				else
				{
					Canvas canvas2 = input_windows_function_stak_reg.Children[num + 1] as Canvas;
					if (canvas2.Children.Count > 1)
					{
						canvas2.Children[1].Focus();
						TextBox textBox2 = canvas2.Children[1] as TextBox;
						if (textBox2 != null && textBox2.Text.Length > 0)
						{
							textBox2.SelectAll();
						}
					}
					else if (canvas2.Children.Count == 1)
					{
						ok_input_windows_function_fun();
					}
				}
			}
			// The search list and popup are hidden once Enter has been handled.
			fun_listbox_search.Visibility = Visibility.Hidden;
			fun_popup.IsOpen = false;
		}
	}
}
