/*
 * Simulates a controller's system clock bits and software timers, with all state kept in shared
 * vars_main arrays and counters. system_reg_mb_opration is a per-scan clock divider: each call
 * toggles some MB_S bits, and the cascaded pulse counters make lower MB_S indices toggle at ever
 * slower multiples of the call count. on_delay_timer and off_delay_timer each update one timer
 * slot. In that slot, Reg_T holds the count, Reg_T_h the timestamp of the last counted unit, and
 * MB_T the output bit. Both timers measure wall time via DateTime.Now between calls, so they must
 * be called repeatedly for their outputs to change.
 */
using System;
using System.Collections.Generic; // list, dictionary
using System.IO;// fileinfo
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using SimpleWifi;
using Privitia;
namespace Privitia
{
    internal partial class simulation : vars_main
    {
        int Index;
        private int totalLoopValue;
        private const int max_loop = 100;
        private byte orgValue;
        private byte[] stack_power;
        private byte[] stack_TR;
        private int index_stack_power;
        private int index_stack_TR;

        private int total_loop
        {
            get { return totalLoopValue; }
            set { totalLoopValue = value; }
        }

        public byte ORG
        {
            get { return orgValue; }
            set { orgValue = value; }
        }
        /// <summary>
        /// Early returns gate each slower stage, so it runs only on calls where the faster stage
        /// just toggled its bit on.
        /// </summary>
        public void system_reg_mb_opration()
        {
            // bits 18..11 toggle on every scan
            if (vars_main.MB_S[18] == 1)
                vars_main.MB_S[18] = 0;
            else
                vars_main.MB_S[18] = 1;
            if (vars_main.MB_S[17] == 1)
                vars_main.MB_S[17] = 0;
            else
                vars_main.MB_S[17] = 1;
            if (vars_main.MB_S[16] == 1)
                vars_main.MB_S[16] = 0;
            else
                vars_main.MB_S[16] = 1;
            if (vars_main.MB_S[15] == 1)
                vars_main.MB_S[15] = 0;
            else
                vars_main.MB_S[15] = 1;
            if (vars_main.MB_S[14] == 1)
                vars_main.MB_S[14] = 0;
            else
                vars_main.MB_S[14] = 1;
            if (vars_main.MB_S[13] == 1)
                vars_main.MB_S[13] = 0;
            else
                vars_main.MB_S[13] = 1;
            if (vars_main.MB_S[12] == 1)
                vars_main.MB_S[12] = 0;
            else
                vars_main.MB_S[12] = 1;
            if (vars_main.MB_S[11] == 1)
                vars_main.MB_S[11] = 0;
            else
                vars_main.MB_S[11] = 1;

            vars_main.pulse300_ms = vars_main.pulse300_ms + 1;
            vars_main.pulse500_ms = vars_main.pulse500_ms + 1;

            // bit 10 toggles every scan, bit 9 on its rising edge
            if (vars_main.MB_S[10] == 1)
            {
                vars_main.MB_S[10] = 0;
            }
            else
            {
                // MB_S[9] flips only when MB_S[10] goes from 0 to 1, so it changes every second
                // call and has a four-call period.
                vars_main.MB_S[10] = 1;
                if (vars_main.MB_S[9] == 1)
                    vars_main.MB_S[9] = 0;
                else
                    vars_main.MB_S[9] = 1;
            }

            /****** pulse300_ms******/
            if (vars_main.pulse300_ms >= 3)
            {
                // Resetting at 3 makes MB_S[8] toggle every third call.
                vars_main.pulse300_ms = 0;
                if (vars_main.MB_S[8] == 1)
                    vars_main.MB_S[8] = 0;
                else
                    vars_main.MB_S[8] = 1;
            }

            /****** pulse500_ms******/
            if (vars_main.pulse500_ms < 5)
                return;
            // Past the return above, the code runs on every fifth call. After its falling edge,
            // MB_S[7] returns early, so everything below runs only on its rising edge, once per
            // ten calls.
            vars_main.pulse500_ms = 0;
            if (vars_main.MB_S[7] == 1)
            {
                vars_main.MB_S[7] = 0;
                return;
            }
            vars_main.MB_S[7] = 1;
            if (vars_main.MB_S[6] == 1)
            {
                vars_main.MB_S[6] = 0;
            }
            else
            {
                // MB_S[6] flips once per ten calls, and MB_S[5] flips only on MB_S[6]'s rising
                // edge, every twenty calls.
                vars_main.MB_S[6] = 1;
                if (vars_main.MB_S[5] == 1)
                    vars_main.MB_S[5] = 0;
                else
                    vars_main.MB_S[5] = 1;
            }

            // These counters advance once per ten calls, so MB_S[4] below toggles every 30 calls.
            vars_main.pulse3_s = vars_main.pulse3_s + 1;
            vars_main.pulse5_s = vars_main.pulse5_s + 1;

            /****** pulse3_s******/
            if (vars_main.pulse3_s >= 3)
            {
                vars_main.pulse3_s = 0;
                if (vars_main.MB_S[4] == 1)
                    vars_main.MB_S[4] = 0;
                else
                    vars_main.MB_S[4] = 1;
            }

            /****** pulse5_s******/
            if (vars_main.pulse5_s < 5)
                return;
            // MB_S[3] uses the same rising-edge gate as MB_S[7]. It toggles every 50 calls, and
            // the rest runs every 100 calls, where MB_S[2] also toggles.
            vars_main.pulse5_s = 0;
            if (vars_main.MB_S[3] == 1)
            {
                vars_main.MB_S[3] = 0;
                return;
            }
            vars_main.MB_S[3] = 1;
            vars_main.pulse30_s = vars_main.pulse30_s + 1;
            if (vars_main.MB_S[2] == 1)
                vars_main.MB_S[2] = 0;
            else
                vars_main.MB_S[2] = 1;

            /****** pulse30_s******/
            if (vars_main.pulse30_s < 3)
                return;
            // pulse30_s reaches 3 after 300 calls, when MB_S[1] toggles. MB_S[0] toggles on
            // MB_S[1]'s rising edge, every 600 calls.
            vars_main.pulse30_s = 0;
            if (vars_main.MB_S[1] == 1)
            {
                vars_main.MB_S[1] = 0;
                return;
            }
            vars_main.MB_S[1] = 1;
            if (vars_main.MB_S[0] == 1)
                vars_main.MB_S[0] = 0;
            else
                vars_main.MB_S[0] = 1;
        }

        #region test
        /// <summary>
        /// 实现延时操作的函数
        /// </summary>
        /// <param name="timer_number">定时器编号</param>
        /// <param name="rate_time_OS">计时比例</param>
        /// <param name="timer_setting_OS">延时设定值</param>
        /// <param name="retentive_OB">是否保持上一个状态</param>
        /// <param name="caryan_OB">是否开启定时器</param>
        private void on_delay_timer(int timer_number, int rate_time_OS, int timer_setting_OS, byte retentive_OB, byte caryan_OB)
        {
            int rate_time, source_dt, current_dt, accumulated_time;
            double process_value;
            DateTime sample_date_two;
            // A caryan_OB of 1 means the input is on and time accumulates. Any other value takes
            // the reset branch.
            if (caryan_OB == 1)
            {
                // One count equals rate_time clock units. The product must be nonzero because it
                // is a divisor below.
                rate_time = vars_main.rate_time_frimwer * rate_time_OS;
                source_dt = vars_main.Reg_T_h[timer_number];
                sample_date_two = DateTime.Now;
                // DateTime ticks are 100 ns, so dividing by 1000 gives 100 µs units. Reg_T_h
                // stores stamps on this same scale.
                current_dt = (int)(sample_date_two.Ticks / 1000);
                accumulated_time = current_dt - source_dt;
                // A negative gap is taken as the clock wrapping and corrected by adding
                // tim_clk_max.
                if (accumulated_time < 0)
                {
                    accumulated_time += vars_main.tim_clk_max;
                }
                if (accumulated_time >= rate_time)
                {
                    // Both operands are int, so only whole counts are added. For example,
                    // accumulated_time 27 with rate_time 10 gives 2.
                    process_value = accumulated_time / rate_time;
                    process_value += vars_main.Reg_T[timer_number];
                    // Clamps the sum so the int cast cannot overflow.
                    if (process_value < 2147483647)
                    {
                        vars_main.Reg_T[timer_number] = (int)process_value;
                    }
                    else
                    {
                        vars_main.Reg_T[timer_number] = int.MaxValue;
                    }
                    // Moving the stamp back by the remainder keeps the unused time. In the 27/10
                    // example the stamp becomes current_dt minus 7, and those 7 units count toward
                    // the next tick.
                    vars_main.Reg_T_h[timer_number] = current_dt - (accumulated_time % rate_time);
                }
                if (vars_main.Reg_T[timer_number] >= timer_setting_OS)
                {
                    vars_main.MB_T[timer_number] = 1;
                }
                else
                {
                    vars_main.MB_T[timer_number] = 0;
                }
            }
            else
            {
                vars_main.MB_T[timer_number] = 0;
                // Non-retentive timers clear their count. Retentive ones keep it and resume from
                // it when the input returns.
                if (retentive_OB == 0)
                {
                    vars_main.Reg_T[timer_number] = 0;
                }
                sample_date_two = DateTime.Now;
                // Restamping on every disabled call makes counting start when the input turns back
                // on, not from the last enabled sample.
                vars_main.Reg_T_h[timer_number] = (int)(sample_date_two.Ticks / 1000);
            }
        }


        /// <summary>
        /// Off-delay: the output turns on with the input and stays on until the preset has counted
        /// down after the input drops. A caryan_OB of 0 is the counting state.
        /// </summary>
        private void off_delay_timer(int timer_number, int rate_time_OS, int timer_setting_OS, byte caryan_OB)
        {
            int rate_time, source_dt, current_dt, accumulated_time;
            long process_value;
            DateTime sample_date_two;
            if (caryan_OB == 0)
            {
                rate_time = vars_main.rate_time_frimwer * rate_time_OS;
                source_dt = vars_main.Reg_T_h[timer_number];
                sample_date_two = DateTime.Now;
                current_dt = (int)(sample_date_two.Ticks / 1000);
                accumulated_time = current_dt - source_dt;
                if (accumulated_time < 0)
                {
                    accumulated_time += vars_main.tim_clk_max;
                }
                if (accumulated_time >= rate_time)
                {
                    process_value = accumulated_time / rate_time;
                    // Reg_T is the remaining time. For example, preset 50, rate_time 10 and 123
                    // units elapsed give 50 − 12 = 38, with 3 units carried over.
                    process_value = vars_main.Reg_T[timer_number] - process_value;
                    // Floors at zero when more counts elapsed than remain.
                    if (process_value > 0)
                    {
                        vars_main.Reg_T[timer_number] = (int)process_value;
                    }
                    else
                    {
                        vars_main.Reg_T[timer_number] = 0;
                    }
                    vars_main.Reg_T_h[timer_number] = current_dt - (accumulated_time % rate_time);
                }
                if (vars_main.Reg_T[timer_number] == 0)
                {
                    vars_main.MB_T[timer_number] = 0;
                }
            }
            else
            {
                // While the input is on, the timer reloads to the preset on each call, so the
                // countdown always starts full.
                vars_main.MB_T[timer_number] = 1;
                vars_main.Reg_T[timer_number] = timer_setting_OS;
                sample_date_two = DateTime.Now;
                vars_main.Reg_T_h[timer_number] = (int)(sample_date_two.Ticks / 1000);
            }
            // This check after both branches keeps the output on while any time remains. Only
            // reaching zero turns it off.
            if (vars_main.Reg_T[timer_number] > 0)
            {
                vars_main.MB_T[timer_number] = 1;
            }
        }
        #endregion
    }
}
