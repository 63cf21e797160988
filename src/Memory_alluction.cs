/*
 * Builds and resets the tables that track PLC memory blocks (M, X, Y, S, T, C) and registers (W,
 * D, F, T, C). creat_memory_list empties each of these eleven lists and refills it with fresh
 * Memory_inf entries, one per position up to the matching vars_main maximum. used_element_clear
 * walks the same lists with the same limits and sets each entry's used_inproject to false and its
 * total_used_inproject to zero. The reset reads entries by index, so the lists must be built
 * first, or at least hold as many entries as each limit.
 */
namespace Privitia
{
    public partial class Memory_alluction
    {
        /// <summary>
        /// تابعی برای مفدار دهی اولیه متغیر ها
        /// </summary>
        public static void used_element_clear()
        {
            //M
            for (int i = 0; i < vars_main.max_MB_M; i++)
            {
                // Each entry's usage flag and counter go back to their starting values; the loop
                // reads by position, so the list must already hold at least max_MB_M entries, as
                // creat_memory_list leaves it.
                MemoryBlockM[i].used_inproject = false;
                MemoryBlockM[i].total_used_inproject = 0;
            }

            //X
            for (int i = 0; i < vars_main.max_MB_X; i++)
            {
                MemoryBlockX[i].used_inproject = false;
                MemoryBlockX[i].total_used_inproject = 0;
            }

            //Y
            for (int i = 0; i < vars_main.max_MB_Y; i++)
            {
                MemoryBlockY[i].used_inproject = false;
                MemoryBlockY[i].total_used_inproject = 0;
            }

            //S
            for (int i = 0; i < vars_main.max_MB_S; i++)
            {
                MemoryBlockS[i].used_inproject = false;
                MemoryBlockS[i].total_used_inproject = 0;
            }

            //T
            for (int i = 0; i < vars_main.max_MB_T; i++)
            {
                MemoryBlockT[i].used_inproject = false;
                MemoryBlockT[i].total_used_inproject = 0;
            }

            //C
            for (int i = 0; i < vars_main.max_MB_C; i++)
            {
                MemoryBlockC[i].used_inproject = false;
                MemoryBlockC[i].total_used_inproject = 0;
            }
            //Reg

            //W
            for (int i = 0; i < vars_main.max_Reg_W; i++)
            {
                // The register lists get the same reset as the memory blocks above, each bounded
                // by its own vars_main limit.
                Reg_W[i].used_inproject = false;
                Reg_W[i].total_used_inproject = 0;
            }

            //D
            for (int i = 0; i < vars_main.max_Reg_D; i++)
            {
                Reg_D[i].used_inproject = false;
                Reg_D[i].total_used_inproject = 0;
            }

            //F
            for (int i = 0; i < vars_main.max_Reg_F; i++)
            {
                Reg_F[i].used_inproject = false;
                Reg_F[i].total_used_inproject = 0;
            }

            //T
            for (int i = 0; i < vars_main.max_Reg_T; i++)
            {
                Reg_T[i].used_inproject = false;
                Reg_T[i].total_used_inproject = 0;
            }

            //C
            for (int i = 0; i < vars_main.max_Reg_C; i++)
            {
                Reg_C[i].used_inproject = false;
                Reg_C[i].total_used_inproject = 0;
            }


        }
        /// <summary>
        /// تابع تولید موقعیت های مخلتف در پی ایل سی
        /// </summary>
        public static void creat_memory_list()
        {
            //رم خروجی سیستم
            MemoryBlockM.Clear();
            // Clearing before the loop makes the final length exactly max_MB_M, so repeated calls
            // never grow the list; a limit of zero or less leaves it empty.
            for (int i = 0; i < vars_main.max_MB_M; i++)
            {
                // A new Memory_inf is made on every pass so no two positions share one object, and
                // a flag set on one entry does not show on another.
                Memory_inf M_temp = new Memory_inf();

                MemoryBlockM.Add(M_temp);
            }
            //ورودی سیستم
            MemoryBlockX.Clear();
            for (int i = 0; i < vars_main.max_MB_X; i++)
            {
                Memory_inf M_temp = new Memory_inf();

                MemoryBlockX.Add(M_temp);
            }
            //خروجی سیستم
            MemoryBlockY.Clear();
            for (int i = 0; i < vars_main.max_MB_Y; i++)
            {
                Memory_inf M_temp = new Memory_inf();

                MemoryBlockY.Add(M_temp);
            }

            //رم خروجی سیستم که از آن رله ها دستوری دریافت نمی کنند ولی میتوان آن را یک تابع دسترسی داشت
            MemoryBlockS.Clear();
            for (int i = 0; i < vars_main.max_MB_S; i++)
            {
                Memory_inf M_temp = new Memory_inf();

                MemoryBlockS.Add(M_temp);
            }

            //رم تایمر در سیستم
            MemoryBlockT.Clear();
            for (int i = 0; i < vars_main.max_MB_T; i++)
            {
                Memory_inf M_temp = new Memory_inf();

                MemoryBlockT.Add(M_temp);
            }

            //رم کنتر در سیستم
            MemoryBlockC.Clear();
            for (int i = 0; i < vars_main.max_MB_C; i++)
            {
                Memory_inf M_temp = new Memory_inf();

                MemoryBlockC.Add(M_temp);
            }



            //register

            //wریجستر ورودی سیتسم
            Reg_W.Clear();
            // The register lists are built the same way as the memory blocks, each sized by its
            // own vars_main limit, in the order the reset method walks them.
            for (int i = 0; i < vars_main.max_Reg_W; i++)
            {
                Memory_inf M_temp = new Memory_inf();

                Reg_W.Add(M_temp);
            }

            //d رجیستر خروجی سیتسم
            Reg_D.Clear();
            for (int i = 0; i < vars_main.max_Reg_D; i++)
            {
                Memory_inf M_temp = new Memory_inf();

                Reg_D.Add(M_temp);
            }

            //F رجیستر در سیتسم
            Reg_F.Clear();
            for (int i = 0; i < vars_main.max_Reg_F; i++)
            {
                Memory_inf M_temp = new Memory_inf();

                Reg_F.Add(M_temp);
            }

            //Treg رجیستر تایمر در سیتسم
            Reg_T.Clear();
            for (int i = 0; i < vars_main.max_Reg_T; i++)
            {
                Memory_inf M_temp = new Memory_inf();

                Reg_T.Add(M_temp);
            }

            //رجیستر کنتر در سیتسم
            Reg_C.Clear();
            // Reg_C is the last list built; after this, every list used by used_element_clear
            // holds exactly as many entries as its limit, so that reset can index all of them.
            for (int i = 0; i < vars_main.max_Reg_C; i++)
            {
                Memory_inf M_temp = new Memory_inf();

                Reg_C.Add(M_temp);
            }
        }
    
    
    }
}
