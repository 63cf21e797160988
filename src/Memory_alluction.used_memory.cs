/*
 * Keeps eleven static lists of Memory_inf entries that act as shared, process-wide memory for the
 * rest of the program, and offers two operations over them. label_description_clear walks each
 * list up to a length limit held in vars_main, blanking every visited entry's Lable and
 * Description, and then writes fixed labels back into the first nineteen MemoryBlockS entries.
 * get_total_used_memory takes a Memory item, reads its tag or else its text, and splits that into
 * a one- or two-letter prefix and a number. It picks a list by matching the prefix against
 * resolved strings and returns that entry's total_used_inproject count, or 0 when nothing matches.
 * The lists start empty, so clearing only works once each list holds at least as many entries as
 * its vars_main limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Privitia
{
    /// <summary>
    /// this is a special memory which is holding all of the information for memory
    /// </summary>
    [Serializable]
    public partial class Memory_alluction
    {
        #region pseudonames for memory
        /// <summary>
        /// messages from encoder about parasite chains
        /// </summary>
        public static List<Memory_inf> MemoryBlockM = new List<Memory_inf>();
        /// <summary>
        /// messages from decoder about loops and success
        /// </summary>
        public static List<Memory_inf> MemoryBlockX = new List<Memory_inf>();
        /// <summary>
        /// messages from encoder about loops and success
        /// </summary>
        public static List<Memory_inf> MemoryBlockY = new List<Memory_inf>();
        /// <summary>
        /// left colomn indicators
        /// </summary>
        public static List<Memory_inf> MemoryBlockS = new List<Memory_inf>();
        /// <summary>
        /// cost indicators
        /// </summary>
        public static List<Memory_inf> MemoryBlockT = new List<Memory_inf>();
        /// <summary>
        /// the cost of the project
        /// </summary>
        public static List<Memory_inf> MemoryBlockC = new List<Memory_inf>();
        /// <summary>
        /// logging memory, I wanted it to be here
        /// </summary>
        public static List<Memory_inf> Reg_W = new List<Memory_inf>();
        /// <summary>
        /// same as Memory_DB
        /// </summary>
        public static List<Memory_inf> Reg_D = new List<Memory_inf>();
        /// <summary>
        /// temporary files
        /// </summary>
        public static List<Memory_inf> Reg_F = new List<Memory_inf>();
        /// <summary>
        /// things that are happening
        /// </summary>
        public static List<Memory_inf> Reg_T = new List<Memory_inf>();
        /// <summary>
        /// project folder dir
        /// </summary>
        public static List<Memory_inf> Reg_C = new List<Memory_inf>();
        #endregion
        #region things that can be deleted by button
        /// <summary>
        /// to make sure everything is clear with F5 for libraries
        /// </summary>
        public static void label_description_clear()
        {
            //all memory is delete
            //memory delete from string
            //label bottom is a special case since it can alter all labels
            int k = 0;
            // The limit comes from vars_main rather than the list's Count, so MemoryBlockM must
            // hold at least max_MB_M entries or indexing throws ArgumentOutOfRangeException; a
            // limit of 0 or less skips the loop entirely because the condition is tested before
            // the first pass.
            bool condk = k < vars_main.max_MB_M;
            while (condk)
            {
                Memory_alluction.MemoryBlockM[k].Lable = "";
                Memory_alluction.MemoryBlockM[k].Description = "";
                k++;
                condk = k < vars_main.max_MB_M;
            }

            int i = 0;
            // Same pattern for MemoryBlockX: indices 0 to max_MB_X - 1 are blanked, so a limit of
            // 3 clears entries 0, 1 and 2 and leaves any entry from 3 on untouched.
            bool cond = i < vars_main.max_MB_X ;
            while (cond)
            {
                Memory_alluction.MemoryBlockX[i].Lable = "";
                Memory_alluction.MemoryBlockX[i].Description = "";
                i++;
                cond = i < vars_main.max_MB_X;
            }


            // MemoryBlockY is cleared the same way, bounded by max_MB_Y.
            int j =0;
            bool condj = j < vars_main.max_MB_Y ;
            while (condj)
            {
                Memory_alluction.MemoryBlockY[j].Lable = "";
                Memory_alluction.MemoryBlockY[j].Description = "";
                j++;
                condj = j < vars_main.max_MB_Y;
            }

            // k is reused from the first loop and reset to 0 before each further list;
            // MemoryBlockS is blanked here in full, including the entries that get fixed labels at
            // the end of the method.
            k = 0;
            condk = k < vars_main.max_MB_S ;
            while (condk)
            {
                Memory_alluction.MemoryBlockS[k].Lable = "";
                Memory_alluction.MemoryBlockS[k].Description = "";
                k++;
                condk = k < vars_main.max_MB_S;
            }


            //all memory is delete
            //memory delete from string
             k =0;
             // MemoryBlockT is bounded by its own limit, max_MB_T, not by the limit of any other
             // list.
             condk = k < vars_main.max_MB_T ;
            while (condk)
            {
                Memory_alluction.MemoryBlockT[k].Lable = "";
                Memory_alluction.MemoryBlockT[k].Description = "";
                k++;
                condk = k < vars_main.max_MB_T;
            }

            //the cost of the project
            //label element for the price that are in the left colomn
            k = 0;
            // MemoryBlockC follows the same rule, with max_MB_C as its bound.
            condk = k < vars_main.max_MB_C;
            while (condk)
            {
                Memory_alluction.MemoryBlockC[k].Lable = "";
                Memory_alluction.MemoryBlockC[k].Description = "";
                k++;
                condk = k < vars_main.max_MB_C;
            }


            //logging memory, I wanted it to be here
            k = 0;
            // Registers are handled exactly like the memory blocks: each entry keeps its place in
            // the list and only its two text fields are emptied, so counts such as
            // total_used_inproject are left as they were.
            condk = k < vars_main.max_Reg_W;
            while (condk)
            {
                Memory_alluction.Reg_W[k].Lable = "";
                Memory_alluction.Reg_W[k].Description = "";
                k++;
                condk = k < vars_main.max_Reg_W;
            }

            //same as Memory_DB
            k = 0;
            // Reg_D is bounded by max_Reg_D.
            condk = k < vars_main.max_Reg_D ;
            while (condk)
            {
                Memory_alluction.Reg_D[k].Lable = "";
                Memory_alluction.Reg_D[k].Description = "";
                k++;
                condk = k < vars_main.max_Reg_D;
            }


            //temporary files
            k = 0;
            // Reg_F is bounded by max_Reg_F.
            condk = k < vars_main.max_Reg_F ;
            while (condk)
            {
                Memory_alluction.Reg_F[k].Lable = "";
                Memory_alluction.Reg_F[k].Description = "";
                k++;
                condk = k < vars_main.max_Reg_F;
            }


            //things that are happening
            k = 0;
            // Reg_T is cleared here, although get_total_used_memory has no branch that reads it.
            condk = k < vars_main.max_Reg_T;
            while (condk)
            {
                Memory_alluction.Reg_T[k].Lable = "";
                Memory_alluction.Reg_T[k].Description = "";
                k++;
                condk = k < vars_main.max_Reg_T;
            }


            //project folder dir
            //label for project for first part from project/button fiven folder sending out...
            k = 0;
            // Reg_C is the last list blanked; like Reg_T it is never read by
            // get_total_used_memory.
            condk = k < vars_main.max_Reg_C ;
            while (condk)
            {
                Memory_alluction.Reg_C[k].Lable = "";
                Memory_alluction.Reg_C[k].Description = "";
                k++;
                condk = k < vars_main.max_Reg_C;
            }


            //left colomn indicators get their fixed labels back
            Memory_alluction.MemoryBlockS[0].Lable = "";
            // Entries 0 through 18 are set one by one whatever max_MB_S is, so MemoryBlockS must
            // hold at least 19 entries for this part to run.
            Memory_alluction.MemoryBlockS[1].Lable = "" ;
            Memory_alluction.MemoryBlockS[2].Lable = "" ;
            Memory_alluction.MemoryBlockS[3].Lable = "" ;
            Memory_alluction.MemoryBlockS[4].Lable = "" ;
            // Only entries 5, 6 and 7 get non-empty text; these writes must come after the
            // MemoryBlockS loop above, which would otherwise wipe them again.
            Memory_alluction.MemoryBlockS[5].Lable = "open folder";
            Memory_alluction.MemoryBlockS[6].Lable = "explorer";
            Memory_alluction.MemoryBlockS[7].Lable = "edit";
            Memory_alluction.MemoryBlockS[8].Lable = "";
            Memory_alluction.MemoryBlockS[9].Lable = "";
            Memory_alluction.MemoryBlockS[10].Lable = "";
            Memory_alluction.MemoryBlockS[11].Lable = "";
            Memory_alluction.MemoryBlockS[12].Lable = "";
            Memory_alluction.MemoryBlockS[13].Lable = "";
            Memory_alluction.MemoryBlockS[14].Lable = "";
            Memory_alluction.MemoryBlockS[15].Lable = "";
            Memory_alluction.MemoryBlockS[16].Lable = "";
            Memory_alluction.MemoryBlockS[17].Lable = "";
            Memory_alluction.MemoryBlockS[18].Lable = "";

        }
        #endregion

        /// <summary>
        /// gets how often the memory named by the item is used in the project
        /// </summary>
        public static int get_total_used_memory(Memory mem)
        {
            // The tag, when present, takes priority over the memory text; the text used must also
            // hold at least one character, since Substring(1, Length - 1) throws on an empty
            // string.
            String subj = (String)GetMemoryText(mem);
            if (GetTag(mem) != null)
            {
                subj = (String)GetTag(mem);
            }
            string number_text = subj.Substring(1, subj.Length - 1);
            // lowered holds the upper-cased text, so prefix matching ignores case: "x12" and "X12"
            // both give direction "X" and number text "12".
            string lowered = subj.ToUpper();
            string direction = lowered.Substring(0, 1);
            int parsed = 0;
            // A second character that is not a digit makes the prefix two letters long, so "ab5"
            // gives direction "AB" and number text "5". The Length > 2 test means a two-character
            // text such as "ab" keeps prefix "A" and number text "b", which then fails to parse
            // and returns 0.
            if (subj.Length > 2 && !int.TryParse(lowered.Substring(1, 1), out parsed))
            {
                number_text = subj.Substring(2);
                direction = lowered.Substring(0, 2);
            }
            // A number part that is not an integer, such as the empty string left by a
            // one-character text, ends the lookup with 0 before any list is touched.
            if (!int.TryParse(number_text, out parsed))
            {
                return 0;
            }
            int index = int.Parse(number_text);

            // Each branch compares the prefix to one string from ResolveString and reads the entry
            // at that index in its list; an index at or past the list's Count returns 0 instead of
            // reading.
            if (direction == (String)ResolveString(712))
            {
                if (index < Memory_alluction.MemoryBlockX.Count)
                {
                    return Memory_alluction.MemoryBlockX[index].total_used_inproject;
                }
                return 0;
            }
            if (direction == (String)ResolveString(718))
            {
                if (index < Memory_alluction.MemoryBlockY.Count)
                {
                    return Memory_alluction.MemoryBlockY[index].total_used_inproject;
                }
                return 0;
            }
            if (direction == (String)ResolveString(724))
            {
                if (index < Memory_alluction.MemoryBlockM.Count)
                {
                    return Memory_alluction.MemoryBlockM[index].total_used_inproject;
                }
                return 0;
            }
            if (direction == (String)ResolveString(730))
            {
                if (index < Memory_alluction.MemoryBlockS.Count)
                {
                    return Memory_alluction.MemoryBlockS[index].total_used_inproject;
                }
                return 0;
            }
            if (direction == (String)ResolveString(736))
            {
                if (index < Memory_alluction.MemoryBlockT.Count)
                {
                    return Memory_alluction.MemoryBlockT[index].total_used_inproject;
                }
                return 0;
            }
            if (direction == (String)ResolveString(742))
            {
                if (index < Memory_alluction.MemoryBlockC.Count)
                {
                    return Memory_alluction.MemoryBlockC[index].total_used_inproject;
                }
                return 0;
            }
            // The next three branches read Reg_W, Reg_D and Reg_F under the same Count guard as
            // the memory blocks.
            if (direction == (String)ResolveString(748))
            {
                if (index < Memory_alluction.Reg_W.Count)
                {
                    return Memory_alluction.Reg_W[index].total_used_inproject;
                }
                return 0;
            }
            if (direction == (String)ResolveString(754))
            {
                if (index < Memory_alluction.Reg_D.Count)
                {
                    return Memory_alluction.Reg_D[index].total_used_inproject;
                }
                return 0;
            }
            if (direction == (String)ResolveString(760))
            {
                if (index < Memory_alluction.Reg_F.Count)
                {
                    return Memory_alluction.Reg_F[index].total_used_inproject;
                }
                return 0;
            }
            // From here on, four branches reuse the X, Y, M and S lists under other prefixes, and
            // the guard tests index + 16 against Count. With 20 entries, index 3 passes because 19
            // < 20 and returns entry 3, while index 4 returns 0.
            if (direction == (String)ResolveString(766))
            {
                if (index + 16 < Memory_alluction.MemoryBlockX.Count)
                {
                    return Memory_alluction.MemoryBlockX[index].total_used_inproject;
                }
                return 0;
            }
            if (direction == (String)ResolveString(774))
            {
                if (index + 16 < Memory_alluction.MemoryBlockY.Count)
                {
                    return Memory_alluction.MemoryBlockY[index].total_used_inproject;
                }
                return 0;
            }
            if (direction == (String)ResolveString(782))
            {
                if (index + 16 < Memory_alluction.MemoryBlockM.Count)
                {
                    return Memory_alluction.MemoryBlockM[index].total_used_inproject;
                }
                return 0;
            }
            if (direction == (String)ResolveString(790))
            {
                if (index + 16 < Memory_alluction.MemoryBlockS.Count)
                {
                    return Memory_alluction.MemoryBlockS[index].total_used_inproject;
                }
                return 0;
            }
            // A prefix matching none of the thirteen resolved strings returns 0, the same value as
            // an index out of range, so callers cannot tell the two cases apart.
            return 0;
        }
    }
}
