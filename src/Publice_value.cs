/*
 * Holds shared static lists and byte codes for compiled output. The static lists in the three
 * publice_ classes are program-wide state, so whatever fills them adds to what earlier calls left
 * behind. row_column_number_compil records one page position with its message, byte index and
 * memory text. fb_select and fun_select define byte codes with matching name arrays.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using OfficeOpenXml;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;


using System.Net.WebSockets;

namespace Privitia
{
    public class publice_massage_variable
    {
        public static List<string> chap_function = new List<string>();
        public static List<row_column_number_compil> chap_fanction_postion = new List<row_column_number_compil>();

    }
    public class publice_cpu_confiq_variable
    {
        public static List<string> chap_function = new List<string>();
    }

    public class publice_maduls_confiq_variable
    {
        public static List<string> chap_function = new List<string>();
        public static List<int> madul_number = new List<int>();
    }

   public class row_column_number_compil
    {
       public int row_select { get; set; }
        public int column_select { get; set; }
        public int page_select { get; set; }
        public string message { get; set; }
        public int compile_byte_index { get; set; }
        public int master_number { get; set; }
        public string memory { get; set; }

        /// <summary>
        /// MemberwiseClone copies every property; the string fields are immutable, so the copy can
        /// be changed without affecting the original.
        /// </summary>
        public row_column_number_compil DeepCopy()
        {
            row_column_number_compil CloneOfNamedObj = (row_column_number_compil)this.MemberwiseClone();
            return CloneOfNamedObj;
        }
    }

    [Serializable]
    public class fb_select{
        /// <summary>
        /// Codes step by 0x20 and use only the top three bits, so value &gt;&gt; 5 runs 0 to 7 and
        /// lines up with fb_number, e.g. And 0x40 &gt;&gt; 5 = 2 gives "And".
        /// </summary>
        public const byte Org0 = 0;
        public const byte Org = 0x20;
        public const byte And = 0x40;
        public const byte Or = 0x60;
        public const byte Vert = 0x80;
        public const byte Fun = 0xa0;
        public const byte page = 0xc0;
        public const byte Out_fun = 0xe0;
        public static string[] fb_number = new string[] { "Origin", "Org", "And", "Or", "Vert", "Fun", "page", "Out_fun" };

    }

    [Serializable]
    public class fun_select : fb_select
    {
        /// <summary>
        /// Codes stay below 0x10, clear of the top bits used by the inherited fb_select codes;
        /// number_elment is indexed by the code itself, e.g. function 0x0C picks entry 12, with
        /// empty strings at 11, 14 and 15.
        /// </summary>
        public const byte open_x_y = 0x00;
        public const byte Line = 0x01;
        public const byte input_on = 0x02;
        public const byte input_nc = 0x03;
        public const byte input_ris = 0x04;
        public const byte input_fal = 0x05;
        public const byte rising = 0x06;
        public const byte falling = 0x07;
        public const byte not = 0x08;
        public const byte output = 0x09;
        public const byte output_nc = 0x0A;
        public const byte function = 0x0C;
        public const byte vert = 0x0D;
        public static string[] number_elment = new string[] { "open x : y", "Line", "input on", "input nc", "input positive rising", "input  falling", "rising", "falling", "not", "otput", "output nc", "", "function", "vert", "", "" };
    }
}
