/*
 * Handles a click or keyboard move onto a grid cell of the current page and updates which cells
 * count as selected. The requested row and column are first pulled back into range. The held
 * modifier keys then pick one of four behaviours: extend a rectangular selection, remove one cell,
 * add one cell, or replace the whole selection. Each branch except the plain click first scrolls
 * the two scrollbars so the cell comes into view. Every branch works through the page's shared
 * cells_selected list and the cells' cell_select flags, and all but the removal path end by
 * passing the clicked cell to SetCellSelected.
 */
using System;
using System.Net;
using System.IO;
using System.Web;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Windows.Threading;
using SimpleWifi;
using System.Windows.Automation.Peers;
using System.Linq;
using System.IO.Compression;
using System.Windows.Automation.Provider;
using System.ComponentModel;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using System.Drawing.Drawing2D;
using System.Data;
using Brushes = System.Windows.Media.Brushes;
using CheckBox = System.Windows.Controls.CheckBox;
using Image = System.Windows.Controls.Image;
using Point = System.Windows.Point;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;
using Size = System.Windows.Size;
using System.Windows.Media.Animation;
using Path = System.IO.Path;
using System.CodeDom.Compiler;
using Application = System.Windows.Forms.Application;
using System.CodeDom;
using MessageBox = System.Windows.MessageBox;
using ListViewItem = System.Windows.Controls.ListViewItem;
using DataFormats = System.Windows.DataFormats;
using DataObject = System.Windows.DataObject;
using DragDropEffects = System.Windows.DragDropEffects;
using Cursors = System.Windows.Input.Cursors;
using static Privitia.MainWindow;
using System.Windows.Media.Effects;
using Button = System.Windows.Controls.Button;
using DataTable = System.Data.DataTable;
using DataColumn = System.Data.DataColumn;
using Clipboard = System.Windows.Clipboard;
using System.ComponentModel.Design;
using FlowDirection = System.Windows.FlowDirection;
using MenuItem = System.Windows.Controls.MenuItem;
using ToolBar = System.Windows.Controls.ToolBar;
using static System.Net.WebRequestMethods;

namespace Privitia
{
    /// <summary>
    /// Lógica de interacción para MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
     
        /// <summary>
        /// row_selected and column_selected index rows_page and elements_row of the page at
        /// proj_data.page_selected, and they may be adjusted before use; clear_other_select only
        /// matters when Ctrl is held without Shift, where true removes the cell from the selection
        /// and false adds it.
        /// </summary>
        public void selcted_element(int row_selected, int column_selected, bool clear_other_select)
        {
            // This placeholder is replaced in both Shift branches before it is read, and the Ctrl
            // branches use their own cell_selected_data2 instead.
            Cell cell_selected_data = new Cell();
            // A row past the end is clamped to the last row, so a request for row 12 on a 10-row
            // page becomes row 9.
            if (row_selected >= (proj_data.pages_project[proj_data.page_selected].rows_page.Count()))
            {
                row_selected = proj_data.pages_project[proj_data.page_selected].rows_page.Count() - 1;
            }
            // A column past the end of the chosen row resets both indices to the first cell rather
            // than clamping, so column 6 in a row of 4 elements selects row 0, column 0.
            if (column_selected >= (proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row.Count()))
            {
                row_selected = 0; column_selected = 0;
            }
            


                 // Shift plus Ctrl must be tested before Shift alone, because the Shift-only test
                 // would also match this combination; when no modifier is held, control falls to
                 // the final else whatever clear_other_select says.
                 if (
                    (Keyboard.IsKeyDown(Key.LeftShift) == true || Keyboard.IsKeyDown(Key.RightShift))
                  &&
                    (Keyboard.IsKeyDown(Key.LeftCtrl) == true || Keyboard.IsKeyDown(Key.RightCtrl) == true)
                    )
            {
               // process multi fo row column
                double position_row_to_highligth = 0;
                double position_column_to_highligth = 0;
                // Span and parent values are read from the object CopyCell returns, cast back to
                // Cell, and not from the grid entry itself.
                cell_selected_data = ((Cell)CopyCell(proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected]));
                // The vertical pixel offset is that of the span's last row, scaled by the zoom
                // percentage; row 5 with rowspan 2, cell_parent_row 0, height_cell 20 and zoom 150
                // gives (5+2-1-0)*20*1.5 = 180.
                position_row_to_highligth = (((row_selected + cell_selected_data.rowspan - 1) - cell_selected_data.cell_parent_row) * project_data.height_cell) * (program_setting.zoom / 100d);
                // The horizontal offset is likewise that of the span's last column plus a fixed
                // 38; column 3 with columnspan 1, cell_parent_column 0, width_cell 60 and zoom 100
                // gives 3*60+38 = 218.
                position_column_to_highligth = (((column_selected + cell_selected_data.columnspan) - 1) - (cell_selected_data.cell_parent_column)) * (project_data.width_cell) * (program_setting.zoom / 100d) + 38;
         
                  
                // Each check is true when the cell's far edge plus a 20-pixel margin passes the
                // visible end of scrol_mainlader; with position 218, width 60, HorizontalOffset 0
                // and ViewportWidth 250, 298 > 250 holds.
                bool scroll_on_x = ((position_column_to_highligth + project_data.width_cell* (program_setting.zoom / 100d) + 20) > scrol_mainlader.HorizontalOffset + scrol_mainlader.ViewportWidth);
                bool scroll_on_x2 = ((position_row_to_highligth + project_data.height_cell * (program_setting.zoom / 100d) + 20) > scrol_mainlader.VerticalOffset + scrol_mainlader.ViewportHeight);

                // The scrollbar value is set so the far edge plus the margin lands at the
                // viewport's edge; the example above gives 218+60-250+20 = 48. These Shift
                // branches only scroll forward, never back toward the start.
                if (scroll_on_x)
                {
                    (scrolbar_horizantal_mainlader).Value = (position_column_to_highligth + project_data.width_cell * (program_setting.zoom / 100d) - scrol_mainlader.ViewportWidth + 20);
                }
                if (scroll_on_x2)
                {
                    (scrolbar_vertical_mainlader).Value = (position_row_to_highligth + project_data.height_cell * (program_setting.zoom / 100d) - scrol_mainlader.ViewportHeight + 20);
                }

              
                      // The rectangle to mark runs from the position returned by
                      // get_minimum_select_network_or_cell to the one returned by
                      // get_maximum_select_network_or_cell, with both ends included in the loops.
                      row_column_number_vert_cell first_position = get_minimum_select_network_or_cell();
                row_column_number_vert_cell last_position = get_maximum_select_network_or_cell();
                for (int a = first_position.row_select; a <= last_position.row_select; a++)
                {
                    for (int c = first_position.column_select; c <= last_position.column_select; c++)
                    {
                        // Only rowspan and columnspan are read from this object; the flag below is
                        // written on the page's own cells.
                        Cell element_of_selection_01 = ((Cell)CopyCell(proj_data.pages_project[proj_data.page_selected].rows_page[a].elements_row[c]));
                        // Each cell in the rectangle also marks every cell its span covers; a cell
                        // at (2,3) with rowspan 2 and columnspan 2 marks (2,3), (2,4), (3,3) and
                        // (3,4).
                        for (int cs = 0; cs < element_of_selection_01.rowspan; cs++)
                        {
                            for (int css = 0; css < element_of_selection_01.columnspan; css++)
                            {
                                // The indices a+cs and c+css are used as they are, with no check
                                // against the row or column counts.
                                proj_data.pages_project[proj_data.page_selected].rows_page[a + cs].elements_row[c + css].cell_select = true;
                                // temp_list refers to the page's own cells_selected list, so the
                                // Add below grows the stored selection. A cell reached both
                                // directly and through a neighbour's span is added once for each
                                // visit.
                                List<row_column_number_vert_cell> temp_list = proj_data.pages_project[proj_data.page_selected].cells_selected;
                                row_column_number_vert_cell temp = new row_column_number_vert_cell();
                                temp.row_select = a + cs;
                                temp.column_select = c + css;
                                // SetSelectionVertical receives each entry before it is added to
                                // the list.
                                SetSelectionVertical(temp, false);
         
                                temp_list.Add(temp);
                            }
                        }
                      
                    }
                }


            }
            else
                if (
                  (Keyboard.IsKeyDown(Key.LeftShift) == true || Keyboard.IsKeyDown(Key.RightShift))
                )
            {
                // process multi fo row column
                double position_row_to_highligth = 0;
                double position_column_to_highligth = 0;
                
                // The Shift-only branch repeats the Shift plus Ctrl logic step for step: same
                // span-based offsets, same forward-only scrolling and the same fill of the
                // rectangle between the minimum and maximum positions.
                cell_selected_data = ((Cell)CopyCell(proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected]));
                position_row_to_highligth = (((row_selected+ cell_selected_data.rowspan - 1) - cell_selected_data.cell_parent_row) * project_data.height_cell) * (program_setting.zoom / 100d);
                position_column_to_highligth = (((column_selected + cell_selected_data.columnspan)-1)  - (cell_selected_data.cell_parent_column)) * (project_data.width_cell) * (program_setting.zoom / 100d) + 38;
                

                bool scroll_on_x = ((position_column_to_highligth   + project_data.width_cell * (program_setting.zoom / 100d) + 20) > scrol_mainlader.HorizontalOffset + scrol_mainlader.ViewportWidth);
                bool scroll_on_x2 = ((position_row_to_highligth + project_data.height_cell * (program_setting.zoom / 100d) + 20) > scrol_mainlader.VerticalOffset + scrol_mainlader.ViewportHeight);

          
                if (scroll_on_x)
                {
                    (scrolbar_horizantal_mainlader).Value = (position_column_to_highligth + project_data.width_cell * (program_setting.zoom / 100d) - scrol_mainlader.ViewportWidth + 20);
                }
                if (scroll_on_x2)
                {
                    (scrolbar_vertical_mainlader).Value = (position_row_to_highligth + project_data.height_cell * (program_setting.zoom / 100d) - scrol_mainlader.ViewportHeight + 20);
                }




                row_column_number_vert_cell first_position = get_minimum_select_network_or_cell();
                row_column_number_vert_cell last_position = get_maximum_select_network_or_cell();
                // As above, both ends of the row and column ranges are included, and spanned cells
                // are marked and added for each visit.
                for (int a = first_position.row_select; a <= last_position.row_select; a++)
                {
                    for (int c = first_position.column_select; c <= last_position.column_select; c++)
                    {
                        Cell element_of_selection_01 = ((Cell)CopyCell(proj_data.pages_project[proj_data.page_selected].rows_page[a].elements_row[c]));
                        for (int cs = 0; cs < element_of_selection_01.rowspan; cs++)
                        {
                            for (int css = 0; css < element_of_selection_01.columnspan; css++)
                            {
                                proj_data.pages_project[proj_data.page_selected].rows_page[a + cs].elements_row[c + css].cell_select = true;
                                List<row_column_number_vert_cell> temp_list = proj_data.pages_project[proj_data.page_selected].cells_selected;
                                row_column_number_vert_cell temp = new row_column_number_vert_cell();
                                temp.row_select = a + cs;
                                temp.column_select = c + css;
                                SetSelectionVertical(temp, false);

                                temp_list.Add(temp);
                            }
                        }

                    }
                }

            }
            else
                if ((Keyboard.IsKeyDown(Key.LeftCtrl) == true || Keyboard.IsKeyDown(Key.RightCtrl) == true) && clear_other_select == true)
            {
                // process multi fo row column
                double position_row_to_highligth = 0;
                double position_column_to_highligth = 0;
                // Both Ctrl branches place the view on the clicked cell's own origin, ignoring its
                // rowspan and columnspan; row 4 with cell_parent_row 1, height_cell 20 and zoom
                // 100 gives (4-1)*20 = 60.
                Cell cell_selected_data2 = ((Cell)CopyCell(proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected]));
                position_row_to_highligth = (((row_selected - cell_selected_data2.cell_parent_row)) * project_data.height_cell) * (program_setting.zoom / 100d);
                position_column_to_highligth = (((column_selected - cell_selected_data2.cell_parent_column) )) * (project_data.width_cell) * (program_setting.zoom / 100d) + 38;
        

                bool scroll_on_x = ((position_column_to_highligth + project_data.width_cell * (program_setting.zoom / 100d) + 20) > scrol_mainlader.HorizontalOffset + scrol_mainlader.ViewportWidth);
                bool scroll_on_x2 = ((position_row_to_highligth + project_data.height_cell * (program_setting.zoom / 100d) + 20) > scrol_mainlader.VerticalOffset + scrol_mainlader.ViewportHeight);

                    // Unlike the Shift branches, these extra checks also scroll backward when the
                    // cell starts before the visible area, for example position 100 against a
                    // HorizontalOffset of 300.
                    bool scroll_on_x3 = ((position_column_to_highligth ) < scrol_mainlader.HorizontalOffset);
                bool scroll_on_x4 = ((position_row_to_highligth) < scrol_mainlader.VerticalOffset);

            if (scroll_on_x)
                {
                    (scrolbar_horizantal_mainlader).Value = (position_column_to_highligth + project_data.width_cell - scrol_mainlader.ViewportWidth + 20);
                }
                if (scroll_on_x2)
                {
                    (scrolbar_vertical_mainlader).Value = (position_row_to_highligth + project_data.height_cell * (program_setting.zoom / 100d) - scrol_mainlader.ViewportHeight + 20);
                }
                // The backward checks run after the forward ones, so if both hold, because the
                // cell is larger than the viewport, the later assignment decides where the view
                // ends up.
                if (scroll_on_x3)
                {
                    (scrolbar_horizantal_mainlader).Value = (position_column_to_highligth);
                }
                if (scroll_on_x4)
                {
                    (scrolbar_vertical_mainlader).Value = (position_row_to_highligth);
                }





                // Only the flag of the clicked cell is cleared; other cells its span covers keep
                // their cell_select value.
                proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected].cell_select = false;
                List<row_column_number_vert_cell> temp_list = proj_data.pages_project[proj_data.page_selected].cells_selected;
                row_column_number_vert_cell temp = new row_column_number_vert_cell();
                // element_passed counts the entries that come before the first match, and ends
                // equal to Count when the cell is not in the list.
                int element_passed = 0;
                foreach (row_column_number_vert_cell a in temp_list)
                {
                    if (
                            (a.row_select == row_selected)
                            && (a.column_select == column_selected)
                        )
                    {
                        // The search stops at the first entry with the same row and column, so if
                        // the cell was added more than once, only that first entry is removed.
                        break;
                    }
                    element_passed = element_passed + 1;
                }
                //Remove from selection array
                if (element_passed < temp_list.Count)
                {
                    // With no match, element_passed equals Count and the guard above leaves the
                    // list unchanged.
                    proj_data.pages_project[proj_data.page_selected].cells_selected.RemoveAt(element_passed);
                }
                // taken out: the last line below would mark it again
                return;
            }
                else
                       if ((Keyboard.IsKeyDown(Key.LeftCtrl) == true || Keyboard.IsKeyDown(Key.RightCtrl) == true) && clear_other_select == false)
            {
                // process multi fo row column
                double position_row_to_highligth = 0;
                double position_column_to_highligth = 0;
                // This add path uses the same origin-based offsets and four-way scrolling as the
                // removal path just above.
                Cell cell_selected_data2 = ((Cell)CopyCell(proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected]));
                position_row_to_highligth = (((row_selected - cell_selected_data2.cell_parent_row)) * project_data.height_cell) * (program_setting.zoom / 100d);
                position_column_to_highligth = (((column_selected - cell_selected_data2.cell_parent_column))) * (project_data.width_cell) * (program_setting.zoom / 100d) + 38;


                bool scroll_on_x = ((position_column_to_highligth + project_data.width_cell * (program_setting.zoom / 100d) + 20) > scrol_mainlader.HorizontalOffset + scrol_mainlader.ViewportWidth);
                bool scroll_on_x2 = ((position_row_to_highligth + project_data.height_cell * (program_setting.zoom / 100d) + 20) > scrol_mainlader.VerticalOffset + scrol_mainlader.ViewportHeight);

                bool scroll_on_x3 = ((position_column_to_highligth) < scrol_mainlader.HorizontalOffset);
                bool scroll_on_x4 = ((position_row_to_highligth) < scrol_mainlader.VerticalOffset);

                if (scroll_on_x)
                {
                    (scrolbar_horizantal_mainlader).Value = (position_column_to_highligth + project_data.width_cell - scrol_mainlader.ViewportWidth + 20);
                }
                if (scroll_on_x2)
                {
                    (scrolbar_vertical_mainlader).Value = (position_row_to_highligth + project_data.height_cell * (program_setting.zoom / 100d) - scrol_mainlader.ViewportHeight + 20);
                }
                if (scroll_on_x3)
                {
                    (scrolbar_horizantal_mainlader).Value = (position_column_to_highligth);
                }
                if (scroll_on_x4)
                {
                    (scrolbar_vertical_mainlader).Value = (position_row_to_highligth);
                }




                // The single cell is appended to the current selection with no check for an
                // existing entry, so Ctrl-clicking the same cell twice this way adds it twice.
                List<row_column_number_vert_cell> temp_list = proj_data.pages_project[proj_data.page_selected].cells_selected;
                row_column_number_vert_cell temp = new row_column_number_vert_cell();
                temp.row_select = row_selected;
                temp.column_select = column_selected;
                SetSelectionVertical(temp, false);
                temp_list.Add(temp);
            }
            else
            {
                // all_unselected(true, true) runs before the new entry is added, so it acts on the
                // previous selection and not on the cell being chosen. This plain-click path does
                // not move either scrollbar.
                all_unselected(true, true);
                List<row_column_number_vert_cell> temp_list = proj_data.pages_project[proj_data.page_selected].cells_selected;
                row_column_number_vert_cell temp = new row_column_number_vert_cell();
                temp.row_select = row_selected;
                temp.column_select = column_selected;
                SetSelectionVertical(temp, false);
                temp_list.Add(temp);
            }

            // Every branch except the Ctrl removal, which returns early, reaches this call. It
            // passes the clicked cell, after clamping, as the cell to mark; in the Shift branches
            // that cell is one corner of the filled rectangle.
            SetCellSelected(proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_selected], true);
        }
            }
   
}
