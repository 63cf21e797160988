/*
 * Simulates instruction blocks encoded in the byte program held in buf. The block methods read
 * each operand as a 3-byte group starting one past Index: a memory-area byte, then a big-endian
 * 16-bit address. Each value is fetched with get_value_double, and Index advances 3 bytes per
 * operand. The pulse blocks fold their power-flow inputs on stack_power into one result, and the
 * step-table block also stores an advanced step counter. Fun_260_PID decodes eight operands and
 * hands them to pid_scan, which keeps its measurement and integral history as two floats inside
 * buf itself.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Net.NetworkInformation;

namespace Privitia
{
    partial class simulation : vars_main
    {
        #region All modblock hight speed 
        /// <summary>
        /// Walks a step table. It reads the output, frequency and step operands, then jumps to the
        /// current step's 30-byte entry and reads six operands from it. It then moves Index past
        /// the whole table and writes step+1 back, wrapping to 0. Example: a length word of 90
        /// gives 15 steps, and step 14 reads the entry at table_start+420 and stores 0.
        /// </summary>
        void Fun_241_High_speed_pulse_genrate()
        {
            int out_start, out_res, freq_start, freq_res, step_start, step_res;
            int step_count, table_start;
            double output, frequency, step;

            out_start = buf[Index + 1];
            out_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            output = get_value_double(out_start, out_res);
            freq_start = buf[Index + 1];
            freq_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            frequency = get_value_double(freq_start, freq_res);
            step_start = buf[Index + 1];
            step_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            step = get_value_double(step_start, step_res);

            // Merges power flow: the value three slots below the top becomes the result, and those
            // three slots are cleared.
            stack_power[index_stack_power] = stack_power[index_stack_power - 3];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;
            stack_power[index_stack_power - 3] = 0;

            // The 16-bit word after the operands is divided by 6 to give the number of table
            // entries; integer division drops any remainder.
            step_count = (buf[Index + 1] << 8 | buf[Index + 2]) / 6;
            Index += 2;
            table_start = Index;
            // A stored step above step_count restarts at the first entry.
            if (step > step_count)
            {
                step = 0;
            }
            // Skips whole 30-byte entries; the loop below reads only the first 18 bytes of the
            // chosen entry, as six 3-byte operands.
            Index += (int)step * 30;
            double[] step_data = new double[6];
            for (int i = 0; i < 6; i++)
            {
                // Index is advanced first, so each operand's area byte sits at Index-2 and its
                // address at Index-1 and Index.
                Index += 3;
                step_data[i] = get_value_double(buf[Index - 2], buf[Index - 1] << 8 | buf[Index]);
            }
            // Sets Index to the end of the table whichever step was read, so the next block is
            // decoded from the right byte.
            Index = step_count * 30 + table_start;
            step++;
            if (step >= step_count)
            {
                step = 0;
            }
            // Stores the next step at the step operand's address. With step_count 3, step 2
            // becomes 3 and wraps to 0.
            set_value_double(step_start, step_res, step);
        }
        /// <summary>
        /// Decodes five operands, advancing Index 15 bytes, then merges the power flow from two
        /// slots below the top.
        /// </summary>
        void PwmOutput()
        {
            int out_start, out_res;
            int ton_start, ton_res;
            int toff_start, toff_res;
            int pulse_start, pulse_res;
            int position_start, position_res;
            double ton, toff, pulse, position;

            out_start = buf[Index + 1];
            out_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            int output = (int)get_value_double(out_start, out_res);
            ton_start = buf[Index + 1];
            ton_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            ton = get_value_double(ton_start, ton_res);
            toff_start = buf[Index + 1];
            toff_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            toff = get_value_double(toff_start, toff_res);
            pulse_start = buf[Index + 1];
            pulse_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            pulse = get_value_double(pulse_start, pulse_res);
            position_start = buf[Index + 1];
            position_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            position = get_value_double(position_start, position_res);

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;
        }

        /// <summary>
        /// Decodes the output, frequency and pulse-count operands, advancing Index 9 bytes, then
        /// merges the power flow the same way PwmOutput does.
        /// </summary>
        void Fun_243_hspo_continuous_genrate()
        {
            int out_start, out_res, freq_start, freq_res, pulse_start, pulse_res;

            out_start = buf[Index + 1];
            out_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            int output = (int)get_value_double(out_start, out_res);
            freq_start = buf[Index + 1];
            freq_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double frequency = get_value_double(freq_start, freq_res);
            pulse_start = buf[Index + 1];
            pulse_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            int pulses = (int)get_value_double(pulse_start, pulse_res);

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;
        }

        /// <summary>
        /// Consumes one operand and leaves stack_power as it is.
        /// </summary>
        void Fun_244_pulse_clear()
        {
            double value;
            int start, res;

            start = buf[Index + 1];
            res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            value = get_value_double(start, res);
        }

        /// <summary>
        /// Decodes three operands; the third, target, is stepped over without a read. Power flow is
        /// then merged as in the other two-input blocks.
        /// </summary>
        void Fun_245_read_write_position()
        {

            int pos_start, pos_res, write_start, write_res, target_start, target_res;
            pos_start = buf[Index + 1];
            pos_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            int position = (int)get_value_double(pos_start, pos_res);
            write_start = buf[Index + 1];
            write_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double writep = get_value_double(write_start, write_res);
            target_start = buf[Index + 1];
            target_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;
        }
        #endregion


        #region PID mode
        /// <summary>
        /// Decodes the set point, measurement, output, the three gains, span and output maximum.
        /// The output goes on as its area and address, so pid_scan can write the result there.
        /// </summary>
        void Fun_260_PID()
        {
            int SP_m, SP_res, PV_m, PV_res, out_m, out_res, kp_m, kp_res, ki_m, ki_res, kd_m, kd_res, span_m, span_res, max_m, max_res;
            double target, variable, out_, kp, ki, kd, span, outmax;

            SP_m = buf[Index + 1];
            SP_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            target = get_value_double(SP_m, SP_res);
            PV_m = buf[Index + 1];
            PV_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            variable = get_value_double(PV_m, PV_res);
            out_m = buf[Index + 1];
            out_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            out_ = get_value_double(out_m, out_res);
            kp_m = buf[Index + 1];
            kp_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            kp = get_value_double(kp_m, kp_res);
            ki_m = buf[Index + 1];
            ki_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            ki = get_value_double(ki_m, ki_res);
            kd_m = buf[Index + 1];
            kd_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            kd = get_value_double(kd_m, kd_res);
            span_m = buf[Index + 1];
            span_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            span = get_value_double(span_m, span_res);
            max_m = buf[Index + 1];
            max_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            outmax = get_value_double(max_m, max_res);
            pid_scan(target, variable, out_m, out_res, kp, ki, kd, span, outmax);
        }

        // one PID scan: set point and temperature scaled 0..span -> 0..1000, output 0..1000 -> 0..outmax;
        // the last temperature and the integral stay in the 8 bytes after the operands
        void pid_scan(double target, double variable, int out_m, int out_res, double kp, double ki, double kd, double span, double outmax)
        {
            double out_, pv_scaled, sp_scaled, e, proportional, integral, diff;
            float pv_last, integral_last;
            byte[] pv_buf, integral_buf;
            bool Flag_param;

            // Each history float is fetched with area 18 after stepping Index by 2; a NaN counts
            // as 0.
            Index += 2;
            pv_last = (float)get_value_double(18, 0);
            if (float.IsNaN(pv_last))
            {
                pv_last = 0f;
            }
            Index += 2;
            integral_last = (float)get_value_double(18, 0);
            if (float.IsNaN(integral_last))
            {
                integral_last = 0f;
            }

            // The block result is the value two slots below the top; the slot just below is set to
            // 1 later if the gains are invalid.
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;
            stack_power[index_stack_power - 2] = 0;

            // Nothing is computed or stored while power flow is 0, so the history and the output
            // keep their last values.
            if (stack_power[index_stack_power] == 1)
            {
                // Any negative gain skips the calculation and raises the flag slot instead.
                Flag_param = kp >= 0 && ki >= 0 && kd >= 0;
                if (Flag_param)
                {
                    // Work happens on a 0..1000 scale. Example: span 200, measurement 50 and set
                    // point 100 give 250 and 500, so e is 250.
                    pv_scaled = linear(0, span, 0, 1000, variable);
                    sp_scaled = linear(0, span, 0, 1000, target);
                    e = sp_scaled - pv_scaled;
                    proportional = e * kp;
                    // The derivative acts on the measurement rather than the error, so a falling
                    // measurement raises the output and set-point jumps cause no kick. Example:
                    // last 240, now 250, kd 1 gives -10.
                    diff = (pv_last - pv_scaled) * kd;
                    integral = e * ki + integral_last;

                    // A saturated proportional term clears the integral and derivative for this
                    // scan, which also resets the stored integral to 0.
                    if (proportional > 1000)
                    {
                        proportional = 1000;
                        integral = 0;
                        diff = 0;
                    }
                    if (proportional < -1000)
                    {
                        proportional = -1000;
                        integral = 0;
                        diff = 0;
                    }
                    if (diff > 1000)
                    {
                        diff = 1000;
                    }
                    if (diff < -1000)
                    {
                        diff = -1000;
                    }
                    // When the sum would exceed 1000, the integral is cut back so the sum equals
                    // 1000 exactly, which stops it growing while the output saturates high.
                    // Example: kp 2 gives 500, and ki 0.5 with integral_last 100 gives 225. With a
                    // derivative of -10 the sum is 715, so nothing is cut.
                    if (proportional + integral + diff > 1000)
                    {
                        integral = 1000 - proportional - diff;
                    }

                    out_ = proportional + integral + diff;
                    if (out_ < 0)
                    {
                        out_ = 0;
                    }
                    else if (out_ > 1000)
                    {
                        out_ = 1000;
                    }
                    // Continuing the example, 715 with outmax 100 gives 71.5, which is written to
                    // the output address.
                    out_ = linear(0, 1000, 0, outmax, out_);

                    // The stored measurement is the scaled one, so the next derivative compares
                    // values on the same 0..1000 scale.
                    pv_last = (float)pv_scaled;
                    integral_last = (float)integral;
                    set_value_double(out_m, out_res, out_);

                    // BitConverter uses the machine's byte order. The measurement fills
                    // buf[Index-7..Index-4] and the integral fills buf[Index-3..Index].
                    pv_buf = BitConverter.GetBytes(pv_last);
                    buf[Index - 7] = pv_buf[0];
                    buf[Index - 6] = pv_buf[1];
                    buf[Index - 5] = pv_buf[2];
                    buf[Index - 4] = pv_buf[3];
                    integral_buf = BitConverter.GetBytes(integral_last);
                    buf[Index - 3] = integral_buf[0];
                    buf[Index - 2] = integral_buf[1];
                    buf[Index - 1] = integral_buf[2];
                    buf[Index] = integral_buf[3];
                }
                else
                {
                    stack_power[index_stack_power - 1] = 1;
                }
            }

            // When ORG is 0 the same eight bytes are zeroed, so the next scan starts with
            // measurement and integral history of 0.
            if (ORG == 0)
            {
                for (int i = 0; i < 8; i++)
                {
                    buf[Index - i] = 0;
                }
            }
        }
        #endregion
    }
}
