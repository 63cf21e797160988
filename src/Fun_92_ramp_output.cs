/*
 * Moves an output toward a target in time-based steps across calls. Six three-byte operands
 * (target, rise time, fall time, low bound, high bound, output) are followed by an 8-byte
 * little-endian millisecond timestamp that is read and rewritten. The high bit of buf[dest] marks
 * a ramp in progress; power comes from three slots below the stack top, which then flag bad
 * settings (-1), rising (-2) and falling (-3).
 */
using System;

namespace Privitia {
	partial class simulation : vars_main {
		private void Fun_92_ramp_output() {
			// Bit 7 is the ramp flag, so it is masked off before the operand is resolved.
			int r = buf[Index + 1] & 127;
			int dest = Index + 1;
			int m = buf[Index + 2] << 8 | buf[Index + 3];
			Index += 3;
			double a_r = get_value_double(r, m);

			int s = buf[Index + 1];
			int p = buf[Index + 2] << 8 | buf[Index + 3];
			Index += 3;
			double a_s = get_value_double(s, p);

			int t = buf[Index + 1];
			int k = buf[Index + 2] << 8 | buf[Index + 3];
			Index += 3;
			double a_t = get_value_double(t, k);

			int v = buf[Index + 1];
			int n = buf[Index + 2] << 8 | buf[Index + 3];
			Index += 3;
			double a_v = get_value_double(v, n);

			int q = buf[Index + 1];
			int l = buf[Index + 2] << 8 | buf[Index + 3];
			Index += 3;
			double a_q = get_value_double(q, l);

			int p_t = buf[Index + 1];
			int a_t1 = buf[Index + 2] << 8 | buf[Index + 3];
			Index += 3;
			double ypos = get_value_double(p_t, a_t1);

			stack_power[index_stack_power] = stack_power[index_stack_power - 3];
			stack_power[index_stack_power - 3] = 0;
			stack_power[index_stack_power - 2] = 0;
			stack_power[index_stack_power - 1] = 0;
			bool save_time = false;
			int count_to_pos = 0;

			if (stack_power[index_stack_power] == 1) {
				if ((a_v >= a_q) || (a_s < 0) || (a_t < 0)) {
					stack_power[index_stack_power - 1] = 1;
				}
				if ((a_r <= a_q) && (a_r >= a_v) && (a_v <= a_q)) {
					// A new ramp, or one already at the target, only restarts the clock.
					if (((buf[dest] & 128) == 0) || (ypos == a_r)) {
						//start ramp
						buf[dest] |= 128;
						save_time = true;
					} else {
						long last_time = buf[Index + 1];
						for (int i = 1; i < 8; i++) {
							last_time |= (long)buf[Index + 1 + i] << (8 * i);
						}
						DateTime now = DateTime.Now;
						double duration = now.Ticks / 10000L - last_time;
						double range = a_q - a_v;

						if (a_r > ypos) {
							//to desire point
							double xinc = 0;
							if (a_s != 0) xinc = range / a_s;
							// The rate is range per millisecond of rise time: with range 100, a_s
							// 1000 and 35 ms elapsed, xinc is 0.1 and index is 3.
							int index = (int)(xinc * duration);
							if ((index >= 1) || ((p_t == 8) && (xinc * duration > 0)) || (a_s == 0)) {
								if (p_t == 8) {
									ypos = duration * xinc + ypos;
								} else {
									ypos = index + ypos;
									// The leftover time carries over to the next call: 35 - 3/0.1
									// = 5 ms, which is later subtracted from the saved timestamp.
									if (xinc != 0) count_to_pos = (int)(duration - index / xinc);
								}
								if ((ypos > a_r) || (a_s == 0)) ypos = a_r;
								set_value_double(p_t, a_t1, ypos);
								save_time = true;
							}
							stack_power[index_stack_power - 2] = 1;
						} else if (a_r < ypos) {
							//to zero point
							double xinc = 0;
							if (a_t != 0) xinc = range / a_t;
							int index = (int)(xinc * duration);
							if ((index >= 1) || (a_t == 0)) {
								if (p_t == 8) {
									ypos -= xinc * duration;
								} else {
									if (xinc != 0) count_to_pos = (int)(duration - index / xinc);
									ypos -= index;
								}
								if ((ypos < a_r) || (a_t == 0)) ypos = a_r;
								set_value_double(p_t, a_t1, ypos);
								save_time = true;
							}
							stack_power[index_stack_power - 3] = 1;
						}
					}
				} else {
					save_time = true;
				}
			} else {
				buf[dest] &= 127;
				save_time = true;
			}

			if (save_time) {
				DateTime now = DateTime.Now;
				// count_to_pos backdates the stored time so that time spent on a partial step is
				// not lost.
				long y = now.Ticks / 10000L - count_to_pos;
				for (int i = 0; i < 8; i++) {
					buf[Index + 1 + i] =
						(byte)((y >> (i * 8)) & 255);
				}
			}
			if (ORG == 0) buf[dest] &= 127;
			// Skips the 8 timestamp bytes.
			Index += 8;
			return;
		}
	}
}
