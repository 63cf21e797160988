/*
 * Static helpers for the editor's data: cleaning up address strings, copying Memory objects,
 * converting and resizing bitmaps, a byte encoding that decode_data reverses from coding_date's
 * output, placement checks on the row grid of the selected page, Gregorian and Jalali date
 * conversion, and one-line accessors over cell, row, page and undo-entry fields. The grid checks
 * read the selected page through proj_data.page_selected and the column window through the static
 * project_data.column_disp and project_data.end_ofFset_pos_element, so these must be set before
 * the checks are called. The helpers keep no state of their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Net.Sockets;
using System.Dynamic;
using System.ComponentModel.Design;
using System.IO.Ports;
using System.Net.WebSockets;
using Microsoft.Win32;
using System.IO;
using System.IO.Packaging;
using System.Net.NetworkInformation;
using SimpleWifi;

using System.Drawing;
using System.Windows.Forms;
using Forms = System.Windows.Forms;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using System.Web;

using System.Resources;

namespace Privitia
{
	public partial class fun_tools
	{
		public fun_tools()
		{

		}

		/// <summary>
		/// Strips leading zeros from the numeric part of a tag while keeping a one- or
		/// two-character non-numeric prefix: "007" gives "7", "I005" gives "I5" and "MW012" gives
		/// "MW12". An empty string is returned unchanged, and any string that fits none of the
		/// three shapes is also returned as given.
		/// </summary>
		public static string delete_number_zeros(string input_string)
		{
			if (input_string.Count() > 0)
			{
				String pin_value_temp = input_string.Substring(1, input_string.Count() - 1);
				String temp = input_string.ToString();
				String pin = temp.Substring(0, 1);
				double temp_num;
				double temp_num2;
				double temp_num3;
				double temp_num4;

				// The whole string is tried first, so "0012" becomes "12" rather than the first
				// character "0" followed by "12". Parsing goes through double, so any form
				// double.TryParse accepts is rewritten in double.ToString form.
				if (double.TryParse(temp, out temp_num))
				{
					return temp_num.ToString();
				}
				if (double.TryParse(pin_value_temp, out temp_num2))
				{
					return pin + temp_num2.ToString();
				}
				// Two-character prefix case: "IW0010" fails the first two tests, "IW" does not
				// parse and "0010" does, so the result is "IW10".
				if (temp.Count() > 2 && !double.TryParse(temp.Substring(0, 2), out temp_num3) && double.TryParse(temp.Substring(2, temp.Count() - 2), out temp_num4))
				{
					return temp.Substring(0, 2) + temp_num4.ToString();
				}
				return input_string;
			}
			return input_string;
		}



		/// <summary>
		/// Builds a new Memory and assigns the six fields one by one, so later reassigning a field
		/// on the copy leaves the input's field untouched.
		/// </summary>
		public static  Memory memory_clon(Memory input_mem)
		{
			Memory true_temp = new Memory();

			true_temp.minimum = input_mem.minimum;

			true_temp.maximum = input_mem.maximum;

			true_temp.valid = input_mem.valid;

			true_temp.Tag = input_mem.Tag;

			true_temp.memory_ = input_mem.memory_;

			true_temp.Sticker_memory = input_mem.Sticker_memory;
			return true_temp;

		}


		/// <summary>
		/// A width or height of zero or below falls back to the static cell size in project_data.
		/// DrawImage stretches the source to fill the new bitmap, so the aspect ratio is not kept,
		/// and the caller owns the returned bitmap.
		/// </summary>
		public static Bitmap ResizeBitmap(Bitmap bmp, int width, int height)
		{
			if (width <= 0)
			{
				width = project_data.width_cell;
			}
			if (height <= 0)
			{
				height = project_data.height_cell;
			}
			Bitmap result = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.DrawImage(bmp, 0, 0, width, height);
			}

			return result;
		}

		/// <summary>
		/// Converts a WPF BitmapImage to a GDI+ Bitmap by encoding it as BMP into a memory stream
		/// and loading that stream.
		/// </summary>
		public static Bitmap BitmapImage2Bitmap(BitmapImage bitmapImage)
		{
			Bitmap bitmap_temp;
			using (MemoryStream outStream = new MemoryStream())
			{
				BitmapEncoder enc = new BmpBitmapEncoder();
				enc.Frames.Add(BitmapFrame.Create(bitmapImage));
				enc.Save(outStream);
				bitmap_temp = new System.Drawing.Bitmap(outStream);

				// A GDI+ Bitmap loaded from a stream needs that stream to stay open, and this one
				// is disposed when the using block ends, so a second Bitmap is built from the
				// first to get one that no longer depends on the stream.
				return new System.Drawing.Bitmap(bitmap_temp);
			}

		}

		/// <summary>
		/// Output layout: a 101-byte header, then the data, with each byte shifted by a
		/// position-dependent amount and a random byte inserted after every five data bytes. The
		/// keys come from Random.Next(1, 50), so each is in 1 to 49 and division by a key never
		/// divides by zero.
		/// </summary>
		public static List<byte> coding_date(List<byte> data)
		{

			List<byte> byte_out = new List<byte>();
			Random random_cod = new Random();

			int ke_cod_global_1 = random_cod.Next(1, 50);
			int ke_cod_global_2 = random_cod.Next(1, 50);
			int ke_cod_global_3 = random_cod.Next(1, 50);
			int ke_cod_global_4 = random_cod.Next(1, 50);
			int ke_cod_global_5 = random_cod.Next(1, 50);

			// The header places the five keys at indexes 20, 40, 60, 80 and 100, with random bytes
			// in 0 to 254 around them. decode_data reads the keys from exactly these offsets, so
			// the counts in these loops must stay in step with it.
			for (int i = 0; i < 20; i++)
			{
				byte_out.Add((byte)(random_cod.Next(0, 255)));
			}
			byte_out.Add((byte)ke_cod_global_1);
			for (int i = 0; i < 19; i++)
			{
				byte_out.Add((byte)(random_cod.Next(0, 255)));
			}
			byte_out.Add((byte)ke_cod_global_2);
			for (int i = 0; i < 19; i++)
			{
				byte_out.Add((byte)(random_cod.Next(0, 255)));
			}
			byte_out.Add((byte)ke_cod_global_3);
			for (int i = 0; i < 19; i++)
			{
				byte_out.Add((byte)(random_cod.Next(0, 255)));
			}
			byte_out.Add((byte)ke_cod_global_4);
			for (int i = 0; i < 19; i++)
			{
				byte_out.Add((byte)(random_cod.Next(0, 255)));
			}
			byte_out.Add((byte)ke_cod_global_5);


			// tmp_1 cycles 1 to 6. Slots 1 to 5 encode data bytes at indexes 5k to 5k+4, and slots
			// 2 to 5 also add the plain byte 1 to 4 places back, which is always inside the same
			// group of five. The byte cast wraps the sum modulo 256: with key 10 at i = 25, 25 /
			// 10 = 2 and data 255 gives 257, stored as 1.
			int tmp_1 = 0;
			for (int i = 0; i < data.Count; i++)
			{
				byte tmp = 0;
				tmp_1++;

				if (tmp_1 > 6) tmp_1 = 1;

				if (tmp_1 == 1)
				{
					int ke_calc = (i / (ke_cod_global_1)) & 0xFF;

					tmp = (byte)(data[i] + ke_calc);
				}
				else if (tmp_1 == 2)
				{
					int ke_calc = (i / (ke_cod_global_2)) & 0xFF;

					tmp = (byte)(data[i] + (ke_calc) + (data[i - 1]));
				}
				else if (tmp_1 == 3)
				{
					int ke_calc = (i / (ke_cod_global_3)) & 0xFF;

					tmp = (byte)(data[i] + (ke_calc) + (data[i - 2]));
				}
				else if (tmp_1 == 4)
				{
					int ke_calc = (i / (ke_cod_global_4)) & 0xFF;

					tmp = (byte)(data[i] + (ke_calc) + (data[i - 3]));
				}
				else if (tmp_1 == 5)
				{
					int ke_calc = (i / (ke_cod_global_5)) & 0xFF;

					tmp = (byte)(data[i] + (ke_calc) + (data[i - 4]));
				}
				else if (tmp_1 == 6)
				{
					// Slot 6 emits filler and moves i back by one, so no data byte is consumed and
					// the next pass starts a new group at slot 1. Filler appears only when more
					// data follows, giving 101 + n + (n - 1) / 5 bytes for n > 0 and just the
					// header for empty input.
					tmp = (byte)(random_cod.Next(0, 255));
					i--;
				}
				byte_out.Add((byte)(tmp));
			}

			return byte_out;
		}
		/// <summary>
		/// Reverses coding_date, so the input must be its output. The key reads at indexes 20 to
		/// 100 throw on lists shorter than 101 bytes.
		/// </summary>
		public static List<byte> decode_data(List<byte> byte_out)
		{
			List<byte> decod_data = new List<byte>();

			decod_data.Clear();
			int ke_cod_global_1 = byte_out[20];
			int ke_cod_global_2 = byte_out[40];
			int ke_cod_global_3 = byte_out[60];
			int ke_cod_global_4 = byte_out[80];
			int ke_cod_global_5 = byte_out[100];
			int tmps_1 = 0;
			int tmps_2 = 0;
			// tmps_2 replays the slot cycle and tmps_1 counts filler bytes skipped so far, so i -
			// 101 - tmps_1 is the original data index. For example, data index 25 sits at output
			// index 131 after 5 fillers.
			for (int i = 101; i < byte_out.Count; i++)
			{
				byte tmp = 0;
				tmps_2++;
				if (tmps_2 > 6) tmps_2 = 1;
				if (tmps_2 == 1)
				{
					// When the stored byte is below the shift, the encoder wrapped past 255, so
					// 256 is taken off the shift before subtracting. With key 10, stored 1 at data
					// index 25 has shift 2 and gives 1 - (2 - 256) = 255.
					int ke_calc = ((i - 101 - tmps_1) / ke_cod_global_1) & 0xFF;
					if (byte_out[i] < ke_calc) ke_calc = ke_calc - 256;
					tmp = (byte)(byte_out[i] - ke_calc);
				}
				else if (tmps_2 == 2)
				{
					int ke_calc = ((i - 101 - tmps_1) / ke_cod_global_2) & 0xFF;
					if (byte_out[i] < ke_calc) ke_calc = ke_calc - 256;
					// Slots 2 to 5 also subtract the byte already decoded 1 to 4 places back. This
					// works because decod_data holds exactly the data bytes decoded so far, at
					// their original indexes.
					if (byte_out[i] < ke_calc - decod_data[i - 1 - 101 - tmps_1]) ke_calc = ke_calc - 256;
					tmp = (byte)(byte_out[i] - ke_calc - decod_data[i - 1 - 101 - tmps_1]);
				}
				else if (tmps_2 == 3)
				{
					int ke_calc = ((i - 101 - tmps_1) / ke_cod_global_3) & 0xFF;
					if (byte_out[i] < ke_calc) ke_calc = ke_calc - 256;
					if (byte_out[i] < ke_calc - decod_data[i - 2 - 101 - tmps_1]) ke_calc = ke_calc - 256;
					tmp = (byte)(byte_out[i] - ke_calc - decod_data[i - 2 - 101 - tmps_1]);
				}
				else if (tmps_2 == 4)
				{
					int ke_calc = ((i - 101 - tmps_1) / ke_cod_global_4) & 0xFF;
					if (byte_out[i] < ke_calc) ke_calc = ke_calc - 256;
					if (byte_out[i] < ke_calc - decod_data[i - 3 - 101 - tmps_1]) ke_calc = ke_calc - 256;
					tmp = (byte)(byte_out[i] - ke_calc - decod_data[i - 3 - 101 - tmps_1]);
				}
				else if (tmps_2 == 5)
				{
					int ke_calc = ((i - 101 - tmps_1) / ke_cod_global_5) & 0xFF;
					if (byte_out[i] < ke_calc) ke_calc = ke_calc - 256;
					if (byte_out[i] < ke_calc - decod_data[i - 4 - 101 - tmps_1]) ke_calc = ke_calc - 256;
					tmp = (byte)(byte_out[i] - ke_calc - decod_data[i - 4 - 101 - tmps_1]);
				}
				else if (tmps_2 == 6)
				{
					// The filler byte is skipped, and counting it keeps the data index right for
					// the bytes that follow.
					tmps_1++;
				}

				if (!(tmps_2 == 6)) decod_data.Add((byte)(tmp));
			}

			return decod_data;
		}

		/// <summary>
		/// Checks whether an element can go at the end of a row on the selected page and returns
		/// the first code that applies, in this order: 6 for a row past the end, 1 or 7 for
		/// vertical links, 2 for occupied target columns, 3 or 4 for the neighbouring columns, 5
		/// for a row whose first cell is type 4, and -1 when none applies. With column_disp 12 and
		/// end_ofFset_pos_element 3, the target columns are 9 to 11, the column before is 8 and the
		/// last column is 11.
		/// </summary>
		public static int function_3_add_lader_sit_chek(project_data proj_data, int row_selected, int row_cell, Cell cell_comper)
		{
			if (proj_data.pages_project[proj_data.page_selected].rows_page.Count <= row_selected)
			{
				return 6;
			}

			// The row above is clamped to 0, so for row 0 the same row is checked here and a
			// vertical link there returns 1, never 7.
			int row_above = row_selected - 1;
			if (row_above < 0) row_above = 0;
			for (int ii_column = project_data.column_disp - project_data.end_ofFset_pos_element; ii_column < project_data.column_disp; ii_column++)
			{
				if (proj_data.pages_project[proj_data.page_selected].rows_page[row_above].elements_row[ii_column].vert)
				{
					return 1;
				}
			}

			int row_ = row_selected;
			if (row_ < 0) row_ = 0;
			for (int ii_column = project_data.column_disp - project_data.end_ofFset_pos_element; ii_column < project_data.column_disp; ii_column++)
			{
				if (proj_data.pages_project[proj_data.page_selected].rows_page[row_].elements_row[ii_column].vert)
				{
					return 7;
				}
			}

			// Each column the new cell would span, counted from the window start, must have no
			// element number above zero and must not be marked as a parent.
			for (int ikk = 0; ikk < cell_comper.columnspan; ikk++)
			{
				int ii_column = project_data.column_disp - project_data.end_ofFset_pos_element + ikk;
				if (proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[ii_column].element_number > 0 | proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[ii_column].parent)
				{
					return 2;
				}
			}

			// A filled column just before the window gives 3 only when total_input is not greater
			// than row_cell.
			int column_before = project_data.column_disp - project_data.end_ofFset_pos_element - 1;
			if (proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_before].element_number > 0 && cell_comper.total_input <= row_cell)
			{
				return 3;
			}

			int column_last = project_data.column_disp - 1;
			if (proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[column_last].element_number > 0 && cell_comper.total_output <= row_cell)
			{
				return 4;
			}

			if (proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[0].Type_element == 4)
			{
				return 5;
			}
			return -1;
		}

		// an empty stretch of `count` cells in the rows that cell_comper covers (nothing but empty cells or lines)
		public static bool line_of_same_with_out_any_fun(project_data proj_data, int row_selected, int count, Cell cell_comper)
		{
			List<Row> rows = proj_data.pages_project[proj_data.page_selected].rows_page;
			// A rowspan of 0 or below still covers one row, and the stretch must lie wholly inside
			// the page's rows.
			int row_end = row_selected + Math.Max(cell_comper.rowspan, 1);
			if (row_selected < 0 || row_end > rows.Count || count <= 0)
			{
				return false;
			}
			int free_columns = 0;
			for (int column = 0; column < project_data.column_disp; column++)
			{
				bool column_free = true;
				for (int row = row_selected; row < row_end; row++)
				{
					Cell cell = rows[row].elements_row[column];
					// An element number of 1 still counts as free here; only numbers above 1,
					// parent cells and vertical links block a column.
					if (cell.element_number > 1 || cell.parent || cell.vert)
					{
						column_free = false;
					}
				}
				// The run resets on any blocked column. With count 3, free columns 0 and 1,
				// blocked column 2 and free columns 3 to 5, the result is true once column 5 is
				// reached.
				free_columns = column_free ? free_columns + 1 : 0;
				if (free_columns >= count)
				{
					return true;
				}
			}
			return false;
		}

		// fills the series/cpu or madul lists of the hardware window and selects the current one
		public static void sleat_combo(hardware_selection hs) => hs.creat_list_hardware();

		/// <summary>
		/// Passes the same four arguments to remove_repead_control_z and returns its result.
		/// </summary>
		public static bool remove_control_z(project_data proj_data, int row_project, int total, int mode_remove) => remove_repead_control_z(proj_data, row_project, total, mode_remove);

		// Gregorian -> Jalali (solar hijri): out_date = { year, month, day }
		public static void M2Sh(int[] out_date, int g_y, int g_m, int g_d)
		{
			// Cumulative days before each Gregorian month in a common year, indexed by g_m - 1, so
			// g_m must be 1 to 12.
			int[] g_d_m = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334 };
			int gy2 = g_m > 2 ? g_y + 1 : g_y;
			int days = 355666 + 365 * g_y + (gy2 + 3) / 4 - (gy2 + 99) / 100 + (gy2 + 399) / 400 + g_d + g_d_m[g_m - 1];
			// 12053 is the day count of a 33-year cycle: 33 * 365 + 8. Worked example: 2000-03-20
			// gives 1086231 days, 90 whole cycles put j_y at 1375 with 1461 days left, one
			// four-year block adds 4 for 1379 with 0 days left, and the result is 1379-01-01.
			int j_y = -1595 + 33 * (days / 12053);
			days %= 12053;
			j_y += 4 * (days / 1461);
			days %= 1461;
			// Inside a four-year block the first year has 366 days. Taking one day off before
			// dividing by 365 gives the year offset and day of year for the later years.
			if (days > 365)
			{
				j_y += (days - 1) / 365;
				days = (days - 1) % 365;
			}
			// The first six months have 31 days, which fill days 0 to 185, and the later months
			// have 30.
			int j_m = days < 186 ? 1 + days / 31 : 7 + (days - 186) / 30;
			int j_d = days < 186 ? 1 + days % 31 : 1 + (days - 186) % 30;
			out_date[0] = j_y;
			out_date[1] = j_m;
			out_date[2] = j_d;
		}

		// Jalali (solar hijri) -> Gregorian: out_date = { year, month, day }
		public static void Sh2M(int[] out_date, int j_y, int j_m, int j_d)
		{
			// Worked example: 1379-01-01 gives jy 2974 and 730564 days, five 400-year blocks of
			// 146097 days give year 2000 with 79 days left, and day 80 of a leap year falls as
			// 2000-03-20, the inverse of M2Sh.
			int jy = j_y + 1595;
			int days = -355668 + 365 * jy + jy / 33 * 8 + (jy % 33 + 3) / 4 + j_d + (j_m < 7 ? (j_m - 1) * 31 : (j_m - 7) * 30 + 186);
			int g_y = 400 * (days / 146097);
			days %= 146097;
			// Centuries after the first in a 400-year block lack the leap day, hence the 36524-day
			// divisor. The day adjustments here line the count up with the four-year blocks that
			// follow.
			if (days > 36524)
			{
				days--;
				g_y += 100 * (days / 36524);
				days %= 36524;
				if (days >= 365)
				{
					days++;
				}
			}
			g_y += 4 * (days / 1461);
			days %= 1461;
			if (days > 365)
			{
				g_y += (days - 1) / 365;
				days = (days - 1) % 365;
			}
			int g_d = days + 1;
			bool leap = (g_y % 4 == 0 && g_y % 100 != 0) || g_y % 400 == 0;
			int[] month_days = { 0, 31, leap ? 29 : 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
			int g_m = 1;
			// Counts days off month by month until the remainder fits, and the g_m <= 12 test
			// stops the walk at December.
			while (g_m <= 12 && g_d > month_days[g_m])
			{
				g_d -= month_days[g_m];
				g_m++;
			}
			out_date[0] = g_y;
			out_date[1] = g_m;
			out_date[2] = g_d;
		}

		/// <summary>
		/// One-line wrappers that read or write a single field of a cell, row, page, undo entry or
		/// shared program state, or forward to another helper, so callers can reach these members
		/// through a static method.
		/// </summary>
		internal static object BoxInt(int id) => ResourceStrings.ResourceStrings.GetString(id);
		internal static object GetMemoryTag(Memory mem) => mem.Tag;
		internal static int GetPageSelected(project_data proj_data) => proj_data.page_selected;
		internal static int GetPageListCount(List<Page> pages) => pages.Count;
		internal static int GetRowListCount(List<Row> rows) => rows.Count;
		internal static int GetStringListCount(List<string> list) => list.Count;
		internal static int GetStatusListCount(List<status_page> list) => list.Count;
		internal static int GetControlListCount(List<control_z_y> list) => list.Count;
		internal static void RemoveControlAt(List<control_z_y> list, int index) => list.RemoveAt(index);
		internal static void ClearControlList(List<control_z_y> list) => list.Clear();
		internal static bool CompareCells(Cell cell1, Cell cell2, bool and_vert_comper) => cell_comper(cell1, cell2, and_vert_comper);
		internal static bool CompareRows(Row row1, Row row2) => comper_row(row1, row2);
		internal static object CopyCell(Cell cell) => cell_clon(cell);
		internal static object CloneCell(Cell cell) => cell.DeepCopy();
		internal static bool GetCellVert(Cell cell) => cell.vert;
		internal static void SetCellVert(Cell cell, bool value) => cell.vert = value;
		internal static bool GetCellSelect(Cell cell) => cell.cell_select;
		internal static void SetCellSelect(Cell cell, bool value) => cell.cell_select = value;
		internal static void SetCellVertSelect(Cell cell, bool value) => cell.vert_select = value;
		internal static int GetCellParentRow(Cell cell) => cell.cell_parent_row;
		internal static void SetCellParentRow(Cell cell, int value) => cell.cell_parent_row = value;
		internal static bool GetCellParent(Cell cell) => cell.parent;
		internal static void SetCellParent(Cell cell, bool value) => cell.parent = value;
		internal static int GetCellFreeMemory(Cell cell) => cell.free_memory;
		internal static void SetCellFreeMemory(Cell cell, int value) => cell.free_memory = value;
		internal static object GetCellStickerElement(Cell cell) => cell.Sticker_element;
		/// <summary>
		/// The value is cast to string, so a non-string object throws InvalidCastException, while
		/// null is stored as null.
		/// </summary>
		internal static void SetCellStickerElement(Cell cell, object value) => cell.Sticker_element = (string)value;
		internal static int GetRowNetwork(Row row) => row.networknumber;
		internal static int GetRowNetworkNumber(Row row) => row.row_networknumber;
		internal static int GetRowTotalNetworkNumber(Row row) => row.total_row_networknumber;
		internal static void SetRowTotalNetworkNumber(Row row, int value) => row.total_row_networknumber = value;
		internal static void SetRowOnlineEdit(Row row, bool value) => row.online_edite = value;
		internal static void SetRowSelectNetwork(Row row, bool value) => row.select_network = value;
		internal static double GetPageScrollVertical(Page page) => page.scrolbar_state_v;
		internal static double GetPageScrollHorizontal(Page page) => page.scrolbar_state_h;
		internal static void SetPageScrollHorizontal(Page page, double value) => page.scrolbar_state_h = value;
		internal static int GetControlStart(control_z_y control_z) => control_z.start;
		internal static void SetControlStart(control_z_y control_z, int value) => control_z.start = value;
		internal static int GetControlTotalZ(control_z_y control_z) => control_z.total_z;
		internal static void SetControlTotalZ(control_z_y control_z, int value) => control_z.total_z = value;
		internal static int GetControlAddZ(control_z_y control_z) => control_z.add_control_y_z;
		internal static void SetControlAddZ(control_z_y control_z, int value) => control_z.add_control_y_z = value;
		internal static int GetControlRemoveZ(control_z_y control_z) => control_z.remove_control_y_z;
		internal static void SetControlRemoveZ(control_z_y control_z, int value) => control_z.remove_control_y_z = value;
		internal static double GetControlVerticalScrollbar(control_z_y control_z) => control_z.vertical_scrolbar;
		internal static void SetControlVerticalScrollbar(control_z_y control_z, double value) => control_z.vertical_scrolbar = value;
		internal static double GetControlHorizontalScrollbar(control_z_y control_z) => control_z.horsental_scrolbar;
		internal static void SetControlHorizontalScrollbar(control_z_y control_z, double value) => control_z.horsental_scrolbar = value;
		internal static bool IsOnlineRun() => data_shared_program.online_run;
		internal static bool IsSimulationEnabled() => data_shared_program.simolation_enabel;
	}








}
