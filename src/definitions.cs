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

				if (double.TryParse(temp, out temp_num))
				{
					return temp_num.ToString();
				}
				if (double.TryParse(pin_value_temp, out temp_num2))
				{
					return pin + temp_num2.ToString();
				}
				if (temp.Count() > 2 && !double.TryParse(temp.Substring(0, 2), out temp_num3) && double.TryParse(temp.Substring(2, temp.Count() - 2), out temp_num4))
				{
					return temp.Substring(0, 2) + temp_num4.ToString();
				}
				return input_string;
			}
			return input_string;
		}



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

		public static Bitmap BitmapImage2Bitmap(BitmapImage bitmapImage)
		{
			Bitmap bitmap_temp;
			using (MemoryStream outStream = new MemoryStream())
			{
				BitmapEncoder enc = new BmpBitmapEncoder();
				enc.Frames.Add(BitmapFrame.Create(bitmapImage));
				enc.Save(outStream);
				bitmap_temp = new System.Drawing.Bitmap(outStream);

				return new System.Drawing.Bitmap(bitmap_temp);
			}

		}

		public static List<byte> coding_date(List<byte> data)
		{

			List<byte> byte_out = new List<byte>();
			Random random_cod = new Random();

			int ke_cod_global_1 = random_cod.Next(1, 50);
			int ke_cod_global_2 = random_cod.Next(1, 50);
			int ke_cod_global_3 = random_cod.Next(1, 50);
			int ke_cod_global_4 = random_cod.Next(1, 50);
			int ke_cod_global_5 = random_cod.Next(1, 50);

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
					tmp = (byte)(random_cod.Next(0, 255));
					i--;
				}
				byte_out.Add((byte)(tmp));
			}

			return byte_out;
		}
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
			for (int i = 101; i < byte_out.Count; i++)
			{
				byte tmp = 0;
				tmps_2++;
				if (tmps_2 > 6) tmps_2 = 1;
				if (tmps_2 == 1)
				{
					int ke_calc = ((i - 101 - tmps_1) / ke_cod_global_1) & 0xFF;
					if (byte_out[i] < ke_calc) ke_calc = ke_calc - 256;
					tmp = (byte)(byte_out[i] - ke_calc);
				}
				else if (tmps_2 == 2)
				{
					int ke_calc = ((i - 101 - tmps_1) / ke_cod_global_2) & 0xFF;
					if (byte_out[i] < ke_calc) ke_calc = ke_calc - 256;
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
					tmps_1++;
				}

				if (!(tmps_2 == 6)) decod_data.Add((byte)(tmp));
			}

			return decod_data;
		}

		public static int function_3_add_lader_sit_chek(project_data proj_data, int row_selected, int row_cell, Cell cell_comper)
		{
			if (proj_data.pages_project[proj_data.page_selected].rows_page.Count <= row_selected)
			{
				return 6;
			}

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

			for (int ikk = 0; ikk < cell_comper.columnspan; ikk++)
			{
				int ii_column = project_data.column_disp - project_data.end_ofFset_pos_element + ikk;
				if (proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[ii_column].element_number > 0 | proj_data.pages_project[proj_data.page_selected].rows_page[row_selected].elements_row[ii_column].parent)
				{
					return 2;
				}
			}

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



	}








}
