using Privitia;
using Xunit;

namespace Privitia.Tests
{
    // The download/upload engine (upload_download_disp: frames, data_coder/data_decoder, recive_byte), the password
    // dialogs, the firmware file check and the programmer settings are members of WPF windows: not reachable here.
    // Reset in simulation: reset_page's number_reset goes through MainWindow.ResetDefault to vars_main.reset_defualt.
    public class DownloadTests
    {
        [Fact]
        public void Reset_non_retentive_keeps_the_retentive_range_and_reset_retentive_clears_it()
        {
            // The retentive range of M is saved here and put back at the end, because the register
            // tables are static and shared by every test.
            int start = vars_main.flash_read_write_startreg[vars_main.number_MB_M];
            int lenght = vars_main.flash_read_write_lenght[vars_main.number_MB_M];
            // This makes M500 to M999 retentive, with start 500 and length 500, so M600 lies
            // inside the range and M10 before it.
            vars_main.flash_read_write_startreg[vars_main.number_MB_M] = 500;
            vars_main.flash_read_write_lenght[vars_main.number_MB_M] = 500;
            vars_main.MB_M[10] = 1;
            vars_main.MB_M[600] = 1;
            vars_main.MB_S[100] = 1;            // S has no retentive range

            vars_main.reset_defualt(29, null);   // reset_page: non-retentive, all
            Assert.Equal(0, vars_main.MB_M[10]);
            Assert.Equal(1, vars_main.MB_M[600]);
            Assert.Equal(0, vars_main.MB_S[100]);

            vars_main.reset_defualt(28, null);   // reset_page: retentive, all
            Assert.Equal(0, vars_main.MB_M[600]);

            // The range is restored only if the asserts pass, because a failing assert throws
            // before these lines.
            vars_main.flash_read_write_startreg[vars_main.number_MB_M] = start;
            vars_main.flash_read_write_lenght[vars_main.number_MB_M] = lenght;
        }
    }
}
