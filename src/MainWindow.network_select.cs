/*
 * Handles network selection on the selected page of proj_data, where a network is a block of
 * consecutive rows. network_select turns a click on any row into a click on the first row of its
 * network. The Shift and Ctrl keys then choose whether the network toggles on its own, replaces
 * the whole selection, or extends a range from a single anchor. The row's select_network flag,
 * each cell's cell_select flag, the page's cells_selected list and the page's row_select list of
 * network start rows are all updated together. The two scan helpers read back the first and last
 * selected cell in row-major order.
 */
using System.Windows;
using System.Windows.Input;
namespace Privitia
{
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Scans rows top to bottom and columns left to right, and returns the first cell with
		/// cell_select set. For example, if only cells (1,3) and (2,0) are selected, it returns row
		/// 1, column 3. If nothing is selected, it returns -1/-1.
		/// </summary>
		private row_column_number_vert_cell get_minimum_select_network_or_cell()
		{
			row_column_number_vert_cell row_column_number_vert_cell = new row_column_number_vert_cell();
			row_column_number_vert_cell.row_select = -1;
			row_column_number_vert_cell.column_select = -1;
			row_column_number_vert_cell.vert_select = false;
			row_column_number_vert_cell result;
			for (int i = 0; i < this.proj_data.pages_project[proj_data.page_selected].rows_page.Count; i++)
			{
				for (int j = 0; j < project_data.column_disp; j++)
				{
					bool cell_select = this.proj_data.pages_project[proj_data.page_selected].rows_page[i].elements_row[j].cell_select;
					if (cell_select)
					{
						row_column_number_vert_cell.row_select = i;
						row_column_number_vert_cell.column_select = j;
						result = row_column_number_vert_cell;
						return result;
					}
				}
			}
			result = row_column_number_vert_cell;
			return result;
		}
		/// <summary>
		/// Mirrors the minimum scan, walking rows from the last upward and columns from right to
		/// left, so the first hit is the last selected cell in reading order. If nothing is
		/// selected, it returns -1/-1.
		/// </summary>
		private row_column_number_vert_cell get_maximum_select_network_or_cell()
		{
			row_column_number_vert_cell row_column_number_vert_cell = new row_column_number_vert_cell();
			row_column_number_vert_cell.row_select = -1;
			row_column_number_vert_cell.column_select = -1;
			row_column_number_vert_cell.vert_select = false;
			row_column_number_vert_cell result;
			int i = this.proj_data.pages_project[proj_data.page_selected].rows_page.Count - 1;
			while (i >= 0)
			{
				int j = project_data.column_disp - 1;
				while (j >= 0)
				{
					bool cell_select = this.proj_data.pages_project[proj_data.page_selected].rows_page[i].elements_row[j].cell_select;
					if (cell_select)
					{
						row_column_number_vert_cell.column_select = j;
						row_column_number_vert_cell.row_select = i;
						result = row_column_number_vert_cell;
						return result;
					}
					j--;
				}
				i--;
			}
			result = row_column_number_vert_cell;
			return result;
		}
		private void network_select(int row_selected_page)
		{
			Row row = this.proj_data.pages_project[proj_data.page_selected].rows_page[row_selected_page];
			// row_networknumber is subtracted to move from the clicked row to the first row of its
			// network. Everything after this line works on that start row, which is also the value
			// stored in row_select.
			row_selected_page -= row.row_networknumber;
			// Taken before any change, so the Shift branch below sees the selection count as it
			// was before this click.
			int count_row_select = proj_data.pages_project[proj_data.page_selected].row_select.Count;
			bool no_shift = Keyboard.IsKeyUp(Key.LeftShift) && Keyboard.IsKeyUp(Key.RightShift);
			if (no_shift)
			{
				bool no_ctrl = Keyboard.IsKeyUp(Key.LeftCtrl) && Keyboard.IsKeyUp(Key.RightCtrl);
				if (no_ctrl)
				{
					// A plain click clears the whole selection first, while Ctrl+click keeps it,
					// so the toggle below adds to or removes from it.
					this.all_unselected(true, true);
				}
				bool flag = !proj_data.pages_project[proj_data.page_selected].rows_page[row_selected_page].select_network;
				if (flag)
				{
					// total_row_networknumber, read on the start row, is the number of rows in the
					// network. Each of its rows and each displayed column is marked, and every
					// cell is recorded in cells_selected.
					for (int i = 0; i < proj_data.pages_project[proj_data.page_selected].rows_page[row_selected_page].total_row_networknumber; i++)
					{
						proj_data.pages_project[proj_data.page_selected].rows_page[i + row_selected_page].select_network = true;
						for (int j = 0; j < project_data.column_disp; j++)
						{
							proj_data.pages_project[proj_data.page_selected].rows_page[i + row_selected_page].elements_row[j].cell_select = true;
							SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[i + row_selected_page].elements_row[j], false);
							proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell
							{
								row_select = i + row_selected_page,
								column_select = j,
								vert_select = false
							});
						}
					}
					proj_data.pages_project[proj_data.page_selected].row_select.Add(row_selected_page);
				}
				else
				{
					// num is one past the last row of the network. For example, a start of 4 and 3
					// rows clears rows 4, 5 and 6.
					int num = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected_page].total_row_networknumber + row_selected_page;
					for (int k = row_selected_page; k < num; k++)
					{
						proj_data.pages_project[proj_data.page_selected].rows_page[k].select_network = false;
						for (int l = 0; l < project_data.column_disp; l++)
						{
							proj_data.pages_project[proj_data.page_selected].rows_page[k].elements_row[l].cell_select = false;
							SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[k].elements_row[l], false);
						}
					}
					// Removes only the first entry equal to the start row, then stops.
					for (int m = 0; m < proj_data.pages_project[proj_data.page_selected].row_select.Count; m++)
					{
						bool flag2 = proj_data.pages_project[proj_data.page_selected].row_select[m] == row_selected_page;
						if (flag2)
						{
							proj_data.pages_project[proj_data.page_selected].row_select.RemoveAt(m);
							break;
						}
					}
				}
				return;
			}
			// The count is tested first, so row_select[0] is read only when exactly one network is
			// selected. That entry serves as the anchor of the range.
			bool flag3 = count_row_select == 1 && row_selected_page != proj_data.pages_project[proj_data.page_selected].row_select[0];
			if (flag3)
			{
				int num3 = row_selected_page;
				int num4 = proj_data.pages_project[proj_data.page_selected].row_select[0];
				// When the click lies below the anchor, the range runs from the anchor to the last
				// row of the clicked network. For example, anchor 2 and a clicked network starting
				// at 5 with 3 rows give rows 2 to 7. Otherwise the range runs from the clicked
				// start row down to the anchor row.
				if (num3 > num4)
				{
					int width = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected_page].total_row_networknumber;
					int num5 = num3 + width - 1;
					num3 = num4;
					num4 = num5;
				}
				for (int n = num3; n <= num4; n++)
				{
					Row row_range = proj_data.pages_project[proj_data.page_selected].rows_page[n];
					bool already_selected = row_range.select_network;
					// Rows that are already selected are skipped, so their cells are not added
					// again to cells_selected.
					if (already_selected)
					{
						continue;
					}
					row_range.select_network = true;
					// Only a row whose row_networknumber is 0 is added to row_select, which keeps
					// one entry per network.
					bool flag4 = row_range.row_networknumber == 0;
					if (flag4)
					{
						proj_data.pages_project[proj_data.page_selected].row_select.Add(n);
					}
					for (int o = 0; o < project_data.column_disp; o++)
					{
						proj_data.pages_project[proj_data.page_selected].rows_page[n].elements_row[o].cell_select = true;
						SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[n].elements_row[o], false);
						proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell
						{
							row_select = n,
							column_select = o,
							vert_select = false
						});
					}
				}
				return;
			}
			// With Shift held but no single anchor, or when the click is on the anchor itself, the
			// network toggles like a Ctrl+click without clearing the other selections.
			int num6 = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected_page].total_row_networknumber + row_selected_page;
			bool flag5 = proj_data.pages_project[proj_data.page_selected].rows_page[row_selected_page].select_network;
			if (flag5)
			{
				for (int p = row_selected_page; p < num6; p++)
				{
					proj_data.pages_project[proj_data.page_selected].rows_page[p].select_network = false;
					for (int q = 0; q < project_data.column_disp; q++)
					{
						proj_data.pages_project[proj_data.page_selected].rows_page[p].elements_row[q].cell_select = false;
						SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[p].elements_row[q], false);
					}
				}
				for (int r = 0; r < proj_data.pages_project[proj_data.page_selected].row_select.Count; r++)
				{
					bool flag6 = proj_data.pages_project[proj_data.page_selected].row_select[r] == row_selected_page;
					if (flag6)
					{
						proj_data.pages_project[proj_data.page_selected].row_select.RemoveAt(r);
						break;
					}
				}
			}
			else
			{
				for (int s = row_selected_page; s < num6; s++)
				{
					proj_data.pages_project[proj_data.page_selected].rows_page[s].select_network = true;
					for (int t = 0; t < project_data.column_disp; t++)
					{
						proj_data.pages_project[proj_data.page_selected].rows_page[s].elements_row[t].cell_select = true;
						SetCellVertSelect(proj_data.pages_project[proj_data.page_selected].rows_page[s].elements_row[t], false);
						proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell
						{
							row_select = s,
							column_select = t,
							vert_select = false
						});
					}
				}
				proj_data.pages_project[proj_data.page_selected].row_select.Add(row_selected_page);
			}
		}
	}
}
