/*
 * Reads the value named by a memory reference string and returns it as text. The reference comes
 * from memory_input, or from its tag when GetTag returns one, and must pass IsValidRange. It is
 * then read as a numeric literal, as a base-16 or base-2 number after a matching prefix, or as a
 * prefix plus an integer address that selects a slot in one of the vars_main arrays. Some prefixes
 * pack sixteen consecutive entries into one signed 16-bit value. reg_mb chooses between paired
 * arrays and decides whether mode_output formats the result or it is returned with plain ToString.
 */
using System;
using System.Text;


namespace Privitia
{
    public partial class Memory_alluction
    {

        /// <summary>
        /// mode_output selects the rendering: 0 decimal, 1 padded hex, 2 padded binary, 3
        /// characters built from the bytes, 4 ASCII decoding of the bytes; any other value returns
        /// the same string as an invalid reference.
        /// </summary>
        static public string Get_value(Memory memory_input,string reg_mb,int mode_output)
        {       
                // Stays 0 when an address is out of range or a prefix matches no branch, so those
                // cases come back as zero rather than as an error.
                double GG = 0;

                string all_memory;

                all_memory=memory_input.memory_;

                // A non-null tag replaces memory_ as the reference, so a tag set on the Memory
                // object takes priority over its stored text.
                if (GetTag(memory_input) != null)
                {

                all_memory = (string)GetTag(memory_input);

                }

                bool status_value;
                
                status_value= all_memory.Length > 0;

                // Returns before any Substring call, so the Substring(1) below never runs on an
                // empty reference.
                if (!status_value || !IsValidRange(memory_input, all_memory))
                {
                	return (string)ResolveString(8576);
                }

                string address_text = all_memory.Substring(1);

                string upper_memory = all_memory.ToUpper();

                string prefix = upper_memory.Substring(0, 1);

                int address = 0;

                int parsed;

                // The prefix is one character unless the second character is not a digit. For
                // example, "AB12" gives prefix "AB" with address text "12", while "A12" gives
                // prefix "A" with address text "12".
                bool two_char_prefix = all_memory.Length > 2 && !int.TryParse(upper_memory.Substring(1, 1), out parsed);

                if (two_char_prefix)
                {

                address_text = all_memory.Substring(2);

                prefix = upper_memory.Substring(0, 2);

                }

                double literal_value;

                // The whole reference is tried as a number first, so text that parses as a double
                // never reaches the prefix checks.
                if (double.TryParse(all_memory, out literal_value))
                {

                GG = literal_value;

                }
                else if (prefix == (string)ResolveString(6380))
                {

                // Convert.ToInt32 throws a FormatException if the text after the prefix is not
                // valid base-16 digits; the base-2 branch below behaves the same way.
                GG = Convert.ToInt32(address_text, 16);

                }
                else if (prefix == (string)ResolveString(6388))
                {

                GG = Convert.ToInt32(address_text, 2);

                }
                else if (int.TryParse(address_text, out parsed))
                {

                // Reached only when the text after the prefix is an integer; otherwise GG stays 0.
                address = parsed;

                string register_type = prefix;

                if (register_type != null)
                {

                	if (register_type == (string)ResolveString(782))
                	{

                	ushort bits = 0;

                	// Entry address+bit supplies bit number bit. For example, if only the entry at
                	// address+3 has its low bit set, bits becomes 0x0008 and GG is 8.
                	if (vars_main.MB_M.Length > address + 16)
                	{

                		for (int bit = 0; bit < 16; bit++)
                		{

                			if ((vars_main.MB_M[address + bit] & 1) == 1)
                			{
                				bits |= (ushort)(1 << bit);
                			}

                		}

                	}

                	// The cast to short makes bit 15 the sign bit, so 0x8000 gives -32768 rather
                	// than 32768.
                	GG = (short)bits;

                	}
                	else if (register_type == (string)ResolveString(790))
                	{

                	ushort bits = 0;

                	if (vars_main.MB_S.Length > address + 16)
                	{

                		for (int bit = 0; bit < 16; bit++)
                		{

                			if ((vars_main.MB_S[address + bit] & 1) == 1)
                			{
                				bits |= (ushort)(1 << bit);
                			}

                		}

                	}

                	GG = (short)bits;

                	}
                	else if (register_type == (string)ResolveString(766))
                	{

                	ushort bits = 0;

                	if (vars_main.MB_X.Length > address + 16)
                	{

                		for (int bit = 0; bit < 16; bit++)
                		{

                			// Unlike the two packing branches above, an entry counts as set here
                			// when either bit 0 or bit 1 is on.
                			bool bit_on = (vars_main.MB_X[address + bit] & 1) == 1 || (vars_main.MB_X[address + bit] & 2) == 2;

                			if (bit_on)
                			{
                				bits |= (ushort)(1 << bit);
                			}

                		}

                	}

                	GG = (short)bits;

                	}
                	else if (register_type == (string)ResolveString(774))
                	{

                	ushort bits = 0;

                	if (vars_main.MB_Y.Length > address + 16)
                	{

                		for (int bit = 0; bit < 16; bit++)
                		{

                			bool bit_on = (vars_main.MB_Y[address + bit] & 1) == 1 || (vars_main.MB_Y[address + bit] & 2) == 2;

                			if (bit_on)
                			{
                				bits |= (ushort)(1 << bit);
                			}

                		}

                	}

                	GG = (short)bits;

                	}
                	else if (register_type == (string)ResolveString(742))
                	{

                	// This prefix reads from MB_C or Reg_C depending on reg_mb; any other reg_mb
                	// value leaves GG at 0.
                	if (reg_mb == (string)ResolveString(50610))
                	{

                		if (vars_main.MB_C.Length > address)
                		{
                			GG = vars_main.MB_C[address];
                		}

                	}
                	else if (reg_mb == (string)ResolveString(9632))
                	{

                		if (vars_main.Reg_C.Length > address)
                		{
                			GG = vars_main.Reg_C[address];
                		}

                	}

                	}
                	else if (register_type == (string)ResolveString(736))
                	{

                	if (reg_mb == (string)ResolveString(50610))
                	{

                		if (vars_main.MB_T.Length > address)
                		{
                			GG = vars_main.MB_T[address];
                		}

                	}
                	else if (reg_mb == (string)ResolveString(9632))
                	{

                		if (vars_main.Reg_T.Length > address)
                		{
                			GG = vars_main.Reg_T[address];
                		}

                	}

                	}
                	else if (register_type == (string)ResolveString(754))
                	{

                	if (vars_main.Reg_D.Length > address)
                	{
                		GG = vars_main.Reg_D[address];
                	}

                	}
                	else if (register_type == (string)ResolveString(760))
                	{

                	if (vars_main.Reg_F.Length > address)
                	{
                		GG = Convert.ToDouble(vars_main.Reg_F[address]);
                	}

                	}
                	else if (register_type == (string)ResolveString(748))
                	{

                	if (vars_main.Reg_W.Length > address)
                	{
                		GG = vars_main.Reg_W[address];
                	}

                	}
                	else if (register_type == (string)ResolveString(724))
                	{

                	if (vars_main.MB_M.Length > address)
                	{
                		GG = vars_main.MB_M[address];
                	}

                	// Overwriting reg_mb forces the plain ToString return below, so mode_output
                	// has no effect for these single-slot reads.
                	reg_mb = (string)ResolveString(50610);

                	}
                	else if (register_type == (string)ResolveString(730))
                	{

                	if (vars_main.MB_S.Length > address)
                	{
                		GG = vars_main.MB_S[address];
                	}

                	reg_mb = (string)ResolveString(50610);

                	}
                	else if (register_type == (string)ResolveString(718))
                	{

                	if (vars_main.MB_Y.Length > address)
                	{
                		GG = vars_main.MB_Y[address];
                	}

                	reg_mb = (string)ResolveString(50610);

                	}
                	else if (register_type == (string)ResolveString(712))
                	{

                	if (vars_main.MB_X.Length > address)
                	{
                		GG = vars_main.MB_X[address];
                	}

                	reg_mb = (string)ResolveString(50610);

                	}

                }

                }

                // Only the reg_mb value resolved from 9632 goes on to the mode-specific
                // formatting.
                if (reg_mb != (string)ResolveString(9632))
                {
                	return GG.ToString();
                }

                // Only the first character is compared, so a two-character prefix is judged by its
                // leading letter.
                string register_letter = prefix.Substring(0, 1);

                // Decides the width of the output: 16-bit (4 hex digits, 16 binary digits, 2
                // bytes) when true, otherwise 32-bit.
                bool word_register = register_letter == (string)ResolveString(748);

                int raw_value;

                switch (mode_output)
                {

                	case 0:

                	// Matches the same string as the branch that read Reg_F, and formats with the
                	// format string resolved from 50618.
                	if (register_letter == (string)ResolveString(760))
                	{
                		return GG.ToString((string)ResolveString(50618));
                	}

                	return GG.ToString();

                	case 1:

                	string hex_text;

                	if (word_register)
                	{

                		// The cast to short wraps values outside the 16-bit range, and a negative
                		// short converts to its four-digit two's-complement form.
                		hex_text = Convert.ToString((short)GG, 16);

                		// Prepends the padding string once per missing digit. For example, GG = 26
                		// gives "1a", which gets two prefixes to reach length 4 before ToUpper.
                		for (int count = hex_text.Length; count < 4; count++)
                		{
                			hex_text = (string)ResolveString(1662) + hex_text;
                		}

                	}
                	else
                	{

                		// A negative int converts to eight two's-complement digits, so the padding
                		// loop adds nothing in that case.
                		hex_text = Convert.ToString((int)GG, 16);

                		for (int count = hex_text.Length; count < 8; count++)
                		{
                			hex_text = (string)ResolveString(1662) + hex_text;
                		}

                	}

                	return (string)ResolveString(6380) + hex_text.ToUpper();

                	case 2:

                	string bin_text;

                	if (word_register)
                	{

                		// The same wrapping as the hex case applies, so a negative value yields 16
                		// two's-complement digits with no padding.
                		bin_text = Convert.ToString((short)GG, 2);

                		for (int count = bin_text.Length; count < 16; count++)
                		{
                			bin_text = (string)ResolveString(1662) + bin_text;
                		}

                	}
                	else
                	{

                		bin_text = Convert.ToString((int)GG, 2);

                		for (int count = bin_text.Length; count < 32; count++)
                		{
                			bin_text = (string)ResolveString(1662) + bin_text;
                		}

                	}

                	return (string)ResolveString(6732) + bin_text;

                	case 3:

                	raw_value = (int)GG;

                	// The lowest byte comes first. For example, 0x4142 yields the character with
                	// code 0x42 followed by the one with code 0x41.
                	string char_text = ((char)(raw_value & 255)).ToString();

                	char_text = char_text + ((char)(raw_value >> 8 & 255)).ToString();

                	if (!word_register)
                	{

                		char_text = char_text + ((char)(raw_value >> 16 & 255)).ToString();

                		char_text = char_text + ((char)(raw_value >> 24 & 255)).ToString();

                	}

                	return char_text;

                	case 4:

                	raw_value = (int)GG;

                	byte[] value_bytes = new byte[4];

                	// Uses the same little-endian byte order as mode 3.
                	value_bytes[0] = (byte)(raw_value & 255);

                	value_bytes[1] = (byte)(raw_value >> 8 & 255);

                	if (word_register)
                	{
                		// Encoding.ASCII replaces bytes above 127 with a substitute character
                		// instead of keeping them.
                		return Encoding.ASCII.GetString(value_bytes, 0, 2);
                	}

                	value_bytes[2] = (byte)(raw_value >> 16 & 255);

                	value_bytes[3] = (byte)(raw_value >> 24 & 255);

                	return Encoding.ASCII.GetString(value_bytes, 0, 4);

                	default:

                	// An unknown mode returns the same string as the invalid-reference exit at the
                	// top.
                	return (string)ResolveString(8576);

                }
					
		}
	}
}
