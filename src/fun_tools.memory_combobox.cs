/*
 * Builds the option list for a ladder element's function combo box; each entry pairs a display
 * text in Text with a code string in stic. The choice of list depends on element_number and, for
 * many elements, on memory_row, the index of the memory slot being edited. For elements 207/208,
 * 241 to 243 and 51, some lists also read the text already entered in an earlier slot of
 * memory_cell. Lists whose length is not fixed are sized from vars_main.max_hs_timer, max_MB_X or
 * max_MB_Y. An element and slot pair that no branch matches gives an empty list, not null.
 */
using System.Collections.Generic;
using System;
using System.Windows;
using System.Windows.Controls;
using global::System.Windows.Media;
using global::System.Windows.Shapes;

using global::System.Text;
using global::System.Diagnostics;
using global::System.IO;
using global::System.Reflection;
using global::System.Windows.Media.Animation;
using global::System.Timers;
using System.Windows.Forms;
using SimpleWifi;

namespace Privitia
{
    public partial class fun_tools
    {
        /// <summary>
        /// The branches are tested in order and only the first match fills the list. Codes mostly
        /// run from 0 upward, but some lists start at 1 or 5 or leave a value out, so a caller has
        /// to read stic and not the position of an entry in the list.
        /// </summary>
        public static List<string_lenght_2> list_st_memory_fun_combobox(List<Memory> memory_cell, int element_number, int memory_row)
        {
            List<string_lenght_2> fun_com = new List<string_lenght_2>();
            // Element 29 gets twenty entries with codes 0 to 19, whatever memory_row is.
            if (element_number == 29)
            {
                string_lenght_2 st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Lekki impuls do góry";
                st_memory_fun.stic = "0";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Lekki impuls do dołu";
                st_memory_fun.stic = "1";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Przełącznik do góry";
                st_memory_fun.stic = "2";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Przełącznik do dołu";
                st_memory_fun.stic = "3";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Impuls do góry po narastającym zboczu";
                st_memory_fun.stic = "4";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Impuls do góry po opadającym zboczu";
                st_memory_fun.stic = "5";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Impuls do dołu po narastającym zboczu";
                st_memory_fun.stic = "6";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Impuls do dołu po opadającym zboczu";
                st_memory_fun.stic = "7";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                // Codes 8 to 13 repeat the up, down and edge impulse options of codes 0 to 7 in
                // their lamp-group form.
                st_memory_fun.Text = "Grupa lamp Lekki impuls do góry";
                st_memory_fun.stic = "8";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa lamp Lekki impuls do dołu";
                st_memory_fun.stic = "9";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa lamp Do góry po narastającym zboczu";
                st_memory_fun.stic = "10";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa lamp Do góry po opadającym zboczu";
                st_memory_fun.stic = "11";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa lamp Do dołu po narastającym zboczu";
                st_memory_fun.stic = "12";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa lamp Do dołu po opadającym zboczu";
                st_memory_fun.stic = "13";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                // Codes 14 to 19 are the blind and slat control options.
                st_memory_fun.Text = "Sterowanie żaluzjami (podnieś-zjedź-stop)";
                st_memory_fun.stic = "14";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Sterowanie żaluzjami po narastającym zboczu";
                st_memory_fun.stic = "15";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Sterowanie żaluzjami po opadającym zboczu";
                st_memory_fun.stic = "16";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Ustaw pozycję żaluzji";
                st_memory_fun.stic = "17";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Ustaw pozycję lameli";
                st_memory_fun.stic = "18";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Ustaw pozycję żaluzji przy narastającym zboczu";
                st_memory_fun.stic = "19";
                fun_com.Add(st_memory_fun);
            }
            else if (element_number == 30)
            {
                // Element 30 reuses the first eight entries of element 29 with the same codes. The
                // blind-control entry appears here as code 8 rather than 14, so the same label
                // maps to different codes for the two elements.
                string_lenght_2 st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Lekki impuls do góry";
                st_memory_fun.stic = "0";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Lekki impuls do dołu";
                st_memory_fun.stic = "1";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Przełącznik do góry";
                st_memory_fun.stic = "2";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Przełącznik do dołu";
                st_memory_fun.stic = "3";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Impuls do góry po narastającym zboczu";
                st_memory_fun.stic = "4";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Impuls do góry po opadającym zboczu";
                st_memory_fun.stic = "5";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Impuls do dołu po narastającym zboczu";
                st_memory_fun.stic = "6";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Impuls do dołu po opadającym zboczu";
                st_memory_fun.stic = "7";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Sterowanie żaluzjami (podnieś-zjedź-stop)";
                st_memory_fun.stic = "8";
                fun_com.Add(st_memory_fun);

            }
            else if (element_number == 40 | element_number == 41 | element_number == 42 | element_number == 43)
            {
                // Elements 40 to 43 share seventeen entries with codes 0 to 16, for any slot.
                // Codes 6 to 11 are the group forms of codes 0 to 5.
                string_lenght_2 st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz";
                st_memory_fun.stic = "0";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Wyłącz";
                st_memory_fun.stic = "1";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Ruch";
                st_memory_fun.stic = "2";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Brak ruchu";
                st_memory_fun.stic = "3";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Ruch z opóźnieniem";
                st_memory_fun.stic = "4";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Brak ruchu z opóźnieniem";
                st_memory_fun.stic = "5";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa Załącz";
                st_memory_fun.stic = "6";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa Wyłącz";
                st_memory_fun.stic = "7";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa Ruch";
                st_memory_fun.stic = "8";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa Brak ruchu";
                st_memory_fun.stic = "9";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa Ruch z opóźnieniem";
                st_memory_fun.stic = "10";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Grupa Brak ruchu z opóźnieniem";
                st_memory_fun.stic = "11";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Ustaw próg CL jako referencja";
                st_memory_fun.stic = "12";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Ustaw próg CL jako 0-100%(Min-Max)";
                st_memory_fun.stic = "13";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Ustaw próg CL jako 0-100%(Max-Min)";
                st_memory_fun.stic = "14";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Ustaw przycisk jako Potwierdzenie alarmu";
                st_memory_fun.stic = "15";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "";
                st_memory_fun.stic = "16";
                fun_com.Add(st_memory_fun);

            }
            else if (element_number == 44 | element_number == 45 | element_number == 46 && memory_row == 0)
            {
                // In C# the | operator binds tighter than &&, so the test reads as element 44, 45
                // or 46 together with memory_row 0. Other slots of these elements match no later
                // branch and return an empty list. There is one entry per timer group, with codes
                // 0 to max_hs_timer - 1.
                for (int i = 0; i < vars_main.max_hs_timer; i++)
                {
                    string_lenght_2 st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "Grupa timerów " + (i);
                    st_memory_fun.stic = (i).ToString();
                    fun_com.Add(st_memory_fun);
                }
            }
            else if (element_number == 220 | element_number == 221)
            {
                // Elements 220 and 221 get three entries whose codes start at 1, not 0.
                string_lenght_2 st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz";
                st_memory_fun.stic = "1";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Wyłącz";
                st_memory_fun.stic = "2";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Alarm";
                st_memory_fun.stic = "3";
                fun_com.Add(st_memory_fun);
            }
            else if (element_number == 222 | element_number == 223 | element_number == 224 | element_number == 225)
            {
                // Elements 222 to 225 add code 0 in front of the same three labels and codes that
                // 220 and 221 use.
                string_lenght_2 st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Lekki impuls do góry";
                st_memory_fun.stic = "0";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz";
                st_memory_fun.stic = "1";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Wyłącz";
                st_memory_fun.stic = "2";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Alarm";
                st_memory_fun.stic = "3";
                fun_com.Add(st_memory_fun);
            }
            else if (element_number == 207 | element_number == 208)
            {
                // Element 207 uses its slots one position later than 208, so slot 1 of 207 and
                // slot 0 of 208 get the same nine entries with codes 0 to 8. Any other slot of
                // these elements outside the next branch returns empty.
                if ((element_number == 207 & memory_row == 1) | (element_number == 208 & memory_row == 0))
                {
                    string_lenght_2 st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "Lekki impuls do góry";
                    st_memory_fun.stic = "0";
                    fun_com.Add(st_memory_fun);
                    st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "Załącz";
                    st_memory_fun.stic = "1";
                    fun_com.Add(st_memory_fun);
                    st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "Wyłącz";
                    st_memory_fun.stic = "2";
                    fun_com.Add(st_memory_fun);
                    st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "Przełącz";
                    st_memory_fun.stic = "3";
                    fun_com.Add(st_memory_fun);
                    st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "Załącz po narastającym zboczu";
                    st_memory_fun.stic = "4";
                    fun_com.Add(st_memory_fun);
                    st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "Załącz po opadającym zboczu";
                    st_memory_fun.stic = "5";
                    fun_com.Add(st_memory_fun);
                    st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "";
                    st_memory_fun.stic = "6";
                    fun_com.Add(st_memory_fun);
                    st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "";
                    st_memory_fun.stic = "7";
                    fun_com.Add(st_memory_fun);
                    st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "";
                    st_memory_fun.stic = "8";
                    fun_com.Add(st_memory_fun);

                }
                else if ((element_number == 207 & memory_row == 2) | (element_number == 208 & memory_row == 1))
                {
                    // For 207 slot 2 and 208 slot 1, the first character of the preceding slot's
                    // text, memory_cell[memory_row - 1], selects the list, so memory_cell must
                    // hold at least memory_row entries. A null text or one starting with "0" gives
                    // three entries for each i below max_MB_X, with codes i*3, i*3+1 and i*3+2; i
                    // = 2 gives codes 6, 7 and 8.
                    if (memory_cell[memory_row - 1].memory_ == null || memory_cell[memory_row - 1].memory_.StartsWith("0"))
                    {
                        for (int i = 0; i < vars_main.max_MB_X; i++)
                        {
                            string_lenght_2 st_memory_fun = new string_lenght_2();
                            st_memory_fun.Text = "Kontroler[" + i + "][" + "0" + "] - " + i + " M";
                            st_memory_fun.stic = (i * 3).ToString();
                            fun_com.Add(st_memory_fun);
                            st_memory_fun = new string_lenght_2();
                            st_memory_fun.Text = "Kontroler[" + i + "][" + "1" + "] - " + i + " M";
                            st_memory_fun.stic = (i * 3 + 1).ToString();
                            fun_com.Add(st_memory_fun);
                            st_memory_fun = new string_lenght_2();
                            st_memory_fun.Text = "Kontroler[" + i + "][" + "2" + "] - " + i + " M";
                            st_memory_fun.stic = (i * 3 + 2).ToString();
                            fun_com.Add(st_memory_fun);

                        }
                    }
                    else if (memory_cell[memory_row - 1].memory_.StartsWith("1"))
                    {
                        // A leading "1" gives max_MB_X / 4 entries (integer division) with code i,
                        // each labelled with indexes i*4 and i*4+1; i = 3 shows 12//13.
                        for (int i = 0; i < (vars_main.max_MB_X / 4); i++)
                        {
                            string_lenght_2 st_memory_fun = new string_lenght_2();
                            st_memory_fun.Text = "Kontroler[" + i + "] - " + (i * 4) + "//" + (i * 4 + 1) + " R";
                            st_memory_fun.stic = (i).ToString();
                            fun_com.Add(st_memory_fun);
                        }

                    }
                    else if (memory_cell[memory_row - 1].memory_.StartsWith("2"))
                    {
                        // A leading "2" gives the same timer-group list as elements 44 to 46 in
                        // slot 0.
                        for (int i = 0; i < vars_main.max_hs_timer; i++)
                        {
                            string_lenght_2 st_memory_fun = new string_lenght_2();
                            st_memory_fun.Text = "Grupa timerów " + (i);
                            st_memory_fun.stic = (i).ToString();
                            fun_com.Add(st_memory_fun);
                        }
                    }
                    else if (memory_cell[memory_row - 1].memory_.StartsWith("3"))
                    {
                        // A leading "3" gives max_MB_Y / 2 entries with code i, each labelled with
                        // the pair i*2 and i*2+1; i = 3 shows 6//7.
                        for (int i = 0; i < (vars_main.max_MB_Y / 2); i++)
                        {
                            string_lenght_2 st_memory_fun = new string_lenght_2();
                            st_memory_fun.Text = "Kontroler[" + i + "] - " + (i * 2) + "//" + (i * 2 + 1) + " Rl";
                            st_memory_fun.stic = (i).ToString();
                            fun_com.Add(st_memory_fun);
                        }
                    }
                    else if (memory_cell[memory_row - 1].memory_.StartsWith("4"))
                    {
                        // A leading "4" gives twelve entries with codes 0 to 9 followed by 11 and
                        // 12, so code 10 is not offered.
                        string_lenght_2 st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Załącz";
                        st_memory_fun.stic = "0";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Wyłącz";
                        st_memory_fun.stic = "1";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Ruch";
                        st_memory_fun.stic = "2";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Brak ruchu";
                        st_memory_fun.stic = "3";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Ruch z opóźnieniem";
                        st_memory_fun.stic = "4";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Brak ruchu z opóźnieniem";
                        st_memory_fun.stic = "5";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Liczba procentowa";
                        st_memory_fun.stic = "6";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Wzrost";
                        st_memory_fun.stic = "7";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Spadek";
                        st_memory_fun.stic = "8";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Koniec timera";
                        st_memory_fun.stic = "9";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Status klaw. sensora";
                        st_memory_fun.stic = "11";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Aktualny Tryb";
                        st_memory_fun.stic = "12";
                        fun_com.Add(st_memory_fun);
                    }
                    else if (memory_cell[memory_row - 1].memory_.StartsWith("5") | memory_cell[memory_row - 1].memory_.StartsWith("6") | memory_cell[memory_row - 1].memory_.StartsWith("7"))
                    {
                        // A leading "5", "6" or "7" gives two entries with codes 0 and 1, as does
                        // "8" below. Any other leading character leaves the list empty.
                        string_lenght_2 st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Załącz";
                        st_memory_fun.stic = "0";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Wyłącz";
                        st_memory_fun.stic = "1";
                        fun_com.Add(st_memory_fun);

                    }
                    else if (memory_cell[memory_row - 1].memory_.StartsWith("8"))
                    {
                        string_lenght_2 st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Załącz";
                        st_memory_fun.stic = "0";
                        fun_com.Add(st_memory_fun);
                        st_memory_fun = new string_lenght_2();
                        st_memory_fun.Text = "Wyłącz";
                        st_memory_fun.stic = "1";
                        fun_com.Add(st_memory_fun);
                    }
                }

            }
            else if (element_number == 241 | element_number == 242 | element_number == 243 | element_number == 244 | element_number == 245 && memory_row == 0)
            {
                // By the same precedence this branch takes any of 241 to 245 with memory_row 0, so
                // the branches below are reached for these elements only in other slots. Element
                // 244 has no branch for those slots and returns empty. The list matches the one
                // for a leading "3" above.
                for (int i = 0; i < (vars_main.max_MB_Y/2); i++)
                {
                    string_lenght_2 st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "Kontroler[" + i + "] - " + (i * 2) + "//" + (i * 2 + 1) + " Rl";
                    st_memory_fun.stic = (i).ToString();
                    fun_com.Add(st_memory_fun);
                }
            }
            else if ((element_number == 241 && memory_row == 1) | (element_number == 243 && memory_row == 1))
            {
                // offsetCoil1 stays 0 when slot 0 is null or empty; otherwise it is the result of
                // tools.st_to_in_with_ex on slot 0's text. Labels name coil 2*offsetCoil1 and the
                // one after it, so a result of 3 shows 6 and 6//7.
                int offsetCoil1 = 0;
                if (memory_cell[0].memory_ != null)
                {
                    if (memory_cell[0].memory_.Length > 0)
                    {
                        offsetCoil1 = tools.st_to_in_with_ex(memory_cell[0].memory_);
                    }
                }
                // Elements 241 and 243 in slot 1 get codes 1 to 4; code 0 is not offered.
                string_lenght_2 st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Wyłacz Rl[" + (offsetCoil1 * 2).ToString() + " R]";
                st_memory_fun.stic = "1";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Przełącz Rl[" + (offsetCoil1 * 2).ToString() + "//" + (offsetCoil1 * 2 + 1).ToString() + " R]";
                st_memory_fun.stic = "2";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz po narastającym Rl[" + (offsetCoil1 * 2).ToString() + "//" + (offsetCoil1 * 2 + 1).ToString() + " R]";
                st_memory_fun.stic = "3";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz po opadającym Rl[" + (offsetCoil1 * 2).ToString() + "//" + (offsetCoil1 * 2 + 1).ToString() + " R]";
                st_memory_fun.stic = "4";
                fun_com.Add(st_memory_fun);
            }
            else if (element_number == 242 && memory_row == 1)
            {
                // The offset for element 242 is read from slot 0 in the same way as for 241 and
                // 243.
                int offsetCoil1 = 0;
                if (memory_cell[0].memory_ != null)
                {
                    if (memory_cell[0].memory_.Length > 0)
                    {
                        offsetCoil1 = tools.st_to_in_with_ex(memory_cell[0].memory_);
                    }
                }
                // Element 242 in slot 1 uses codes 5 to 7 instead of starting at 0. The first two
                // entries name single coils 2*offsetCoil1 and 2*offsetCoil1+1, and the third names
                // both.
                string_lenght_2 st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz Rl[" + (offsetCoil1 * 2).ToString() + " R]";
                st_memory_fun.stic = "5";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz Rl[" + (offsetCoil1 * 2 + 1).ToString() + " R]";
                st_memory_fun.stic = "6";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz Rl[" + (offsetCoil1 * 2).ToString() + "//" + (offsetCoil1 * 2 + 1).ToString() + " R]";
                st_memory_fun.stic = "7";
                fun_com.Add(st_memory_fun);

            }
            else if (element_number == 245 && memory_row == 1)
            {
                // Element 245 in slot 1 does not read slot 0 and offers codes 0 to 4.
                string_lenght_2 st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Wartość";
                st_memory_fun.stic = "0";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz";
                st_memory_fun.stic = "1";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Wyłącz";
                st_memory_fun.stic = "2";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Zeruj";
                st_memory_fun.stic = "3";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "";
                st_memory_fun.stic = "4";
                fun_com.Add(st_memory_fun);


            }
            else if (element_number == 51 | element_number == 52 | element_number == 53 && memory_row == 0)

            {
                // Elements 51 to 53 in slot 0 offer max_MB_X / 4 groups of four with code i, so i
                // = 2 shows 8%9%10%11. Only element 51 has lists for later slots; 52 and 53 return
                // empty there.
                for (int i = 0; i < (vars_main.max_MB_X / 4); i++)
                {
                    string_lenght_2 st_memory_fun = new string_lenght_2();
                    st_memory_fun.Text = "Kontroler[" + i + "] - " + (i * 4) + "%" + (i * 4 + 1) + "%" + (i * 4 + 2) + "%" + (i * 4 + 3) + " Rg";
                    st_memory_fun.stic = (i).ToString();
                    fun_com.Add(st_memory_fun);
                }


            }
            else if (element_number == 51 && memory_row == 1)
            {
                // The offset comes from slot 0 as for element 241 but is scaled by four here. An
                // offset of 2 gives labels with 8, 9 and 8//9 across codes 0 to 5.
                int offsetCoil1 = 0;
                if (memory_cell[0].memory_ != null)
                {
                    if (memory_cell[0].memory_.Length > 0)
                    {
                        offsetCoil1 = tools.st_to_in_with_ex(memory_cell[0].memory_);
                    }

                }
                string_lenght_2 st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Wartość";
                st_memory_fun.stic = "0";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz Rg[" + (4 * offsetCoil1).ToString() + " R]";
                st_memory_fun.stic = "1";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz Rg[" + (4 * offsetCoil1 + 1).ToString() + " R]";
                st_memory_fun.stic = "2";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz rosnąco od rejestru[" + (4 * offsetCoil1).ToString() + "//" + (4 * offsetCoil1 + 1).ToString() + " R]";
                st_memory_fun.stic = "3";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz malejąco od rejestru[" + (4 * offsetCoil1).ToString() + "//" + (4 * offsetCoil1 + 1).ToString() + " R]";
                st_memory_fun.stic = "4";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Załącz bitowo cyklicznie rosnąco od rejestru[" + (4 * offsetCoil1).ToString() + "//" + (4 * offsetCoil1 + 1).ToString() + " R]";
                st_memory_fun.stic = "5";
                fun_com.Add(st_memory_fun);

            }
            else if (element_number == 51 && memory_row == 2 | memory_row == 3)
            {
                // Because | binds tighter than &&, this branch is element 51 with memory_row 2 or
                // 3.
                int offsetCoil1 = 0;
                if (memory_cell[0].memory_ != null)
                {
                    if (memory_cell[0].memory_.Length > 0)
                    {
                        offsetCoil1 = tools.st_to_in_with_ex(memory_cell[0].memory_);
                    }

                }
                // reg selects the third register of the group for slot 2 and the fourth for slot
                // 3; offset 2 in slot 3 gives 4*2 + 2 + 1 = 11. Both entries below carry that same
                // label and differ only in code, 0 and 1.
                int reg = 0;
                if (memory_row == 3)
                {
                    reg = 1;
                }
                string_lenght_2 st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Rejestr[" + (4 * offsetCoil1 + 2 + reg).ToString() + " R]";
                st_memory_fun.stic = "0";
                fun_com.Add(st_memory_fun);
                st_memory_fun = new string_lenght_2();
                st_memory_fun.Text = "Rejestr[" + (4 * offsetCoil1 + 2 + reg).ToString() + " R]";
                st_memory_fun.stic = "1";
                fun_com.Add(st_memory_fun);

            }
            // A new list is built on each call, so a caller may change it without affecting other
            // calls.
            return fun_com;

        }
    }
}
