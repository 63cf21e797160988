/*
 * Builds the byte image written to a project file. The project is compiled and its parameters are
 * written into a save_and_open_ver0 buffer. That buffer is then copied out, followed by six
 * trailer bytes: the byte sum as four bytes, high first, then the low two bytes of a CRC from
 * ComputeFlashCrc seeded with 65535.
 */
using System.Windows;
using System.Windows.Controls;
using System.Security.Cryptography;

using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Threading;


namespace Privitia
{
    public partial class MainWindow : Window
    {
        private byte[] get_byte_save()
        {
            SetProjectData(proj_data);

            compile_(false);

            save_and_open_ver0 save_and_open_ver0 = new save_and_open_ver0();

            SaveParameters(save_and_open_ver0, proj_data);
            SaveParameterCheck(proj_data);

            // The array holds the body plus the six trailer bytes filled in below.
            byte[] byte_save = new byte[CountBytes(save_and_open_ver0.byte_out) + 6];

            int size = CountBytes(save_and_open_ver0.byte_out);

            int crc32 = 65535;
            int sum = 0;

            for (int i = 0; i < size; i++)
            {
                byte_save[i] = save_and_open_ver0.byte_out[i];
                sum += byte_save[i];
                crc32 = ComputeFlashCrc(byte_save[i], crc32);
            }

            // The recent-file handler recomputes both values over the body and compares them with
            // these bytes. For example, a sum of 300 is stored as 0, 0, 1, 44.
            byte_save[size + 0] = (byte)((sum >> 24) & 0xff);
            byte_save[size + 1] = (byte)((sum >> 16) & 0xff);
            byte_save[size + 2] = (byte)((sum >> 8) & 0xff);
            byte_save[size + 3] = (byte)(sum & 0xff);
            byte_save[size + 4] = (byte)((crc32 >> 8) & 0xff);
            byte_save[size + 5] = (byte)(crc32 & 0xff);

            byte[] buf_save_file = byte_save;

            return buf_save_file;
        }
    }
}
