namespace Privitia
{
    public partial class compilee
    {
        /// <summary>
        /// Rebuilds byte_compile from the start for every page of proj_data. In step,
        /// publice_massage_variable.chap_function keeps one text entry per emitted element, so
        /// every rollback below also removes the last entry. next_byte tracks where the previously
        /// emitted element starts, for those rollbacks.
        /// </summary>
        public void compile_()
        {
            int function_index;
            // Reset so that each run overwrites the buffer from byte 0.
            index_byte_compile = -1;
            int next_byte = index_byte_compile + 1;
            int open_line_start = next_byte;
            int function_start = 0;

            for (int page_project = 0; page_project < proj_data.pages_project.Count; page_project++)
            {
                var rows_page = proj_data.pages_project[page_project].rows_page;

                // page header: marker byte, name length and name bytes
                string page_name = (string)GetPageName(proj_data.pages_project[page_project]);
                byte[] page_name_bytes = System.Text.Encoding.UTF8.GetBytes(page_name);
                index_byte_compile++;
                // The page header marker is 192, or 193 when the page type equals resource 6584
                // ignoring case.
                byte_compile[index_byte_compile] = 192;
                bool is_page_type_match = string.Equals((string)GetPageType(proj_data.pages_project[page_project]), (string)GetItemByIndex(6584), System.StringComparison.OrdinalIgnoreCase);
                if (is_page_type_match)
                {
                    byte_compile[index_byte_compile] |= 1;
                    chap_str = (string)GetItemByIndex(6596);
                }
                else
                {
                    chap_str = (string)GetItemByIndex(6624);
                }
                index_byte_compile++;
                // The length fits in one byte, so only names up to 255 UTF-8 bytes are recorded
                // faithfully; a 300-byte name would be recorded as 44.
                byte_compile[index_byte_compile] = (byte)page_name_bytes.Length;
                for (int name_index = 0; name_index < page_name_bytes.Length; name_index++)
                {
                    index_byte_compile++;
                    byte_compile[index_byte_compile] = page_name_bytes[name_index];
                }
                chap_str = string.Concat(chap_str, page_name);
                function_index = GetStringCount(publice_massage_variable.chap_function);
                // The entry's leading number is the list Count before Add. It equals the entry's
                // position as long as entries are only removed from the end.
                publice_massage_variable.chap_function.Add(string.Concat(function_index.ToString(), (string)GetItemByIndex(6650), chap_str));
                chap_str = "";
                next_byte = index_byte_compile + 1;

                int row_page = 0;
                while (row_page < GetRowCount(proj_data.pages_project[page_project].rows_page))
                {
                    // Compiling stops once fewer than 256 bytes remain, for example at index 49744
                    // of 50000, and then skips chek_error_page and chek_error_total. The check
                    // runs once per network, so one network's output must fit in that margin.
                    if (index_byte_compile >= byte_compile.Length - 256)
                        return;

                    int network_count = GetTotalRowNetworkNumber(rows_page[row_page]);
                    // There is one column cursor per row of the network. -1 means not started, so
                    // the first increment lands on column 0.
                    int[] network_column = new int[network_count];
                    int network = 0;
                    for (int clear_index = 0; clear_index < network_count; clear_index++)
                        network_column[clear_index] = -1;
                    function_start = 0;
                    // A row with no network rows ends this page's row loop.
                    if (network_count <= network)
                        break;

                    // The non-short-circuit | reads network_column[network] even when the left
                    // side is already true, so network must stay below network_count here. The
                    // loop runs until the last network row reaches the last displayed column.
                    while (network < network_count - 1 | network_column[network] < project_data.column_disp - 1)
                    {
                        Cell cell = new Cell();
                        Cell next_cell = new Cell();
                        Cell upper_cell = new Cell();
                        Cell upper_next_cell = new Cell();
                        Cell previous_cell = new Cell();

                        if (network_column[network] < project_data.column_disp - 1)
                            network_column[network]++;
                        cell = rows_page[row_page + network].elements_row[network_column[network]];
                        // Skips cells of type 3 and the continuation columns of types 2 and 4
                        // (parent column above 0). This way a spanned element is emitted once, at
                        // its first column.
                        while ((cell.Type_element == 3 | (GetCellType(cell) == 4 && GetCellParentColumn(cell) > 0) | (GetCellType(cell) == 2 && GetCellParentColumn(cell) > 0))
                            && project_data.column_disp - 1 > network_column[network])
                        {
                            network_column[network]++;
                            cell = rows_page[row_page + network].elements_row[network_column[network]];
                        }

                        // Out-of-range neighbours stay as fresh Cell objects, so their fields read
                        // as defaults instead of throwing.
                        if (project_data.column_disp - 1 > network_column[network])
                            next_cell = rows_page[row_page + network].elements_row[network_column[network] + 1];
                        if (GetRowNetworkNumber(rows_page[row_page + network]) > 0)
                        {
                            upper_cell = rows_page[row_page + network - 1].elements_row[network_column[network]];
                            if (project_data.column_disp - 1 > network_column[network - 1])
                                upper_next_cell = rows_page[row_page + network - 1].elements_row[network_column[network] + 1];
                        }
                        if (network_column[network] > 0)
                            previous_cell = rows_page[row_page + network].elements_row[network_column[network] - 1];

                        // Start of the element about to be written, kept so it can be rolled back.
                        open_line_start = index_byte_compile + 1;

                        // an empty line opened just before is taken back
                        if ((network_column[network] == 0 | IsCellVertical(cell) | upper_cell.vert)
                            && 224 == (byte_compile[next_byte] & 240)
                            && (byte_compile[next_byte] & 15) == 0)
                        {
                            // Rewinding to next_byte - 1 makes the next write overwrite the
                            // previous element. In a marker byte, & 240 gives the group and & 15
                            // the state.
                            index_byte_compile = next_byte - 1;
                            open_line_start = next_byte;
                            RemoveStringAt(publice_massage_variable.chap_function, GetStringCount(publice_massage_variable.chap_function) - 1);
                        }

                        if (network == 0 && network_column[network] == 0)
                        {
                            // At the very start of a network, a preceding group-96 element with
                            // state 0 is also dropped.
                            if ((byte_compile[next_byte] & 15) == 0 && 96 == (byte_compile[next_byte] & 240))
                            {
                                index_byte_compile = next_byte - 1;
                                open_line_start = next_byte;
                                RemoveStringAt(publice_massage_variable.chap_function, GetStringCount(publice_massage_variable.chap_function) - 1);
                            }
                            index_byte_compile++;
                            // The marker position is saved before get_byte_function runs and is
                            // passed on as the function's byte.
                            int line_start = index_byte_compile;
                            byte_compile[index_byte_compile] = 0;
                            get_byte_function(GetElementNumber(cell), page_project, row_page + network, network_column[network]);
                            // Types 4 and 2 register with the column after the current one.
                            if (cell.Type_element == 4 || GetCellType(cell) == 2)
                                used_function_creat_and_error(cell, page_project, row_page + network, network_column[network] + 1, line_start);
                        }
                        else if (network > 0 && network_column[network] == 0)
                        {
                            index_byte_compile++;
                            // Group 32 marks the first column of a lower network row; group 64
                            // below is a plain series element.
                            byte_compile[index_byte_compile] = 32;
                            get_byte_function(GetElementNumber(cell), page_project, row_page + network, network_column[network]);
                            if (GetCellType(cell) == 2)
                                used_function_creat_and_error(cell, page_project, row_page + network, network_column[network] + 1, index_byte_compile);
                        }
                        else if (!IsCellVertical(cell) && !IsCellVertical(upper_cell) && network_column[network] > 0
                            && GetCellType(previous_cell) != 3 && GetCellType(previous_cell) != 4)
                        {
                            index_byte_compile++;
                            byte_compile[index_byte_compile] = 64;
                            get_byte_function(cell.element_number, page_project, row_page + network, network_column[network]);
                            if (GetCellType(cell) == 2)
                                used_function_creat_and_error(cell, page_project, row_page + network, network_column[network] + 1, index_byte_compile);
                        }
                        else if (IsCellVertical(cell) | IsCellVertical(upper_cell))
                        {
                            index_byte_compile++;
                            byte_compile[index_byte_compile] = 96;
                            get_byte_function(cell.element_number, page_project, row_page + network, network_column[network]);
                            if (cell.Type_element == 2)
                                used_function_creat_and_error(cell, page_project, row_page + network, network_column[network] + 1, index_byte_compile);
                        }
                        else if (GetCellType(previous_cell) == 3 | GetCellType(previous_cell) == 4)
                        {
                            index_byte_compile++;
                            byte_compile[index_byte_compile] = 224;
                            get_byte_function(GetElementNumber(cell), page_project, row_page + network, network_column[network]);
                        }

                        // Either case records a position entry (resource 6658 plus the page name).
                        // One is an empty cell before a free-standing element; the other is an
                        // empty cell after an element of type 0 or 2.
                        bool opens_line = GetElementNumber(cell) == 0 && next_cell.element_number > 0
                            && !IsCellVertical(next_cell) && !IsCellVertical(upper_next_cell)
                            && next_cell.cell_parent_column == 0 && next_cell.cell_parent_row == 0;
                        bool joins_previous = GetElementNumber(cell) == 0 && network_column[network] > 0
                            && GetElementNumber(previous_cell) > 0 && !IsCellVertical(cell) && !upper_cell.vert
                            && (GetCellType(previous_cell) == 2 | GetCellType(previous_cell) == 0);
                        if (opens_line | joins_previous)
                        {
                            row_column_number_compil row_column_number_comp = new row_column_number_compil();
                            SetPageSelect(row_column_number_comp, page_project);
                            SetRowSelect(row_column_number_comp, row_page + network);
                            SetColumnSelect(row_column_number_comp, network_column[network]);
                            SetCompileByteIndex(row_column_number_comp, byte_compile[index_byte_compile]);
                            SetMessage(row_column_number_comp, string.Concat(ResourceStrings.ResourceStrings.GetString(6658), (string)GetPageName(proj_data.pages_project[GetPageSelect(row_column_number_comp)])));
                            publice_massage_variable.chap_fanction_postion.Add(row_column_number_comp);
                        }

                        function_index = GetStringCount(publice_massage_variable.chap_function);
                        // Exactly one entry is added per pass, matching the element just written.
                        publice_massage_variable.chap_function.Add(string.Concat(function_index.ToString(), (string)GetItemByIndex(6650), chap_str));
                        chap_str = "";
                        // Saved before chek_back_open_line can move next_byte, so the type 1
                        // branch can still roll back the element before this one.
                        function_start = next_byte;

                        int previous_network = 0;
                        if (network - 1 >= 0)
                            previous_network = network - 1;
                        next_byte = chek_back_open_line(page_project, open_line_start, next_byte, row_page + network, network_column[network], network_column[previous_network], IsCellVertical(upper_cell));

                        if (chap_str.Length > 0 && GetCellParentRow(cell) == 0 && GetCellParentColumn(cell) == 0)
                        {
                            function_index = GetStringCount(publice_massage_variable.chap_function);
                            publice_massage_variable.chap_function.Add(string.Concat(function_index.ToString(), (string)GetItemByIndex(6650), chap_str));
                            chap_str = "";
                        }

                        // At the second-last column of a type 2 span, the column two ahead is
                        // checked: vertical, under a vertical, or type 3. If so, the cursor moves
                        // on one column and all neighbours are reloaded, so the checks below see
                        // the span's last column.
                        if (GetCellType(cell) == 2 && cell.cell_parent_column == GetColumnSpan(cell) - 2)
                        {
                            Cell after_next_cell = new Cell();
                            Cell upper_after_next_cell = new Cell();
                            if (network_column[network] + 2 < project_data.column_disp)
                            {
                                after_next_cell = rows_page[row_page + network].elements_row[network_column[network] + 2];
                                if (network > 0)
                                    upper_after_next_cell = rows_page[row_page + network - 1].elements_row[network_column[network] + 2];
                            }
                            if (IsCellVertical(upper_after_next_cell) | IsCellVertical(after_next_cell) | after_next_cell.Type_element == 3)
                            {
                                network_column[network]++;
                                cell = rows_page[row_page + network].elements_row[network_column[network]];
                                if (project_data.column_disp - 1 > network_column[network])
                                    next_cell = rows_page[row_page + network].elements_row[network_column[network] + 1];
                                if (GetRowNetworkNumber(rows_page[row_page + network]) > 0)
                                {
                                    upper_cell = rows_page[row_page + network - 1].elements_row[network_column[network]];
                                    if (project_data.column_disp - 1 > network_column[network - 1])
                                        upper_next_cell = rows_page[row_page + network - 1].elements_row[network_column[network] + 1];
                                }
                                if (network_column[network] > 0)
                                    previous_cell = rows_page[row_page + network].elements_row[network_column[network] - 1];
                            }
                        }

                        // Before a type 3 cell, a previous group-64 element with state 1 is
                        // dropped.
                        if (next_cell.Type_element == 3)
                        {
                            if (1 == (byte_compile[next_byte] & 15) && 64 == (byte_compile[next_byte] & 240))
                            {
                                index_byte_compile = next_byte - 1;
                                RemoveStringAt(publice_massage_variable.chap_function, GetStringCount(publice_massage_variable.chap_function) - 1);
                            }
                            // At the last row of a multi-row span, the cursor climbs networks
                            // while the one above shares the column and its next cell is a
                            // continuation row (parent row not 0). Above the last row, it steps
                            // down one network instead.
                            if (GetCellParentRow(next_cell) == GetRowSpan(next_cell) - 1 && GetRowSpan(next_cell) > 1)
                            {
                                // go back up to the network where the spanned cell starts
                                bool walking_up = true;
                                do
                                {
                                    network--;
                                    if (network > 0 && network_column[network] == network_column[network - 1])
                                    {
                                        if (rows_page[row_page + network].elements_row[network_column[network] + 1].cell_parent_row == 0)
                                            walking_up = false;
                                    }
                                    else
                                    {
                                        walking_up = false;
                                    }
                                } while (walking_up);
                            }
                            else if (GetCellParentRow(next_cell) < GetRowSpan(next_cell) - 1)
                            {
                                network++;
                            }
                            // Past the last network, the cursor stays on it, or restarts at
                            // network 0 if that network hasn't reached the last column yet.
                            if (network >= network_count)
                            {
                                network = network_count - 1;
                                if (network_column[network] < project_data.column_disp - 1)
                                    network = 0;
                            }
                        }

                        if (!IsCellVertical(next_cell) && (IsCellVertical(upper_next_cell) | network >= network_count))
                        {
                            // end of a vertical branch: store how many rows it climbs
                            next_byte = index_byte_compile + 1;
                            chap_str = (string)GetItemByIndex(6720);
                            index_byte_compile++;
                            // A vertical end is marker 141, followed by the length big-endian in
                            // the next two bytes; for example, 300 is stored as 1, 44.
                            byte_compile[index_byte_compile] = 141;
                            // Let r be row_page + network. Counting goes upward from row r - 1,
                            // which is not itself tested, while the cell at column + 1 is
                            // vertical. Verticals in rows r - 1 and r - 2 only give 2, and the
                            // result is always at least 1.
                            int vertical_length = 0;
                            while (true)
                            {
                                vertical_length++;
                                int upper_row = row_page + network - vertical_length - 1;
                                if (upper_row < 0 || !IsCellVertical(rows_page[upper_row].elements_row[network_column[network] + 1]))
                                    break;
                            }
                            byte_compile[next_byte + 1] = (byte)(vertical_length >> 8);
                            byte_compile[next_byte + 2] = (byte)(vertical_length & 255);
                            index_byte_compile += 2;
                            chap_str = string.Concat(chap_str, vertical_length.ToString());

                            bool has_left_element = false;
                            bool has_right_element = false;
                            // Rows r - length through r are scanned on both sides, and a side with
                            // no element gets a position entry.
                            for (int vertical_row = 0; vertical_row <= vertical_length; vertical_row++)
                            {
                                Cell left_cell = rows_page[row_page - vertical_row + network].elements_row[network_column[network]];
                                Cell right_cell = rows_page[row_page - vertical_row + network].elements_row[network_column[network] + 1];
                                if (GetElementNumber(left_cell) > 0)
                                    has_left_element = true;
                                if (right_cell.element_number > 0)
                                    has_right_element = true;
                            }
                            if (!has_left_element)
                            {
                                row_column_number_compil row_column_number_comp1 = new row_column_number_compil();
                                SetPageSelect(row_column_number_comp1, page_project);
                                SetRowSelect(row_column_number_comp1, row_page + network);
                                SetColumnSelect(row_column_number_comp1, network_column[network]);
                                SetCompileByteIndex(row_column_number_comp1, byte_compile[index_byte_compile]);
                                SetMessage(row_column_number_comp1, string.Concat((string)GetItemByIndex(6658), (string)GetPageName(proj_data.pages_project[GetPageSelect(row_column_number_comp1)])));
                                publice_massage_variable.chap_fanction_postion.Add(row_column_number_comp1);
                            }
                            if (!has_right_element)
                            {
                                row_column_number_compil row_column_number_comp2 = new row_column_number_compil();
                                SetPageSelect(row_column_number_comp2, page_project);
                                SetRowSelect(row_column_number_comp2, row_page + network);
                                SetColumnSelect(row_column_number_comp2, network_column[network] + 1);
                                SetCompileByteIndex(row_column_number_comp2, byte_compile[index_byte_compile]);
                                SetMessage(row_column_number_comp2, string.Concat((string)GetItemByIndex(6658), (string)GetPageName(proj_data.pages_project[GetPageSelect(row_column_number_comp2)])));
                                publice_massage_variable.chap_fanction_postion.Add(row_column_number_comp2);
                            }
                        }
                        else if (GetCellType(cell) == 1)
                        {
                            // A type 1 cell replaces the element just opened, and also the one
                            // before it when that one's state is 1. Their entries are removed with
                            // them.
                            index_byte_compile = open_line_start - 1;
                            publice_massage_variable.chap_function.RemoveAt(GetStringCount(publice_massage_variable.chap_function) - 1);
                            if (1 == (byte_compile[function_start] & 15))
                            {
                                index_byte_compile = function_start - 1;
                                RemoveStringAt(publice_massage_variable.chap_function, GetStringCount(publice_massage_variable.chap_function) - 1);
                            }
                            next_byte = index_byte_compile + 1;
                            index_byte_compile++;
                            // &= 240 keeps the group of the byte already at this slot and clears
                            // only its state, so the rewind must leave the old marker in place.
                            // Unlike the other branches, this element registers at its own column.
                            byte_compile[index_byte_compile] &= 240;
                            int function_byte = index_byte_compile;
                            get_byte_function(GetElementNumber(cell), page_project, row_page + network, network_column[network]);
                            used_function_creat_and_error(cell, page_project, row_page + network, network_column[network], function_byte);
                        }
                        else if (GetCellType(next_cell) == 3 && next_cell.cell_parent_column == 0 && GetCellParentRow(next_cell) == GetRowSpan(next_cell) - 1)
                        {
                            next_byte = index_byte_compile + 1;
                            index_byte_compile++;
                            // Group 160 links into a type 3 cell at its first column and last span
                            // row. That cell's element is emitted at column + 1.
                            byte_compile[index_byte_compile] = 160;
                            int link_byte = index_byte_compile;
                            get_byte_function(next_cell.element_number, page_project, row_page + network, network_column[network] + 1);
                            used_function_creat_and_error(next_cell, page_project, row_page + network, network_column[network] + 1, link_byte);
                        }

                        if (chap_str.Length > 0 && cell.cell_parent_row == 0 && GetCellParentColumn(cell) == 0)
                        {
                            function_index = GetStringCount(publice_massage_variable.chap_function);
                            publice_massage_variable.chap_function.Add(string.Concat(function_index.ToString(), (string)GetItemByIndex(6650), chap_str));
                            chap_str = "";
                        }

                        // After a vertical or the last column, the cursor climbs while the network
                        // above ends at the same column with a vertical beside it. Otherwise it
                        // moves down one network, first dropping a trailing group-64 element with
                        // state 1.
                        if (IsCellVertical(next_cell) | IsCellVertical(upper_next_cell) | network_column[network] >= project_data.column_disp - 1)
                        {
                            if (network > 0 && !IsCellVertical(next_cell) && network_column[network] < project_data.column_disp - 1)
                            {
                                do
                                {
                                    network--;
                                } while (network > 0 && network_column[network] == network_column[network - 1]
                                    && IsCellVertical(rows_page[row_page + network].elements_row[network_column[network] + 1]));
                            }
                            else if (network < network_count)
                            {
                                if (1 == (byte_compile[next_byte] & 15) && 64 == (byte_compile[next_byte] & 240))
                                {
                                    index_byte_compile = next_byte - 1;
                                    publice_massage_variable.chap_function.RemoveAt(publice_massage_variable.chap_function.Count - 1);
                                }
                                network++;
                            }
                            if (network >= network_count)
                            {
                                network = network_count - 1;
                                if (network_column[network] < project_data.column_disp - 1)
                                    network = 0;
                            }
                        }
                    }

                    // Skips every row this network used; a 3-row network starting at row 4
                    // continues at row 7.
                    row_page += network_count - 1;
                    row_page++;
                }
                chek_error_page();
            }
            chek_error_total();
            // Leaves index_byte_compile one past the last byte, which equals the byte count; a
            // last byte at 99 gives 100.
            index_byte_compile++;
        }

        // an empty cell right after an open of the same line is taken back into that open:
        // its column count (bytes 1-2) grows by one. Returns the start of the last element.
        int chek_back_open_line(int page, int open_line_start, int next_byte, int row, int column, int column_upper, bool upper_vert)
        {
            // The element just written must be an open (state 0) of exactly 5 bytes: the marker
            // plus 4.
            bool current_open = (byte_compile[open_line_start] & 15) == 0 && index_byte_compile == open_line_start + 4;
            bool same_line = (byte_compile[open_line_start] & 240) == 64 && column > 0 && !upper_vert;
            int previous_group = byte_compile[next_byte] & 240;
            // The previous element must start exactly 5 bytes earlier and be an open outside
            // groups 128, 160 and 192.
            bool previous_open = next_byte + 5 == open_line_start && (byte_compile[next_byte] & 15) == 0
                && previous_group != 128 && previous_group != 160 && previous_group != 192;
            // Otherwise nothing changes, and the new element becomes the last one.
            if (!current_open || !same_line || !previous_open)
                return open_line_start;

            // For example, a stored count of 0, 255 becomes 256 and is written back as 1, 0.
            int column_count = (byte_compile[next_byte + 1] << 8 | byte_compile[next_byte + 2]) + 1;
            byte_compile[next_byte + 1] = (byte)(column_count >> 8);
            byte_compile[next_byte + 2] = (byte)(column_count & 255);
            // The current element is overwritten by the next write and its entry is dropped.
            // Returning next_byte keeps the previous element as the last one.
            index_byte_compile = open_line_start - 1;
            RemoveStringAt(publice_massage_variable.chap_function, GetStringCount(publice_massage_variable.chap_function) - 1);
            return next_byte;
        }
    }
}
