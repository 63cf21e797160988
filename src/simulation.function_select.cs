/*
 * Turns a numeric function code into a call to the matching handler method of this partial
 * simulation class. The codes are grouped in ranges by kind (contacts and coils, function blocks,
 * data blocks, timers and counters, arithmetic, comparison, logic, data transfer, program flow,
 * steps, bus, pulse output and temperature control). Code 12 is an escape: the real code is read
 * as two bytes from the shared buf at the shared Index, and then dispatched again. Any code
 * without a case moves Index to the entry of flash_read_write_lenght at number_lader_buf and sets
 * statuse_error_plc to 1.
 */
using Privitia;
using System;
using System.Windows;
using System.Windows.Controls;
using static Privitia.vars_main;
namespace Privitia
{
    partial class simulation : vars_main
    {

        //=========================================================================================================
        void function_number_select(int fun_number)
        {
            // Only the listed values have handlers; gaps such as 11, 13 to 19, 35 to 39, 93 to 119
            // or 171 to 179 all reach the default branch rather than a nearby handler.
            switch (fun_number)
            {
                // Codes 0 to 10 dispatch to the single-bit contact, edge, negation and output
                // handlers, and each handler is called with no arguments.
                case 0: Fun_0_open(); break;
                case 1: Fun_1_line(); break;
                case 2: Fun_2_inputno(); break;
                case 3: Fun_3_inputnc(); break;
                case 4: Fun_4_inputrising(); break;
                case 5: Fun_5_inputfaling(); break;
                case 6: Fun_6_rising(); break;
                case 7: Fun_7_faling(); break;
                case 8: Fun_8_not(); break;
                case 9: Fun_9_output(); break;
                case 10: Fun_10_outputnc(); break;
                // Code 12 carries a second, two-byte code that follows it in buf, so codes that
                // don't fit in one byte, such as 260 to 262, can still be reached.
                case 12:
                    // Index has to move first, because the two bytes are read at Index - 1 and
                    // Index; when this case ends, Index is left on the low byte.
                    Index += 2;
                    // Shift binds tighter than |, so this is (buf[Index - 1] << 8) | buf[Index],
                    // with the high byte first; for example, bytes 0x01 and 0x04 give 256 + 4 =
                    // 260, which selects Fun_260_PID.
                    int next_fun_number = buf[Index - 1] << 8 | buf[Index];
                    // The decoded value goes through the same switch again; if it is 12 once more,
                    // two further bytes are read, and an unlisted value ends in the default
                    // branch.
                    function_number_select(next_fun_number);
                    break;
                //---------------------Function block
                case 20: Fun_20_set(); break;
                // Codes 20 to 22 form the function block group, and 23 to 34 the data block group
                // of refresh, time, date, system, calendar conversion and watchdog handlers.
                case 21: Fun_21_reset(); break;
                case 22: Fun_22_Toggle(); break;
                //-------------------Data Block
                case 23: Fun_23_Output_refresh(); break;
                case 24: Fun_24_input_refresh(); break;
                case 25: Fun_25_read_time(); break;
                case 26: Fun_26_write_time(); break;
                case 27: Fun_27_read_date(); break;
                case 28: Fun_28_write_date(); break;
                case 29: Fun_29_read_system(); break;
                case 30: Fun_30_write_system(); break;
                case 31: Fun_31_gregorian_to_jalali(); break;
                case 32: Fun_32_jalali_to_gregorian(); break;
                case 33: Fun_33_set_Watch_dog_timer(); break;
                case 34: Fun_34_reset_Watch_dog_timer(); break;
                // Codes 40 to 43 select the timer handlers, and 44 to 46 the HST enable, write and
                // read handlers.
                case 40: Fun_40_Timer_on_delay(); break;
                case 41: Fun_41_Timer_off_delay(); break;
                case 42: Fun_42_Timer_on_off_delay(); break;
                case 43: Fun_43_Timer_pwm(); break;
                case 44: ProcessHstEnable(); break;
                case 45: Fun_45_HST_Write_C_P(); break;
                case 46: Fun_46_HST_Read_C_P(); break;
                // Codes 50 to 53 cover the counter, input configuration and high speed counter
                // handlers.
                case 50: Fun_50_counter(); break;
                case 51: Fun_51_Input_config(); break;
                case 52: Fun_52_High_speed_conter_Read(); break;
                case 53: Fun_53_High_speed_conter_Write(); break;
                // Codes 60 to 92 form the arithmetic and math group; 70 and 75 call Negate and
                // EvaluateCot in the same way as the numbered handlers.
                case 60: Fun_60_add(); break;
                case 61: Fun_61_Sub(); break;
                case 62: Fun_62_mult(); break;
                case 63: Fun_63_Div(); break;
                case 64: Fun_64_Mod(); break;
                case 65: Fun_65_Incr(); break;
                case 66: Fun_66_Decr(); break;
                case 67: Fun_67_Sum(); break;
                case 68: Fun_68_Avrg(); break;
                case 69: Fun_69_Squr(); break;
                case 70: Negate(); break;
                case 71: Fun_71_ABS(); break;
                case 72: Fun_72_Sin(); break;
                case 73: Fun_73_Cos(); break;
                case 74: Fun_74_Tan(); break;
                case 75: EvaluateCot(); break;
                case 76: Fun_76_Arcsin(); break;
                case 77: Fun_77_Arccos(); break;
                case 78: Fun_78_Arctan(); break;
                case 79: Fun_79_Arccot(); break;
                case 80: Fun_80_Pow(); break;
                case 81: Fun_81_Round(); break;
                case 82: Fun_82_floor(); break;
                case 83: Fun_83_Ceil(); break;
                case 84: Fun_84_Log(); break;
                case 85: Fun_85_Log10(); break;
                case 86: Fun_86_EXP(); break;
                case 87: Fun_87_Random(); break;
                case 88: Fun_88_Sinh(); break;
                case 89: Fun_89_Cosh(); break;
                case 90: Fun_90_Tanh(); break;
                case 91: Fun_91_Linear(); break;
                case 92: Fun_92_ramp_output(); break;
                //-------------------Comper          
                case 120: Fun_120_comper_Equal(); break;
                // Codes 120 to 125 are the six comparison handlers, running from equal to
                // less-or-equal.
                case 121: Fun_121_comper_notequal(); break;
                case 122: Fun_122_comper_Great(); break;
                case 123: Fun_123_comper_Great_equal(); break;
                case 124: Fun_124_comper_Less(); break;
                case 125: Fun_125_comper_Less_equal(); break;
                //-------------------logic
                case 126: Fun_126_logic_AND(); break;
                // Codes 126 to 130 select the logic handlers AND, OR, XOR, XNOR and NOT.
                case 127: Fun_127_logic_OR(); break;
                case 128: Fun_128_logic_XOR(); break;
                case 129: Fun_129_logic_XNOR(); break;
                case 130: Fun_130_logic_NOT(); break;
                //-------------------Zone
                case 131: Fun_131_Zone_Compere(); break;
                // Codes 131 and 132 are the two zone compare handlers.
                case 132: Fun_132_Zone_Compere_to_Registers(); break;
                //------------------Data transfer
                case 140: Fun_140_Data_move(); break;
                // Codes 140 to 170 form the data transfer group, ending with the queue, stack and
                // sorting handlers at 168 to 170.
                case 141: Fun_141_Data_set(); break;
                case 142: Fun_142_Read_array(); break;
                case 143: Fun_143_Write_array(); break;
                case 144: Fun_144_Data_copy(); break;
                case 145: Fun_145_Read_bit(); break;
                case 146: Fun_146_Write_bit(); break;
                case 147: Fun_147_Nibble_read(); break;
                case 148: Fun_148_Nibble_write(); break;
                case 149: Fun_149_Byte_read(); break;
                case 150: Fun_150_Byte_write(); break;
                case 151: Fun_151_bit_shift_right(); break;
                case 152: Fun_152_bit_shift_left(); break;
                case 153: Fun_153_bit_rotate_right(); break;
                case 154: Fun_154_bit_rotate_left(); break;
                case 155: Fun_155_bit_move(); break;
                case 156: Fun_156_byte_move(); break;
                case 157: Fun_157_bibbel_move(); break;
                case 158: Fun_158_bytes_to_reg_move(); break;
                case 159: Fun_159_reg_to_byte_move(); break;
                case 160: Fun_160_Bits_status_reg(); break;
                case 161: Fun_161_reg_value_bits(); break;
                case 162: Fun_162_Words_to_Dwords(); break;
                case 163: Fun_163_Dwords_to_Words_move(); break;
                case 164: Fun_164_ZOne_write_bit(); break;
                case 165: Fun_165_Search_value_of_registers(); break;
                case 166: Fun_166_Zone_Shift(); break;
                case 167: Fun_167_Zone_Rotate(); break;
                case 168: Fun_168_QUENE_the_push_and_pop(); break;
                case 169: Fun_169_Stack_the_push_and_pop(); break;
                case 170: Fun_170_data_sorting(); break;
                //-----------------convert
                case 180: BinToBcd(); break;
                // Codes 180 and 181 are the two conversion calls, BinToBcd and BcdToBin.
                case 181: BcdToBin(); break;
                //------------------Function sumplx
                case 200: Fun_200_Label(); break;
                // Codes 200 to 208 form the program flow group; ForLoop at 202 and NextLoop at 203
                // sit between Jump and Call.
                case 201: Fun_201_Jump(); break;
                case 202: ForLoop(); break;
                case 203: NextLoop(); break;
                case 204: Fun_204_Call(); break;
                case 205: Fun_205_Function(); break;
                case 206: Fun_206_Return(); break;
                case 207: Fun_207_Enable_interrupt(); break;
                case 208: Fun_208_Disabel_interrupt(); break;
                //---------------Step
                case 209: Fun_209_End_program(); break;
                // Codes 209 to 214 end the program and run the step handlers; 219 is the network
                // comment handler.
                case 210: Fun_210_Start_Steps(); break;
                case 211: Fun_211_Step(); break;
                case 212: Fun_212_get_and_comper_Previous_step(); break;
                case 213: Fun_213_end_Steps(); break;
                case 214: Fun_214_break(); break;
                case 219: Fun_219_Network_comment(); break;
                //-------------------------PELMERIX-ART
                case 220: Fun_220_Modbus_Master(); break;
                // Codes 220 to 225 select the Modbus master, bus master, buffer send and receive,
                // and port configuration handlers.
                case 221: Fun_221_Pelmerix_bus_master(); break;
                case 222: Fun_222_Send_buffer(); break;
                case 223: Fun_223_Recive_buffer(); break;
                case 224: Fun_224_Read_port_confiq(); break;
                case 225: Fun_225_Wite_port_confiq(); break;
                //---------------------------pwm
                case 241: Fun_241_High_speed_pulse_genrate(); break;
                // Codes 241 to 245 form the pulse output group, with PwmOutput at 242.
                case 242: PwmOutput(); break;
                case 243: Fun_243_hspo_continuous_genrate(); break;
                case 244: Fun_244_pulse_clear(); break;
                case 245: Fun_245_read_write_position(); break;
                //-------------------Tempreture
                case 260: Fun_260_PID(); break;
                // Codes 260 to 262 are the PID and temperature handlers, and they are above 255.
                case 261: Fun_261_PID_tempature(); break;
                case 262: Fun_262_ON_OFF_tempature(); break;
                // The default branch is reached both by a direct unknown code and by an unknown
                // code decoded through case 12.
                default:
                    // Index is overwritten, not advanced, with the flash_read_write_lenght entry
                    // selected by number_lader_buf.
                    Index = flash_read_write_lenght[number_lader_buf];
                    // The error flag is set to 1 here and is not cleared anywhere in this method.
                    statuse_error_plc = 1;
                    break;
            }

        }

        //=================================================================================================
    }
}
