/*
 * Runs instruction handlers for a scanned program: two year/month/day conversions (through
 * fun_tools.M2Sh and SetDate), a watchdog time check and three delay timers. Each handler reads
 * its operands from vars_main.buf in 3-byte groups: a type byte at Index+1 and a big-endian 16-bit
 * address at Index+2..Index+3. Index advances by 3 per operand, so the caller resumes after the
 * last one. Values go through get_value_double and set_value_double. Power flow passes through
 * stack_power around index_stack_power: each handler copies the incoming power into the top slot
 * and uses the slots below it as inputs or as a result flag.
 */
using System;

namespace Privitia
{
    partial class simulation : vars_main
    {
        /// <summary>
        /// Reads three source operands (year, month, day) and then three destination operands. It
        /// always consumes six groups and advances Index by 18, even when unpowered or out of
        /// range. The destinations are written only when the call is powered and the input passes
        /// the range check.
        /// </summary>
        void Fun_31_gregorian_to_jalali()
        {
            int type, address;
            double year, month, day;
            int yearType, yearAddress, monthType, monthAddress, dayType, dayAddress;
            int[] data;
            bool sh;
            bool power;

            type = vars_main.buf[Index + 1];
            // The address is big-endian: bytes 0x01 and 0x2C give 0x012C = 300.
            address = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            year = get_value_double(type, address);

            type = vars_main.buf[Index + 1];
            address = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            month = get_value_double(type, address);

            type = vars_main.buf[Index + 1];
            address = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            day = get_value_double(type, address);

            yearType = vars_main.buf[Index + 1];
            yearAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;

            monthType = vars_main.buf[Index + 1];
            monthAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;

            dayType = vars_main.buf[Index + 1];
            dayAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;

            // Moves the incoming power from the slot below into the top slot and clears the slot
            // below, which then serves as this instruction's flag output. An unpowered call leaves
            // that flag at 0.
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;

            power = stack_power[index_stack_power] == 1;
            if (!power)
            {
                return;
            }

            // The check runs on the raw doubles before truncation, so a day of 31.5 or 0.5 is
            // rejected. The day is only bounded to 1..31 and is not checked against the month. The
            // year must lie within 2000..3000 inclusive.
            sh = (year > 3000d) | (year < 2000d) | (month < 1d) | (month > 12d) | (day > 31d) | (day < 1d);
            if (sh)
            {
                // Out-of-range input sets the flag slot to 1 and leaves all three destinations
                // unchanged.
                stack_power[index_stack_power - 1] = 1;
                return;
            }

            data = new int[3];
            // The int casts drop fractions, so a month of 6.9 becomes 6. data[0], data[1] and
            // data[2] are then stored to the year, month and day destinations respectively.
            fun_tools.M2Sh(data, (int)year, (int)month, (int)day);

            set_value_double(yearType, yearAddress, data[0]);
            set_value_double(monthType, monthAddress, data[1]);
            set_value_double(dayType, dayAddress, data[2]);
        }
        /// <summary>
        /// Works like Fun_31 with the same six operands and power handling. The input year must lie
        /// in 1378..2500, and the conversion goes through SetDate.
        /// </summary>
        void Fun_32_jalali_to_gregorian()
        {
            int type, address;
            double year, month, day;
            int yearType, yearAddress, monthType, monthAddress, dayType, dayAddress;
            int[] data;
            bool sh;
            bool power;

            type = vars_main.buf[Index + 1];
            address = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            year = get_value_double(type, address);

            type = vars_main.buf[Index + 1];
            address = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            month = get_value_double(type, address);

            type = vars_main.buf[Index + 1];
            address = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            day = get_value_double(type, address);

            yearType = vars_main.buf[Index + 1];
            yearAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;

            monthType = vars_main.buf[Index + 1];
            monthAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;

            dayType = vars_main.buf[Index + 1];
            dayAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;

            power = stack_power[index_stack_power] == 1;
            if (!power)
            {
                return;
            }

            sh = (year > 2500d) | (year < 1378d) | (month < 1d) | (month > 12d) | (day > 31d) | (day < 1d);
            if (sh)
            {
                stack_power[index_stack_power - 1] = 1;
                return;
            }

            data = new int[3];
            SetDate(data, (int)year, (int)month, (int)day);

            set_value_double(yearType, yearAddress, data[0]);
            set_value_double(monthType, monthAddress, data[1]);
            set_value_double(dayType, dayAddress, data[2]);
        }
        /// <summary>
        /// Consumes one operand, the time, and only validates it. When powered, a time not strictly
        /// between 10 and 30000 sets the flag slot to 1: 10 and 30000 themselves are rejected,
        /// while 11 passes. No value is stored anywhere.
        /// </summary>
        void Fun_33_set_Watch_dog_timer()
        {
            int type, address;
            double time;
            bool power;
            bool result;

            type = vars_main.buf[Index + 1];
            address = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            time = get_value_double(type, address);

            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;

            power = stack_power[index_stack_power] == 1;
            if (!power)
            {
                return;
            }

            result = time < 30000d && time > 10d;
            if (!result)
            {
                stack_power[index_stack_power - 1] = 1;
            }
        }
        /// <summary>
        /// Takes no operands and leaves Index and stack_power unchanged. It reads the top power
        /// slot and returns on either branch.
        /// </summary>
        void Fun_34_reset_Watch_dog_timer()
        {
            bool power;

            power = stack_power[index_stack_power] == 1;
            if (!power)
            {
                return;
            }
        }
        /// <summary>
        /// The first group is the timer operand. Its type byte is a control byte: the low 7 bits
        /// give the value type used with the timer address. The high bit is rewritten in the
        /// program buffer to record ORG, set when ORG is 1 and cleared otherwise. The preset time
        /// and scale operands follow.
        /// </summary>
        void Fun_40_Timer_on_delay()
        {
            int control, timer;
            int timeType, timeAddress;
            double time;
            int scaleType, scaleAddress;
            double scale;
            byte input, lastPower;
            bool power;

            control = vars_main.buf[Index + 1];
            if (ORG == 1)
            {
                vars_main.buf[Index + 1] |= 128;
            }
            else
            {
                vars_main.buf[Index + 1] &= 127;
            }

            timer = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;

            timeType = vars_main.buf[Index + 1];
            timeAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            time = get_value_double(timeType, timeAddress);

            scaleType = vars_main.buf[Index + 1];
            scaleAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            scale = get_value_double(scaleType, scaleAddress);

            // On entry, top-2 holds the enable power, top-1 the timer input and top the previous
            // top value, which is kept for the reset check below. The enable is moved to the top,
            // and top-1 is cleared for the done flag.
            input = stack_power[index_stack_power - 1];
            lastPower = stack_power[index_stack_power];
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];
            stack_power[index_stack_power - 1] = 0;

            power = stack_power[index_stack_power] == 1;
            // When enabled, the timer value is read back using the low 7 control bits and compared
            // with 2147483647 (int.MaxValue). At or above that value, top-1 becomes 1.
            if (power && 2147483647d <= get_value_double(control & 127, timer))
            {
                stack_power[index_stack_power - 1] = 1;
            }

            // The scale is clamped to 1..10000 and the clamped value is written back to its
            // operand: -5 becomes 1 and 20000 becomes 10000. A fraction such as 0.5 passes the
            // clamp and reaches the timer as 0 after truncation.
            if (scale <= 0d)
            {
                set_value_double(scaleType, scaleAddress, 1d);
                scale = 1d;
            }
            else if (scale >= 10000d)
            {
                set_value_double(scaleType, scaleAddress, 10000d);
                scale = 10000d;
            }

            // When ORG is 0, only a start stamp is stored in Reg_T_h. DateTime ticks are 100 ns,
            // so dividing by 1000 gives 100 µs units, which are then cast to int. Any other ORG
            // value runs on_delay_timer with the truncated scale and time, the input and the
            // enable power.
            if (ORG == 0)
            {
                DateTime now = DateTime.Now;
                vars_main.Reg_T_h[timer] = (int)(now.Ticks / 1000L);
            }
            else
            {
                on_delay_timer(timer, (int)scale, (int)time, input, stack_power[index_stack_power]);
            }

            // lastPower is what the top slot held on entry, before it was overwritten. When it was
            // 1, the timer value is zeroed after the update above.
            if (lastPower == 1)
            {
                set_value_double(control & 127, timer, 0d);
            }
        }
        /// <summary>
        /// Uses the same operand layout and control-byte handling as Fun_40. The stack is read as
        /// top-1 for the reset input and top-2 for the power; the power is copied to the top, and
        /// top-1 is left as it was.
        /// </summary>
        void Fun_41_Timer_off_delay()
        {
            int control, timer;
            int timeType, timeAddress;
            double time;
            int scaleType, scaleAddress;
            double scale;
            byte input;

            control = vars_main.buf[Index + 1];
            if (ORG == 1)
            {
                vars_main.buf[Index + 1] |= 128;
            }
            else
            {
                vars_main.buf[Index + 1] &= 127;
            }

            timer = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;

            timeType = vars_main.buf[Index + 1];
            timeAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            time = get_value_double(timeType, timeAddress);

            scaleType = vars_main.buf[Index + 1];
            scaleAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            scale = get_value_double(scaleType, scaleAddress);

            input = stack_power[index_stack_power - 1];
            stack_power[index_stack_power] = stack_power[index_stack_power - 2];

            if (scale <= 0d)
            {
                set_value_double(scaleType, scaleAddress, 1d);
                scale = 1d;
            }
            else if (scale >= 10000d)
            {
                set_value_double(scaleType, scaleAddress, 10000d);
                scale = 10000d;
            }

            // Unlike Fun_40, the stamp depends on the high bit of control as it stood before this
            // call rewrote it, which is the ORG state recorded by the previous execution of this
            // instruction. off_delay_timer then runs on every call, whatever ORG is.
            if ((control & 128) == 0)
            {
                DateTime now = DateTime.Now;
                vars_main.Reg_T_h[timer] = (int)(now.Ticks / 1000L);
            }

            off_delay_timer(timer, (int)scale, (int)time, stack_power[index_stack_power]);

            // A 1 in the input slot zeroes the timer value after off_delay_timer has run.
            if (input == 1)
            {
                set_value_double(control & 127, timer, 0d);
            }
        }
        /// <summary>
        /// After the control group come the on time, off time and scale operands, four groups in
        /// all. Power comes from top-3 and the reset input from top-2; this handler does not touch
        /// top-1.
        /// </summary>
        void Fun_42_Timer_on_off_delay()
        {
            int control, timer;
            int onType, onAddress;
            double onTime;
            int offType, offAddress;
            double offTime;
            int scaleType, scaleAddress;
            double scale;
            byte input;

            control = vars_main.buf[Index + 1];
            if (ORG == 1)
            {
                vars_main.buf[Index + 1] |= 128;
            }
            else
            {
                vars_main.buf[Index + 1] &= 127;
            }

            timer = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;

            onType = vars_main.buf[Index + 1];
            onAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            onTime = get_value_double(onType, onAddress);

            offType = vars_main.buf[Index + 1];
            offAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            offTime = get_value_double(offType, offAddress);

            scaleType = vars_main.buf[Index + 1];
            scaleAddress = vars_main.buf[Index + 2] << 8 | vars_main.buf[Index + 3];
            Index += 3;
            scale = get_value_double(scaleType, scaleAddress);

            input = stack_power[index_stack_power - 2];
            stack_power[index_stack_power] = stack_power[index_stack_power - 3];

            if (scale <= 0d)
            {
                set_value_double(scaleType, scaleAddress, 1d);
                scale = 1d;
            }
            else if (scale >= 10000d)
            {
                set_value_double(scaleType, scaleAddress, 10000d);
                scale = 10000d;
            }

            // The stamp and the timer call follow Fun_41: the stamp depends on the previously
            // recorded high bit. on_off_delay_timer runs on every call, with both times truncated
            // to int.
            if ((control & 128) == 0)
            {
                DateTime now = DateTime.Now;
                vars_main.Reg_T_h[timer] = (int)(now.Ticks / 1000L);
            }

            on_off_delay_timer(timer, (int)scale, (int)onTime, (int)offTime, stack_power[index_stack_power]);

            if (input == 1)
            {
                set_value_double(control & 127, timer, 0d);
            }
        }
    }
}
