/*
 * Searches the program's memory blocks and project tags for a user's text, and also holds a few
 * unrelated helpers: a type-only object comparison, an MD5 file hash, a XAML-based control copy
 * and a builder for a vertical bar of edit buttons. get_search_label reads the static label arrays
 * in Memory_alluction, bounded by the counts in vars_main, and get_search_tag reads the tag list
 * in the given project_data. Both return the same mamory_name_label_tag record, with Label filled
 * by the first and Tag filled by the second. The remaining helpers share no state and can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.IO;
using OfficeOpenXml;
using System.Security.Cryptography;


using System.Windows;
using System.Windows.Markup;

using System.Windows.Media;

namespace Privitia
{
    public partial class fun_tools
    {
        /// <summary>
        /// Matches are case-insensitive because both the search text and each label are upper-cased
        /// before the IndexOf substring test. Each of the nine sections runs only when valid
        /// contains that section's prefix string. Results come in a fixed order: X, Y, M, S, T, C,
        /// Reg_W, Reg_D, then Reg_F, with ascending index inside each section. A null input_string
        /// throws at ToUpper. An empty one matches every non-empty label, because IndexOf of an
        /// empty string returns 0. The proj_data argument is not read here.
        /// </summary>
        public static List<mamory_name_label_tag> get_search_label(string input_string, project_data proj_data, string[] valid)
        {
            List<mamory_name_label_tag> list = new List<mamory_name_label_tag>();
            input_string = input_string.ToUpper();
            // The prefix from resource string 712 has two roles: it is the key looked up in valid,
            // and it is the text placed in front of the index in each result Name.
            bool flag = Array.IndexOf<string>(valid, ResourceStrings.ResourceStrings.GetString(712)) >= 0;
            if (flag)
            {
                int num = 0;
                // The count is widened to long for the comparison. Every index from 0 to max_MB_X
                // - 1 is read, so MemoryBlockX must hold at least that many entries, or the
                // indexer throws.
                while ((long)num < unchecked((long)vars_main.max_MB_X))
                {
                    // The null check must come before the Length and ToUpper calls below, which
                    // would throw on a null label. Empty labels are skipped as well, so they can
                    // never match.
                    bool flag2 = Memory_alluction.MemoryBlockX[num].Lable != null;
                    if (flag2)
                    {
                        bool flag3 = Memory_alluction.MemoryBlockX[num].Lable.Length > 0;
                        if (flag3)
                        {
                            bool flag4 = Memory_alluction.MemoryBlockX[num].Lable.ToUpper().IndexOf(input_string) >= 0;
                            if (flag4)
                            {
                                checked
                                {
                                    // The Name is the prefix followed by the decimal index. For
                                    // example, a prefix P with a match at index 12 gives "P12".
                                    // Tag stays null so callers can tell label hits from tag hits.
                                    list.Add(new mamory_name_label_tag
                                    {
                                        Name = ResourceStrings.ResourceStrings.GetString(712) + num.ToString(),
                                        Label = Memory_alluction.MemoryBlockX[num].Lable,
                                        Tag = null
                                    });
                                }
                            }
                        }
                    }
                    checked
                    {
                        // The increment is checked, so passing int.MaxValue raises
                        // OverflowException instead of wrapping to a negative index.
                        num++;
                    }
                }
            }
            // This section works the same way as the MemoryBlockX pass above, but uses the prefix
            // from resource string 718, the MemoryBlockY array and the max_MB_Y bound.
            bool flag5 = Array.IndexOf<string>(valid, ResourceStrings.ResourceStrings.GetString(718)) >= 0;
            if (flag5)
            {
                int num2 = 0;
                while ((long)num2 < unchecked((long)vars_main.max_MB_Y))
                {
                    bool flag6 = Memory_alluction.MemoryBlockY[num2].Lable != null;
                    if (flag6)
                    {
                        bool flag7 = Memory_alluction.MemoryBlockY[num2].Lable.Length > 0;
                        if (flag7)
                        {
                            bool flag8 = Memory_alluction.MemoryBlockY[num2].Lable.ToUpper().IndexOf(input_string) >= 0;
                            if (flag8)
                            {
                                checked
                                {
                                    list.Add(new mamory_name_label_tag
                                    {
                                        Name = ResourceStrings.ResourceStrings.GetString(718) + num2.ToString(),
                                        Label = Memory_alluction.MemoryBlockY[num2].Lable,
                                        Tag = null
                                    });
                                }
                            }
                        }
                    }
                    checked
                    {
                        num2++;
                    }
                }
            }
            // This is the same pass for MemoryBlockM, keyed and prefixed by resource string 724
            // and bounded by max_MB_M.
            bool flag9 = Array.IndexOf<string>(valid, ResourceStrings.ResourceStrings.GetString(724)) >= 0;
            if (flag9)
            {
                int num3 = 0;
                while ((long)num3 < unchecked((long)vars_main.max_MB_M))
                {
                    bool flag10 = Memory_alluction.MemoryBlockM[num3].Lable != null;
                    if (flag10)
                    {
                        bool flag11 = Memory_alluction.MemoryBlockM[num3].Lable.Length > 0;
                        if (flag11)
                        {
                            bool flag12 = Memory_alluction.MemoryBlockM[num3].Lable.ToUpper().IndexOf(input_string) >= 0;
                            if (flag12)
                            {
                                checked
                                {
                                    list.Add(new mamory_name_label_tag
                                    {
                                        Name = ResourceStrings.ResourceStrings.GetString(724) + num3.ToString(),
                                        Label = Memory_alluction.MemoryBlockM[num3].Lable,
                                        Tag = null
                                    });
                                }
                            }
                        }
                    }
                    checked
                    {
                        num3++;
                    }
                }
            }
            // This is the same pass for MemoryBlockS, keyed and prefixed by resource string 730
            // and bounded by max_MB_S.
            bool flag13 = Array.IndexOf<string>(valid, ResourceStrings.ResourceStrings.GetString(730)) >= 0;
            if (flag13)
            {
                int num4 = 0;
                while ((long)num4 < unchecked((long)vars_main.max_MB_S))
                {
                    bool flag14 = Memory_alluction.MemoryBlockS[num4].Lable != null;
                    if (flag14)
                    {
                        bool flag15 = Memory_alluction.MemoryBlockS[num4].Lable.Length > 0;
                        if (flag15)
                        {
                            bool flag16 = Memory_alluction.MemoryBlockS[num4].Lable.ToUpper().IndexOf(input_string) >= 0;
                            if (flag16)
                            {
                                checked
                                {
                                    list.Add(new mamory_name_label_tag
                                    {
                                        Name = ResourceStrings.ResourceStrings.GetString(730) + num4.ToString(),
                                        Label = Memory_alluction.MemoryBlockS[num4].Lable,
                                        Tag = null
                                    });
                                }
                            }
                        }
                    }
                    checked
                    {
                        num4++;
                    }
                }
            }
            // This is the same pass for MemoryBlockT, keyed and prefixed by resource string 736
            // and bounded by max_MB_T.
            bool flag17 = Array.IndexOf<string>(valid, ResourceStrings.ResourceStrings.GetString(736)) >= 0;
            if (flag17)
            {
                int num5 = 0;
                while ((long)num5 < unchecked((long)vars_main.max_MB_T))
                {
                    bool flag18 = Memory_alluction.MemoryBlockT[num5].Lable != null;
                    if (flag18)
                    {
                        bool flag19 = Memory_alluction.MemoryBlockT[num5].Lable.Length > 0;
                        if (flag19)
                        {
                            bool flag20 = Memory_alluction.MemoryBlockT[num5].Lable.ToUpper().IndexOf(input_string) >= 0;
                            if (flag20)
                            {
                                checked
                                {
                                    list.Add(new mamory_name_label_tag
                                    {
                                        Name = ResourceStrings.ResourceStrings.GetString(736) + num5.ToString(),
                                        Label = Memory_alluction.MemoryBlockT[num5].Lable,
                                        Tag = null
                                    });
                                }
                            }
                        }
                    }
                    checked
                    {
                        num5++;
                    }
                }
            }
            // This is the same pass for MemoryBlockC, keyed and prefixed by resource string 742
            // and bounded by max_MB_C.
            bool flag21 = Array.IndexOf<string>(valid, ResourceStrings.ResourceStrings.GetString(742)) >= 0;
            if (flag21)
            {
                int num6 = 0;
                while ((long)num6 < unchecked((long)vars_main.max_MB_C))
                {
                    bool flag22 = Memory_alluction.MemoryBlockC[num6].Lable != null;
                    if (flag22)
                    {
                        bool flag23 = Memory_alluction.MemoryBlockC[num6].Lable.Length > 0;
                        if (flag23)
                        {
                            bool flag24 = Memory_alluction.MemoryBlockC[num6].Lable.ToUpper().IndexOf(input_string) >= 0;
                            if (flag24)
                            {
                                checked
                                {
                                    list.Add(new mamory_name_label_tag
                                    {
                                        Name = ResourceStrings.ResourceStrings.GetString(742) + num6.ToString(),
                                        Label = Memory_alluction.MemoryBlockC[num6].Lable,
                                        Tag = null
                                    });
                                }
                            }
                        }
                    }
                    checked
                    {
                        num6++;
                    }
                }
            }
            // This pass reads Reg_W instead of a MemoryBlock array. It is keyed and prefixed by
            // resource string 748 and bounded by max_Reg_W.
            bool flag25 = Array.IndexOf<string>(valid, ResourceStrings.ResourceStrings.GetString(748)) >= 0;
            if (flag25)
            {
                int num7 = 0;
                while ((long)num7 < unchecked((long)vars_main.max_Reg_W))
                {
                    bool flag26 = Memory_alluction.Reg_W[num7].Lable != null;
                    if (flag26)
                    {
                        bool flag27 = Memory_alluction.Reg_W[num7].Lable.Length > 0;
                        if (flag27)
                        {
                            bool flag28 = Memory_alluction.Reg_W[num7].Lable.ToUpper().IndexOf(input_string) >= 0;
                            if (flag28)
                            {
                                checked
                                {
                                    list.Add(new mamory_name_label_tag
                                    {
                                        Name = ResourceStrings.ResourceStrings.GetString(748) + num7.ToString(),
                                        Label = Memory_alluction.Reg_W[num7].Lable,
                                        Tag = null
                                    });
                                }
                            }
                        }
                    }
                    checked
                    {
                        num7++;
                    }
                }
            }
            // This is the same pass for Reg_D, keyed and prefixed by resource string 754 and
            // bounded by max_Reg_D.
            bool flag29 = Array.IndexOf<string>(valid, ResourceStrings.ResourceStrings.GetString(754)) >= 0;
            if (flag29)
            {
                int num8 = 0;
                while ((long)num8 < unchecked((long)vars_main.max_Reg_D))
                {
                    bool flag30 = Memory_alluction.Reg_D[num8].Lable != null;
                    if (flag30)
                    {
                        bool flag31 = Memory_alluction.Reg_D[num8].Lable.Length > 0;
                        if (flag31)
                        {
                            bool flag32 = Memory_alluction.Reg_D[num8].Lable.ToUpper().IndexOf(input_string) >= 0;
                            if (flag32)
                            {
                                checked
                                {
                                    list.Add(new mamory_name_label_tag
                                    {
                                        Name = ResourceStrings.ResourceStrings.GetString(754) + num8.ToString(),
                                        Label = Memory_alluction.Reg_D[num8].Lable,
                                        Tag = null
                                    });
                                }
                            }
                        }
                    }
                    checked
                    {
                        num8++;
                    }
                }
            }
            // This is the final pass, for Reg_F, keyed and prefixed by resource string 760 and
            // bounded by max_Reg_F. The list is returned even if no section ran, so the result is
            // never null.
            bool flag33 = Array.IndexOf<string>(valid, ResourceStrings.ResourceStrings.GetString(760)) >= 0;
            if (flag33)
            {
                int num9 = 0;
                while ((long)num9 < unchecked((long)vars_main.max_Reg_F))
                {
                    bool flag34 = Memory_alluction.Reg_F[num9].Lable != null;
                    if (flag34)
                    {
                        bool flag35 = Memory_alluction.Reg_F[num9].Lable.Length > 0;
                        if (flag35)
                        {
                            bool flag36 = Memory_alluction.Reg_F[num9].Lable.ToUpper().IndexOf(input_string) >= 0;
                            if (flag36)
                            {
                                checked
                                {
                                    list.Add(new mamory_name_label_tag
                                    {
                                        Name = ResourceStrings.ResourceStrings.GetString(760) + num9.ToString(),
                                        Label = Memory_alluction.Reg_F[num9].Lable,
                                        Tag = null
                                    });
                                }
                            }
                        }
                    }
                    checked
                    {
                        num9++;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Finds project tags whose name contains the search text, ignoring case. A tag is kept
        /// only if its formatted address also passes chek_valid on a Memory object built with the
        /// same valid array. Results follow the order of proj_data.tags. Each result's Name is the
        /// formatted address, Tag is the tag name, and Label is null, which is the reverse of
        /// get_search_label.
        /// </summary>
        public static List<mamory_name_label_tag> get_search_tag(string input_string, project_data proj_data, string[] valid)
        {
            List<mamory_name_label_tag> list = new List<mamory_name_label_tag>();
            input_string = input_string.ToUpper();
            int num = 0;
            while ((long)num < unchecked((long)proj_data.tags.Count))
            {
                // The && keeps the Memory object and the formatting call from running for tags
                // whose name does not match. tags_value_format is called twice for each match,
                // once here and once for Name. A null tag_name would throw at ToUpper.
                bool flag = proj_data.tags[num].tag_name.ToUpper().IndexOf(input_string) >= 0 && new Memory { valid = valid }.chek_valid((string)proje_proprties.tags_value_format(proj_data.tags[num]));
                if (flag)
                {
                    checked
                    {
                        // The value from tags_value_format is cast to string. If it returns some
                        // other type, the cast throws InvalidCastException.
                        list.Add(new mamory_name_label_tag
                        {
                            Name = (string)proje_proprties.tags_value_format(proj_data.tags[num]),
                            Label = null,
                            Tag = proj_data.tags[num].tag_name
                        });
                    }
                }
                checked
                {
                    num++;
                }
            }
            return list;
        }

        public static string get_tooltip_value(string bit_or_reg)
        {
            string result = "";
            return result;
        }

        /// <summary>
        /// The result is built in stages. Two references to the same object, or two nulls, give
        /// true. Exactly one null gives false. Different runtime types give false. Any other pair
        /// of the same runtime type gives true. For example, two separate List&lt;int&gt; instances
        /// give true whatever they contain, because no fields or elements are compared.
        /// </summary>
        public static bool DeepCompare(object obj, object another)
        {
            bool result;
            // The == here is reference equality on object, so equal values that are separate
            // instances do not stop at this step.
            bool flag = obj == another;
            if (flag)
            {
                result = true;
            }
            else
            {
                bool flag2 = obj == null || another == null;
                if (flag2)
                {
                    result = false;
                }
                else
                {
                    bool flag3 = obj.GetType() != another.GetType();
                    if (flag3)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Hashes the whole file's bytes with MD5 and returns 32 uppercase hex characters with no
        /// separators. For example, hash bytes 0x0A,0xFF become "0A-FF" from BitConverter, then
        /// "0AFF". Errors from opening or reading the file, such as a missing path, are not caught
        /// and reach the caller after the finally blocks run.
        /// </summary>
        public static string CalculateMD5(string filename)
        {
            MD5 md = MD5.Create();
            string text;
            checked
            {
                // The nested try/finally blocks dispose the file stream first and the MD5 instance
                // second, even when hashing throws. This matches what two using statements would
                // do.
                try
                {
                    FileStream fileStream = File.OpenRead(filename);
                    try
                    {
                        byte[] array = md.ComputeHash(fileStream);
                        // BitConverter already writes uppercase hex. ToUpper only makes sure of
                        // the casing, and Replace removes the dash it puts between each byte.
                        text = BitConverter.ToString(array).Replace("-", "").ToUpper();
                    }
                    finally
                    {
                        bool flag = fileStream != null;
                        if (flag)
                        {
                            fileStream.Dispose();
                        }
                    }
                }
                finally
                {
                    bool flag2 = md != null;
                    if (flag2)
                    {
                        md.Dispose();
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Makes a separate copy of a control by writing it to a XAML string and parsing that
        /// string back. Only what XamlWriter can serialize comes through. Event handlers are not
        /// kept, and bindings are written as their current values. If the parsed root is not a
        /// Control, the method returns null.
        /// </summary>
        public static System.Windows.Controls.Control copy_control(System.Windows.Controls.Control input_control)
        {
            string xaml = XamlWriter.Save(input_control);
            System.Windows.UIElement userControl = XamlReader.Parse(xaml) as System.Windows.UIElement;
            return userControl as System.Windows.Controls.Control;
        }

        /// <summary>
        /// Builds a 30 by 500 light-grey canvas that holds a column of 30 by 30 image buttons. Edit
        /// is at top 0, property at 30, remove at 60, up at 90 and down at 120. Each button is
        /// named from a resource string, and no click handlers are attached here. Only the edit and
        /// property buttons are added unless cpu_madul_select is 1.
        /// </summary>
        public static System.Windows.Controls.Canvas hardware_edit_butons(int cpu_madul_select)
        {
            System.Windows.Controls.Canvas canvas = new System.Windows.Controls.Canvas();
            canvas.Background = BrushConverter_Project.b8_h_2D_11("#FFD9DDDC");
            canvas.Width = 30.0;
            canvas.Height = 500.0;
            System.Windows.Controls.Button button = new System.Windows.Controls.Button();
            button.ToolTip = "close edit";
            System.Windows.Media.ImageBrush background = new System.Windows.Media.ImageBrush();
            background.ImageSource = BitmapImage_proj.Edit;
            button.Background = background;
            System.Windows.Controls.Canvas.SetTop(button, 0.0);
            button.Height = 30.0;
            button.Width = 30.0;
            button.Content = "edit";
            button.Name = ResourceStrings.ResourceStrings.GetString(20538);
            System.Windows.Controls.Button button2 = new System.Windows.Controls.Button();
            button2.ToolTip = "Property";
            System.Windows.Media.ImageBrush backgr = new System.Windows.Media.ImageBrush();
            backgr.ImageSource = BitmapImage_proj.Setting;
            button2.Background = backgr;
            System.Windows.Controls.Canvas.SetTop(button2, 30.0);
            button2.Height = 30.0;
            button2.Width = 30.0;
            button2.Content = "property";
            button2.Name = ResourceStrings.ResourceStrings.GetString(20590);
            System.Windows.Controls.Button button3 = new System.Windows.Controls.Button();
            button3.ToolTip = "remove";
            System.Windows.Media.ImageBrush backgr2 = new System.Windows.Media.ImageBrush();
            backgr2.ImageSource = BitmapImage_proj.trash;
            button3.Background = backgr2;
            System.Windows.Controls.Canvas.SetTop(button3, 60.0);
            button3.Height = 30.0;
            button3.Width = 30.0;
            button3.Content = "remove";
            button3.Name = ResourceStrings.ResourceStrings.GetString(20652);
            System.Windows.Controls.Button button5 = new System.Windows.Controls.Button();
            button5.ToolTip = "UP POSIT";
            System.Windows.Media.ImageBrush backgr4 = new System.Windows.Media.ImageBrush();
            backgr4.ImageSource = BitmapImage_proj.up;
            button5.Background = backgr4;
            System.Windows.Controls.Canvas.SetTop(button5, 90.0);
            button5.Height = 30.0;
            button5.Width = 30.0;
            button5.Content = "up";
            button5.Name = ResourceStrings.ResourceStrings.GetString(20680);
            System.Windows.Controls.Button button4 = new System.Windows.Controls.Button();
            button4.ToolTip = "DOW POSIT";
            System.Windows.Media.ImageBrush backgr3 = new System.Windows.Media.ImageBrush();
            backgr3.ImageSource = BitmapImage_proj.down;
            button4.Background = backgr3;
            System.Windows.Controls.Canvas.SetTop(button4, 120.0);
            button4.Height = 30.0;
            button4.Width = 30.0;
            button4.Content = "down";
            button4.Name = ResourceStrings.ResourceStrings.GetString(20710);
            // Buttons that are not added to the canvas are simply left unused. Because each
            // button's position comes from Canvas.SetTop, the order of Children.Add has no effect
            // on where the buttons appear.
            canvas.Children.Add(button);
            canvas.Children.Add(button2);
            // Any value other than 1, including 0 or a negative number, produces a two-button bar.
            // The other 440 pixels of canvas height are then left empty.
            bool flag = cpu_madul_select == 1;
            if (flag)
            {
                canvas.Children.Add(button3);
                canvas.Children.Add(button5);
                canvas.Children.Add(button4);
            }
            canvas.Opacity = 1.0;
            return canvas;
        }
    }
}
