/*
 * Collects the distinct memory strings that pass a range check from the rows now in view on the
 * selected page, and optionally from one status page. It also tests cells and rows for equality
 * and builds deep copies of cells and of whole projects. comper_row calls cell_comper once per
 * display column with the vertical check on. project_clon calls cell_clon for every cell of every
 * page and of the copy and move buffers. All row walks use the static project_data.column_disp as
 * the column count, so every row must hold at least that many cells.
 */
using System;
using System.Collections.Generic;

namespace Privitia
{
    public partial class fun_tools
    {
        /// <summary>
        /// Returns the memory strings found on screen, with duplicates removed case-insensitively;
        /// despite the name, the list is not sorted. height_lader is the viewport height in pixels.
        /// The status page at number_index_status_page is read only when status_page_sort is true,
        /// and that index must then be inside status_pages.
        /// </summary>
        public static List<string> get_sort_reg_read(project_data proj_data, double height_lader,
            int number_index_status_page, bool status_page_sort)
        {
            // Accumulates candidate strings from both the grid and the status page, and may hold
            // duplicates until the final pass removes them.
            List<string> list_adr = new List<string>();
            // The vertical scroll offset of the selected page, in zoomed pixels, decides which row
            // is the first one on screen.
            double vertical_scroll_pos = proj_data.pages_project[proj_data.page_selected].scrolbar_state_v;
            // Converts the scroll offset into a row index by undoing the zoom percentage and
            // dividing by the cell height, then backs up two rows as a margin. Example: scroll
            // 300, zoom 100, height_cell 30 gives 300/1/30 - 2 = 8.
            int begin_view =
                (int) (vertical_scroll_pos / (program_setting.zoom / 100d) /
                       project_data.height_cell) - 2;
            // The two-row margin can push the start below zero near the top of the page, so it is
            // clamped to the first row.
            if (begin_view < 0)
                begin_view = 0;
            // This is a row count rather than an index: the number of rows that fit in the
            // viewport plus four rows of margin. Example: height 600, zoom 100, height_cell 30
            // gives 20 + 4 = 24.
            int end_view = (int) (height_lader / (program_setting.zoom / 100d) / project_data.height_cell) +
                           4;
            // Keeps the count within the page's rows, so a short page is not asked for rows it
            // lacks.
            if (end_view >= (proj_data.pages_project[proj_data.page_selected].rows_page.Count))
                end_view = proj_data.pages_project[proj_data.page_selected].rows_page.Count -
                           1;
            // The loop runs from begin_view to begin_view + end_view inclusive, so the count is
            // trimmed so that the last index is Count - 1. Example: Count 30, begin 8, count 24
            // gives 32 >= 30, so end_view becomes 21 and the last row read is 29. If begin_view is
            // already past the last row, end_view goes negative and the loop reads nothing.
            if ((end_view + begin_view) >= (proj_data.pages_project[proj_data.page_selected].rows_page.Count))
                end_view = proj_data.pages_project[proj_data.page_selected].rows_page.Count - 1 -
                    begin_view;
            // The list of strings that chek_valid_range is given to judge each memory entry. The
            // same thirteen resources are used again for the status page below.
            string[] valid = {
                ResourceStrings.ResourceStrings.GetString(724), ResourceStrings.ResourceStrings.GetString(712),
                ResourceStrings.ResourceStrings.GetString(718), ResourceStrings.ResourceStrings.GetString(730),
                ResourceStrings.ResourceStrings.GetString(748), ResourceStrings.ResourceStrings.GetString(754),
                ResourceStrings.ResourceStrings.GetString(760), ResourceStrings.ResourceStrings.GetString(736),
                ResourceStrings.ResourceStrings.GetString(742), ResourceStrings.ResourceStrings.GetString(766),
                ResourceStrings.ResourceStrings.GetString(774), ResourceStrings.ResourceStrings.GetString(782),
                ResourceStrings.ResourceStrings.GetString(790)
            };
            // Visits the visible window only, not the whole page, so the result follows the scroll
            // position and zoom.
            for (int veri = begin_view; veri <= (begin_view + end_view); veri++)
            {
                // Walks every display column of the row, so each row must have at least
                // column_disp cells.
                for (int horiz = 0; horiz < project_data.column_disp; horiz++)
                {
                    // Only cells whose element_number exceeds 1 and that carry at least one memory
                    // entry contribute strings.
                    if (proj_data.pages_project[proj_data.page_selected].rows_page[veri].elements_row[horiz]
                        .element_number > 1 &&
                        (proj_data.pages_project[proj_data.page_selected].rows_page[veri].elements_row[horiz]
                            .memory.Count > 0))
                    {
                        for (int cell = 0;
                            cell <
                            proj_data.pages_project[proj_data.page_selected].rows_page[veri].elements_row[horiz]
                                .memory.Count;
                            cell++)
                        {
                            // A deep copy is checked so that the Tag substitution and the valid
                            // assignment below do not change the cell stored in the project.
                            Memory mem_check =
                                proj_data.pages_project[proj_data.page_selected].rows_page[veri].elements_row[horiz]
                                    .memory[cell].DeepCopy();
                            // When a Tag is present, it replaces the entry's own memory_ for both
                            // the range check and the value added to the list.
                            if (mem_check.Tag != null)
                            {
                                mem_check.memory_ = mem_check.Tag;
                            }

                            mem_check.valid = valid;
                            // Entries that fail the range check are dropped silently.
                            if (mem_check.chek_valid_range(mem_check.memory_))
                            {
                                // Strings containing either of these two resource values are added
                                // an extra time; the deduplication pass below leaves one copy of
                                // each.
                                if ((mem_check.memory_.Contains(ResourceStrings.ResourceStrings.GetString(736))) |
                                    (mem_check.memory_.Contains(ResourceStrings.ResourceStrings.GetString(742))))
                                {
                                    list_adr.Add(mem_check.memory_);
                                }

                                list_adr.Add(mem_check.memory_);
                            }
                        }
                    }
                }
            }

            // The status page is read only when sorting by status page is requested, at least one
            // status page exists and the index is not negative.
            if ((status_page_sort) && (proj_data.status_pages.Count > 0) &&
                (!(number_index_status_page < 0)))
            {
                for (int veri = 0; veri < proj_data.status_pages[number_index_status_page].memory.Count; veri++)
                {
                    string[] valid1 = {
                        ResourceStrings.ResourceStrings.GetString(724), ResourceStrings.ResourceStrings.GetString(712),
                        ResourceStrings.ResourceStrings.GetString(718), ResourceStrings.ResourceStrings.GetString(730),
                        ResourceStrings.ResourceStrings.GetString(748), ResourceStrings.ResourceStrings.GetString(754),
                        ResourceStrings.ResourceStrings.GetString(760), ResourceStrings.ResourceStrings.GetString(736),
                        ResourceStrings.ResourceStrings.GetString(742), ResourceStrings.ResourceStrings.GetString(766),
                        ResourceStrings.ResourceStrings.GetString(774), ResourceStrings.ResourceStrings.GetString(782),
                        ResourceStrings.ResourceStrings.GetString(790)
                    };
                    // Status page memory is held as plain strings, so each one is wrapped in a
                    // fresh Memory to reuse chek_valid_range. No Tag is involved here.
                    Memory mem_check = new Memory();
                    mem_check.valid = valid1;
                    mem_check.memory_ = proj_data.status_pages[number_index_status_page].memory[veri];
                    // Applies the same range check and double-add rule as the grid pass, so both
                    // sources obey one rule.
                    if (mem_check.chek_valid_range(mem_check.memory_))
                    {
                        if ((mem_check.memory_.Contains(ResourceStrings.ResourceStrings.GetString(736))) |
                            (mem_check.memory_.Contains(ResourceStrings.ResourceStrings.GetString(742))))
                        {
                            list_adr.Add(mem_check.memory_);
                        }

                        list_adr.Add(mem_check.memory_);
                    }
                }
            }

            // Removes case-insensitive duplicates in place. When a later match is found, the
            // earlier entry is removed and the same index is checked again, so the last occurrence
            // of each string is the one kept. Example: [A, b, a] loses A and becomes [b, a].
            for (int veri = 0; veri < list_adr.Count; veri++)
            {
                for (int horiz = veri + 1; horiz < list_adr.Count; horiz++)
                {
                    if (string.Equals(list_adr[horiz], list_adr[veri],
                        StringComparison.OrdinalIgnoreCase))
                    {
                        // Removing at veri shifts every later item one place left. That is why the
                        // inner scan stops and veri is stepped back, so the item now at veri is
                        // not skipped.
                        list_adr.RemoveAt(veri);
                        // Forces the inner loop to end, since its index is stale once the list has
                        // shifted.
                        horiz = list_adr.Count;
                        // Cancels the outer increment so the same position is examined again with
                        // its new occupant.
                        veri--;
                    }
                }
            }

            return list_adr;
        }

        /// <summary>
        /// Returns true only when two cells match on layout, identity, link fields, header, table
        /// contents and memory contents. When and_vert_comper is true, the vertical value from
        /// GetCellVert must also match. Selection state (vert_select and GetCellSelect) is never
        /// compared.
        /// </summary>
        public static bool cell_comper(Cell cell1, Cell cell2, bool and_vert_comper)
        {
            // Remains false unless every nested test below succeeds, so any single mismatch makes
            // the cells unequal.
            bool result = false;
            // The two branches differ only in the GetCellVert comparison. A change to either chain
            // has to be made in both.
            if (and_vert_comper == true)
            {
                // Each test guards the next, so the checks stop at the first differing property.
                // Sticker elements are compared as strings: a value that is not a string becomes
                // null through the as cast.
                if (cell1.Type_element == cell2.Type_element)
                    if (cell1.element_number == cell2.element_number)
                        if (cell1.rowspan == cell2.rowspan)
                            if (string.Equals(cell1.element_name, cell2.element_name,
                                StringComparison.Ordinal))
                                if (cell1.columnspan == cell2.columnspan)
                                    if (GetCellVert(cell1) == GetCellVert(cell2))
                                        if (cell1.cell_parent_column == cell2.cell_parent_column)
                                            if (GetCellParentRow(cell1) == GetCellParentRow(cell2) &&
                                                GetCellFreeMemory(cell1) == GetCellFreeMemory(cell2) &&
                                                GetCellParent(cell1) == GetCellParent(cell2) &&
                                                string.Equals(GetCellStickerElement(cell1) as string,
                                                    GetCellStickerElement(cell2) as string, StringComparison.Ordinal))
                                            if (cell1.total_input == cell2.total_input)
                                                if (cell1.total_output == cell2.total_output)
                                                    if (cell1.tabel_column == cell2.tabel_column)
                                                    {
                                                        bool open_, close_;
                                                        // open_ means neither cell has a header.
                                                        open_ = (cell1.header_string == null) &&
                                                                (cell2.header_string == null);
                                                        // close_ means both cells have a header.
                                                        close_ = (cell1.header_string != null) &&
                                                                 (cell2.header_string != null);
                                                        // open_ and close_ differ exactly when the headers
                                                        // are both null or both set. When only one cell has
                                                        // a header, both flags are false and the cells count
                                                        // as unequal.
                                                        if (open_ != close_)
                                                        {
                                                            bool header_check = true;
                                                            // The header text is compared only when both headers
                                                            // exist, because open_ being false here means both
                                                            // are non-null.
                                                            if (open_ == false)
                                                            {
                                                                if (!(string.Equals(cell1.header_string,
                                                                    cell2.header_string,
                                                                    StringComparison.Ordinal)))
                                                                    header_check = false;
                                                            }

                                                            if (header_check && open_ == false)
                                                            {
                                                                if (cell1.header_string.Length !=
                                                                    cell2.header_string.Length)
                                                                    header_check = false;
                                                            }

                                                            if (header_check)
                                                            {
                                                                bool tabel_check;
                                                                // Table entries must agree in count and then,
                                                                // position by position, in their memory_ text by
                                                                // exact ordinal comparison. Two empty tables pass.
                                                                tabel_check = cell1.tabel.Count == cell2.tabel.Count;
                                                                if (tabel_check && cell1.tabel.Count > 0 && cell2.tabel.Count > 0)
                                                                {
                                                                    int num = 0;
                                                                    while (num < cell1.tabel.Count)
                                                                    {
                                                                        if ((string.Equals(
                                                                            cell1.tabel[num].memory_,
                                                                            cell2.tabel[num].memory_,
                                                                            StringComparison.Ordinal)) == false)
                                                                        {
                                                                            tabel_check = false;
                                                                            break;
                                                                        }
                                                                        num++;
                                                                    }
                                                                }

                                                                if (tabel_check == true)
                                                                {
                                                                    bool memory_check;
                                                                    // Memory lists follow the same rule as the table:
                                                                    // the counts must be equal and each memory_ string
                                                                    // must match exactly at the same index. Order
                                                                    // matters, so the same strings in a different order
                                                                    // are unequal.
                                                                    memory_check = cell1.memory.Count ==
                                                                                   cell2.memory.Count;
                                                                    if (memory_check && cell1.memory.Count > 0 && cell2.memory.Count > 0)
                                                                    {
                                                                        int num = 0;
                                                                        while (num < cell1.memory.Count)
                                                                        {
                                                                            if (
                                                                                (string.Equals(
                                                                                    cell1
                                                                                        .memory[num].memory_,
                                                                                    cell2.memory[num].memory_,
                                                                                    StringComparison.Ordinal)) == false)
                                                                            {
                                                                                memory_check = false;
                                                                                break;
                                                                            }
                                                                            num++;
                                                                        }
                                                                    }

                                                                    // This is the only place that sets result to true,
                                                                    // and it is reached only after every earlier check
                                                                    // has passed.
                                                                    if (memory_check == true)
                                                                        result = true;
                                                                }
                                                            }
                                                        }
                                                    }

                return result;
            }
            else
            {
                // Same chain as the vertical branch, minus the GetCellVert test. Cells that differ
                // only in that value compare equal here.
                if (cell1.Type_element == cell2.Type_element)
                    if (cell1.element_number == cell2.element_number)
                        if (cell1.rowspan == cell2.rowspan)
                            if (string.Equals(cell1.element_name, cell2.element_name,
                                StringComparison.Ordinal))
                                if (cell1.columnspan == cell2.columnspan)
                                    if (cell1.cell_parent_column == cell2.cell_parent_column)
                                        if (GetCellParentRow(cell1) == GetCellParentRow(cell2) &&
                                            GetCellFreeMemory(cell1) == GetCellFreeMemory(cell2) &&
                                            GetCellParent(cell1) == GetCellParent(cell2) &&
                                            string.Equals(GetCellStickerElement(cell1) as string,
                                                GetCellStickerElement(cell2) as string, StringComparison.Ordinal))
                                            if (cell1.total_input == cell2.total_input)
                                                if (cell1.total_output == cell2.total_output)
                                                    if (cell1.tabel_column == cell2.tabel_column)
                                                    {
                                                        bool open_, close_;
                                                        open_ = (cell1.header_string == null) &&
                                                                (cell2.header_string == null);
                                                        close_ = (cell1.header_string != null) &&
                                                                 (cell2.header_string != null);
                                                        // Header rule as above: both null or both set
                                                        // passes; a mix fails.
                                                        if (open_ != close_)
                                                        {
                                                            bool header_check = true;
                                                            if (open_ == false)
                                                            {
                                                                // Both headers are non-null on this path, so exact
                                                                // ordinal equality is required.
                                                                if (!(string.Equals(cell1.header_string,
                                                                    cell2.header_string,
                                                                    StringComparison.Ordinal)))
                                                                    header_check = false;
                                                            }

                                                            if (header_check && open_ == false)
                                                            {
                                                                if (cell1.header_string.Length !=
                                                                    cell2.header_string.Length)
                                                                    header_check = false;
                                                            }

                                                            if (header_check)
                                                            {
                                                                bool tabel_check;
                                                                // Tables must have equal counts and equal memory_
                                                                // strings at each position.
                                                                tabel_check = cell1.tabel.Count == cell2.tabel.Count;
                                                                if (tabel_check && cell1.tabel.Count > 0 && cell2.tabel.Count > 0)
                                                                {
                                                                    int num = 0;
                                                                    while (num < cell1.tabel.Count)
                                                                    {
                                                                        if ((string.Equals(
                                                                            cell1.tabel[num].memory_,
                                                                            cell2.tabel[num].memory_,
                                                                            StringComparison.Ordinal)) == false)
                                                                        {
                                                                            tabel_check = false;
                                                                            break;
                                                                        }
                                                                        num++;
                                                                    }
                                                                }

                                                                if (tabel_check == true)
                                                                {
                                                                    bool memory_check;
                                                                    // Memory lists must have equal counts and equal
                                                                    // memory_ strings at each position.
                                                                    memory_check = cell1.memory.Count ==
                                                                                   cell2.memory.Count;
                                                                    if (memory_check && cell1.memory.Count > 0 && cell2.memory.Count > 0)
                                                                    {
                                                                        int num = 0;
                                                                        while (num < cell1.memory.Count)
                                                                        {
                                                                            if (
                                                                                (string.Equals(
                                                                                    cell1
                                                                                        .memory[num].memory_,
                                                                                    cell2.memory[num].memory_,
                                                                                    StringComparison.Ordinal)) == false)
                                                                            {
                                                                                memory_check = false;
                                                                                break;
                                                                            }
                                                                            num++;
                                                                        }
                                                                    }

                                                                    // result becomes true only when the header, table
                                                                    // and memory checks have all passed.
                                                                    if (memory_check == true)
                                                                        result = true;
                                                                }
                                                            }
                                                        }
                                                    }

                return result;
            }
        }

        /// <summary>
        /// Two rows are equal when their network number and total network number match and every
        /// display column's cells match under cell_comper with the vertical check on.
        /// </summary>
        public static bool comper_row(Row row1, Row row2)
        {
            bool result = false;
            // The cheap row-level fields are checked first, so the per-cell loop runs only for
            // rows that could still match.
            if (row1.row_networknumber == row2.row_networknumber)
            {
                bool total_check;
                total_check = GetRowTotalNetworkNumber(row1) == GetRowTotalNetworkNumber(row2);
                if (total_check == true)
                {
                    // Starts as true and is cleared by the first unequal cell. With column_disp of
                    // zero, any two rows with matching numbers count as equal.
                    result = true;
                    int i = 0;
                    while (i < project_data.column_disp)
                    {
                        // Cells are paired by column index, so both rows need at least column_disp
                        // cells.
                        if ((cell_comper(row1.elements_row[i], row2.elements_row[i], true)) == false)
                        {
                            result = false;
                            break;
                        }
                        i++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a new Cell with the same field values. The memory and tabel entries are
        /// deep-copied, so edits to the clone's entries do not reach the source. The link values
        /// moved through the Get and Set accessors are passed along as returned.
        /// </summary>
        public static Cell cell_clon(Cell input_cell)
        {
            Cell result;
            Cell output_cell;
            output_cell = new Cell();
            output_cell.columnspan = input_cell.columnspan;
            output_cell.element_name = input_cell.element_name;
            output_cell.header_string = input_cell.header_string;
            output_cell.element_number = input_cell.element_number;
            output_cell.rowspan = input_cell.rowspan;
            output_cell.Type_element = input_cell.Type_element;
            output_cell.total_input = input_cell.total_input;
            output_cell.total_output = input_cell.total_output;
            output_cell.cell_parent_column = input_cell.cell_parent_column;
            // These values live behind accessor functions rather than public fields, so each one
            // is read from the source and written to the new cell through the matching pair.
            SetCellParentRow(output_cell, GetCellParentRow(input_cell));
            SetCellSelect(output_cell, GetCellSelect(input_cell));
            SetCellFreeMemory(output_cell, GetCellFreeMemory(input_cell));
            SetCellParent(output_cell, GetCellParent(input_cell));
            SetCellStickerElement(output_cell, GetCellStickerElement(input_cell));
            SetCellVert(output_cell, GetCellVert(input_cell));
            output_cell.vert_select = input_cell.vert_select;
            output_cell.tabel_column = input_cell.tabel_column;
            // The entries are copied in source order. cell_comper compares memory by position, so
            // the clone compares equal to its source.
            for (int i = 0; i < input_cell.memory.Count; i++)
            {
                Memory memop = input_cell.memory[i].DeepCopy();
                output_cell.memory.Add(memop);
            }

            // The table entries are deep-copied the same way, in order, for the same positional
            // comparison.
            for (int i = 0; i < input_cell.tabel.Count; i++)
            {
                Memory memop = input_cell.tabel[i].DeepCopy();
                output_cell.tabel.Add(memop);
            }

            result = output_cell;
            return result;
        }

        /// <summary>
        /// Builds a new project_data holding clones of every page's rows, the copy and move
        /// buffers, the status pages and three editing flags. Pages are rebuilt from their rows
        /// alone, so other page fields, such as the scrollbar state, keep the defaults of a new
        /// Page.
        /// </summary>
        public static project_data project_clon(project_data input_project)
        {
            project_data original_data;
            original_data = new project_data();
            // Every page is rebuilt row by row. Each row gets exactly column_disp cloned cells, so
            // extra cells past that count are not carried over.
            for (int i = 0; i < input_project.pages_project.Count; i++)
            {
                Page operational_page;
                operational_page = new Page();
                for (int countRows = 0;
                    countRows < (input_project.pages_project[i].rows_page.Count);
                    countRows++)
                {
                    Row operational_row;
                    operational_row = new Row();
                    for (int countEll = 0; countEll < project_data.column_disp; countEll++)
                    {
                        // cell_clon supplies the deep copy of each cell's memory and table lists.
                        operational_row.elements_row.Add(fun_tools.cell_clon(
                            input_project.pages_project[i].rows_page[countRows].elements_row[countEll]));
                    }

                    operational_page.rows_page.Add(operational_row);
                }

                original_data.pages_project.Add(operational_page);
            }

            // The selected page index is copied as is. It stays meaningful because the page list
            // is cloned in the same order.
            original_data.page_selected = input_project.page_selected;
            original_data.have_line_online_edite = input_project.have_line_online_edite;
            original_data.write_line_online_edite = input_project.write_line_online_edite;

            // The copy buffer is cloned with the same row and column rule as the pages. An empty
            // buffer leaves the new project's buffer as it was constructed.
            if (input_project.page_copy_element.rows_page.Count > 0)
            {
                for (int countRows = 0;
                    countRows < (input_project.page_copy_element.rows_page.Count);
                    countRows++)
                {
                    Row operational_row;
                    operational_row = new Row();
                    for (int countEll = 0; countEll < project_data.column_disp; countEll++)
                    {
                        operational_row.elements_row.Add(fun_tools.cell_clon(
                            input_project.page_copy_element.rows_page[countRows].elements_row[countEll]));
                    }

                    original_data.page_copy_element.rows_page.Add(operational_row);
                }
            }

            // The move buffer is handled exactly like the copy buffer.
            if (input_project.page_move_element.rows_page.Count > 0)
            {
                for (int countRows = 0;
                    countRows < (input_project.page_move_element.rows_page.Count);
                    countRows++)
                {
                    Row operational_row;
                    operational_row = new Row();
                    for (int countEll = 0; countEll < project_data.column_disp; countEll++)
                    {
                        operational_row.elements_row.Add(fun_tools.cell_clon(
                            input_project.page_move_element.rows_page[countRows].elements_row[countEll]));
                    }

                    original_data.page_move_element.rows_page.Add(operational_row);
                }
            }

            // Each status page is rebuilt with its name and its memory and value strings.
            // view_seting gets a 0 for every entry instead of the source settings.
            if (input_project.status_pages.Count > 0)
            {
                for (int i = 0; i < input_project.status_pages.Count; i++)
                {
                    status_page status_copy;
                    status_copy = new status_page();
                    status_copy.name_page = input_project.status_pages[i].name_page;
                    // Entries are copied by memory index, so the value list must have at least as
                    // many items as the memory list.
                    for (int h = 0; h < input_project.status_pages[i].memory.Count; h++)
                    {
                        // A placeholder is added to each of the three lists first, so that the
                        // index assignments below land on existing slots.
                        status_copy.memory.Add("");
                        status_copy.value.Add("");
                        status_copy.view_seting.Add(0);
                        status_copy.memory[h] = input_project.status_pages[i].memory[h];
                        status_copy.value[h] = input_project.status_pages[i].value[h];
                    }

                    original_data.status_pages.Add(status_copy);
                }
            }

            // The returned project shares no page, row, cell or list objects with the input. It
            // does share the strings, which are immutable.
            return original_data;
        }
    }
}
