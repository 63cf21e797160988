/*
 * These tests build ladder pages in memory, compile them with compilee and check the result in
 * four ways: the exact byte stream, the error messages the compiler reports, the behaviour of
 * those bytes in the simulator, and an export/import round trip. They also exercise undo and
 * online watch. Every stage shares static state: project_data.column_disp, compilee.byte_compile
 * and index_byte_compile, publice_massage_variable's message lists, program_setting flags and the
 * vars_main register arrays. The compile helper therefore clears the message lists before each
 * run, and a test that changes a setting puts it back before asserting.
 */
using System;
using System.Linq;
using System.Text;
using Privitia;
using Xunit;

namespace Privitia.Tests
{
    // Pages are built from the data fields that the editor gives each cell (Cell.craet_element, number_network_update);
    // the compile runs as MainWindow.compile_ runs it: messages cleared, new compilee, proj_data, compile_().
    public class CompilerTests
    {
        /// <summary>
        /// Resource text by id; bits, coils and words are the valid-operand lists given to each
        /// Memory, and coils is the second to fourth entry of bits.
        /// </summary>
        static string S(int id) => ResourceStrings.ResourceStrings.GetString(id);
        static string[] bits => new[] { S(712), S(718), S(724), S(730), S(736), S(742) };
        static string[] coils => new[] { S(718), S(724), S(730) };
        static string[] words => new[] { S(748), S(754), S(760), S(4388), S(4396), S(4404), S(4412), S(4420) };

        /// <summary>
        /// A 1x1 cell with one Memory per operand, each limited to 0..60000; with no operands the
        /// memory list stays empty.
        /// </summary>
        static Cell element(int number, int type, string name, string[] valid, params string[] operands)
        {
            Cell cell = new Cell { element_number = number, Type_element = type, element_name = name, rowspan = 1, columnspan = 1 };
            foreach (string operand in operands)
                cell.memory.Add(new Memory { valid = valid, memory_ = operand, minimum = 0, maximum = 60000 });
            return cell;
        }

        /// <summary>
        /// These are properties and methods, so every use builds a fresh Cell and no two rows share
        /// a cell object.
        /// </summary>
        static Cell empty => element(0, 0, "", null);
        static Cell line => element(1, 0, "", null);
        static Cell contact(string x) => element(2, 0, "LD", bits, x);
        static Cell output(string y) => element(9, 1, "OUT", coils, y);

        // a function block of rowspan x columnspan cells: each cell a copy that knows its place in the block
        static Cell block(Cell first, int rowspan, int columnspan, int row, int column)
        {
            // The copy gets the first cell's memory list object itself, so all cells of a block
            // read and write the same operands.
            Cell cell = element(first.element_number, first.Type_element, first.element_name, null);
            cell.memory = first.memory;
            cell.rowspan = rowspan;
            cell.columnspan = columnspan;
            cell.parent = true;
            // Position inside the block: block(ton, 3, 2, 2, 1) is the bottom-right cell of a
            // 3-row, 2-column block.
            cell.cell_parent_row = row;
            cell.cell_parent_column = column;
            cell.free_memory = first.free_memory;
            return cell;
        }

        static Row row(int network, int row_in_network, int rows_in_network, params Cell[] cells)
        {
            Row row = new Row { networknumber = network, row_networknumber = row_in_network, total_row_networknumber = rows_in_network };
            row.elements_row.AddRange(cells);
            return row;
        }

        internal static project_data project(params Row[] rows)
        {
            // Six columns per row, which matches the six cells every row in these tests holds; it
            // is static, so it is set for each project.
            project_data.column_disp = 6;
            project_data proj_data = new project_data();
            // The page name "P1" shows up in the compiled header (0xC1, length 2, "P1") and at the
            // end of error messages.
            Page page = new Page { name_page = "P1", type_page = S(6584) };
            page.rows_page.AddRange(rows);
            proj_data.pages_project.Add(page);
            return proj_data;
        }

        internal static byte[] compile(params Row[] rows)
        {
            project_data proj_data = project(rows);
            // Compile errors are added to these static lists, and the tests count them, so they
            // must start empty on each compile.
            publice_massage_variable.chap_fanction_postion.Clear();
            publice_massage_variable.chap_function.Clear();
            compilee compil_pircrss = new compilee();
            compil_pircrss.proj_data = proj_data;
            compil_pircrss.compile_();
            // Only the first index_byte_compile bytes of the static buffer belong to this compile.
            return compilee.byte_compile.Take(compilee.index_byte_compile).ToArray();
        }

        /// <summary>
        /// Network 0: contact in column 0, lines in columns 1-4, output in column 5.
        /// </summary>
        internal static Row[] contact_X0_output_Y0 => new[] { row(0, 0, 1, contact("X0"), line, line, line, line, output("Y0")) };

        [Fact]
        public void page_with_a_contact_row_and_a_timer_row_compiles_to_its_bytes()
        {
            // On-delay timer with operands T0, preset 100 and scale 1; its first operand may only
            // be the fifth entry of bits.
            Cell ton = element(40, 3, "TON", words, "T0", "100", "1");
            ton.memory[0].valid = new[] { S(736) };
            // Network 1 has three rows; the timer block covers columns 2-3 of all three rows, and
            // only row 0 drives output Y1.
            Row[] rows = contact_X0_output_Y0.Concat(new[]
            {
                row(1, 0, 3, contact("X1"), line, block(ton, 3, 2, 0, 0), block(ton, 3, 2, 0, 1), line, output("Y1")),
                row(1, 1, 3, contact("X2"), line, block(ton, 3, 2, 1, 0), block(ton, 3, 2, 1, 1), empty, empty),
                row(1, 2, 3, contact("X3"), line, block(ton, 3, 2, 2, 0), block(ton, 3, 2, 2, 1), empty, empty),
            }).ToArray();

            byte[] expected = new byte[] { 0xC1, 2 }.Concat(Encoding.UTF8.GetBytes("P1")).Concat(new byte[]
            {
                0x02, 0, 0, 0,                  // network start, NO contact X0
                0x41, 0, 0x41, 0, 0x41, 0,      // series lines (the one before the output is taken back)
                0x49, 1, 0, 0,                  // output Y0
                0x02, 0, 0, 1,                  // network start, X1
                0x22, 0, 0, 2,                  // branch, X2
                0x22, 0, 0, 3,                  // branch, X3 (lines before the block are taken back)
                0xAC, 0, 40,                    // function, extended number 40 (on delay timer)
                9, 0, 0,                        // T0 as timer register
                reg_mb_select.KU8_select, 100,  // preset 100
                reg_mb_select.KU8_select, 1,    // scale 1
                0xE9, 1, 0, 1,                  // output after the function: Y1
                0xE0, 0, 1, 0, 0,               // two empty cells after the function, one open
                0xE0, 0, 1, 0, 0,
            }).ToArray();

            Assert.Equal(expected, compile(rows));
            Assert.Empty(publice_massage_variable.chap_fanction_postion);
        }

        [Fact]
        public void duplicate_output_and_jump_without_label_are_reported()
        {
            // A JMP is a 1x2 block: jump() builds its first cell and jump_end its second, which
            // shares the first cell's operand list.
            Cell jump(string label)
            {
                Cell cell = element(201, 3, "JMP", new[] { S(4380) }, label);
                cell.free_memory = 1;
                return block(cell, 1, 2, 0, 0);
            }
            Cell jump_end(Cell first) => block(first, 1, 2, 0, 1);
            // Only L1 gets a label, so the jump to L2 in network 3 is reported.
            Cell label = element(200, 4, "LBL", new[] { S(4380) }, "L1");
            Cell jump_l1 = jump("L1"), jump_l2 = jump("L2");

            Row[] rows = contact_X0_output_Y0.Concat(new[]
            {
                row(1, 0, 1, contact("X1"), line, line, line, line, output("Y0")),
                row(2, 0, 1, contact("X2"), line, jump_l1, jump_end(jump_l1), empty, empty),
                row(3, 0, 1, contact("X3"), line, jump_l2, jump_end(jump_l2), empty, empty),
                row(4, 0, 1, label, empty, empty, empty, empty, empty),
            }).ToArray();
            compile(rows);

            var messages = publice_massage_variable.chap_fanction_postion;
            Assert.Equal(2, messages.Count);
            Assert.Equal("Output used twice in : OUT : Y0, P1", messages[0].message);
            // The duplicate points at the output cell of row 1, column 5; the jump error points at
            // the JMP cell of row 3, column 2.
            Assert.Equal((1, 5), (messages[0].row_select, messages[0].column_select));
            string jump_error = string.Concat(S(4516), "L2", S(4548), "P1");
            Assert.Equal(jump_error, messages[1].message);
            Assert.Equal((3, 2), (messages[1].row_select, messages[1].column_select));

            // Compile_Option: duplicate outputs allowed
            program_setting.Duplicate_Output_tik = true;
            compile(rows);
            // The flag is reset before the assertion so that a failure cannot leave it on for
            // later tests.
            program_setting.Duplicate_Output_tik = false;
            Assert.Equal(jump_error, Assert.Single(publice_massage_variable.chap_fanction_postion).message);
        }

        // a compare whose last cell stands right before a block, on the block's first row and on a lower row
        [Fact]
        public void compare_just_before_a_block_compiles_the_block_and_runs()
        {
            Cell eq = element(120, 2, "EQ", words, "D0", "D1");
            Cell ton = element(40, 3, "TON", words, "T0", "100", "1");
            ton.memory[0].valid = new[] { S(736) };
            Cell[] compare = { block(eq, 1, 2, 0, 0), block(eq, 1, 2, 0, 1) };
            Cell[] lines = { line, line };
            // Pass 0 puts the EQ block on the timer's first row; pass 1 puts it on the second row,
            // and the other rows get two lines instead.
            for (int compare_row = 0; compare_row < 2; compare_row++)
            {
                // Each row holds contact X r, two compare or line cells, the two timer cells, and
                // Y0 on row 0 (empty elsewhere).
                Row[] rows = Enumerable.Range(0, 3).Select(r => row(0, r, 3, new[] { contact("X" + r) }
                    .Concat(r == compare_row ? compare : lines)
                    .Concat(new[] { block(ton, 3, 2, r, 0), block(ton, 3, 2, r, 1), r == 0 ? output("Y0") : empty }).ToArray())).ToArray();
                byte[] compiled = compile(rows);
                Assert.Empty(publice_massage_variable.chap_fanction_postion);
                // The simulator reads the program from vars_main.buf.
                Array.Copy(compiled, vars_main.buf, compiled.Length);

                // X1 stays off and D0 = D1 = 3, so the EQ compare is true.
                vars_main.MB_X[1] = 0;
                vars_main.Reg_D[0] = vars_main.Reg_D[1] = 3;
                // Three scans: X0 off, then on, then on with the timer value moved.
                for (byte x0 = 0; x0 < 3; x0++)
                {
                    vars_main.MB_X[0] = x0 > 0 ? (byte)1 : (byte)0;
                    if (x0 == 2)
                        vars_main.Reg_T_h[0] -= 100 * vars_main.rate_time_frimwer;
                    new simulation { ORG = 1 }.run(vars_main.buf, 0, compiled.Length, -1, -1);
                    Assert.Equal(x0 == 2 ? 1 : 0, vars_main.MB_T[0]);
                }
            }
        }

        // cilick_lader_pages_export codes the compiled bytes for the file, cilick_lader_pages_import decodes them
        // for the decompiler (longer than the coder's keys, so that every key takes part)
        [Fact]
        public void ladder_pages_export_then_import_gives_the_compiled_bytes_back()
        {
            // Twelve one-row networks, X i driving Y i.
            byte[] compiled = compile(Enumerable.Range(0, 12)
                .Select(i => row(i, 0, 1, contact("X" + i), line, line, line, line, output("Y" + i))).ToArray());

            // coding_date takes a list; decoding its result must give back exactly the compiled
            // bytes.
            Assert.Equal(compiled, fun_tools.decode_data(fun_tools.coding_date(compiled.ToList())));
        }

        // deleting the last row of a page and undoing it: the row comes back (editor: MainWindow.rows_scroll_bars add_control_z(.., 2, ..));
        // online watch reads the addresses of every row in view, the last row too
        [Fact]
        public void undo_of_deleting_the_last_row_and_watch_of_the_last_row()
        {
            project_data proj_data = project(contact_X0_output_Y0.Concat(new[] { row(1, 0, 1, contact("X1"), line, line, line, line, output("Y1")) }).ToArray());
            program_setting.zoom = 100;
            // The last row's contact X1 must be among the registers read for watch.
            Assert.Contains("X1", fun_tools.get_sort_reg_read(proj_data, 600, -1, false));

            // The undo step is recorded before the row is removed, so control_z_undo can put row 1
            // back.
            fun_tools.add_control_z(proj_data, 1, 1, 2, 1);
            proj_data.pages_project[0].rows_page.RemoveAt(1);
            fun_tools.control_z_undo(proj_data);
            Assert.Equal(2, proj_data.pages_project[0].rows_page.Count);
            Assert.Equal("X1", proj_data.pages_project[0].rows_page[1].elements_row[0].memory[0].memory_);
        }

        [Fact]
        public void compiled_contact_X0_drives_Y0_in_the_simulator()
        {
            compile(contact_X0_output_Y0);
            for (int ib = 0; ib < compilee.index_byte_compile; ib++)
                vars_main.buf[ib] = compilee.byte_compile[ib];

            // Each scan uses a new simulation, running system_reg_mb_opration before the program
            // bytes.
            void scan()
            {
                simulation hv = new simulation();
                hv.ORG = 1;
                hv.system_reg_mb_opration();
                hv.run(vars_main.buf, 0, compilee.index_byte_compile, -1, -1);
            }

            // X0 off leaves Y0 at 0; X0 on sets Y0 to 1 on the next scan.
            vars_main.MB_X[0] = 0;
            scan();
            Assert.Equal(0, vars_main.MB_Y[0]);
            vars_main.MB_X[0] = 1;
            scan();
            Assert.Equal(1, vars_main.MB_Y[0]);
        }
    }
}
