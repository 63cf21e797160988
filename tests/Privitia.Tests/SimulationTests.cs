using System;
using System.Linq;
using System.Text;
using Privitia;
using Xunit;

// the PLC's memory lives in static fields (vars_main): the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Privitia.Tests
{
    // Programs laid out as compilee writes them: page header 0xC1 (main page), name length, name; then networks.
    // The scan runs as MainWindow's simulation tick runs it: new simulation, ORG = 1, run over vars_main.buf.
    public class SimulationTests
    {
        static readonly byte[] main_page = new byte[] { 0xC1, 4 }.Concat(Encoding.UTF8.GetBytes("main")).ToArray();

        static int load(params byte[] networks)
        {
            byte[] program = main_page.Concat(networks).ToArray();
            Array.Clear(vars_main.buf, 0, vars_main.buf.Length);
            Array.Copy(program, vars_main.buf, program.Length);
            vars_main.flash_read_write_lenght[vars_main.number_lader_buf] = program.Length;
            return program.Length;
        }

        static void scan(int end, byte org = 1)
        {
            simulation hv = new simulation();
            hv.ORG = org;
            hv.run(vars_main.buf, 0, end, -1, -1);
        }

        [Fact]
        public void on_delay_timer_reaches_its_preset_over_scans()
        {
            int end = load(
                0x02, 0, 0, 4,                  // row 0: X4 drives the timer
                0x20, 0, 0, 0, 0,               // row 1 open (not retentive)
                0x20, 0, 0, 0, 0,               // row 2 open (no reset)
                0xAC, 0, 40, 9, 0, 5,           // function 40 on T5
                21, 0x50, 0xC3,                 // preset KU16 50000
                25, 1);                         // time base KU8 1

            vars_main.MB_X[4] = 0;
            scan(end);
            Assert.Equal(0, vars_main.MB_T[5]);

            vars_main.MB_X[4] = 1;
            scan(end);
            Assert.Equal(0, vars_main.MB_T[5]);

            // the time of the preset passes
            vars_main.Reg_T_h[5] -= 50000 * vars_main.rate_time_frimwer;
            scan(end);
            Assert.Equal(1, vars_main.MB_T[5]);
            Assert.True(vars_main.Reg_T[5] >= 50000);
        }

        [Fact]
        public void on_off_delay_timer_counts_in_the_clock_of_its_caller()
        {
            int end = load(
                0x02, 0, 0, 4,                  // row 0: X4 drives the timer
                0x22, 0, 0, 5,                  // row 1: X5 resets it
                0x20, 0, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0xAC, 0, 42, 9, 0, 6,           // function 42 on T6
                21, 0xE8, 0x03,                 // on time KU16 1000
                21, 0, 0,                       // off time KU16 0
                21, 1, 0);                      // time base KU16 1

            vars_main.Reg_T[6] = 0;
            vars_main.MB_T[6] = 0;
            vars_main.MB_X[4] = 1;
            vars_main.MB_X[5] = 0;
            scan(end);
            Assert.Equal(0, vars_main.MB_T[6]);

            // 1000 counts of 0.1 ms pass
            System.Threading.Thread.Sleep(300);
            scan(end);
            Assert.Equal(1, vars_main.MB_T[6]);
        }

        [Fact]
        public void compare_enables_add_into_D_register()
        {
            int end = load(
                0x0C, 0, 122, 7, 0, 20, 25, 10,         // D20 > 10
                0x20, 0, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0xAC, 0, 60, 7, 0, 20, 25, 5, 7, 0, 21); // D21 = D20 + 5

            vars_main.Reg_D[21] = 0;
            vars_main.Reg_D[20] = 5;
            scan(end);
            Assert.Equal(0, vars_main.Reg_D[21]);

            vars_main.Reg_D[20] = 20;
            scan(end);
            Assert.Equal(25, vars_main.Reg_D[21]);
        }

        [Fact]
        public void step_sequence_moves_from_step_M100_to_M101()
        {
            // addresses patched as compilee.used_function_creat_and_error patches them
            const int select = 8;       // start steps at 6: its Index (6 + 2)
            const int next_1 = 37;      // second step starts at 38
            const int next_2 = 65;      // end of steps starts at 66
            const int steps = select + 4;
            int end = load(
                0x0C, 0, 210, 7, 0, 30, 0, 0, 0, 0,                 // 6: start steps, step number in D30
                0x0C, 0, 211, 2, 0, 100, 0, next_1, 0, select,      // 16: step M100
                0x49, 1, 0, 10,                                     //     output Y10
                0x02, 0, 0, 0,                                      // 30: X0, still M100's body
                0x49, 1, 0, 17,                                     //     output Y17
                0x0C, 0, 211, 2, 0, 101, 0, next_2, 0, select,      // 38: step M101
                0x49, 1, 0, 11,                                     //     output Y11
                0x0C, 0, 212, 7, 0, 31, 25, 100, 0, steps,          // 52: previous step -> D31, == 100
                0x49, 1, 0, 12,                                     //     output Y12
                0x0C, 0, 213);                                      // 66: end steps
            vars_main.MB_M[100] = 0;
            vars_main.MB_M[101] = 0;
            vars_main.MB_Y[10] = 0;
            vars_main.MB_Y[11] = 0;
            vars_main.MB_Y[12] = 0;
            vars_main.MB_Y[17] = 0;
            vars_main.MB_X[0] = 1;

            vars_main.Reg_D[30] = 100;
            scan(end);
            Assert.Equal(1, vars_main.MB_M[100]);
            Assert.Equal(1, vars_main.MB_Y[10]);
            Assert.Equal(1, vars_main.MB_Y[17]);
            Assert.Equal(0, vars_main.MB_Y[11]);
            Assert.Equal(0, vars_main.MB_Y[12]);

            vars_main.Reg_D[30] = 101;
            scan(end);
            Assert.Equal(0, vars_main.MB_M[100]);
            Assert.Equal(0, vars_main.MB_Y[10]);
            // the left step's whole body goes off, not only the STEP's own network
            Assert.Equal(0, vars_main.MB_Y[17]);
            Assert.Equal(1, vars_main.MB_M[101]);
            Assert.Equal(1, vars_main.MB_Y[11]);
            Assert.Equal(100, vars_main.Reg_D[31]);
            Assert.Equal(1, vars_main.MB_Y[12]);

            // back to M100: M101, later in the program, drives its output off itself
            vars_main.Reg_D[30] = 100;
            scan(end);
            Assert.Equal(0, vars_main.MB_M[101]);
            Assert.Equal(0, vars_main.MB_Y[11]);
            Assert.Equal(1, vars_main.MB_Y[10]);

            // no step selected: M100's body goes off
            vars_main.Reg_D[30] = 0;
            scan(end);
            Assert.Equal(0, vars_main.MB_Y[10]);
            Assert.Equal(0, vars_main.MB_Y[17]);

            // stop: every step drives its outputs and bit off
            scan(end, 0);
            Assert.Equal(0, vars_main.MB_Y[10]);
            Assert.Equal(0, vars_main.MB_Y[11]);
            Assert.Equal(0, vars_main.MB_M[101]);
        }

        [Fact]
        public void read_bit_reports_the_bit_and_nibble_write_keeps_the_other_nibbles()
        {
            int end = load(
                0x02, 0, 0, 30,                         // X30 enables
                0x22, 0, 0, 31,
                0x22, 0, 0, 32,
                0xAC, 0, 145, 7, 0, 40, 25, 3,          // BRD bit 3 of D40
                0xE9, 1, 0, 30, 0xE9, 1, 0, 31, 0xE9, 1, 0, 32);   // Y31 bit, Y32 error

            vars_main.MB_X[30] = 1;
            vars_main.Reg_D[40] = 0;
            scan(end);
            Assert.Equal(0, vars_main.MB_Y[31]);
            Assert.Equal(0, vars_main.MB_Y[32]);
            vars_main.Reg_D[40] = 8;
            scan(end);
            Assert.Equal(1, vars_main.MB_Y[31]);
            Assert.Equal(0, vars_main.MB_Y[32]);

            end = load(
                0x02, 0, 0, 30,
                0x22, 0, 0, 31,
                0x22, 0, 0, 32,
                0xAC, 0, 148, 7, 0, 41, 25, 1, 7, 0, 42,    // NWR D41 -> nibble 1 of D42
                0xE9, 1, 0, 30, 0xE9, 1, 0, 31, 0xE9, 1, 0, 32);
            vars_main.Reg_D[41] = 0x1F;
            vars_main.Reg_D[42] = 0x200;
            scan(end);
            Assert.Equal(0x2F0, vars_main.Reg_D[42]);
        }

        [Fact]
        public void byte_and_nibble_move_keep_the_bits_of_negative_registers()
        {
            int end = load(
                0x02, 0, 0, 33,
                0x22, 0, 0, 34,
                0xAC, 0, 156, 6, 0, 43, 25, 0, 6, 0, 44, 25, 1,     // byte 0 of W43 -> byte 1 of W44
                0xE9, 1, 0, 33, 0xE9, 1, 0, 34,
                0x02, 0, 0, 33,
                0x22, 0, 0, 34,
                0xAC, 0, 156, 25, 0x12, 25, 0, 7, 0, 45, 25, 0,     // 0x12 -> byte 0 of D45
                0xE9, 1, 0, 33, 0xE9, 1, 0, 34,
                0x02, 0, 0, 33,
                0x22, 0, 0, 34,
                0xAC, 0, 157, 6, 0, 43, 25, 0, 6, 0, 46, 25, 3,     // nibble 0 of W43 -> nibble 3 of W46
                0xE9, 1, 0, 33, 0xE9, 1, 0, 34);

            vars_main.MB_X[33] = 1;
            vars_main.Reg_W[43] = -1;
            vars_main.Reg_W[44] = 0;
            vars_main.Reg_D[45] = -1;
            vars_main.Reg_W[46] = 0;
            scan(end);
            Assert.Equal(-256, vars_main.Reg_W[44]);
            Assert.Equal(-238, vars_main.Reg_D[45]);
            Assert.Equal(-4096, vars_main.Reg_W[46]);
        }

        [Fact]
        public void ramp_with_zero_rise_and_fall_time_jumps_to_the_target()
        {
            int end = load(
                0x02, 0, 0, 35,
                0x22, 0, 0, 36,
                0x22, 0, 0, 37,
                0x22, 0, 0, 38,
                0xAC, 0, 92, 7, 0, 50, 7, 0, 51, 7, 0, 52, 7, 0, 53, 7, 0, 54, 7, 0, 55,  // target, rise, fall, min, max, output
                0, 0, 0, 0, 0, 0, 0, 0,                                                  // start time
                0xE9, 1, 0, 35, 0xE9, 1, 0, 36, 0xE9, 1, 0, 37, 0xE9, 1, 0, 38);

            vars_main.MB_X[35] = 1;
            vars_main.Reg_D[50] = 50;
            vars_main.Reg_D[51] = 0;
            vars_main.Reg_D[52] = 0;
            vars_main.Reg_D[53] = 0;
            vars_main.Reg_D[54] = 100;
            vars_main.Reg_D[55] = 0;
            scan(end);
            scan(end);
            Assert.Equal(50, vars_main.Reg_D[55]);
            vars_main.Reg_D[50] = 10;
            scan(end);
            Assert.Equal(10, vars_main.Reg_D[55]);
        }

        [Fact]
        public void unknown_function_number_sets_plc_error()
        {
            int end = load(0x0C, 0, 99);

            vars_main.statuse_error_plc = 0;
            scan(end);
            Assert.Equal(1u, vars_main.statuse_error_plc);
        }
            [Fact]
        public void stack_pop_of_an_empty_stack_reads_no_cell()
        {
            int end = load(
                0x02, 0, 0, 0,                  // row 0: X0 enables
                0x22, 0, 0, 1,                  // row 1: X1 on = pop
                0x20, 0, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0xAC, 0, 169, 7, 0, 10, 7, 0, 0, 7, 0, 20, 7, 0, 21, 7, 0, 22); // stack at D0, count D20, max D21, out D22

            vars_main.MB_X[0] = 1;
            vars_main.MB_X[1] = 1;
            vars_main.Reg_D[20] = 0;
            vars_main.Reg_D[21] = 5;
            vars_main.Reg_D[22] = 77;
            scan(end);
            Assert.Equal(0, vars_main.Reg_D[20]);
            Assert.Equal(77, vars_main.Reg_D[22]);
        }

        [Fact]
        public void zone_compare_and_search_write_into_their_result_register()
        {
            int end = load(
                0x02, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0xAC, 0, 131, 7, 0, 0, 7, 0, 10, 7, 0, 30, 7, 0, 31,    // compare D0.. with D10.., D30 items, first mismatch -> D31
                0x02, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0xAC, 0, 165, 7, 0, 40, 7, 0, 0, 7, 0, 41, 7, 0, 30);  // search D40 in D0.., D30 items, position -> D41

            vars_main.MB_X[0] = 1;
            vars_main.Reg_D[0] = 1; vars_main.Reg_D[1] = 2; vars_main.Reg_D[2] = 3;
            vars_main.Reg_D[10] = 1; vars_main.Reg_D[11] = 5; vars_main.Reg_D[12] = 3;
            vars_main.Reg_D[30] = 3;
            vars_main.Reg_D[31] = 0; vars_main.Reg_D[32] = 99;
            vars_main.Reg_D[40] = 8;
            vars_main.Reg_D[41] = 0; vars_main.Reg_D[42] = 99; vars_main.Reg_D[43] = 99;
            scan(end);
            Assert.Equal(1, vars_main.Reg_D[31]);
            Assert.Equal(99, vars_main.Reg_D[32]);
            Assert.Equal(-1, vars_main.Reg_D[41]);
            Assert.Equal(99, vars_main.Reg_D[42]);
            Assert.Equal(99, vars_main.Reg_D[43]);
        }

        [Fact]
        public void sqrt_and_word_xnor_give_their_values()
        {
            int end = load(
                0x02, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0xAC, 0, 69, 7, 0, 0, 7, 0, 1,               // D1 = SQRT D0
                0x02, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0x20, 0, 0, 0, 0,
                0xAC, 0, 129, 6, 0, 0, 6, 0, 1, 7, 0, 2);    // D2 = W0 XNOR W1

            vars_main.MB_X[0] = 1;
            vars_main.Reg_D[0] = 16;
            vars_main.Reg_W[0] = 0x00F0;
            vars_main.Reg_W[1] = 0x00FF;
            scan(end);
            Assert.Equal(4, vars_main.Reg_D[1]);
            Assert.Equal(0xFFF0, vars_main.Reg_D[2]);
        }
    }
}
