/*
 * Builds the byte buffers and tables in vars_main that describe each numbered flash section of the
 * controller. For each section, creat_and_lenght sets a start register of 0 and a length, then
 * copies the password, CPU and module config, element comments, compiled ladder bytes and packed
 * port settings into their send arrays. It then computes a Modbus RTU style CRC-16 for each of
 * those sections and serializes the length, start register and CRC tables big-endian. The comment
 * and ladder sections read data produced by creat_byte_label_description_and_upside_down and
 * compilee, so those must be filled first. A dispatcher timer tick calls send_creat_byte for as
 * long as dispatcherTimer_show_dialog stays enabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
namespace Privitia
{
    public partial class upload_download_disp : Window
{

/// <summary>
/// Static wrapper around creat_byte_label_description_and_upside_down.creat_byte; creat_and_lenght
/// later reads that class's total_bytes and byte_label_description for the element comment section.
/// </summary>
private static void prepare_history_download() => creat_byte_label_description_and_upside_down.creat_byte();

public void creat_and_lenght()//create byte data to send
{

    // pasword_byte_send must hold at least pasword.Length entries, and the CRC at the end covers
    // max_pasword bytes whatever the actual password length.
    for (int i = 0; i < vars_main.pasword.Length; i++)
    {
        vars_main.pasword_byte_send[i] = vars_main.pasword[i];
    }

    int index;

    // Clearing every CRC slot first leaves sections that get no CRC below (CPU model, license,
    // counters and the like) at 0 in the serialized CRC table.
    for (index = 0; index < vars_main.max_flash_sector_crc; index++)
    {
        vars_main.flash_sector_crc[index] = 0;
    }

    vars_main.flash_read_write_startreg[vars_main.number_ports_config] = 0;
    // Port section length is 1 slave address byte plus, per entry, 4 baud bytes, data, stop and
    // parity bytes and 2 bytes each for the two times; with every max_* equal to 2 this gives
    // 1+8+2+2+2+4+4 = 23, matching the 1 + 2*11 bytes the packing loop below writes.
    vars_main.flash_read_write_lenght[vars_main.number_ports_config] = (ushort)(1 + vars_main.max_boadrate * 4 +
                                     vars_main.max_databit+ vars_main.max_stopbit+
                                     vars_main.max_parity +vars_main.max_replay_time_set*2
                                                    +vars_main.max_time_out_set*2);

    vars_main.flash_read_write_startreg[vars_main.number_madul_confiq] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_madul_confiq] = vars_main.madul_confiq.Count;

    vars_main.flash_read_write_startreg[vars_main.number_cpu_model] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_cpu_model] = vars_main.max_cpu_model;

    vars_main.flash_read_write_startreg[vars_main.number_serial_number_hardwer] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_serial_number_hardwer] = vars_main.max_serial_number_hardwer;

    vars_main.flash_read_write_startreg[vars_main.number_pasword] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_pasword] = vars_main.max_pasword;

    vars_main.flash_read_write_startreg[vars_main.number_flash_sector_crc] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_flash_sector_crc] = vars_main.max_flash_sector_crc;

    vars_main.flash_read_write_startreg[vars_main.number_random_flash_sector] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_random_flash_sector] = vars_main.max_flash_sector_crc;

    vars_main.flash_read_write_startreg[vars_main.number_flash_read_write_startreg] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_startreg] = vars_main.max_flash_read_write_startreg;

    vars_main.flash_read_write_startreg[vars_main.number_flash_read_write_lenght] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_flash_read_write_lenght] = vars_main.max_flash_read_write_lenght;

    vars_main.flash_read_write_startreg[vars_main.number_lader_buf] = 0;
    // Ladder length is however many bytes the compiler has produced, so compile before calling
    // this.
    vars_main.flash_read_write_lenght[vars_main.number_lader_buf] = compilee.index_byte_compile;

    vars_main.flash_read_write_startreg[vars_main.number_cpu_confiq] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq] = vars_main.cpu_confiq.Count;
    
    vars_main.flash_read_write_startreg[vars_main.number_frimwer_version] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_frimwer_version] = vars_main.max_frimwer_version;

    vars_main.flash_read_write_startreg[vars_main.number_run_stop_confiq] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_run_stop_confiq] = vars_main.max_run_stop_confiq;
    
    vars_main.flash_read_write_startreg[vars_main.number_power_up_down] = 0;
    // Power up/down section has a fixed length of 4.
    vars_main.flash_read_write_lenght[vars_main.number_power_up_down] = 4;

    // Online edit, line comment and active hour/minute sections are declared with length 0.
    vars_main.flash_read_write_startreg[vars_main.number_online_edit] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_online_edit] = 0;

    vars_main.flash_read_write_startreg[vars_main.number_element_comment] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_element_comment] = creat_byte_label_description_and_upside_down.total_bytes;

    vars_main.flash_read_write_startreg[vars_main.number_line_comment] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_line_comment] = 0;

    vars_main.flash_read_write_startreg[vars_main.number_Hour_minut_active_plc] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_Hour_minut_active_plc] = 0;

    vars_main.flash_read_write_startreg[vars_main.number_license] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_license] = vars_main.max_license;

    vars_main.flash_read_write_startreg[vars_main.number_cn_hsc] = 0;
    // Integer division: with max_MB_X = 10, the counter section gets 2 and the output section
    // below gets 5.
    vars_main.flash_read_write_lenght[vars_main.number_cn_hsc] = (ushort)(vars_main.max_MB_X / 4);

    vars_main.flash_read_write_startreg[vars_main.number_hso] = 0;
    vars_main.flash_read_write_lenght[vars_main.number_hso] = (ushort)(vars_main.max_MB_X / 2);
    

    for (int i = 0; i < vars_main.cpu_confiq.Count; i++)
    {
        vars_main.cpu_confiq_byte_send[i] = vars_main.cpu_confiq[i];
    }
    for (int i = 0; i < vars_main.madul_confiq.Count; i++)
    {
        vars_main.madul_confiq_byte_send[i] = vars_main.madul_confiq[i];
    }    
    for (int i = 0; i < creat_byte_label_description_and_upside_down.total_bytes; i++)
    {
        vars_main.element_comment_byte_send[i] = creat_byte_label_description_and_upside_down.byte_label_description[i];

    }
    for (int i = 0; i < compilee.index_byte_compile ; i++)
    {
        vars_main.buf_byte_send[i] = compilee.byte_compile[i];
    
    }

    // Port record layout: slave address, then per baud entry the baud rate as 4 bytes high first,
    // data bits, stop bits, parity, time-out high/low, reply time high/low.
    int o = 0;
    vars_main.port_confiq_byte_send[o++] = vars_main.slave_adrres;
    for (int i = 0; i < vars_main.max_boadrate; i++)
    {
        vars_main.port_confiq_byte_send[o++] = (byte)((vars_main.boadrate[i] >> 24) & 0xff);
        vars_main.port_confiq_byte_send[o++] = (byte)((vars_main.boadrate[i] >> 16) & 0xff);
        vars_main.port_confiq_byte_send[o++] = (byte)((vars_main.boadrate[i] >> 8) & 0xff);
        vars_main.port_confiq_byte_send[o++] = (byte)(vars_main.boadrate[i] & 0xff);//lowByte
        vars_main.port_confiq_byte_send[o++] = vars_main.databit[i];
        vars_main.port_confiq_byte_send[o++] = vars_main.stopbit[i];
        vars_main.port_confiq_byte_send[o++] = vars_main.parity[i];
        vars_main.port_confiq_byte_send[o++] = (byte)((vars_main.time_out_set[i]>>8) & 0xff);
        vars_main.port_confiq_byte_send[o++] = (byte)(vars_main.time_out_set[i] & 0x00ff);//lowByte
        vars_main.port_confiq_byte_send[o++] = (byte)((vars_main.replay_time_set[i]>>8) & 0xff);
        vars_main.port_confiq_byte_send[o++] = (byte)(vars_main.replay_time_set[i] & 0x00ff);//lowByte
    }


    // The run/stop CRC below is computed over a fixed 4 bytes of this buffer rather than over a
    // stored length.
    vars_main.run_stop_confiq_byte_send = vars_main.run_stop_confiq;

    vars_main.flash_sector_crc[vars_main.number_pasword] = ModRTU_CRC0(vars_main.pasword_byte_send, vars_main.flash_read_write_lenght[vars_main.number_pasword]);
    vars_main.flash_sector_crc[vars_main.number_cpu_confiq] = ModRTU_CRC0(vars_main.cpu_confiq_byte_send, vars_main.flash_read_write_lenght[vars_main.number_cpu_confiq]);
    vars_main.flash_sector_crc[vars_main.number_madul_confiq] = ModRTU_CRC0(vars_main.madul_confiq_byte_send, vars_main.flash_read_write_lenght[vars_main.number_madul_confiq]);
    vars_main.flash_sector_crc[vars_main.number_ports_config] = ModRTU_CRC0(vars_main.port_confiq_byte_send, vars_main.flash_read_write_lenght[vars_main.number_ports_config]);
    vars_main.flash_sector_crc[vars_main.number_run_stop_confiq] = ModRTU_CRC0(vars_main.run_stop_confiq_byte_send,4);
    // The CRC table's own slot is set to 0xFFFF instead of a computed value, since the table
    // contains that slot.
    vars_main.flash_sector_crc[vars_main.number_flash_sector_crc] = 0xFFFF;

    vars_main.flash_sector_crc[vars_main.number_element_comment] = ModRTU_CRC0(vars_main.element_comment_byte_send, vars_main.flash_read_write_lenght[vars_main.number_element_comment]);
    vars_main.flash_sector_crc[vars_main.number_lader_buf] = ModRTU_CRC0(vars_main.buf_byte_send, vars_main.flash_read_write_lenght[vars_main.number_lader_buf]);



    // Each 16-bit length becomes two bytes, high byte first, so entry k lands at positions 2k and
    // 2k+1.
    for (index = 0; index < vars_main.max_flash_read_write_lenght; index++)
    {

        vars_main.flash_read_write_lenght_byte_send[index * 2] = (byte)(vars_main.flash_read_write_lenght[index] >> 8);
        vars_main.flash_read_write_lenght_byte_send[(index * 2) + 1] = (byte)(vars_main.flash_read_write_lenght[index]);

    }
    for (index = 0; index < vars_main.max_flash_read_write_startreg; index++)
    {

        vars_main.flash_read_write_startreg_byte_send[index * 2] = (byte)(vars_main.flash_read_write_startreg[index] >> 8);
        vars_main.flash_read_write_startreg_byte_send[(index * 2) + 1] = (byte)(vars_main.flash_read_write_startreg[index]);

    }

    // These two CRCs must come after the serialization loops above, because they are taken over
    // the serialized byte arrays.
    vars_main.flash_sector_crc[vars_main.number_flash_read_write_startreg] = ModRTU_CRC0(vars_main.flash_read_write_startreg_byte_send, vars_main.max_flash_read_write_startreg * 2);
    vars_main.flash_sector_crc[vars_main.number_flash_read_write_lenght] = ModRTU_CRC0(vars_main.flash_read_write_lenght_byte_send, vars_main.max_flash_read_write_lenght * 2);

    // Serialized last so the table includes the start and length CRCs just computed; the count
    // comes from max_flash_read_write_startreg.
    for (index = 0; index < vars_main.max_flash_read_write_startreg; index++)
    {
        vars_main.flash_sector_crc_byte_send[index * 2] = (byte)(vars_main.flash_sector_crc[index] >> 8);
        vars_main.flash_sector_crc_byte_send[(index * 2) + 1] = (byte)(vars_main.flash_sector_crc[index]);

    }


    
    return ;
}

//compute CRC
//produce crc register
private int ModRTU_CRC0(byte[] bytcrc, int len)
{
    int i;
    int j;
    int crc;
    crc = 0xFFFF;
    for (i = 0; i < len; i++)
    {
        crc ^= bytcrc[i];
        for (j = 8; j != 0; j--)
        {
            if ((crc & 0X0001) != 0)
            {
                crc >>= 1;
                crc ^= 0XA001;
            }

            else crc >>= 1;
        }
    }
    return (crc);
}

/// <summary>
/// Same CRC-16 as ModRTU_CRC0, except the loop runs from index 1 to len inclusive, so byte 0 is
/// skipped and bytcrc needs at least len+1 elements.
/// </summary>
private int ModRTU_CRC(byte[] bytcrc, int len)
{
    int i;
    int j;
    int crc;
    crc = 0xFFFF;
    for (i = 1; i <= len; i++)
    {
        crc ^= bytcrc[i];
        for (j = 8; j != 0; j--)
        {
            if ((crc & 1) != 0)
            {
                crc >>= 1;
                crc ^= 0xA001;
            }

            else crc >>= 1;
        }
    }
    return (crc);
}
      /// <summary>
      /// Timer handler; checking IsEnabled means a tick raised after the timer has been stopped
      /// triggers no send.
      /// </summary>
      public void dispatcherTimer_Tick_showdialog(object sender, EventArgs e)
        {
            if (dispatcherTimer_show_dialog.IsEnabled)
            {
                
                send_creat_byte();

            }
        }

    }


}
