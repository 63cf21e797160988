/*
 * Runs PLC function blocks (a PWM timer, a counter, addition, subtraction and several blocks that
 * only read their operands) against the instruction bytes in buf. Each block reads its operands
 * from buf in 3-byte groups: an area byte, then a big-endian 16-bit address. It moves Index past
 * each group so the next block starts right after it. Rung power passes through stack_power:
 * inputs sit in the slots just below index_stack_power, and each block writes its output to the
 * top slot and resets or sets lower slots as extra outputs. Edge detection keeps the previous ORG
 * or input state in the high bits of operand area bytes inside buf.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using SimpleWifi;

namespace Privitia
{
    internal partial class simulation : vars_main
    {
        //////////////////////////////////////////////////////////////////
        /////////////////////// FUNCTION BLOCKS //////////////////////////////
        private void Fun_43_Timer_pwm()
        {
            // y keeps the area byte before its bit 7 is overwritten, so the test further down sees
            // the ORG state from the previous scan.
            int y = buf[Index + 1];
            bool LD1 = ORG == 1;
            if (LD1)
            {
                // Bit 7 of the first area byte holds this scan's ORG state; the area itself is
                // recovered later with y & 0x7F.
                buf[Index + 1] |= 128;
            }
            else
            {
                buf[Index + 1] &= 0x7F;
            }
            // Big-endian address: bytes 0x01 and 0x2C give 300, which also indexes Reg_T_h for
            // this PWM channel.
            int Pwm_count = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            int time_type = buf[Index + 1];
            int time_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double time = get_value_double(time_type, time_address);
            int Pwm_duty_type = buf[Index + 1];
            int Pwm_duty = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double Pwm_duty_value = get_value_double(Pwm_duty_type, Pwm_duty);
            int Pwm_Frequency_type = buf[Index + 1];
            int Pwm_Frequency = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double Pwm_Frequency_value = get_value_double(Pwm_Frequency_type, Pwm_Frequency);
            // Read from the stack slot two below the top before the top slot is overwritten; the
            // top slot takes its output from three below.
            byte Pwm_type = stack_power[index_stack_power - 2];
            stack_power[index_stack_power] = stack_power[index_stack_power - 3];
            // Frequency is clamped to 1..10000 and the clamped value is written back to its
            // operand, so 0 becomes 1 and 25000 becomes 10000.
            if (Pwm_Frequency_value <= 0)
            {
                set_value_double(Pwm_Frequency_type, Pwm_Frequency, 1);
                Pwm_Frequency_value = 1;
            }
            else if (Pwm_Frequency_value >= 10000)
            {
                set_value_double(Pwm_Frequency_type, Pwm_Frequency, 10000);
                Pwm_Frequency_value = 10000;
            }
            // Bit 7 of the old byte was 0, meaning ORG was off last scan, so the start time is
            // recorded now; Ticks / 1000 counts in 100-microsecond units.
            if ((y & 128) == 0)
            {
                DateTime now = DateTime.Now;
                Reg_T_h[Pwm_count] = (int)(now.Ticks / 1000L);
            }
            // Frequency, duty and time are truncated to int before being handed to the PWM timer
            // along with the output power.
            pwm_timer(Pwm_count, (int)Pwm_Frequency_value, (int)Pwm_duty_value, (int)time, stack_power[index_stack_power]);
            if (Pwm_type == 1)
            {
                // With type 1 the value at the first operand's area (edge bit masked off) and
                // address Pwm_count is reset to 0.
                set_value_double(y & 0x7F, Pwm_count, 0);
            }
        }
        private void ProcessHstEnable()//yuksek hizli counter en dis
        {
            int area = buf[Index + 1];
            int address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            // Moves the power from the slot below to the top and clears the slot below; Fun_45,
            // Fun_46, Fun_52 and Fun_53 do the same after reading their two operands.
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;

            double s = get_value_double(area, address);
        }
        private void Fun_45_HST_Write_C_P()//Tum Cihazlar -Yuksek hizli sayacin okuma ve yazma ayarlari icin
        {            
            int area = buf[Index + 1];
            int address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double s = get_value_double(area, address);
            int counter_area = buf[Index + 1];
            int counter_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double counter_value = get_value_double(counter_area, counter_address);
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
        }
        private void Fun_46_HST_Read_C_P()//Tum Cihazlar Yuksek hizli sayacin okuma ve yazma ayarlari icin
        {
            int area = buf[Index + 1];
            int address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double s = get_value_double(area, address);
            int counter_area = buf[Index + 1];
            int counter_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double counter_value = get_value_double(counter_area, counter_address);
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
        }
        private void Fun_50_counter()//Tum Cihazlar
        {
            int Add = buf[Index + 1];                                                                                   
            int data = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            // Bits 7 and 6 of this area byte store last scan's up and down inputs, so they are
            // masked off to get the preset area; CJ keeps the position of that byte.
            int preset_Add = buf[Index + 1] & 0x3F;
            int CJ = Index;
            int preset_data = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double preset = get_value_double(preset_Add, preset_data);
            // Stack layout on entry: enable three below the top, then up, down, and reset at the
            // top; the output becomes enable.
            byte enable = stack_power[index_stack_power - 3];
            byte up = stack_power[index_stack_power - 2];
            byte down = stack_power[index_stack_power - 1];
            byte reset = stack_power[index_stack_power];
            stack_power[index_stack_power] = enable;

            // Counts up only on a rising edge: up and enable are 1 now and bit 7 says up was 0
            // last scan; if up stays 1, later scans do not count again.
            if ((up & enable) == 1 && (buf[CJ + 1] & 0x80) == 0)
            {
                int count = (int)get_value_double(Add, data);
                // Saturates at int.MaxValue instead of wrapping.
                if (count < int.MaxValue)
                {
                    count++;
                }
                set_value_double(Add, data, count);
            }
            if ((down & enable) == 1 && (buf[CJ + 1] & 0x40) == 0)
            {
                int count = (int)get_value_double(Add, data);
                // Counting down stops at -2147483647, one above int.MinValue.
                if (count > -2147483647)
                {
                    count--;
                }
                set_value_double(Add, data, count);
            }
            // Slots -2 and -1 still hold up and down here; they are overwritten only at the end,
            // so the edge bits must be saved before that.
            if ((stack_power[index_stack_power - 2] & ORG) == 1)
            {
                buf[CJ + 1] |= 0x80;
            }
            else
            {
                buf[CJ + 1] &= 0x7F;
            }
            if ((stack_power[index_stack_power - 1] & ORG) == 1)
            {
                buf[CJ + 1] |= 0x40;
            }
            else
            {
                buf[CJ + 1] &= 0xBF;
            }
            // Reset runs after counting, so a reset in the same scan wins over an up or down step.
            if ((reset & enable) == 1)
            {
                set_value_double(Add, data, 0);
            }
            // MB_C, indexed by the counter address, is 1 while the count is at or above the preset
            // and both enable and ORG are 1.
            if (get_value_double(Add, data) >= preset & enable == 1 & ORG == 1)
            {
                MB_C[data] = 1;
            }
            else
            {
                MB_C[data] = 0;
            }
            // Slot -1 becomes the overflow output, 1 once the count reaches int.MaxValue.
            if (get_value_double(Add, data) >= 2147483647d && ORG == 1 && enable == 1)
            {
                stack_power[index_stack_power - 1] = 1;
            }
            else
            {
                stack_power[index_stack_power - 1] = 0;
            }
            // Slot -2 becomes the zero output, 1 when the count is 0 while enabled and ORG is 1.
            if (get_value_double(Add, data) == 0 && ORG == 1 && enable == 1)
            {
                stack_power[index_stack_power - 2] = 1;
            }
            else
            {
                stack_power[index_stack_power - 2] = 0;
            }
        }
        private void Fun_51_Input_config()//Yuksek Hizli Sayac
        {
            // Reads four operands in a row, then passes power from three slots below to the top
            // and clears the three slots under it.
            int area = buf[Index + 1];
            int address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double s = get_value_double(area, address);
            int area_2 = buf[Index + 1];
            int address_2 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double value_2 = get_value_double(area_2, address_2);
            int area_3 = buf[Index + 1];
            int address_3 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double value_3 = get_value_double(area_3, address_3);
            int area_4 = buf[Index + 1];
            int address_4 = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double value_4 = get_value_double(area_4, address_4);
            stack_power[index_stack_power] = stack_power[index_stack_power - 3];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;
            stack_power[index_stack_power - 3] = 0;
        }
        private void Fun_52_High_speed_conter_Read()//yuksek hizli sayac read
        {
            int Add = buf[Index + 1];
            int data = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double s = get_value_double(Add, data);
            int type_Add = buf[Index + 1];
            int type_data = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double type_value = get_value_double(type_Add, type_data);
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
        }
        private void Fun_53_High_speed_conter_Write()//yuksek hizli sayac write
        {            
            int Add = buf[Index + 1];
            int data = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double s = get_value_double(Add, data);
            int type_Add = buf[Index + 1];
            int type_data = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double type_value = get_value_double(type_Add, type_data);
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
        }
        ////////////////////////////////////////////////////////////////////  
        private void Fun_60_add()
        {            
            int start_area = buf[Index + 1];
            int start = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double start_value = get_value_double(start_area, start);
            int end_area = buf[Index + 1];
            int end = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double end_value = get_value_double(end_area, end);
            int adress_area = buf[Index + 1];
            int adress = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            // Output power comes from two slots below the top; slot -1 is cleared and acts as a
            // result flag.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            byte IN = stack_power[index_stack_power];
            // The sum is written only while input power is 1; otherwise the destination keeps its
            // old value.
            if (IN == 1)
            {
                // For example 7 + 5 stores 12; the flag is set only when set_value_double returns
                // a positive value.
                if (set_value_double(adress_area, adress, start_value + end_value) > 0)
                {
                    stack_power[index_stack_power - 1] = 1;//son durum                  
                }
            }
        }
        private void Fun_61_Sub()
        {           
            int start_area = buf[Index + 1];
            int start = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double start_value = get_value_double(start_area, start);
            int end_area = buf[Index + 1];
            int end = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double end_value = get_value_double(end_area, end);
            int adress_area = buf[Index + 1];
            int adress = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            byte IN = stack_power[index_stack_power];
            // Same stack handling as Fun_60; with power on, 7 and 5 store 2, start minus end.
            if (IN == 1)
            {
                if (set_value_double(adress_area, adress, start_value - end_value) > 0)
                {
                    stack_power[index_stack_power - 1] = 1;//son durum                  
                }
            }
        }
    }       
}
