using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
	public partial class input_value_element : Window
	{
		private void input_windows_function_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Tab)
			{
				ControlEnabler.SetConnectionState(fun_popup, false, ControlEnabler.Instance);
			}
			TextBox textBox = EventSourceHelper.GetControlProperty(e, EventSourceHelper.Instance) as TextBox;
			ComboBox comboBox = EventSourceHelper.GetControlProperty(e, EventSourceHelper.Instance) as ComboBox;
			Canvas canvas = new Canvas();
			int num = 0;
			if (textBox != null)
			{
				canvas = (MenuItemContextLookup.Invoke(textBox, MenuItemContextLookup.Instance) as Canvas);
				num = SingletonHolder33.Invoke(SingletonHolder28.Invoke(canvas, SingletonHolder28.Instance8), SingletonHolder33.Instance1);
			}
			else if (comboBox != null)
			{
				canvas = (MenuItemContextLookup.Invoke(comboBox, MenuItemContextLookup.Instance) as Canvas);
				num = SingletonHolder33.Invoke(SingletonHolder28.Invoke(canvas, SingletonHolder28.Instance8), SingletonHolder33.Instance1);
			}
			bool flag;
			if (textBox != null && e.Key == Key.Down && CheckedStateReader.IsReady(textBox, CheckedStateReader.Instance))
			{
				flag = (SingletonHolder58.ReadSignal(ItemsAccessor.Invoke(fun_listbox_search, ItemsAccessor.Instance), SingletonHolder58.Instance5) > 0);
			}
			else
			{
				flag = false;
			}
			if (flag)
			{
				text_uid_box_open_search = SingletonHolder28.Invoke(canvas, SingletonHolder28.Instance8);
				SingletonHolder56.Invoke(fun_listbox_search, 0, SingletonHolder56.Instance1);
				ControlReset.Invoke(fun_listbox_search, ControlReset.Instance);
			}
			if (KeyStateChecker.Invoke(Key.F2, KeyStateChecker.Instance))
			{
				TextBox textBox2 = new TextBox();
				for (int i = 0; i < SingletonHolder58.ReadSignal(ChildrenAccessor.Invoke(input_windows_function_stak_reg, ChildrenAccessor.Instance), SingletonHolder58.Instance3); i++)
				{
					Canvas canvas2 = ChildFinder.Invoke(ChildrenAccessor.Invoke(input_windows_function_stak_reg, ChildrenAccessor.Instance), i, ChildFinder.Instance) as Canvas;
					TextBox textBox3 = ChildFinder.Invoke(ChildrenAccessor.Invoke(canvas2, ChildrenAccessor.Instance), 1, ChildFinder.Instance) as TextBox;
					if (CheckedStateReader.IsReady(textBox3, CheckedStateReader.Instance))
					{
						reg_label = SingletonHolder28.Invoke(textBox3, SingletonHolder28.Instance2);
						textBox2 = textBox3;
						break;
					}
				}
				visible__lablediscription();
				ControlReset.Invoke(textBox2, ControlReset.Instance);
			}
			if (KeyStateChecker.Invoke(Key.Escape, KeyStateChecker.Instance))
			{
				SingletonHolder05.Invoke(this, SingletonHolder05.Instance1);
			}
		}

		public void chek_add_auto_add_tag(TextBox textBox, string add_label, int uid_)
		{
			checked
			{
				Cell cell = new Cell();
				int index = GetRowSelect(proj_data.pages_project[GetPageSelected(proj_data)].cells_selected[CountRows(proj_data.pages_project[GetPageSelected(proj_data)].cells_selected) - 1]);
				int index2 = GetColumnSelect(proj_data.pages_project[GetPageSelected(proj_data)].cells_selected[CountRows(proj_data.pages_project[GetPageSelected(proj_data)].cells_selected) - 1]);
				cell = proj_data.pages_project[GetPageSelected(proj_data)].rows_page[index].elements_row[index2];
				Memory memory = new Memory();
				memory.valid = (string[])GetMemoryValid(cell.memory[uid_]);
				SetMemoryValue(memory, add_label);
				SetMinimum(memory, cell.memory[uid_].minimum);
				SetMaximum(memory, GetMaximum(cell.memory[uid_]));
				int tag_uid = CheckTagExist(memory, add_label, proj_data);
				if (tag_uid >= 0)
				{
					if (StringMatcher.AreEqual(proj_data.tags[tag_uid].Variable, (string)GetResource(7796), StringMatcher.Ordinal))
					{
						SetMemoryValue(memory, SingletonHolder38.Invoke((string)GetRegistryVariable(proj_data.tags[tag_uid]), (string)GetRegistryNumber(proj_data.tags[tag_uid]), SingletonHolder38.Instance1));
					}
					else
					{
						SetMemoryValue(memory, GetRegistryNumber(proj_data.tags[tag_uid]));
					}
				}
				bool flag;
				if (IsValidRange(memory, GetMemoryValue(memory)) || tag_uid >= 0 || CheckRange(memory, GetMemoryValue(memory)))
				{
					flag = false;
				}
				else
				{
					flag = (SingletonHolder58.ReadSignal(add_label, SingletonHolder58.Instance1) > 0);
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
				ContextOpener.Invoke(tag_input, this, ContextOpener.Instance);
				if (proj_data.tags.Count > 0)
				{
					SingletonHolder47.Invoke(tag_input.tag_name, (string)GetRegistryTagName(proj_data.tags[proj_data.tags.Count - 1]), SingletonHolder47.Instance1);
					SingletonHolder47.Invoke(tag_input.variable, ((string)GetRegistryNumber(proj_data.tags[proj_data.tags.Count - 1])).Substring(0, 1), SingletonHolder47.Instance5);
					SingletonHolder47.Invoke(tag_input.Registry_number, ((string)GetRegistryNumber(proj_data.tags[proj_data.tags.Count - 1])).Substring(1), SingletonHolder47.Instance1);
				}
				tag_input.opration = (string)GetResource(8008);
				SingletonHolder47.Invoke(tag_input.tag_name, add_label, SingletonHolder47.Instance1);
				if (System.Array.IndexOf(memory.valid, ResourceStrings.ResourceStrings.GetString(712)) >= 0 | System.Array.IndexOf((string[])GetMemoryValid(memory), ResourceStrings.ResourceStrings.GetString(718)) >= 0 | System.Array.IndexOf((string[])GetMemoryValid(memory), (string)GetResource(730)) >= 0 | System.Array.IndexOf(memory.valid, (string)GetResource(724)) >= 0 | System.Array.IndexOf((string[])GetMemoryValid(memory), (string)GetResource(736)) >= 0 | System.Array.IndexOf((string[])GetMemoryValid(memory), ResourceStrings.ResourceStrings.GetString(742)) >= 0)
				{
					data_shared_program.tag_type_bit_or_word = (string)GetResource(8020);
					if (SingletonHolder58.ReadSignal(data_shared_program.tag_type_bit, SingletonHolder58.Instance1) == 0)
					{
						data_shared_program.tag_type_bit = ResourceStrings.ResourceStrings.GetString(724);
					}
				}
				if (System.Array.IndexOf(memory.valid, ResourceStrings.ResourceStrings.GetString(766)) >= 0 | System.Array.IndexOf((string[])GetMemoryValid(memory), (string)GetResource(774)) >= 0 | System.Array.IndexOf((string[])GetMemoryValid(memory), (string)GetResource(790)) >= 0 | System.Array.IndexOf((string[])GetMemoryValid(memory), ResourceStrings.ResourceStrings.GetString(782)) >= 0 | (System.Array.IndexOf((string[])GetMemoryValid(memory), ResourceStrings.ResourceStrings.GetString(736)) >= 0 && System.Array.IndexOf((string[])GetMemoryValid(memory), (string)GetResource(724)) == -1) | (System.Array.IndexOf((string[])GetMemoryValid(memory), (string)GetResource(742)) >= 0 && System.Array.IndexOf((string[])GetMemoryValid(memory), (string)GetResource(724)) == -1) | System.Array.IndexOf((string[])GetMemoryValid(memory), (string)GetResource(748)) >= 0 | System.Array.IndexOf((string[])GetMemoryValid(memory), (string)GetResource(754)) >= 0 | System.Array.IndexOf((string[])GetMemoryValid(memory), (string)GetResource(760)) >= 0)
				{
					data_shared_program.tag_type_bit_or_word = (string)GetResource(8030);
					if (SingletonHolder58.ReadSignal(data_shared_program.tag_type_word, SingletonHolder58.Instance1) == 0)
					{
						data_shared_program.tag_type_word = ResourceStrings.ResourceStrings.GetString(748);
					}
				}
				SetProjData(tag_input, proj_data);
				CheckBoxState.Register(tag_input, CheckBoxState.ObjectKey);
				if (!StringMatcher.AreEqual(tag_input.button_cilik, (string)GetResource(8042), StringMatcher.IgnoreCase))
				{
					return;
				}
				tags_reg tags_reg = new tags_reg();
				SetTag(memory, SingletonHolder38.Invoke((string)GetRegistryVariable(tags_reg), (string)GetRegistryNumber(tags_reg), SingletonHolder38.Instance1));
				SetRegistryTagName(tags_reg, SingletonHolder28.Invoke(tag_input.tag_name, SingletonHolder28.Instance2));
				SetRegistryVariable(tags_reg, data_shared_program.tag_type_bit_or_word);
				tags_reg.Registry_number = SingletonHolder28.Invoke(tag_input.variable, SingletonHolder28.Instance3) + SingletonHolder28.Invoke(tag_input.Registry_number, SingletonHolder28.Instance2);
				proj_data.tags.Add(tags_reg);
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
			TextBox textBox = EventSourceHelper.GetControlProperty(e, EventSourceHelper.Instance) as TextBox;
			ComboBox comboBox = EventSourceHelper.GetControlProperty(e, EventSourceHelper.Instance) as ComboBox;
			Canvas canvas = new Canvas();
			int num = 0;
			if (textBox != null)
			{
				canvas = (MenuItemContextLookup.Invoke(textBox, MenuItemContextLookup.Instance) as Canvas);
				num = SingletonHolder33.Invoke(SingletonHolder28.Invoke(canvas, SingletonHolder28.Instance8), SingletonHolder33.Instance1);
			}
			else if (comboBox != null)
			{
				canvas = (MenuItemContextLookup.Invoke(comboBox, MenuItemContextLookup.Instance) as Canvas);
				num = SingletonHolder33.Invoke(SingletonHolder28.Invoke(canvas, SingletonHolder28.Instance8), SingletonHolder33.Instance1);
			}
			bool flag;
			if (e.Key == Key.Return)
			{
				flag = ((textBox != null && CheckedStateReader.IsReady(textBox, CheckedStateReader.Instance)) || (comboBox != null && CheckedStateReader.IsReady(comboBox, CheckedStateReader.Instance)));
			}
			else
			{
				flag = false;
			}
			if (!flag)
			{
				return;
			}
			if (textBox != null && CheckedStateReader.IsReady(textBox, CheckedStateReader.Instance))
			{
				chek_add_auto_add_tag(textBox, SingletonHolder28.Invoke(textBox, SingletonHolder28.Instance2), num);
			}
			checked
			{
				if (num >= SingletonHolder58.ReadSignal(ChildrenAccessor.Invoke(input_windows_function_stak_reg, ChildrenAccessor.Instance), SingletonHolder58.Instance3) - 1)
				{
					ok_input_windows_function_fun();
				}
				else
				{
					Canvas canvas2 = ChildFinder.Invoke(ChildrenAccessor.Invoke(input_windows_function_stak_reg, ChildrenAccessor.Instance), num + 1, ChildFinder.Instance) as Canvas;
					if (SingletonHolder58.ReadSignal(ChildrenAccessor.Invoke(canvas2, ChildrenAccessor.Instance), SingletonHolder58.Instance3) > 1)
					{
						ControlReset.Invoke(ChildFinder.Invoke(ChildrenAccessor.Invoke(canvas2, ChildrenAccessor.Instance), 1, ChildFinder.Instance), ControlReset.Instance);
						TextBox textBox2 = ChildFinder.Invoke(ChildrenAccessor.Invoke(canvas2, ChildrenAccessor.Instance), 1, ChildFinder.Instance) as TextBox;
						if (textBox2 != null && SingletonHolder58.ReadSignal(SingletonHolder28.Invoke(textBox2, SingletonHolder28.Instance2), SingletonHolder58.Instance1) > 0)
						{
							SingletonHolder05.Invoke(textBox2, SingletonHolder05.Instance6);
						}
					}
					else if (SingletonHolder58.ReadSignal(ChildrenAccessor.Invoke(canvas2, ChildrenAccessor.Instance), SingletonHolder58.Instance3) == 1)
					{
						ok_input_windows_function_fun();
					}
				}
			}
			VisibilitySetter.SetVisibility(fun_listbox_search, Visibility.Hidden, VisibilitySetter.VisibleState);
			ControlEnabler.SetConnectionState(fun_popup, false, ControlEnabler.Instance);
		}
	}
}
