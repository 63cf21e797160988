/*
 * Implements interpreter handlers for base-10 log, natural exponent, random integer, hyperbolic
 * sine, cosine and tangent, and linear interpolation. Each handler reads its operands from
 * vars_main.buf. Every operand is the three bytes after Index: one byte, passed as the first
 * argument to get_value_double or set_value_double, and a big-endian 16-bit value, passed as the
 * second. Index advances by 3 per operand, so it ends on the last byte consumed. Each handler
 * copies an enable value from stack_power into the slot at index_stack_power, clears the slot
 * below, and computes only when the copied value equals 1.
 */
using System;

namespace Privitia
{
	internal partial class simulation : vars_main
	{
		private void Fun_85_Log10()
		{
			int index = vars_main.buf[Index + 1];
			// Big-endian 16-bit value: the bytes 0x01 and 0x0A give 266.
			int index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double v = get_value_double(index, index2);
			int index_log = vars_main.buf[Index + 1];
			int index_c = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			// Carry the incoming enable value up one slot and clear the lower slot, so the lower
			// slot reads 0 unless the store below returns a positive result.
			stack_power[index_stack_power] = stack_power[index_stack_power - 1];
			stack_power[index_stack_power - 1] = 0;
			bool flag = (stack_power[index_stack_power] == 1);
			if (flag)
			{
				// Math.Log10 gives negative infinity for zero and NaN for a negative value, and
				// that result is what gets stored.
				bool flag2 = (set_value_double(index_log, index_c, Math.Log10(v)) > 0);
				if (flag2)
				{
					stack_power[index_stack_power - 1] = 1;
				}
			}
		}

		private void Fun_86_EXP()
		{
			int index = vars_main.buf[Index + 1];
			int index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double v = get_value_double(index, index2);
			int index_d = vars_main.buf[Index + 1];
			int index_c = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			stack_power[index_stack_power] = stack_power[index_stack_power - 1];
			stack_power[index_stack_power - 1] = 0;
			bool flag = (stack_power[index_stack_power] == 1);
			if (flag)
			{
				// Math.Exp overflows to positive infinity for arguments above roughly 709.
				bool flag2 = (set_value_double(index_d, index_c, Math.Exp(v)) > 0);
				if (flag2)
				{
					stack_power[index_stack_power - 1] = 1;
				}
			}
		}

		private void Fun_87_Random()
		{
			int index = vars_main.buf[Index + 1];
			int index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double num = get_value_double(index, index2);
			index = vars_main.buf[Index + 1];
			index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double num2 = get_value_double(index, index2);
			// The third operand is the destination, and its index and index2 stay in these
			// variables for the store below.
			index = vars_main.buf[Index + 1];
			index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			// Unlike the other handlers, this one takes the enable value from two slots below
			// index_stack_power, while the slot it clears is still the one directly below.
			stack_power[index_stack_power] = stack_power[index_stack_power - 2];
			stack_power[index_stack_power - 1] = 0;
			bool flag = (stack_power[index_stack_power] == 1);
			if (!flag)
			{
				return;
			}
			System.Random random = new System.Random();
			// Both bounds are truncated toward zero by the casts, so 3.9 and 7.2 become 3 and 7.
			bool flag2 = ((int)num > (int)num2);
			if (flag2)
			{
				// An inverted range sets the lower slot to 1 and leaves the destination unwritten.
				stack_power[index_stack_power - 1] = 1;
				return;
			}
			// Random.Next excludes the upper bound, so bounds 3 and 7 yield 3 to 6, and equal
			// bounds yield that bound.
			set_value_double(index, index2, random.Next((int)num, (int)num2));
		}

		private void Fun_88_Sinh()
		{
			int index = vars_main.buf[Index + 1];
			int index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double v = get_value_double(index, index2);
			int index_a = vars_main.buf[Index + 1];
			int index_b = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			stack_power[index_stack_power] = stack_power[index_stack_power - 1];
			stack_power[index_stack_power - 1] = 0;
			bool flag = (stack_power[index_stack_power] == 1);
			if (flag)
			{
				// The result of set_value_double is not checked here, so the lower slot stays 0
				// after this handler, as it also does in Cosh and Tanh.
				set_value_double(index_a, index_b, Math.Sinh(v));
			}
		}

		private void Fun_89_Cosh()
		{
			int index = vars_main.buf[Index + 1];
			int index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double v = get_value_double(index, index2);
			int index_a = vars_main.buf[Index + 1];
			int index_b = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			stack_power[index_stack_power] = stack_power[index_stack_power - 1];
			stack_power[index_stack_power - 1] = 0;
			bool flag = (stack_power[index_stack_power] == 1);
			if (flag)
			{
				set_value_double(index_a, index_b, Math.Cosh(v));
			}
		}

		private void Fun_90_Tanh()
		{
			int index = vars_main.buf[Index + 1];
			int index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double v = get_value_double(index, index2);
			int index_b = vars_main.buf[Index + 1];
			int index_a = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			stack_power[index_stack_power] = stack_power[index_stack_power - 1];
			stack_power[index_stack_power - 1] = 0;
			bool flag = (stack_power[index_stack_power] == 1);
			if (flag)
			{
				set_value_double(index_b, index_a, Math.Tanh(v));
			}
		}

		private void Fun_91_Linear()
		{
			int index = vars_main.buf[Index + 1];
			int index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double x = get_value_double(index, index2);
			index = vars_main.buf[Index + 1];
			index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double x1 = get_value_double(index, index2);
			index = vars_main.buf[Index + 1];
			index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double x2 = get_value_double(index, index2);
			index = vars_main.buf[Index + 1];
			index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double y1 = get_value_double(index, index2);
			index = vars_main.buf[Index + 1];
			index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			double y2 = get_value_double(index, index2);
			// The first five operands were read as x, x1, x2, y1 and y2, and this sixth one is the
			// destination.
			index = vars_main.buf[Index + 1];
			index2 = ((vars_main.buf[Index + 2] << 8) | vars_main.buf[Index + 3]);
			Index += 3;
			stack_power[index_stack_power] = stack_power[index_stack_power - 1];
			stack_power[index_stack_power - 1] = 0;
			bool flag = (stack_power[index_stack_power] == 1);
			if (!flag)
			{
				return;
			}
			// Straight-line interpolation through (x1,y1) and (x2,y2): with x=5, x1=0, x2=10, y1=0
			// and y2=100, the slope is 10 and the stored result is 50.
			double num2 = x2 - x1;
			double num4 = y2 - y1;
			double num3 = num4 / num2;
			double num = x - x1;
			bool flag2 = (set_value_double(index, index2, num3 * num + y1) > 0);
			if (flag2)
			{
				stack_power[index_stack_power - 1] = 1;
			}
		}
	}
}
