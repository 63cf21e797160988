using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    public partial class compilee
    {
        static compilee()
        {
            byte_compile = new byte[50000];
            index_byte_compile = -1;
       
        }
        public compilee()
        {
            MB_Y_output_used = new bool[vars_main.max_MB_Y];
            MB_M_output_used = new bool[vars_main.max_MB_M];
            MB_S_output_used = new bool[vars_main.max_MB_S];

            timer_used = new bool[vars_main.max_MB_T];
            counter_used = new bool[vars_main.max_MB_C];
            jump_used = new List<row_column_number_compil>();
          
            Label_used = new List<row_column_number_compil>();
            interrupt_used = new List<row_column_number_compil>();
            call_faunction = new List<row_column_number_compil>();
            function_used = new List<row_column_number_compil>();
            function_return_used = new List<row_column_number_compil>();
            return_used = new List<row_column_number_compil>();
            for_used = new List<row_column_number_compil>(); 
            next_used = new List<row_column_number_compil>(); 
            select_step_used = new List<row_column_number_compil>(); 
            step_number_used = new List<row_column_number_compil>(); 
            Previous_step_used = new List<row_column_number_compil>(); 
            end_step_used = new List<row_column_number_compil>(); 

        }
       
    }
}
