/*
 * Simulates PLC timers and reads and writes bit cells for the simulator. Both timers turn
 * wall-clock time into whole periods: DateTime ticks are 100 ns, so ticks divided by 1000 count in
 * 0.1 ms, and one period is rate_time_frimwer * rate_time of those units. Each timer keeps its
 * state by timer number in three shared arrays: Reg_T holds the period count, Reg_T_h the time
 * stamp counting started from, and MB_T the output bit. Time only advances inside a call, so each
 * call adds the periods elapsed since the stored stamp. get_bit_state and set_bit_state map
 * register types 0 to 5 onto the X, Y, M, S, T and C arrays, so a timer output is read as type 4.
 */
using System;

namespace Privitia
{
    partial class simulation : vars_main
    {
        //סימולציה של טיימר שלם
        //timer_number - מספר הטיימר
        //rate_time - עיתוי מחזור ב 0.1 מילישניות
        //timer_setting_on - כמות פולסים לפני שהטיימר נכנס למצב הדלוק
        //timer_setting_off - כמות פולסים לפני שהטיימר נכנס למצב הכבוי
        //caryan - כדי שיהיה רציף בזמן ולא יחזור בזמן שמגיעים לזמן מסויים
        private void on_off_delay_timer(int timer_number, int rate_time, int timer_setting_on, int timer_setting_off, byte caryan)
        {
            // A caryan of 1 means the timer input is on; any other value counts as off.
            bool caryan_BOOL = caryan == 1;
            int move_time, move_time_start, rate_time_final, move_time_final, time_last;
            DateTime Tim_start_now;
            long new_move_time;

            if (caryan_BOOL)
            {
                rate_time_final = rate_time_frimwer * rate_time;
                time_last = Reg_T_h[timer_number];
                Tim_start_now = DateTime.Now;
                // The stamp is the tick count cast to int, so it wraps; a negative difference is
                // brought back by adding tim_clk_max.
                move_time_start = (int)(Tim_start_now.Ticks / 1000);
                move_time_final = move_time_start - time_last;
                if (move_time_final < 0)
                    move_time_final += tim_clk_max;
                // Only whole periods are counted; with less than one period elapsed, count and
                // stamp stay unchanged, so the fraction keeps adding up over later calls.
                if (move_time_final >= rate_time_final)
                {
                    move_time = move_time_final / rate_time_final;
                    move_time = Reg_T[timer_number] + move_time;
                    if (move_time < Int32.MaxValue)
                        Reg_T[timer_number] = move_time;
                    else
                        Reg_T[timer_number] = Int32.MaxValue;
                    // The stamp moves back by the leftover fraction so it is not lost: with a
                    // period of 10 units and 25 elapsed, the count rises by 2 and the stamp is set
                    // 5 units before now.
                    Reg_T_h[timer_number] = move_time_start - move_time_final % rate_time_final;
                }
                if (Reg_T[timer_number] >= timer_setting_on)
                {
                    MB_T[timer_number] = 1;
                    // When the off setting is not below the on setting, every call with the input
                    // still on reloads the count with the off setting and restarts the stamp, so
                    // the off delay starts full when the input drops. With on 5 and off 20, the
                    // output goes on after 5 periods and off 20 periods after the input drops.
                    if (timer_setting_off >= timer_setting_on)
                    {
                        Reg_T_h[timer_number] = (int)(DateTime.Now.Ticks / 1000);
                        Reg_T[timer_number] = timer_setting_off;
                    }
                }
                else
                {
                    MB_T[timer_number] = 0;
                }
                return;
            }

            // Input off while the output is still on: the count runs down as the off delay.
            if (MB_T[timer_number] == 1)
            {
                rate_time_final = rate_time_frimwer * rate_time;
                time_last = Reg_T_h[timer_number];
                Tim_start_now = DateTime.Now;
                move_time_start = (int)(Tim_start_now.Ticks / 1000);
                move_time_final = move_time_start - time_last;
                // Clamping first matters when the off setting is below the on setting, because the
                // count was then left above it; the delay lasts at most timer_setting_off periods.
                if (Reg_T[timer_number] > timer_setting_off)
                    Reg_T[timer_number] = timer_setting_off;
                if (move_time_final < 0)
                    move_time_final += tim_clk_max;
                if (move_time_final >= rate_time_final)
                {
                    new_move_time = move_time_final / rate_time_final;
                    new_move_time = Reg_T[timer_number] - new_move_time;
                    // The count stops at 0 and never goes negative.
                    if (new_move_time > 0)
                        Reg_T[timer_number] = (int)new_move_time;
                    else
                        Reg_T[timer_number] = 0;
                    Reg_T_h[timer_number] = move_time_start - move_time_final % rate_time_final;
                }
                if (Reg_T[timer_number] == 0)
                    MB_T[timer_number] = 0;
            }
            else
            {
                // Input off and output off: the timer is cleared and the stamp taken now, so the
                // next on phase counts from the last call made with the input off.
                MB_T[timer_number] = 0;
                Reg_T[timer_number] = 0;
                Reg_T_h[timer_number] = (int)(DateTime.Now.Ticks / 1000);
            }
        }

        //סימולציה של טיימר דופק
        //timer_number - מספר הטיימר
        //rate_time - עיתוי מחזור ב 0.1 מילישניות
        //timer_setting_on - כמות פולסים לפני שהטיימר נכנס למצב הדלוק
        //timer_setting_off - כמות פולסים לפני שהטיימר נכנס למצב הכבוי
        //caryan - כדי שיהיה רציף בזמן ולא יחזור בזמן שמגיעים לזמן מסויים
        private void pwm_timer(int timer_number, int rate_time, int timer_setting_on, int timer_setting_off, byte caryan)
        {
            bool caryan_BOOL = caryan == 1;
            int move_time_start, rate_time_final, move_time_final, time_last;
            long new_move_time;
            DateTime Tim_start_now;

            // Input off clears the timer, so each on phase starts with the output off and a zero
            // count.
            if (!caryan_BOOL)
            {
                MB_T[timer_number] = 0;
                Reg_T[timer_number] = 0;
                Reg_T_h[timer_number] = (int)(DateTime.Now.Ticks / 1000);
                return;
            }

            rate_time_final = rate_time_frimwer * rate_time;
            time_last = Reg_T_h[timer_number];
            Tim_start_now = DateTime.Now;
            move_time_start = (int)(Tim_start_now.Ticks / 1000);
            move_time_final = move_time_start - time_last;
            if (move_time_final < 0)
                move_time_final += tim_clk_max;
            if (move_time_final >= rate_time_final)
            {
                new_move_time = move_time_final / rate_time_final;
                new_move_time += Reg_T[timer_number];
                if (new_move_time < Int32.MaxValue)
                    Reg_T[timer_number] = (int)new_move_time;
                else
                    Reg_T[timer_number] = Int32.MaxValue;
                Reg_T_h[timer_number] = move_time_start - move_time_final % rate_time_final;
            }

            // Output off: after timer_setting_on periods it switches on and the count restarts.
            // With on 3 and off 2, the output is off for 3 periods and on for 2, repeating while
            // the input stays on.
            if (MB_T[timer_number] == 0)
            {
                if (Reg_T[timer_number] >= timer_setting_on)
                {
                    MB_T[timer_number] = 1;
                    // The count is zeroed at each switch, so periods beyond the setting counted in
                    // the same call are dropped, and at most one switch happens per call.
                    Reg_T[timer_number] = 0;
                    // An off setting of 0 puts the output straight back to 0, so it never shows
                    // on.
                    if (timer_setting_off == 0)
                        MB_T[timer_number] = 0;
                }
            }
            else
            {
                if (Reg_T[timer_number] >= timer_setting_off)
                {
                    MB_T[timer_number] = 0;
                    Reg_T[timer_number] = 0;
                    // An on setting of 0 puts the output straight back to 1, so it stays on.
                    if (timer_setting_on == 0)
                        MB_T[timer_number] = 1;
                }
            }
        }

        /// <summary>
        /// For an X or Y cell, only stored values 1 and 2 read as 1; 0, 3 and higher read as 0. M,
        /// S, T and C cells are returned as stored, and an unknown type returns 0.
        /// </summary>
        private byte get_bit_state(int type_reg, int index_reg)
        {
            bool x_caryan, i_caryan;
            int get_type_reg;
            byte whatailse;

            whatailse = 0;
            get_type_reg = type_reg;
            switch (get_type_reg)
            {
                case 0:
                    x_caryan = (MB_X[index_reg] == 1 || MB_X[index_reg] == 2) && MB_X[index_reg] < 4;
                    if (x_caryan)
                        whatailse = 1;
                    break;
                case 1:
                    i_caryan = (MB_Y[index_reg] == 1 || MB_Y[index_reg] == 2) && MB_Y[index_reg] < 4;
                    if (i_caryan)
                        whatailse = 1;
                    break;
                case 2:
                    whatailse = MB_M[index_reg];
                    break;
                case 3:
                    whatailse = MB_S[index_reg];
                    break;
                case 4:
                    whatailse = MB_T[index_reg];
                    break;
                case 5:
                    whatailse = MB_C[index_reg];
                    break;
            }
            return whatailse;
        }

        /// <summary>
        /// An X or Y cell is written only while it holds 0 or 1, so a cell at 2 or above keeps its
        /// value: with get_bit_state, a 2 stays read as on and a 3 as off whatever is written. M,
        /// S, T and C take the value directly. An unknown type writes nothing, and the returned
        /// byte is always 0.
        /// </summary>
        private byte set_bit_state(int type_reg, int index_reg, byte value)
        {
            bool x_caryan, i_caryan;
            int get_type_reg;
            byte return_value;

            return_value = 0;
            get_type_reg = type_reg;
            switch (get_type_reg)
            {
                case 0:
                    x_caryan = MB_X[index_reg] < 2;
                    if (x_caryan)
                    {
                        MB_X[index_reg] = value;
                    }
                    break;
                case 1:
                    i_caryan = MB_Y[index_reg] < 2;
                    if (i_caryan)
                    {
                        MB_Y[index_reg] = value;
                    }
                    break;
                case 2:
                    MB_M[index_reg] = value;
                    break;
                case 3:
                    MB_S[index_reg] = value;
                    break;
                case 4:
                    MB_T[index_reg] = value;
                    break;
                case 5:
                    MB_C[index_reg] = value;
                    break;
            }
            return return_value;
        }
    }
}
