using System.Windows;
using System.Windows.Input;

namespace Privitia
{
 /// <summary>
 /// Логика взаимодействия для MainWindow.xaml
 /// </summary>
 public partial class MainWindow : Window
 {
  /// <summary>
  /// Удаление выбранных ячеек
  /// </summary>
  public void delet_cells_select()
  {
   // The wait cursor is reset at the end only when write_line_online_edite is false; otherwise it
   // stays as the wait cursor.
   Mouse.OverrideCursor = Cursors.Wait;
   // Rebuilds cells_selected from the cell flags so that the first and last entries read below
   // match the current selection. The list is filled row by row, so entry 0 holds the lowest row
   // and the last entry holds the highest.
   refresh_list_cells_selected();
   int rows_count = proj_data.pages_project[proj_data.page_selected].rows_page.Count; // количество строк
   int cells_select_count = proj_data.pages_project[proj_data.page_selected].cells_selected.Count; // количество выбранных элементов
   int row_select_first = 0; // выбранная первая строка
   int row_select_last = 0; // выбранная последняя строка
   if (cells_select_count > 0) // если выбранные ячейки есть
   {
    int row_first = proj_data.pages_project[proj_data.page_selected].cells_selected[0].row_select; // строка первой выбранной ячейки
    int column_select_first = proj_data.pages_project[proj_data.page_selected].cells_selected[0].column_select; // выбранный первый столбец
    Cell cell_first = proj_data.pages_project[proj_data.page_selected].rows_page[row_first].elements_row[column_select_first]; // первая выбранная ячейка
    row_select_first = proj_data.pages_project[proj_data.page_selected].cells_selected[0].row_select;
    row_select_last = proj_data.pages_project[proj_data.page_selected].cells_selected[cells_select_count - 1].row_select;
    // An undo entry is recorded only when the first selected cell holds an element or is
    // vertically selected. A selection that starts on an empty cell records nothing.
    if (cell_first.element_number > 0 | cell_first.vert_select)
    {
     // The row count is inclusive. For example, rows 4 to 6 give 6 - 4 + 1 = 3.
     fun_tools.add_control_z(proj_data, row_select_first, row_select_last - row_select_first + 1, 0, 1); // добавление события в историю изменений проекта
     number_network_update(false);
    }
   }

   for (int a = 0; a < rows_count; a++) // перебор строк
   {
    for (int b = 0; b < project_data.column_disp; b++) // перебор ячеек в строке
    {
     Cell cell_select = proj_data.pages_project[proj_data.page_selected].rows_page[a].elements_row[b]; // проверяемая ячейка
     bool cell_selected = cell_select.cell_select; // ячейка выделена
     bool cell_network_master_flag = cell_select.parent; // признак сетевого мастера
     if (cell_select.cell_select) // если ячейка выбрана для удаления
     {
      // Rows selected as a whole network are left alone here; delet_rows_select removes them.
      if (!proj_data.pages_project[proj_data.page_selected].rows_page[a].select_network) // строка не выделена целиком
      {
       Cell cell_delete = proj_data.pages_project[proj_data.page_selected].rows_page[a].elements_row[b]; // удаляемая ячейка
       int rows_size = cell_delete.rowspan; // размер ячейки по вертикали
       int columns_size = cell_delete.columnspan; // размер ячейки по горизонтали
       bool vert_selected = cell_delete.vert_select; // ячейка вертикально выделена
       // A rowspan of 0 clears only this cell. Otherwise the whole rowspan × columnspan block
       // starting at (a, b) is cleared; for example, 2 × 3 clears 6 cells. The block must fit
       // inside the page.
       if (rows_size == 0)
       {
        proj_data.pages_project[proj_data.page_selected].rows_page[a].elements_row[b] = (Cell)new Cell().Clone(); // очистка выбранной ячейки
       }
       for (int r = 0; r < rows_size; r++) // перебор всех вертикально расположенных ячеек
       {
        for (int c = 0; c < columns_size; c++) // перебор всех горизонтально расположенных ячеек
        {
         proj_data.pages_project[proj_data.page_selected].rows_page[a + r].elements_row[b + c] = (Cell)new Cell().Clone();
        }
       }
       // A cleared network master does not keep its vertical selection. Any other cleared cell
       // keeps it.
       if (!cell_network_master_flag)
       {
        proj_data.pages_project[proj_data.page_selected].rows_page[a].elements_row[b].vert_select = vert_selected;
       }
      }
     }
     else if (cell_select.vert_select)
     {
      // A cell that is not selected loses any leftover vertical selection.
      cell_select.vert_select = false;
     }
     // The selection flag is restored, so a cleared cell stays selected after deletion.
     proj_data.pages_project[proj_data.page_selected].rows_page[a].elements_row[b].cell_select = cell_selected;
     SetCellParent(proj_data.pages_project[proj_data.page_selected].rows_page[a].elements_row[b], cell_network_master_flag);
    }
   }

   // remove_repead_control_z is the left operand of &&, so it runs on every call whatever the row
   // test gives.
   if (fun_tools.remove_repead_control_z(proj_data, row_select_first, row_select_last - row_select_first + 1, 0) && row_select_last - row_select_first == proj_data.pages_project[proj_data.page_selected].rows_page.Count)
   {
    update_rows(proj_data, row_select_first, proj_data.pages_project[proj_data.page_selected].rows_page[row_select_last - row_select_first + 1].total_row_networknumber);
   }
   else
   {
    // Rows are refreshed from the first selected row, using the total_row_networknumber of the
    // last row on the page.
    update_rows(proj_data, row_select_first, proj_data.pages_project[proj_data.page_selected].rows_page[proj_data.pages_project[proj_data.page_selected].rows_page.Count - 1].total_row_networknumber);
   }
   menu_icons_visibil_update();
   number_network_update(false);
   // The list is rebuilt again so it matches the flags that survived deletion.
   refresh_list_cells_selected();
   if (!proj_data.write_line_online_edite)
   {
    Mouse.OverrideCursor = null;
   }
  }
  /// <summary>
  /// Удаление выбранных строк
  /// </summary>
  public void delet_rows_select()
  {
   Mouse.OverrideCursor = Cursors.Wait;
   int networks_count = 0; // количество удаленных сетей
   bool rows_updated = false; // строки обновлены
   // Rows are removed while the loop runs. The s-- after RemoveAt makes the next pass look at the
   // row that moved into position s.
   for (int s = 0; s < proj_data.pages_project[proj_data.page_selected].rows_page.Count; s++) // перебор строк
   {
    Row row = proj_data.pages_project[proj_data.page_selected].rows_page[s]; // выбранная строка
    if (row.select_network) // если строка выделена
    {
     // row_networknumber 0 marks the first row of a network. Each network gets one undo entry
     // covering its total_row_networknumber rows, and networks_count numbers those entries 1, 2, …
     if (row.row_networknumber == 0) // первая строка сети
     {
      networks_count++;
      fun_tools.add_control_z(proj_data, s, row.total_row_networknumber, 2, networks_count); // добавление события в историю изменений проекта
     }
     bool network_number_last = false; // выбранная строка является последней в сети
     // This is computed before RemoveAt because index s then points to the next row. For a 3-row
     // network numbered 0, 1, 2, row 2 is the last.
     if (proj_data.pages_project[proj_data.page_selected].rows_page[s].row_networknumber + 1 == proj_data.pages_project[proj_data.page_selected].rows_page[s].total_row_networknumber)
     {
      network_number_last = true;
     }
     proj_data.pages_project[proj_data.page_selected].rows_page.RemoveAt(s); // удаление строки
     // Numbering is refreshed only when rows remain past s and the removed row ended a network.
     // The single & evaluates both sides.
     if (proj_data.pages_project[proj_data.page_selected].rows_page.Count > s & network_number_last)
     {
      number_network_update(false);
      rows_updated = true;
     }
     s--;
    }
   }
   // The stored row indices no longer point to the same rows after removal.
   proj_data.pages_project[proj_data.page_selected].row_select.Clear(); // очистка выбранных строк

   // The page is padded back to row_disp rows. For example, 15 remaining rows with row_disp 20
   // adds 5. All new rows are inserted at the same index; since they are identical and empty,
   // their order does not matter.
   if (project_data.row_disp > proj_data.pages_project[proj_data.page_selected].rows_page.Count) // если строк меньше отображаемых
   {
    int rows_count = proj_data.pages_project[proj_data.page_selected].rows_page.Count; // количество оставшихся строк
    for (int r = rows_count; r < project_data.row_disp; r++) // добавление пустых строк
    {
     Row row_new = new Row(); // новая строка
     for (int c = 0; c < project_data.column_firist; c++)
     {
      row_new.elements_row.Add(new Cell());
     }
     proj_data.pages_project[proj_data.page_selected].rows_page.Insert(rows_count, row_new);
    }
    // The refresh is skipped here if it already ran inside the removal loop.
    if (!rows_updated)
    {
     number_network_update(false);
    }
   }

   menu_icons_visibil_update();
   number_network_update(false);
   if (!proj_data.write_line_online_edite)
   {
    Mouse.OverrideCursor = null;
   }
  }
  /// <summary>
  /// Все ячейки и названия выбраны
  /// </summary>
  /// <param name="cells_unselect"> true - отмена выбора для ячеек </param>
  /// <param name="net_unselect"> true - отмена выбора для сетей </param>
  public void all_unselected(bool cells_unselect, bool net_unselect)
  {
   // Despite the summary, this method only clears selection flags and lists.
   if (cells_unselect)
   {
    for (int i = 0; i < proj_data.pages_project[proj_data.page_selected].cells_selected.Count; i++)
    {
     row_column_number_vert_cell cell_s = proj_data.pages_project[proj_data.page_selected].cells_selected[i];
     // A stored entry may refer to a row that has since been deleted, so it is skipped.
     if (proj_data.pages_project[proj_data.page_selected].rows_page.Count > cell_s.row_select) // эта строка может быть удалена пользователем
     {
      proj_data.pages_project[proj_data.page_selected].rows_page[cell_s.row_select].elements_row[cell_s.column_select].cell_select = false;
      proj_data.pages_project[proj_data.page_selected].rows_page[cell_s.row_select].elements_row[cell_s.column_select].vert_select = false;
     }
    }
    proj_data.pages_project[proj_data.page_selected].cells_selected.Clear(); // очистка выделенных ячеек
   }
   if (net_unselect)
   {
    for (int i = 0; i < proj_data.pages_project[proj_data.page_selected].row_select.Count; i++)
    {
     // row_select holds only the first row of each selected network. The loop below walks
     // total_row_networknumber rows from that row.
     int row_network = proj_data.pages_project[proj_data.page_selected].row_select[i]; // первая строка выбранной сети
     for (int a = 0; a < proj_data.pages_project[proj_data.page_selected].rows_page[row_network].total_row_networknumber; a++)
     {
      if (proj_data.pages_project[proj_data.page_selected].rows_page.Count > row_network) // эта строка может быть удалена пользователем
      {
       proj_data.pages_project[proj_data.page_selected].rows_page[row_network + a].select_network = false;
      }
     }
    }
    proj_data.pages_project[proj_data.page_selected].row_select.Clear(); // очистка выделенных массивов
   }
  }
  /// <summary>
  /// Все ячейки выбраны
  /// </summary>
  public void all_selected()
  {
   // Clearing the selection does not change the row count, so reading it before the call is fine.
   int num_rows = proj_data.pages_project[proj_data.page_selected].rows_page.Count; // общее количество строк в проекте
   // Everything is cleared first so the lists do not collect duplicate entries.
   all_unselected(true, true);
   for (int a = 0; a < num_rows; a++) // перебор строк
   {
    for (int c = 0; c < project_data.column_disp; c++) // перебор ячеек
    {
     proj_data.pages_project[proj_data.page_selected].rows_page[a].elements_row[c].cell_select = true;
     proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell() { row_select = a, column_select = c, vert_select = false }); // добавление новых выбранных ячеек
    }
    proj_data.pages_project[proj_data.page_selected].rows_page[a].select_network = true;
    // Only the first row of each network goes into row_select, which is the form all_unselected
    // expects.
    bool cheak_first_rows = proj_data.pages_project[proj_data.page_selected].rows_page[a].row_networknumber == 0; // проверка наличия первоначального номера сетевой
    if (cheak_first_rows) // если проверка наличия первоначального номера сетевой пройдена
    {
     proj_data.pages_project[proj_data.page_selected].row_select.Add(a); // список выбранных строк
    }
   }
   loading_data_laderelement(true, true);
  }

  /// <summary>
  /// Обновление списка выбранных ячеек
  /// </summary>
  public void refresh_list_cells_selected()
  {
   proj_data.pages_project[proj_data.page_selected].cells_selected.Clear(); // очистка списка выделенных ячеек
   for (int g = 0; g < proj_data.pages_project[proj_data.page_selected].rows_page.Count; g++) // перебор по количеству строк
   {
    for (int y = 0; y < project_data.column_disp; y++) // перебор ячеек в строке
    {
     Cell col_select = proj_data.pages_project[proj_data.page_selected].rows_page[g].elements_row[y]; // выбранная ячейка
     // A row selected as a network counts as selecting every one of its cells.
     bool cell_select = col_select.cell_select | proj_data.pages_project[proj_data.page_selected].rows_page[g].select_network; // выделена ячейка
     if (cell_select)
     {
      proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell() { row_select = g, column_select = y, vert_select = false }); // список выделенных ячеек
     }
     // A cell can produce two entries, one with vert_select false and one with true. Delete and
     // copy logic counts on row-major order.
     bool vert_select = col_select.vert_select | proj_data.pages_project[proj_data.page_selected].rows_page[g].select_network; // ячейка вертикально выделена
     if (vert_select)
     {
      proj_data.pages_project[proj_data.page_selected].cells_selected.Add(new row_column_number_vert_cell() { row_select = g, column_select = y, vert_select = true }); // список выделенных ячеек
     }
    }
   }
  }
 }
}
