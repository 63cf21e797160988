using System;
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

        /// <summary>
        /// gives the cell the element number _element_number: name, prefix, size, type and operands (memory);
        /// with creat_canvase the element's canvas is built on grid at child canvase_chil_number as the editor shows it
        /// </summary>
        public object craet_element(Grid grid, int canvase_chil_number, int canvase_chil_number_disp, int canvase_chil_number_vert, int _element_number, bool creat_canvase, bool memory_creat, bool value_creat)
        {
            string name;
            element_number = _element_number;
            element_name = element_names.TryGetValue(_element_number, out name) ? name : "";
            header_string = _element_number > 10 ? _element_number.ToString() : "";
            rowspan = 1;
            columnspan = 1;
            total_input = _element_number == 0 ? 0 : 1;
            total_output = _element_number == 0 ? 0 : 1;
            free_memory = 0;
            tabel_column = 5;
            Type_element = 0;

            string[] bits = new string[] { GetText(712), GetText(718), GetText(724), GetText(730), GetText(736), GetText(742) };
            string[] coils = new string[] { GetText(718), GetText(724), GetText(730) };
            string[] words = new string[] { GetText(748), GetText(754), GetText(760), GetText(736), GetText(742), GetText(766), GetText(774), GetText(782), GetText(790), GetText(4388), GetText(4396), GetText(4404), GetText(4412), GetText(4420) };

            memory.Clear();
            tabel.Clear();
            if (_element_number >= 2 && _element_number <= 7)
            {
                add_memory(bits, 0, 0);
            }
            else if (_element_number == 9 || _element_number == 10)
            {
                Type_element = 1;
                add_memory(coils, 0, 0);
            }
            else if (_element_number > 10)
            {
                Type_element = 1;
                if (_element_number == 20 || _element_number == 21 || _element_number == 22)
                {
                    add_memory(coils, 0, 0);
                }
                else if (_element_number >= 40 && _element_number <= 43)
                {
                    add_memory(new string[] { GetText(736) }, 0, vars_main.max_Reg_T - 1);
                    add_memory(words, 0, vars_main.tim_clk_max);
                    add_memory(words, 0, 3);
                }
                else if (_element_number == 50)
                {
                    add_memory(new string[] { GetText(742) }, 0, vars_main.max_Reg_C - 1);
                    add_memory(words, int.MinValue, int.MaxValue);
                }
                else if ((_element_number >= 60 && _element_number <= 64) || _element_number == 80 || (_element_number >= 126 && _element_number <= 129))
                {
                    add_memory(words, int.MinValue, int.MaxValue);
                    add_memory(words, int.MinValue, int.MaxValue);
                    add_memory(words, int.MinValue, int.MaxValue);
                }
                else if ((_element_number >= 120 && _element_number <= 125) || _element_number == 140 || (_element_number >= 69 && _element_number <= 90 && _element_number != 80) || _element_number == 130 || _element_number == 180 || _element_number == 181)
                {
                    add_memory(words, int.MinValue, int.MaxValue);
                    add_memory(words, int.MinValue, int.MaxValue);
                }
                else if (_element_number == 65 || _element_number == 66 || _element_number == 200 || _element_number == 201 || _element_number == 204 || _element_number == 205)
                {
                    add_memory(words, 0, ushort.MaxValue);
                }
            }

            if (!creat_canvase)
            {
                return null;
            }

            // canvas of the element: header, label, cell, output, value and entrances/exits (as defult_ reads them)
            Canvas canvase_elemnt = new Canvas();
            canvase_elemnt.Width = project_data.width_cell * columnspan;
            canvase_elemnt.Height = project_data.height_cell * rowspan;
            Label header__ = new Label();
            header__.Content = header_string + " " + element_name;
            Label label__ = new Label();
            Label cell__ = new Label();
            if (memory.Count > 0 && memory_creat)
            {
                label__.Content = (string)GetVariableLabel(memory[0].memory_);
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
            if (value_creat && memory.Count > 0 && (IsOnlineRun() || IsSimulationEnabled()))
            {
                Label value__ = new Label();
                value__.Content = (string)GetCellValue(memory[0], Memory_alluction.get_reg_mb(memory[0].memory_), program_setting.view_value_dec_hex_bin);
                canvas_rez.Children.Add(value__);
            }
            Image image_ = new Image();
            image_.Source = (System.Windows.Media.ImageSource)GetImageFunction(_element_number);
            output_cell.Children.Add(image_);

            if (canvase_chil_number < grid.Children.Count)
            {
                grid.Children.RemoveAt(canvase_chil_number);
                grid.Children.Insert(canvase_chil_number, canvase_elemnt);
            }
            else
            {
                grid.Children.Add(canvase_elemnt);
            }
            return canvase_elemnt;
        }

        private void add_memory(string[] valid_, int minimum_, int maximum_)
        {
            Memory m = new Memory();
            SetStickerMemory(m, element_name + memory.Count.ToString());
            SetValid(m, valid_);
            SetMinimum(m, minimum_);
            SetMaximum(m, maximum_);
            m.memory_ = "";
            memory.Add(m);
        }

        private static string GetText(int id) => ResourceStrings.ResourceStrings.GetString(id);
    }
}
