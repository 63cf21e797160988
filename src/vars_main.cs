using Microsoft.Win32;
using System.Windows;
using SimpleWifi;
using System.Windows.Threading;
using System.Globalization;
using System.Windows.Controls;
using System.Net.Sockets;
using System.Security.Permissions;


namespace Privitia
    {
    public partial class Memory_alluction
    {



        // Получение описания для определённой переменной.
        // _______________________________________________

        public static string get_variable_description_(string input_string)
        {
            string output_string = "";
            if (input_string == null || SingletonHolder58.ReadSignal(input_string, SingletonHolder58.Instance1) <= 1) return output_string;

            string number_format = StringSlicer.b8(input_string, 1, SingletonHolder58.ReadSignal(input_string, SingletonHolder58.Instance1) - 1, StringSlicer.l5);
            string memory_value = SingletonHolder28.b8(input_string, SingletonHolder28.Instance4);
            string memory_numone = StringSlicer.b8(memory_value, 0, 1, StringSlicer.l5);
            int index = 0;
            int parsed = 0;
            if (!SingletonHolder49.b8(number_format, ref parsed, SingletonHolder49.Instance1)) return output_string;
            index = SingletonHolder33.b8(number_format, SingletonHolder33.Instance1);
            if (memory_numone == null) return output_string;

            if (StringMatcher.AreEqual(memory_numone, ResourceStrings.ResourceStrings.qZdWvqGMnV(724), StringMatcher.IgnoreCase))
            {
                if (index < vars_main.max_MB_M) output_string = (string)GetDescription(MemoryBlockM[index]);
            }
            else if (StringMatcher.AreEqual(memory_numone, (string)ResolveString(712), StringMatcher.IgnoreCase))
            {
                if (index < vars_main.max_MB_X) output_string = (string)GetDescription(MemoryBlockX[index]);
            }
            else if (StringMatcher.AreEqual(memory_numone, (string)ResolveString(718), StringMatcher.IgnoreCase))
            {
                if (index < vars_main.max_MB_Y) output_string = (string)GetDescription(MemoryBlockY[index]);
            }
            else if (StringMatcher.AreEqual(memory_numone, (string)ResolveString(730), StringMatcher.IgnoreCase))
            {
                if (index < vars_main.max_MB_S) output_string = (string)GetDescription(MemoryBlockS[index]);
            }
            else if (StringMatcher.AreEqual(memory_numone, (string)ResolveString(736), StringMatcher.IgnoreCase))
            {
                if (index < vars_main.max_Reg_T) output_string = (string)GetDescription(MemoryBlockT[index]);
            }
            else if (StringMatcher.AreEqual(memory_numone, (string)ResolveString(742), StringMatcher.IgnoreCase))
            {
                if (index < vars_main.max_Reg_C) output_string = (string)GetDescription(MemoryBlockC[index]);
            }
            else if (StringMatcher.AreEqual(memory_numone, (string)ResolveString(748), StringMatcher.IgnoreCase))
            {
                if (index < vars_main.max_Reg_W) output_string = (string)GetDescription(Reg_W[index]);
            }
            else if (StringMatcher.AreEqual(memory_numone, (string)ResolveString(754), StringMatcher.IgnoreCase))
            {
                if (index < vars_main.max_Reg_D) output_string = Reg_D[index].Description;
            }
            else if (StringMatcher.AreEqual(memory_numone, (string)ResolveString(760), StringMatcher.IgnoreCase))
            {
                if (index < vars_main.max_Reg_F) output_string = Reg_F[index].Description;
            }

            return output_string;
    }



        /// <summary>
        /// Проверить, соответствует ли символ двоичному и является битом
        /// </summary>
        /// <param name="input_string">Такой ввод</param>
        /// <returns>Возвращает true, если двоично</returns>
        public static bool isbinary(string input_string)
        {
            
            int counter = 0;
            string check = "";
            while(counter < SingletonHolder58.ReadSignal(input_string, SingletonHolder58.Instance1))
            {
                check = StringSlicer.b8(input_string, counter, 1, StringSlicer.l5);
                if ( StringMatcher.AreEqual(check, (string)ResolveString(1662), StringMatcher.mD) && StringMatcher.AreEqual(check, ResourceStrings.ResourceStrings.qZdWvqGMnV(1506), StringMatcher.mD))
                {
                    return false;
                }
                counter++;
            }
            return true;
        }

        /// <summary>
        /// Проверить, является ли символ шестнадцатеричным
        /// </summary>
        /// <param name="input_string">Такой ввод</param>
        /// <returns>Возвращает true, если это шестнадцатеричное число</returns>
        public static bool ishex(string input_string)
        {
            int index = 0;
            bool is_hex_ = HexNumberParser.b8(input_string, System.Globalization.NumberStyles.HexNumber, CultureProvider.b8(CultureProvider.CYh), ref index, HexNumberParser.lHN);

            return is_hex_;
        }



    }






}
