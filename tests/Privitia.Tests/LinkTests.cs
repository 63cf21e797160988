using System;
using System.Linq;
using System.Text;
using Privitia;
using Xunit;

namespace Privitia.Tests
{
    // MainWindow's serial frame coder (data_coder/data_decoder, ModRTU_CRC) and chek_online_edit_bytes are members of
    // MainWindow, a WPF Window: the type does not load without WPF, so they are not reachable here.
    // The simulation tick is: new simulation, ORG = 1 (run) or 0 (stop), the system clock bits on run, one scan.
    public class LinkTests
    {
        // main page header, then: NO contact X5 -> output Y6 (own addresses: other tests share the register tables)
        static readonly byte[] program = new byte[] { 0xC1, 4 }.Concat(Encoding.UTF8.GetBytes("main"))
            .Concat(new byte[] { 0x02, 0, 0, 5, 0x41, 0, 0x49, 1, 0, 6 }).ToArray();

        /// <summary>
        /// A new simulation is built on every tick, so only the static tables carry state from one
        /// scan to the next.
        /// </summary>
        static void tick(bool run)
        {
            simulation hv = new simulation();
            if (run)
            {
                hv.ORG = 1;
                // The system clock bits change only on a run tick, which the S18 check below
                // relies on.
                hv.system_reg_mb_opration();
            }
            else
            {
                hv.ORG = 0;
            }
            hv.run(vars_main.buf, 0, program.Length, -1, -1);
        }

        [Fact]
        public void simulation_stop_drives_no_output_and_run_drives_it()
        {
            // buf is cleared first so that bytes of a longer program from an earlier test are not
            // read after this one.
            Array.Clear(vars_main.buf, 0, vars_main.buf.Length);
            Array.Copy(program, vars_main.buf, program.Length);
            vars_main.MB_X[5] = 1;

            tick(false);
            Assert.Equal(0, vars_main.MB_Y[6]);

            // The clock bit is read before the run tick, because it has to differ after it.
            byte clock = vars_main.MB_S[18];
            tick(true);
            Assert.Equal(1, vars_main.MB_Y[6]);
            Assert.NotEqual(clock, vars_main.MB_S[18]);

            tick(false);
            Assert.Equal(0, vars_main.MB_Y[6]);
        }
    }
}
