/*
 * Records which memory elements a project refers to by setting a flag and raising a reference
 * count on the element lists of Memory_alluction. used_element_creat starts a rebuild with
 * ClearUsedElements, then visits every cell of every page and the register settings of the CPU
 * model and of each hardware module. Each address goes either to MarkMemoryUsed or to
 * used_mem_true. used_mem_true splits an address into a letter prefix and a number, compares the
 * prefix with strings from ResolveString, and marks one element or a run of sixteen.
 */
using Privitia;
using System;
using System.Linq;

namespace Privitia
{
    public partial class Memory_alluction
    {
        /// <summary>
        /// Marks the element named by mem, or by its tag when GetTag returns a non-empty string, in
        /// the list whose prefix matches. Nothing is marked when mem or its text is null or empty,
        /// when the text after the prefix is not an integer, or when no prefix matches.
        /// </summary>
        public static void used_mem_true(Memory mem)
        {
            if (mem != null && mem.memory_ != null && mem.memory_.Length > 0)
            {
                string o = mem.memory_;
                // A non-empty tag replaces memory_ as the address being parsed, so both the prefix
                // and the number come from the tag.
                string tag = (string)GetTag(mem);
                if (tag != null && tag.Length > 0)
                {
                    o = tag;
                }
                // By default the prefix is the first character and the number text is the rest, so
                // "A12" gives prefix "A" and number text "12".
                string s = o.Substring(1, o.Length - 1);
                string upper = o.ToUpper();
                string Sp_r = upper.Substring(0, 1);
                int num;
                // When the text is longer than two characters and its second character is not a
                // digit, the prefix takes two characters. So "AB12" gives prefix "AB" and number
                // 12, while a two-character text such as "AB" keeps the one-character prefix and
                // its number text "B" fails to parse.
                if (o.Length > 2 && !Int32.TryParse(upper.Substring(1, 1), out num))
                {
                    s = o.Substring(2);
                    Sp_r = upper.Substring(0, 2);
                }
                if (Int32.TryParse(s, out num))
                {
                    // The prefix is taken from the uppercased text, so lowercase input matches as
                    // well; only the first matching branch runs.
                    if (Sp_r == (string)ResolveString(712))
                    {
                        // An index at or past the end of the list is ignored. Each match sets
                        // used_inproject and adds one to total_used_inproject, so an address
                        // referenced twice ends with a count of 2.
                        if (num < MemoryBlockX.Count)
                        {
                            MemoryBlockX[num].used_inproject = true;
                            MemoryBlockX[num].total_used_inproject++;
                        }
                    }
                    else if (Sp_r == (string)ResolveString(718))
                    {
                        if (num < MemoryBlockY.Count)
                        {
                            MemoryBlockY[num].used_inproject = true;
                            MemoryBlockY[num].total_used_inproject++;
                        }
                    }
                    else if (Sp_r == (string)ResolveString(724))
                    {
                        if (num < MemoryBlockM.Count)
                        {
                            MemoryBlockM[num].used_inproject = true;
                            MemoryBlockM[num].total_used_inproject++;
                        }
                    }
                    else if (Sp_r == (string)ResolveString(730))
                    {
                        if (num < MemoryBlockS.Count)
                        {
                            MemoryBlockS[num].used_inproject = true;
                            MemoryBlockS[num].total_used_inproject++;
                        }
                    }
                    else if (Sp_r == (string)ResolveString(736))
                    {
                        if (num < MemoryBlockT.Count)
                        {
                            MemoryBlockT[num].used_inproject = true;
                            MemoryBlockT[num].total_used_inproject++;
                        }
                    }
                    else if (Sp_r == (string)ResolveString(742))
                    {
                        if (num < MemoryBlockC.Count)
                        {
                            MemoryBlockC[num].used_inproject = true;
                            MemoryBlockC[num].total_used_inproject++;
                        }
                    }
                    else if (Sp_r == (string)ResolveString(748))
                    {
                        if (num < Reg_W.Count)
                        {
                            Reg_W[num].used_inproject = true;
                            Reg_W[num].total_used_inproject++;
                        }
                    }
                    else if (Sp_r == (string)ResolveString(754))
                    {
                        if (num < Reg_D.Count)
                        {
                            Reg_D[num].used_inproject = true;
                            Reg_D[num].total_used_inproject++;
                        }
                    }
                    else if (Sp_r == (string)ResolveString(760))
                    {
                        if (num < Reg_F.Count)
                        {
                            Reg_F[num].used_inproject = true;
                            Reg_F[num].total_used_inproject++;
                        }
                    }
                    else if (Sp_r == (string)ResolveString(766))
                    {
                        // These prefixes mark sixteen consecutive elements starting at num. With
                        // num 8 they mark indexes 8 through 23, and only when num + 16 is below
                        // the list count; otherwise none of them is marked.
                        if (num + 16 < MemoryBlockX.Count)
                        {
                            for (int M_s = 0; M_s < 16; M_s++)
                            {
                                MemoryBlockX[num + M_s].used_inproject = true;
                                MemoryBlockX[num + M_s].total_used_inproject++;
                            }
                        }
                    }
                    else if (Sp_r == (string)ResolveString(774))
                    {
                        if (num + 16 < MemoryBlockY.Count)
                        {
                            for (int M_s = 0; M_s < 16; M_s++)
                            {
                                MemoryBlockY[num + M_s].used_inproject = true;
                                MemoryBlockY[num + M_s].total_used_inproject++;
                            }
                        }
                    }
                    else if (Sp_r == (string)ResolveString(782))
                    {
                        if (num + 16 < MemoryBlockM.Count)
                        {
                            for (int M_s = 0; M_s < 16; M_s++)
                            {
                                MemoryBlockM[num + M_s].used_inproject = true;
                                MemoryBlockM[num + M_s].total_used_inproject++;
                            }
                        }
                    }
                    else if (Sp_r == (string)ResolveString(790))
                    {
                        if (num + 16 < MemoryBlockS.Count)
                        {
                            for (int M_s = 0; M_s < 16; M_s++)
                            {
                                MemoryBlockS[num + M_s].used_inproject = true;
                                MemoryBlockS[num + M_s].total_used_inproject++;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the usage marks for the whole project. Each row is read at columns 0 to
        /// column_disp - 1, so every row must hold at least that many elements.
        /// </summary>
        public static void used_element_creat(project_data proj_data)
        {
            // Runs before any marking, because the loops below only raise counters and never lower
            // them.
            ClearUsedElements();
            for (int m = 0; m < proj_data.pages_project.Count; m++)
            {
                for (int i = 0; i < proj_data.pages_project[m].rows_page.Count; i++)
                {
                    for (int j=0; j < project_data.column_disp; j++)
                    {
                        Cell cell= proj_data.pages_project[m].rows_page[i].elements_row[j];
                        // Entries of cell.memory go through MarkMemoryUsed, while entries of
                        // cell.tabel go through used_mem_true.
                        for (int q=0; q< cell.memory.Count; q++)
                        {
                            MarkMemoryUsed(cell.memory[q]);
                        }
                        for (int w = 0; w<cell.tabel.Count; w++)
                        {
                            used_mem_true(cell.tabel[w]);
                        }
                    }
                }
            }
            // Each register setting of the CPU model is wrapped in a new Memory whose memory_
            // holds the text from GetHardwareMemoryText, so it can be marked the same way as a
            // cell address.
            for (int Z = 0; Z < hardware.cpu_model.Reg_setting.Count; Z++)
            {
                Memory d = new Memory();
                d.memory_ = (string)GetHardwareMemoryText(hardware.cpu_model.Reg_setting[Z]);
                MarkMemoryUsed(d);
            }
            // Module register settings are written through SetMemoryText instead of memory_, and
            // they are marked with used_mem_true.
            for (int pn = 0; pn < hardware.list_maduls.Count; pn++)
            {
                for (int ps = 0; ps < hardware.list_maduls[pn].Reg_setting.Count; ps++)
                {
                    Memory f = new Memory();
                    SetMemoryText(f, GetHardwareMemoryText(hardware.list_maduls[pn].Reg_setting[ps]));
                    used_mem_true(f);
                }
            }
        }
    }
}
