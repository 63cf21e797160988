/*
 * Passes power only while the first operand exceeds the second: a top stack_power of 1 is cleared
 * when a_r <= a_s, and a top of 0 is left alone.
 */
using System;

namespace Privitia {
	partial class simulation : vars_main {
		private void Fun_122_comper_Great() {
			int r = buf[Index + 1];
			int m = buf[Index + 2] << 8 | buf[Index + 3];
			Index += 3;
			double a_r = get_value_double(r, m);

			int s = buf[Index + 1];
			int o = buf[Index + 2] << 8 | buf[Index + 3];
			Index += 3;
			double a_s = get_value_double(s, o);

			if (stack_power[index_stack_power] == 1) {

				if (a_r <= a_s) {
					stack_power[index_stack_power] = 0;
				}
			}
			return;
		}
	}
}
