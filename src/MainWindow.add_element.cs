/*
 * Places the element held in proj_data.page_move_element onto the selected ladder page at a chosen
 * row and column. Each of its cells is copied into the matching page cell, and the method either
 * redraws that cell or records an undo snapshot in control_z. The move page's first row and first
 * cell give the element's type, span and row kind. Placement runs only when that first row's
 * cell_parent_column is 0, and a target cell marked as parent stops it. The selection and network
 * numbering are then refreshed, and in copy mode the moving grid is moved over the target
 * position.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Collections.Concurrent;
using SimpleWifi;
using Microsoft.Win32;
using OfficeOpenXml;


namespace Privitia
{
	public partial class MainWindow
	{
		public void element_add_to_lader_new(int row_selected, int column_selected, bool copy_elemnt)
		{
			// the element must fit in the page from (row_selected, column_selected): its rows and columns
			if (row_selected + proj_data.page_move_element.rows_page[0].elements_row[0].rowspan > proj_data.pages_project[proj_data.page_selected].rows_page.Count || column_selected + proj_data.page_move_element.rows_page[0].elements_row[0].columnspan > project_data.column_disp)
			{
				// Example: with 10 page rows, row_selected 8 and rowspan 3, 8 + 3 = 11 > 10, so
				// nothing is placed.
				return;
			}
			elements_clear_lader_grid(row_selected);
			int Type_element_move_tool = proj_data.page_move_element.rows_page[0].elements_row[0].Type_element;
			int index_tools_move = proj_data.page_move_element.rows_page[0].Type_Tool.cell_parent_column;
			// The row kind is 1 when the first row's Type_Tool has an element number above zero or
			// is vertical, and 0 otherwise; a kind of 0 places no cells.
			int type_row_move = proj_data.page_move_element.rows_page[0].Type_Tool.element_number > 0 | proj_data.page_move_element.rows_page[0].Type_Tool.vert ? 1 : 0;
			bool gud_add_fun = false;

			// Once the page has undo history, a row index past the last page row is refused here
			// as well.
			if (proj_data.pages_project[proj_data.page_selected].control_z.Count > 0)
			{
				if (row_selected >=proj_data.pages_project[proj_data.page_selected].rows_page.Count)
				{
					return;
				}
			}
			// Copy mode is dropped when the line check passes for a one-column width but fails for
			// the element's full columnspan.
			if (copy_elemnt && fun_tools.line_of_same_with_out_any_fun(proj_data,row_selected,1,proj_data.page_move_element.rows_page[0].elements_row[0]) == true && fun_tools.line_of_same_with_out_any_fun(proj_data, row_selected, proj_data.page_move_element.rows_page[0].elements_row[0].columnspan, proj_data.page_move_element.rows_page[0].elements_row[0]) == false)
			{
				copy_elemnt = false;

			}
			if (index_tools_move == 0)
			{
				if (copy_elemnt==false)
				{
					// Outside copy mode the type is forced to 0, so the type 4 branch below runs
					// only when copying.
					Type_element_move_tool = 0;
				}
				int Type_element_move = Type_element_move_tool;
				if (Type_element_move.Equals(4))
				{
					// During a drag the type 4 element is not placed at all.
					if (IsDragLader())
					{
						return;
                   }

					if (type_row_move==1)
					{
						int i = 0;
						foreach (Row page_move in proj_data.page_move_element.rows_page)
						{
							foreach (Cell element_move in page_move.elements_row)
							{
									// Target cells sit at the same offsets inside the page as the
									// moved cells sit inside the move page, shifted by the
									// selected row and column.
									if (proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + page_move.row_number].elements_row[column_selected + element_move.column_number].parent == false)
									{
										if (proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + page_move.row_number].elements_row[column_selected + element_move.column_number].fun_number > 0)
										{

										// When the target already holds a function, it is
										// overwritten and redrawn at once, and no undo step is
										// pushed.
										proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + page_move.row_number].elements_row[column_selected + element_move.column_number] = (Cell)CopyCell(element_move);
											CreateCellElement(proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + page_move.row_number].elements_row[column_selected + element_move.column_number], main_grid_ladder,0,0,0,1, false, false, false);
											if (IsDragLader())
											{
												return;
											}
											else
											{
												continue;
											}
									}
									else
									{
											proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + page_move.row_number].elements_row[column_selected + element_move.column_number] = (Cell)CopyCell(element_move);
											// Otherwise the whole selected page is snapshotted
											// into control_z after the copy; during a drag the
											// method returns after this first cell.
											proj_data.pages_project[proj_data.page_selected].control_z.Add(tjF(GetSelectedPage(proj_data),0,1, main_grid_ladder, main_grid_moving));
											if (IsDragLader())
											{
												return;
											}
											else
											{
												continue;
											}
										}
									}
									else
									{
										// A parent target ends the inner loop, and the check after
										// it ends the outer loop, so later cells stay unplaced.
										gud_add_fun = true;
										break;

								}

							}
							if (gud_add_fun == true)
							{
								break;
							}
							i++;
						}

					}
					else
					{
						gud_add_fun = true;

					}

				}
				else
				{

					if (type_row_move == 1)
					{

						int i = 0;
						foreach (Row page_move in proj_data.page_move_element.rows_page)
						{
							int i1 = 0;
							foreach (Cell element_move in page_move.elements_row)
							{
								// Cells with no element number that are not vertical carry nothing
								// to place and are skipped.
								if ((element_move.element_number > 0 | element_move.vert ? 1 : 0) == 0) continue;
								if (i1 > 0)
								{
									add_row(row_selected + (element_move.rowspan-1), element_move.rowspan, false, true);

								}
								if (proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + page_move.row_number].elements_row[column_selected + element_move.column_number].parent == false)
								{
									if (proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + page_move.row_number].elements_row[column_selected + element_move.column_number].fun_number > 0)
									{
										proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + page_move.row_number].elements_row[column_selected + element_move.column_number] = (Cell)CopyCell(element_move);
									CreateCellElement(proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + page_move.row_number].elements_row[column_selected + element_move.column_number], main_grid_ladder, 0, 0, 0, element_move.element_number, false, false, false);
										// the replaced page is an undo step; mouse up places the same element again and its step is dropped as a repeat
										proj_data.pages_project[proj_data.page_selected].control_z.Add(tjF(GetSelectedPage(proj_data),0,1, main_grid_ladder, main_grid_moving));
										fun_tools.remove_repead_control_z(proj_data, 0, proj_data.pages_project[proj_data.page_selected].rows_page.Count, 0);
									if (IsDragLader())
									{
										return;
									}
									else
									{
										continue;
									}
								}
								else
								{
											// Empty targets get a DeepCopy of the moved cell and
											// an undo snapshot, with no redraw here.
											proj_data.pages_project[proj_data.page_selected].rows_page[row_selected + page_move.row_number].elements_row[column_selected + element_move.column_number] = element_move.DeepCopy();
											proj_data.pages_project[proj_data.page_selected].control_z.Add(tjF(GetSelectedPage(proj_data),0,1, main_grid_ladder, main_grid_moving));

											if (IsDragLader())
									{
										return;
									}
									else
									{
										continue;
									}
								}
								}
								else
								{
									gud_add_fun = true;
									break;

								}

							}
							if (gud_add_fun == true)
							{
								break;
							}
							i++;

						}
                    }
                    else
                    {
						gud_add_fun = true;

					}

				}

				// The placed position is selected, passing true when the element was moved rather
				// than copied.
				selcted_element(row_selected, column_selected, !copy_elemnt);
				number_network_update(false);

			}

			// In copy mode the moving grid stays visible and is realigned to the target cell.
			if (copy_elemnt)
			{
				double cell_width;
				double cell_height;
				// A width and height of -1 on the page's first cell mean no fixed cell size, so
				// the size is derived from the moving grid.
				if (proj_data.pages_project[proj_data.page_selected].rows_page[0].elements_row[0].element_width == -1 && proj_data.pages_project[proj_data.page_selected].rows_page[0].elements_row[0].element_height == -1)
				{
					// Each cell's share is the grid size minus one border per column or row,
					// divided by the count; for example, 1000 wide, 10 columns and border 2 give
					// (1000 - 20) / 10 = 98.
					cell_width = (lader_grid_moving.ActualWidth - (lader_grid_moving.ColumnDefinitions.Count * project_data.Width_border)) / lader_grid_moving.ColumnDefinitions.Count;
					cell_height = (lader_grid_moving.ActualHeight - (lader_grid_moving.RowDefinitions.Count * project_data.Height_border)) / lader_grid_moving.RowDefinitions.Count;

				}
				else
				{
					cell_width = proj_data.pages_project[proj_data.page_selected].rows_page[0].elements_row[0].element_width;
					cell_height = proj_data.pages_project[proj_data.page_selected].rows_page[0].elements_row[0].element_height;

				}
				// The moving grid is placed at the selected row and column using the cell size
				// computed above.
				fun_update_pos_element(lader_grid_moving, row_selected, column_selected, cell_width, cell_height);


			}
		}
	}
}
