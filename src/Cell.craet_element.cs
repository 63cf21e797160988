/*
 * Sets a ladder cell up for an element number: the name, layout, operand slots and, when asked,
 * the WPF canvas that shows the element in the editor grid. craet_element looks the number up in
 * the two static tables to set the cell's type, span, reserved bytes, table columns and
 * input/output counts. It then rebuilds the operand list through add_memory, one Memory per
 * operand letter. If creat_canvase or value_creat is set, it builds the canvas and puts it in the
 * ladder grid. The name must be set before the operands are built, because add_memory names each
 * operand from element_name. The cell's memory and tabel lists are shared by both methods.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    public partial class Cell
    {
        // mnemonics of the elements by number (the simulator's function numbers); "" where no element stands
        private static readonly Dictionary<int, string> element_names = new Dictionary<int, string>
        {
            { 0, "" }, { 1, "" }, { 2, "LD" }, { 3, "LDI" }, { 4, "LDP" }, { 5, "LDF" }, { 6, "PLS" }, { 7, "PLF" }, { 8, "INV" },
            { 9, "OUT" }, { 10, "OUTN" },
            { 20, "SET" }, { 21, "RST" }, { 22, "TGL" }, { 23, "REFO" }, { 24, "REFI" }, { 25, "TRD" }, { 26, "TWR" }, { 27, "DRD" },
            { 28, "DWR" }, { 29, "SRD" }, { 30, "SWR" }, { 31, "G2J" }, { 32, "J2G" }, { 33, "WDT" }, { 34, "WDTR" },
            { 40, "TON" }, { 41, "TOF" }, { 42, "TONF" }, { 43, "TPWM" }, { 44, "HST" }, { 45, "HSTW" }, { 46, "HSTR" },
            { 50, "CNT" }, { 51, "INCF" }, { 52, "HSCR" }, { 53, "HSCW" },
            { 60, "ADD" }, { 61, "SUB" }, { 62, "MUL" }, { 63, "DIV" }, { 64, "MOD" }, { 65, "INC" }, { 66, "DEC" }, { 67, "SUM" },
            { 68, "AVRG" }, { 69, "SQRT" }, { 70, "NEG" }, { 71, "ABS" }, { 72, "SIN" }, { 73, "COS" }, { 74, "TAN" }, { 75, "COT" },
            { 76, "ASIN" }, { 77, "ACOS" }, { 78, "ATAN" }, { 79, "ACOT" }, { 80, "POW" }, { 81, "ROUND" }, { 82, "FLOOR" },
            { 83, "CEIL" }, { 84, "LN" }, { 85, "LOG" }, { 86, "EXP" }, { 87, "RND" }, { 88, "SINH" }, { 89, "COSH" }, { 90, "TANH" },
            { 91, "LINE" }, { 92, "RAMP" },
            { 120, "EQ" }, { 121, "NE" }, { 122, "GT" }, { 123, "GE" }, { 124, "LT" }, { 125, "LE" }, { 126, "WAND" }, { 127, "WOR" },
            { 128, "WXOR" }, { 129, "WXNR" }, { 130, "WNOT" }, { 131, "ZCP" }, { 132, "ZCPR" },
            { 140, "MOV" }, { 141, "FMOV" }, { 142, "ARD" }, { 143, "AWR" }, { 144, "BMOV" }, { 145, "BRD" }, { 146, "BWR" },
            { 147, "NRD" }, { 148, "NWR" }, { 149, "YRD" }, { 150, "YWR" }, { 151, "SHR" }, { 152, "SHL" }, { 153, "ROR" },
            { 154, "ROL" }, { 155, "BTMV" }, { 156, "BYMV" }, { 157, "NBMV" }, { 158, "B2W" }, { 159, "W2B" }, { 160, "BST" },
            { 161, "RVB" }, { 162, "W2D" }, { 163, "D2W" }, { 164, "ZWB" }, { 165, "SER" }, { 166, "ZSH" }, { 167, "ZRO" },
            { 168, "QUE" }, { 169, "STK" }, { 170, "SORT" }, { 180, "BCD" }, { 181, "BIN" },
            { 200, "LBL" }, { 201, "JMP" }, { 202, "FOR" }, { 203, "NEXT" }, { 204, "CALL" }, { 205, "FUNC" }, { 206, "RET" },
            { 207, "EI" }, { 208, "DI" }, { 209, "END" }, { 210, "STL" }, { 211, "STEP" }, { 212, "PSTP" }, { 213, "ENDS" },
            { 214, "BRK" }, { 219, "NOTE" }, { 220, "MBUS" }, { 221, "PBUS" }, { 222, "SEND" }, { 223, "RECV" }, { 224, "PRD" },
            { 225, "PWR" }, { 241, "HSPO" }, { 242, "PWM" }, { 243, "HSPC" }, { 244, "PCLR" }, { 245, "POS" }, { 260, "WRIR" },
            { 261, "PIDT" }, { 262, "ONOFF" },
        };

        // per element: type (0 in line, 1 end of row, 2 in line over two cells, 3 block at the row end, 4 row start),
        // rows (power-stack entries its simulator function reads), operands (b bit, o coil, w word/constant, t timer, c counter,
        // s text), 2-byte fields kept free after them, table columns; read off the simulator's Fun_ methods and lahay
        private static readonly Dictionary<int, object[]> element_layout = new Dictionary<int, object[]>
        {
            { 0, new object[] { 0, 1, "", 0, 0 } }, { 1, new object[] { 0, 1, "", 0, 0 } },
            { 2, new object[] { 0, 1, "b", 0, 0 } }, { 3, new object[] { 0, 1, "b", 0, 0 } }, { 4, new object[] { 0, 1, "b", 0, 0 } },
            { 5, new object[] { 0, 1, "b", 0, 0 } }, { 6, new object[] { 0, 1, "", 0, 0 } }, { 7, new object[] { 0, 1, "", 0, 0 } },
            { 8, new object[] { 0, 1, "", 0, 0 } }, { 9, new object[] { 1, 1, "o", 0, 0 } }, { 10, new object[] { 1, 1, "o", 0, 0 } },
            { 20, new object[] { 1, 1, "o", 0, 0 } }, { 21, new object[] { 1, 1, "o", 0, 0 } }, { 22, new object[] { 1, 1, "o", 0, 0 } },
            { 23, new object[] { 1, 1, "", 0, 0 } }, { 24, new object[] { 1, 1, "", 0, 0 } }, { 25, new object[] { 3, 3, "www", 0, 0 } },
            { 26, new object[] { 3, 3, "www", 0, 0 } }, { 27, new object[] { 3, 2, "wwww", 0, 0 } }, { 28, new object[] { 3, 3, "www", 0, 0 } },
            { 29, new object[] { 3, 2, "ww", 0, 0 } }, { 30, new object[] { 3, 2, "ww", 0, 0 } }, { 31, new object[] { 3, 2, "wwwwww", 0, 0 } },
            { 32, new object[] { 3, 2, "wwwwww", 0, 0 } }, { 33, new object[] { 3, 2, "w", 0, 0 } }, { 34, new object[] { 1, 1, "", 0, 0 } },
            { 40, new object[] { 3, 3, "tww", 0, 0 } }, { 41, new object[] { 3, 3, "tww", 0, 0 } }, { 42, new object[] { 3, 4, "twww", 0, 0 } },
            { 43, new object[] { 3, 4, "twww", 0, 0 } }, { 44, new object[] { 3, 2, "w", 0, 0 } }, { 45, new object[] { 3, 2, "ww", 0, 0 } },
            { 46, new object[] { 3, 2, "ww", 0, 0 } }, { 50, new object[] { 3, 4, "cw", 0, 0 } }, { 51, new object[] { 3, 4, "wwww", 0, 0 } },
            { 52, new object[] { 3, 2, "ww", 0, 0 } }, { 53, new object[] { 3, 2, "ww", 0, 0 } },
            { 60, new object[] { 3, 3, "www", 0, 0 } }, { 61, new object[] { 3, 3, "www", 0, 0 } }, { 62, new object[] { 3, 3, "www", 0, 0 } },
            { 63, new object[] { 3, 3, "www", 0, 0 } }, { 64, new object[] { 3, 3, "www", 0, 0 } }, { 65, new object[] { 3, 2, "w", 0, 0 } },
            { 66, new object[] { 3, 2, "w", 0, 0 } }, { 67, new object[] { 3, 3, "www", 0, 0 } }, { 68, new object[] { 3, 3, "www", 0, 0 } },
            { 69, new object[] { 3, 3, "ww", 0, 0 } }, { 70, new object[] { 3, 2, "ww", 0, 0 } }, { 71, new object[] { 3, 2, "ww", 0, 0 } },
            { 72, new object[] { 3, 2, "ww", 0, 0 } }, { 73, new object[] { 3, 2, "ww", 0, 0 } }, { 74, new object[] { 3, 2, "ww", 0, 0 } },
            { 75, new object[] { 3, 2, "ww", 0, 0 } }, { 76, new object[] { 3, 2, "ww", 0, 0 } }, { 77, new object[] { 3, 2, "ww", 0, 0 } },
            { 78, new object[] { 3, 2, "ww", 0, 0 } }, { 79, new object[] { 3, 2, "ww", 0, 0 } }, { 80, new object[] { 3, 3, "www", 0, 0 } },
            { 81, new object[] { 3, 2, "ww", 0, 0 } }, { 82, new object[] { 3, 2, "ww", 0, 0 } }, { 83, new object[] { 3, 2, "ww", 0, 0 } },
            { 84, new object[] { 3, 2, "ww", 0, 0 } }, { 85, new object[] { 3, 2, "ww", 0, 0 } }, { 86, new object[] { 3, 2, "ww", 0, 0 } },
            { 87, new object[] { 3, 3, "www", 0, 0 } }, { 88, new object[] { 3, 2, "ww", 0, 0 } }, { 89, new object[] { 3, 2, "ww", 0, 0 } },
            { 90, new object[] { 3, 2, "ww", 0, 0 } }, { 91, new object[] { 3, 2, "wwwwww", 0, 0 } }, { 92, new object[] { 3, 4, "wwwwww", 4, 0 } },
            { 120, new object[] { 2, 1, "ww", 0, 0 } }, { 121, new object[] { 2, 1, "ww", 0, 0 } }, { 122, new object[] { 2, 1, "ww", 0, 0 } },
            { 123, new object[] { 2, 1, "ww", 0, 0 } }, { 124, new object[] { 2, 1, "ww", 0, 0 } }, { 125, new object[] { 2, 1, "ww", 0, 0 } },
            { 126, new object[] { 3, 3, "www", 0, 0 } }, { 127, new object[] { 3, 3, "www", 0, 0 } }, { 128, new object[] { 3, 3, "www", 0, 0 } },
            { 129, new object[] { 3, 3, "www", 0, 0 } }, { 130, new object[] { 3, 2, "ww", 0, 0 } }, { 131, new object[] { 3, 4, "wwww", 0, 0 } },
            { 132, new object[] { 3, 4, "wwww", 0, 0 } }, { 140, new object[] { 3, 2, "ww", 0, 0 } }, { 141, new object[] { 3, 3, "www", 0, 0 } },
            { 142, new object[] { 3, 3, "www", 0, 0 } }, { 143, new object[] { 3, 3, "www", 0, 0 } }, { 144, new object[] { 3, 3, "www", 0, 0 } },
            { 145, new object[] { 3, 3, "ww", 0, 0 } }, { 146, new object[] { 3, 2, "ww", 0, 0 } }, { 147, new object[] { 3, 3, "www", 0, 0 } },
            { 148, new object[] { 3, 3, "www", 0, 0 } }, { 149, new object[] { 3, 3, "www", 0, 0 } }, { 150, new object[] { 3, 3, "www", 0, 0 } },
            { 151, new object[] { 3, 3, "www", 0, 0 } }, { 152, new object[] { 3, 3, "www", 0, 0 } }, { 153, new object[] { 3, 3, "www", 0, 0 } },
            { 154, new object[] { 3, 3, "www", 0, 0 } }, { 155, new object[] { 3, 2, "wwww", 0, 0 } }, { 156, new object[] { 3, 2, "wwww", 0, 0 } },
            { 157, new object[] { 3, 2, "wwww", 0, 0 } }, { 158, new object[] { 3, 3, "www", 0, 0 } }, { 159, new object[] { 3, 3, "www", 0, 0 } },
            { 160, new object[] { 3, 3, "www", 0, 0 } }, { 161, new object[] { 3, 3, "www", 0, 0 } }, { 162, new object[] { 3, 3, "www", 0, 0 } },
            { 163, new object[] { 3, 3, "www", 0, 0 } }, { 164, new object[] { 3, 3, "www", 0, 0 } }, { 165, new object[] { 3, 4, "wwww", 0, 0 } },
            { 166, new object[] { 3, 4, "wwww", 0, 0 } }, { 167, new object[] { 3, 3, "www", 0, 0 } }, { 168, new object[] { 3, 5, "wwwww", 0, 0 } },
            { 169, new object[] { 3, 5, "wwwww", 0, 0 } }, { 170, new object[] { 3, 3, "www", 0, 0 } }, { 180, new object[] { 3, 3, "ww", 0, 0 } },
            { 181, new object[] { 3, 2, "ww", 0, 0 } },
            { 200, new object[] { 4, 1, "s", 0, 0 } }, { 201, new object[] { 3, 1, "s", 1, 0 } }, { 202, new object[] { 4, 1, "w", 2, 0 } },
            { 203, new object[] { 4, 1, "", 1, 0 } }, { 204, new object[] { 3, 1, "s", 1, 0 } }, { 205, new object[] { 4, 1, "s", 0, 0 } },
            { 206, new object[] { 4, 1, "", 0, 0 } }, { 207, new object[] { 3, 3, "sww", 1, 0 } }, { 208, new object[] { 3, 2, "ww", 0, 0 } },
            { 209, new object[] { 4, 1, "", 0, 0 } }, { 210, new object[] { 4, 1, "w", 2, 0 } }, { 211, new object[] { 4, 1, "o", 2, 0 } },
            { 212, new object[] { 2, 1, "ww", 1, 0 } }, { 213, new object[] { 4, 1, "", 0, 0 } }, { 214, new object[] { 3, 1, "", 1, 0 } },
            { 219, new object[] { 4, 1, "s", 0, 0 } }, { 220, new object[] { 3, 2, "w", 0, 5 } }, { 221, new object[] { 3, 2, "w", 0, 5 } },
            { 222, new object[] { 3, 2, "www", 0, 0 } }, { 223, new object[] { 3, 2, "www", 0, 0 } }, { 224, new object[] { 3, 2, "ww", 0, 0 } },
            { 225, new object[] { 3, 2, "ww", 0, 0 } }, { 241, new object[] { 3, 4, "www", 0, 6 } }, { 242, new object[] { 3, 3, "wwwww", 0, 0 } },
            { 243, new object[] { 3, 3, "www", 0, 0 } }, { 244, new object[] { 1, 1, "w", 0, 0 } }, { 245, new object[] { 3, 3, "www", 0, 0 } },
            { 260, new object[] { 3, 3, "wwwwwwww", 4, 0 } }, { 261, new object[] { 3, 3, "wwwwww", 4, 0 } }, { 262, new object[] { 3, 2, "wwww", 0, 0 } },
        };

        /// <summary>
        /// gives the cell the element number _element_number: name, prefix, size, type and operands (memory);
        /// with creat_canvase the element's canvas is built on grid at child canvase_chil_number as the editor shows it
        /// </summary>
        public object craet_element(Grid grid, int canvase_chil_number, int canvase_chil_number_disp, int canvase_chil_number_vert, int _element_number, bool creat_canvase, bool memory_creat, bool value_creat)
        {
            string name;
            object[] layout;
            // a cell drawn again with its own element keeps its operands
            bool keep_memory = element_number == _element_number && memory.Count > 0;
            // keep_memory must be worked out before this assignment, since it compares the number
            // against the old one: redrawing a TON (40) as 40 keeps its three operands, while
            // changing it to 41 rebuilds them.
            element_number = _element_number;
            // Numbers 0 and 1, and numbers missing from the name table, give an empty name.
            element_name = element_names.TryGetValue(_element_number, out name) ? name : "";
            // Only numbers above 10 get a header: the text of 760 followed by the number, so 40
            // gives that text plus "40". Numbers 0 to 10 leave it null, and the header label later
            // shows only a space and the name.
            header_string = _element_number > 10 ? GetText(760) + _element_number.ToString() : null;
            // A number missing from the layout table, such as 11, gets the layout of an empty
            // cell: in line, one row, no operands, nothing reserved.
            if (!element_layout.TryGetValue(_element_number, out layout))
            {
                layout = new object[] { 0, 1, "", 0, 0 };
            }
            // The layout entries are boxed ints, so these casts unbox them; an entry of another
            // type would throw an InvalidCastException.
            Type_element = (int)layout[0];
            // rowspan counts the power-stack entries the element reads; TONF (42) has 4 and so is
            // four cells high.
            rowspan = (int)layout[1];
            // blocks and the two-cell in-line/row-start elements take two cells, the rest one
            columnspan = Type_element >= 2 ? 2 : 1;
            // Reserved 2-byte fields after the operands; FOR (202) keeps 2, JMP (201) keeps 1.
            free_memory = (int)layout[3];
            // A column count of 0 means the default of 5. Only MBUS and PBUS (220, 221, both 5)
            // and HSPO (241, 6) give their own count.
            tabel_column = (int)layout[4] > 0 ? (int)layout[4] : 5;
            // The empty cell (0) has no input or output; every other element starts with one of
            // each.
            total_input = _element_number == 0 ? 0 : 1;
            total_output = _element_number == 0 ? 0 : 1;
            // A block at the row end has one input and one output per row it spans, so ADD (60, 3
            // rows) gets 3 and 3; other types keep 1 and 1.
            if (Type_element == 3)
            {
                total_input = rowspan;
                total_output = rowspan;
            }

            // Area-name lists handed to add_memory as each operand's valid areas: six for bits,
            // three for coils and fourteen for words.
            string[] bits = new string[] { GetText(712), GetText(718), GetText(724), GetText(730), GetText(736), GetText(742) };
            string[] coils = new string[] { GetText(718), GetText(724), GetText(730) };
            string[] words = new string[] { GetText(748), GetText(754), GetText(760), GetText(736), GetText(742), GetText(766), GetText(774), GetText(782), GetText(790), GetText(4388), GetText(4396), GetText(4404), GetText(4412), GetText(4420) };

            // The table is cleared together with the operands; a cell that keeps its memory also
            // keeps its table.
            if (!keep_memory)
            {
                memory.Clear();
                tabel.Clear();
            }
            // With kept memory the loop runs over an empty string and adds nothing. Otherwise each
            // letter adds one operand in order, so "tww" for TON gives a timer at memory[0] and
            // then two words.
            foreach (char operand in keep_memory ? "" : (string)layout[2])
            {
                switch (operand)
                {
                    case 'b': add_memory(bits, 0, 0); break;
                    case 'o': add_memory(coils, 0, 0); break;
                    // Timer and counter operands range from 0 to one below the register count held
                    // in vars_main.
                    case 't': add_memory(new string[] { GetText(736) }, 0, vars_main.max_Reg_T - 1); break;
                    case 'c': add_memory(new string[] { GetText(742) }, 0, vars_main.max_Reg_C - 1); break;
                    // Text operands range over 0 to 65535, the full ushort range.
                    case 's': add_memory(new string[] { GetText(4380) }, 0, ushort.MaxValue); break;
                    // 'w' and any letter not listed above get the word areas and the full int
                    // range.
                    default: add_memory(words, int.MinValue, int.MaxValue); break;
                }
            }

            // online/simulation (value_creat without creat_canvase) the element is drawn again with its values
            if (!creat_canvase && !value_creat)
            {
                // Only the operands are set up here; the caller gets no canvas.
                return null;
            }

            // canvas of the element: header, label, cell, output, value and entrances/exits (as defult_ reads them)
            // the names are those the ladder's mouse events look for
            Canvas canvase_elemnt = new Canvas();
            canvase_elemnt.Name = "main_grid_ladder";
            // The size comes from the spans: a three-row block is two cell widths wide and three
            // cell heights high.
            canvase_elemnt.Width = project_data.width_cell * columnspan;
            canvase_elemnt.Height = project_data.height_cell * rowspan;
            if (cell_select)
            {
                canvase_elemnt.Background = System.Windows.Media.Brushes.LightSkyBlue;
            }
            Label header__ = new Label();
            header__.Content = header_string + " " + element_name;
            Label label__ = new Label();
            label__.Name = GetText(61290);
            Label cell__ = new Label();
            cell__.Name = GetText(61304);
            // Label and address text are filled only when the element has operands and
            // memory_creat is set. The cell shows the first operand's tag when it has one,
            // otherwise its address.
            if (memory.Count > 0 && memory_creat)
            {
                // View > Register content: the register's label
                label__.Content = program_setting.view_Register_Content ? (string)GetVariableLabel(memory[0].memory_) : null;
                cell__.Content = memory[0].Tag != null ? memory[0].Tag : memory[0].memory_;
            }
            Canvas output_cell = new Canvas();
            Canvas canvas_rez = new Canvas();
            Canvas canvase_entrances_or_exits = new Canvas();
            canvase_elemnt.Children.Add(header__);
            canvase_elemnt.Children.Add(label__);
            canvase_elemnt.Children.Add(cell__);
            canvase_elemnt.Children.Add(output_cell);
            canvase_elemnt.Children.Add(canvas_rez);
            canvase_elemnt.Children.Add(canvase_entrances_or_exits);
            // A value label is added only when values are asked for and enabled in the View
            // settings, the first operand has an address, and the project is running online or in
            // simulation.
            if (value_creat && program_setting.view_Register_Value && memory.Count > 0 && !string.IsNullOrEmpty(memory[0].memory_) && (IsOnlineRun() || IsSimulationEnabled()))
            {
                Label value__ = new Label();
                value__.Name = GetText(61320);
                // The register's current value, formatted as the dec/hex/bin view setting selects.
                value__.Content = (string)GetCellValue(memory[0], Memory_alluction.get_reg_mb(memory[0].memory_), program_setting.view_value_dec_hex_bin);
                canvas_rez.Children.Add(value__);
            }
            Image image_ = new Image();
            // The picture is chosen by element number, not by name, so an unnamed number still
            // gets a picture lookup.
            image_.Source = (System.Windows.Media.ImageSource)GetImageFunction(_element_number);
            output_cell.Children.Add(image_);

            // An index inside the grid replaces that child in place. Any other index appends the
            // canvas at the end with no row, column, layer or vertical link set.
            if (canvase_chil_number < grid.Children.Count)
            {
                // the element takes the cell (row, column) of its display canvas and the layer of the canvas it replaces
                System.Windows.UIElement replaced = grid.Children[canvase_chil_number];
                // Row and column come from the display canvas, while the layer comes from the
                // child being replaced; these may be different children.
                Grid.SetRow(canvase_elemnt, Grid.GetRow(grid.Children[canvase_chil_number_disp]));
                Grid.SetColumn(canvase_elemnt, Grid.GetColumn(grid.Children[canvase_chil_number_disp]));
                Panel.SetZIndex(canvase_elemnt, Panel.GetZIndex(replaced));
                // the vertical link (vert) runs from the cell's left edge down to the row below, drawn on the display canvas before it
                Canvas vert_canvas = (Canvas)grid.Children[canvase_chil_number_vert];
                Canvas canvase_vertical = null;
                // An existing link canvas is reused by name, so drawing the cell again does not
                // stack a second line.
                foreach (System.Windows.UIElement child in vert_canvas.Children)
                {
                    if (child is Canvas && ((Canvas)child).Name == GetText(61394))
                    {
                        canvase_vertical = (Canvas)child;
                        break;
                    }
                }
                if (canvase_vertical == null)
                {
                    // A new link is 2 pixels wide and one cell high.
                    canvase_vertical = new Canvas() { Name = GetText(61394), Width = 2, Height = project_data.height_cell };
                    vert_canvas.Children.Add(canvase_vertical);
                }
                // The 2-pixel line is centred on the cell's left edge. That is at -1 when the link
                // sits on the cell's own display canvas, or at width_cell - 1 on the canvas before
                // it (59 for a 60-pixel cell).
                Canvas.SetLeft(canvase_vertical, canvase_chil_number_vert == canvase_chil_number_disp ? -1 : project_data.width_cell - 1);
                // Starting at half a cell height, the line runs from the middle of this row to the
                // middle of the next.
                Canvas.SetTop(canvase_vertical, project_data.height_cell / 2);
                canvase_vertical.Background = vert_select ? System.Windows.Media.Brushes.DodgerBlue : System.Windows.Media.Brushes.Black;
                // Hidden, not Collapsed, so the link keeps its place in layout while not shown.
                canvase_vertical.Visibility = vert ? Visibility.Visible : Visibility.Hidden;
                // Remove and insert at the same index, so the children after it keep their
                // indexes.
                grid.Children.RemoveAt(canvase_chil_number);
                grid.Children.Insert(canvase_chil_number, canvase_elemnt);
            }
            else
            {
                grid.Children.Add(canvase_elemnt);
            }
            // The same canvas that now sits in the grid is returned.
            return canvase_elemnt;
        }

        /// <summary>
        /// Adds one empty operand slot with its valid areas and range.
        /// </summary>
        private void add_memory(string[] valid_, int minimum_, int maximum_)
        {
            Memory m = new Memory();
            // memory.Count before the add is the slot's index, so the third operand of ADD is
            // named "ADD2".
            SetStickerMemory(m, element_name + memory.Count.ToString());
            SetValid(m, valid_);
            SetMinimum(m, minimum_);
            SetMaximum(m, maximum_);
            // The address starts empty until the user enters one; the value label above is skipped
            // while it stays empty.
            m.memory_ = "";
            memory.Add(m);
        }

        /// <summary>
        /// Resource strings by number, used for area names, control names and the header prefix.
        /// </summary>
        private static string GetText(int id) => ResourceStrings.ResourceStrings.GetString(id);
    }
}
