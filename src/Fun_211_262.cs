namespace Privitia
{
    partial class simulation : vars_main
    {
        //---------------Step
        // 210 keeps 4 bytes after its step register: the current step and the previous step
        // (each the Index of that step's function), cleared on stop.
        // 211: step operand, next step address (2 bytes), address of the 210 (2 bytes), as lahay writes them.
        // The step whose number the 210 register holds runs and sets its step bit; a step left clears its own bit;
        // any other step jumps to the next step (or to the end of steps).
        private void Fun_211_Step()
        {
            // This is the Index of this step's own function code, kept before the operands are
            // skipped. It is what the 210 records as the current step.
            int step_index = Index;
            int step_type = buf[Index + 1];
            int step_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            // For bit areas (type below 6) the step number is the address itself, so type 2 with
            // address 0x0005 is step 5. Other types read the operand's value.
            double step = step_type < 6 ? step_address : get_value_double(step_type, step_address);
            // Both trailing operands are bare 2-byte addresses with no type byte, which is why
            // Index advances by 4.
            int next_step = buf[Index + 1] << 8 | buf[Index + 2];
            int select = buf[Index + 3] << 8 | buf[Index + 4];
            Index += 4;

            // A step can be active only on a running scan (ORG 1). On a stop scan every step takes
            // the branch below.
            bool active = ORG == 1 && get_operand(select) == step;
            if (!active)
            {
                // a step just left (its bit still set), and every step on a stop scan, runs its body unpowered
                // (its outputs go off) and clears its bit
                if (ORG == 1 && get_bit_state(step_type, step_address) == 0)
                {
                    // An inactive step whose bit is already clear skips its body by jumping to the
                    // next step.
                    Index = next_step;
                }
                else if (step_type < 6)
                {
                    set_bit_state(step_type, step_address, 0);
                    // Power is dropped here so that the nested run below drives the body's outputs
                    // off.
                    stack_power[index_stack_power] = 0;
                    if (ORG == 1)
                    {
                        // the left step's whole body, up to the next step, as a stop scan runs it
                        ORG = 0;
                        // ORG is held at 0 only for this nested run and set back afterward. Index
                        // then jumps to next_step so the outer run does not execute the body a
                        // second time.
                        run(buf, Index + 1, next_step + 1, index_stack_power, index_stack_TR);
                        ORG = 1;
                        Index = next_step;
                    }
                }
                return;
            }

            // The current step is kept at select+4..+5 and the previous at +6..+7, big-endian. The
            // previous is copied only on a change, so it holds the step before the last
            // transition. Moving from the step at Index 120 to the one at 200 leaves 200 current
            // and 120 previous.
            int current = buf[select + 4] << 8 | buf[select + 5];
            if (current != step_index)
            {
                buf[select + 6] = buf[select + 4];
                buf[select + 7] = buf[select + 5];
                buf[select + 4] = (byte)(step_index >> 8);
                buf[select + 5] = (byte)(step_index & 0xff);
            }
            if (step_type < 6)
            {
                set_bit_state(step_type, step_address, 1);
            }
        }

        // 212: register that gets the previous step, value to compare, address of the 210's step bytes (2 bytes)
        private void Fun_212_get_and_comper_Previous_step()
        {
            int get_type = buf[Index + 1];
            int get_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            int comper_type = buf[Index + 1];
            int comper_address = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double comper = get_value_double(comper_type, comper_address);
            int steps = buf[Index + 1] << 8 | buf[Index + 2];
            Index += 2;

            // steps points at the 210's step bytes, so +2..+3 is the previous step that 211 writes
            // at select+6..+7.
            int previous = buf[steps + 2] << 8 | buf[steps + 3];
            // A value of 0 means there is no previous step, as after a stop. Power drops and the
            // register is left as it is.
            if (previous == 0)
            {
                stack_power[index_stack_power] = 0;
                return;
            }
            if (stack_power[index_stack_power] == 1)
            {
                double previous_step = get_step_number(previous);
                set_value_double(get_type, get_address, previous_step);
                // Power stays on only when the previous step's number equals the compared value.
                if (previous_step != comper)
                {
                    stack_power[index_stack_power] = 0;
                }
            }
        }

        // 213: the steps end here (the last step jumps to it); nothing to read
        private void Fun_213_end_Steps()
        {
        }

        // 214: address of the For (2 bytes, set by lahay); leaves the loop as the For does when it ends
        private void Fun_214_break()
        {
            int for_index = buf[Index + 1] << 8 | buf[Index + 2];
            Index += 2;
            if (stack_power[index_stack_power] == 1)
            {
                // The For's function code decides where its loop bytes sit. Codes 16 to 20 shift
                // them 2 bytes later, and codes 25 to 28 one byte earlier.
                int kind = buf[for_index];
                int offset = 0;
                if (kind >= 16 && kind <= 20)
                    offset = 2;
                else if (kind >= 25 && kind <= 28)
                    offset = -1;
                buf[for_index + offset + 3] = 0;
                buf[for_index + offset + 4] = 0;
                // The scan resumes 4 bytes past the address stored in the For at offset+5..+6.
                Index = (buf[for_index + offset + 5] << 8 | buf[for_index + offset + 6]) + 4;
            }
        }

        // 219: text operand only, as Fun_200_Label
        private void Fun_219_Network_comment()
        {
            // Byte 1 is not read. The length in bytes 2-3 counts only the text, so a length of 10
            // moves Index by 13.
            int lel = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3 + lel;
        }

        //-------------------------PELMERIX-ART
        // in simulation there is no port or bus: the operands are read, enable goes through, the other output stays 0
        // 220: port, table count (2 bytes), table rows of 5 columns x 5 bytes
        private void Fun_220_Modbus_Master()
        {
            port_function(1);
            // The stored value is divided by 5 to get the rows, each 25 bytes long. A value of 10
            // gives 2 rows and moves Index by 52.
            int table_count = (buf[Index + 1] << 8 | buf[Index + 2]) / 5;
            Index += 2 + table_count * 25;
        }

        // 221: same operands and table as 220
        private void Fun_221_Pelmerix_bus_master()
        {
            Fun_220_Modbus_Master();
        }

        // 222: port, buffer register, length
        private void Fun_222_Send_buffer()
        {
            port_function(3);
        }

        // 223: port, buffer register, length
        private void Fun_223_Recive_buffer()
        {
            port_function(3);
        }

        // 224: port, register
        private void Fun_224_Read_port_confiq()
        {
            port_function(2);
        }

        // 225: port, register
        private void Fun_225_Wite_port_confiq()
        {
            port_function(2);
        }

        //-------------------Tempreture
        // 261: set point, temperature, output (0-1000), kp, ki, kd, then 8 bytes (last temperature, integral):
        // Fun_260_PID with span and output maximum 1000, where its scaling leaves the values as they are
        private void Fun_261_PID_tempature()
        {
            int SP_m, SP_res, PV_m, PV_res, out_m, out_res, kp_m, kp_res, ki_m, ki_res, kd_m, kd_res;
            double target, variable, kp, ki, kd;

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

            pid_scan(target, variable, out_m, out_res, kp, ki, kd, 1000, 1000);
        }

        // 262: set point, temperature, hysteresis, output; on below set point - hysteresis, off at set point
        private void Fun_262_ON_OFF_tempature()
        {
            int SP_m = buf[Index + 1];
            int SP_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double target = get_value_double(SP_m, SP_res);
            int PV_m = buf[Index + 1];
            int PV_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double variable = get_value_double(PV_m, PV_res);
            int hys_m = buf[Index + 1];
            int hys_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;
            double hysteresis = get_value_double(hys_m, hys_res);
            int out_m = buf[Index + 1];
            int out_res = buf[Index + 2] << 8 | buf[Index + 3];
            Index += 3;

            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;

            // A state of -1 leaves the output as it is. With set point 50 and hysteresis 5, the
            // output turns on below 45, turns off at 50 and above, and keeps its state from 45 up
            // to 50.
            int state = -1;
            if (stack_power[index_stack_power] == 0)
            {
                state = 0;
            }
            else if (hysteresis < 0)
            {
                // A negative hysteresis raises the error output and leaves the output unchanged.
                stack_power[index_stack_power - 1] = 1;
            }
            else if (variable < target - hysteresis)
            {
                state = 1;
            }
            else if (variable >= target)
            {
                state = 0;
            }

            if (state >= 0)
            {
                // Bit areas (type below 6) get a bit. Other areas get the number 0 or 1.
                if (out_m < 6)
                    set_bit_state(out_m, out_res, (byte)state);
                else
                    set_value_double(out_m, out_res, state);
            }
        }

        // reads the operands of a port function; no port in simulation
        private void port_function(int operands)
        {
            for (int i = 0; i < operands; i++)
            {
                int area = buf[Index + 1];
                int address = buf[Index + 2] << 8 | buf[Index + 3];
                Index += 3;
                get_value_double(area, address);
            }
            // The slot below the top is cleared and never raised here, so the second output of
            // every port function reads 0.
            stack_power[index_stack_power] = stack_power[index_stack_power - 1];
            stack_power[index_stack_power - 1] = 0;
        }

        // operand of the function whose Index was at, read as that function reads it
        private double get_operand(int at)
        {
            // Index is moved past that function's operand while reading and restored afterward, so
            // the caller's position does not change.
            int keep = Index;
            Index = at + 3;
            double value = get_value_double(buf[at + 1], buf[at + 2] << 8 | buf[at + 3]);
            Index = keep;
            return value;
        }

        // number of the step whose Index was at: the address of a step bit, else the operand's value
        private double get_step_number(int at)
        {
            // This follows the same rule as Fun_211: a bit-area step's number is its address.
            if (buf[at + 1] < 6)
                return buf[at + 2] << 8 | buf[at + 3];
            return get_operand(at);
        }
    }
}
