/*
 * Reads two operands, each a selector byte and a big-endian 16-bit number resolved by
 * get_value_double, and clears a powered top of stack_power unless both values are exactly equal.
 */
using System;

namespace Privitia {
	partial class simulation : vars_main {
		private void Fun_120_comper_Equal() {
			int r = buf[Index + 1];
			int m = buf[Index + 2] << 8 | buf[Index + 3];
			Index += 3;
			double a_r = get_value_double(r, m);

			int s = buf[Index + 1];
			int o = buf[Index + 2] << 8 | buf[Index + 3];
			Index += 3;
			double a_s = get_value_double(s, o);

			bool conditional_1 = stack_power[index_stack_power] == 1;
			if (conditional_1) {
				if (a_s != a_r) {
					stack_power[index_stack_power] = 0;
				}
			}
			return;
		}
	}
}
