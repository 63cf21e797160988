/*
 * Keeps a per-page undo history of row snapshots and compares whole projects. add_control_z copies
 * a block of rows from the selected page into a control_z_y entry and pushes it onto that page's
 * control_z list, emptying the page's control_y list first. remove_repead_control_z is run after a
 * push. It checks the newest entry, or the two newest, against the page's current rows and pops
 * entries that add nothing new. comper_project is separate: it reports whether two projects hold
 * the same cells and status pages, comparing only, with no side effects.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;


namespace Privitia
{
    public partial class fun_tools
    {



       
        /// <param name="input_project1">inputted Project-data #1</param>
        /// <param name="input_project2">inputted Project-data #2</param>
        public static bool comper_project(project_data input_project1, project_data input_project2)
        {
            // The method returns false at the first difference it finds and true only once every
            // check has passed; eq holds only the page-count test.
            bool eq = false;

      
         
          
            int i = 0, u = 0, y = 0 ,r=0;

            bool bl1, bl3,bl5,bl6,bl7,bl8,bl9;

            // Pages are matched by index, so equal page counts are required before any page is
            // walked.
            eq = input_project1.pages_project.Count == GetPageListCount(input_project2.pages_project);


            if (!eq)
                return false;




            // Rows are walked using project1's row count for each page. Project2 only has to reach
            // that count, because the loop never looks past it.
            while (i < GetPageListCount(input_project1.pages_project))
            {

                



                y = 0;

                bl1 = y < GetRowListCount(input_project1.pages_project[i].rows_page);
                while(bl1)
                {
                    // This guards the indexing below: when project2 runs out of rows before
                    // project1 does, the pages differ.
                    if (y >= GetRowListCount(input_project2.pages_project[i].rows_page))
                        return false;

                    u = 0;
                    bl3 = u < project_data.column_disp;
                    if(bl3)
                    {
                       
                        while (u < project_data.column_disp)
                        {
                            // Only the first column_disp cells of each row are compared, and the
                            // final true argument is passed to CompareCells for every pair.
                            bl6 = !CompareCells(input_project1.pages_project[i].rows_page[y].elements_row[u], input_project2.pages_project[i].rows_page[y].elements_row[u], true);
                            if(bl6)
                            {
                                return false;
                            }
                            u++;
                        }
                    }
                   

                    y++;
                    bl1 = y < GetRowListCount(input_project1.pages_project[i].rows_page);
                }
               
                i++;

            }


            // for compar status-pages
            bl5= GetStatusListCount(input_project1.status_pages) == input_project2.status_pages.Count;
            // Status pages must match in count before they are walked by index.
            if(bl5)
            {
               
                
              
                while(r<input_project1.status_pages.Count)
                {
                    var aw2 = 0;

                    bl7= aw2 < GetStringListCount(input_project1.status_pages[r].memory);
                    while(bl7)
                    {

                        // For each memory index the memory string and the value at the same index
                        // must both match. The per-page memory counts are compared inside this
                        // loop as well.
                        bl8 = (GetStringListCount(input_project1.status_pages[r].memory) != GetStringListCount(input_project2.status_pages[r].memory)) || (input_project1.status_pages[r].memory[aw2] != input_project2.status_pages[r].memory[aw2]) || (input_project1.status_pages[r].value[aw2] != input_project2.status_pages[r].value[aw2]);
                        if(bl8)
                        {
                         
                            return false;
                        }

                        aw2++;
                        bl7 = aw2 < GetStringListCount(input_project1.status_pages[r].memory);
                    }



                    // The page name is compared after the memory entries, so a name difference is
                    // caught even when memory is empty.
                    bl9 = input_project1.status_pages[r].name_page != input_project2.status_pages[r].name_page;
                    if(bl9)
                    {
                        return false;
                    }

                    r++;
                }


                // This point is reached only when no cell, status entry or name differed.
                return true;
            }
            else
            {
              
                return false;
            }

        }

        /// <summary>
        ///    begin    remove_control_z  
        /// </summary>
        /// <param name="proj_data">input main project data</param>
        /// <param name="row_project">selec application
        ///               if have a selec then is >0 else -1 </param>
        /// <param name="total">Controlling the magnitude of the number of our maneuvers and thus remove the same maneuvers</param>
        /// <param name="mode_remove">depend delet one select element or control</param>
        public static bool remove_repead_control_z(project_data proj_data, int row_project,int total, int mode_remove)
        {
            // equell starts true and any mismatch clears it. Only while it stays true are entries
            // removed, so the return value is true when nothing was removed.
            bool equell = true;
           
            int i = 0;

            // i is the depth of the selected page's control_z history. The newest entry sits at i
            // - 1.
            i = GetControlListCount(proj_data.pages_project[GetPageSelected(proj_data)].control_z);
            
            // With mode 0, the newest entry is compared with the live page rows.
            bool blSell = mode_remove == 0;
            if(blSell)
            {
                control_z_y new_control_z = new control_z_y();

                // An empty history leaves new_control_z as a fresh entry and marks the result as
                // not equal, so nothing is removed.
                if (i > 0)
                {
                    new_control_z = proj_data.pages_project[proj_data.page_selected].control_z[i - 1];
                }
                else
                {
                    equell = false;
                }

                if (new_control_z.start_matches(row_project, total))
                {
                }

                // The entry is checked only when it starts at row_project and holds exactly total
                // rows. For example, row_project 4 and total 2 against an entry starting at 4 with
                // 2 rows compares page rows 4 and 5 with the stored rows 0 and 1.
                if (row_project == GetControlStart(new_control_z) && total == new_control_z.rows_page.Count)
                {
                    int selec_n_row = 0;
                    while(selec_n_row<GetRowListCount(new_control_z.rows_page))
                    {
                        // select row for compar
                        Row selec_row;
                        // When the page has fewer rows than row_project + selec_n_row, row_project
                        // itself is compared instead, which keeps the index inside the list.
                        if (GetRowListCount(proj_data.pages_project[GetPageSelected(proj_data)].rows_page) > row_project + selec_n_row)
                        {
                            selec_row = proj_data.pages_project[GetPageSelected(proj_data)].rows_page[row_project + selec_n_row];
                        }
                        else
                        {
                            selec_row = proj_data.pages_project[GetPageSelected(proj_data)].rows_page[row_project];
                        }

                        // One differing row is enough to keep the entry. The loop still runs to
                        // the end without breaking.
                        bool  smp_l_x = CompareRows(new_control_z.rows_page[selec_n_row], selec_row);
                        if(!smp_l_x)
                        {
                            // invalide 
                            equell = false;
                        }

                        selec_n_row++;
                    }
                }
                else
                {
                    equell = false;
                }

            }
            else if (mode_remove == 1)
            {
                // Mode 1 needs at least two entries, because it compares the newest one with the
                // one before it.
                if(i>1)
                {
                    // select control_z
                    control_z_y control_z = proj_data.pages_project[GetPageSelected(proj_data)].control_z[i-1];
                    control_z_y control_z_selec_sn = proj_data.pages_project[proj_data.page_selected].control_z[i-2];

                    // The two entries must start at the same row and hold the same number of rows.
                    // Otherwise they describe different blocks and nothing is removed.
                    bool select_work = GetControlStart(control_z)== GetControlStart(control_z_selec_sn);

                    bool smpl_l = select_work && GetRowListCount(control_z.rows_page)== GetRowListCount(control_z_selec_sn.rows_page);
                    if(smpl_l)
                    {
                        int smpl_i = 0;

                        while(smpl_i< GetRowListCount(control_z.rows_page))
                        {
                            // The older entry's rows are compared with the live page rows from the
                            // newest entry's start. If they match, the page already equals the
                            // older snapshot.
                            bool smpl = CompareRows(control_z_selec_sn.rows_page[smpl_i], proj_data.pages_project[GetPageSelected(proj_data)].rows_page[GetControlStart(control_z) + smpl_i]);
                            if(!smpl)
                            {
                                equell = false;
                            }

                            smpl_i++;
                        }
                    }
                    else
                    {
                        equell = false;
                    }

                    // On a match the newest entry is removed here. The common block below then
                    // recounts and removes whichever entry is now last.
                    if (equell)
                    {
                        RemoveControlAt(proj_data.pages_project[GetPageSelected(proj_data)].control_z, i - 1);
                    }
                }
                else
                {
                    equell = false;
                }
            }

            if (equell)
            {
                i = proj_data.pages_project[GetPageSelected(proj_data)].control_z.Count;
                RemoveControlAt(proj_data.pages_project[GetPageSelected(proj_data)].control_z, i - 1);
            }
            
            // A false result means an entry was found to be a repeat and was popped.
            return !equell;
 
        }
        /// <summary>
        ///     begin add_control_z
        /// </summary>
        /// <param name="proj_data">select project</param>
        /// <param name="row_start_copy">any row start selection</param>
        /// <param name="total_row_opration">total selection rows</param>
        /// <param name="selec_twork">kind of select</param>
        /// <param name="total_z">Controlling the magnitude of the number of our maneuvers and thus delete the same maneuvers</param>
        public static void add_control_z(project_data proj_data, int row_start_copy,int total_row_opration,int selec_twork, int total_z)
        {

            // The new entry records where the block starts, the kind of operation, and total_z.
            // The add and remove row counts start at zero and are set further down by selec_twork.
            control_z_y control_z = new control_z_y();

            int i = 0;
            int y = 0;


            control_z.start = row_start_copy;

            control_z.select_work = selec_twork;

            SetControlTotalZ(control_z,total_z);

            SetControlAddZ(control_z, 0);

            control_z.remove_control_y_z = 0;
      
            
            // have any control_y
           bool  have_controly= (proj_data.pages_project[proj_data.page_selected].control_y.Count > 0) ? true : false;

            // Pushing a new entry empties the page's control_y list whenever it holds anything.
            if (have_controly)
            {

                ClearControlList(proj_data.pages_project[GetPageSelected(proj_data)].control_y);
            }



            // Every stored row first gets column_disp blank cells, so the copy loop below can
            // assign by index.
            for(y= 0;y< total_row_opration;y++)
            {
                Row row_cell = new Row();

                i = 0;
                while(i< project_data.column_disp)
                {
                    Cell cell_data = new Cell();

                    row_cell.elements_row.Add(cell_data);
                    i++;
                }

                control_z.rows_page.Add(row_cell);
            }



            Cell cell_pro;



            // Copying runs for all total_row_opration rows even past the end of the page. For
            // example, with row_start_copy 5, 3 rows, and a page of 6 rows, row 5 is copied and
            // rows 6 and 7 stay blank.
            for(y=0;y< total_row_opration;y++)
            {
                for (i = 0; i < project_data.column_disp; i++)
                {
                    cell_pro = new Cell();

                    // Rows that exist on the page replace the blank cell with a copy of the page
                    // cell.
                    if (GetRowListCount(proj_data.pages_project[GetPageSelected(proj_data)].rows_page) > y + row_start_copy)
                    {
                        cell_pro = (Cell)CopyCell(proj_data.pages_project[GetPageSelected(proj_data)].rows_page[y + row_start_copy].elements_row[i]);

                    }

                    // Selection flags are cleared on the snapshot, so undo data never carries a
                    // selection.
                    SetCellSelect(cell_pro, false);
                    SetCellVertSelect(cell_pro, false);

                    control_z.rows_page[y].elements_row[i] = (Cell)CloneCell(cell_pro);
                }

                // Network numbers and the online-edit flag are copied only for rows that exist.
                // Rows past the end keep their default values.
                if (GetRowListCount(proj_data.pages_project[GetPageSelected(proj_data)].rows_page) > y + row_start_copy)
                {
                    control_z.rows_page[y].networknumber= GetRowNetwork(proj_data.pages_project[GetPageSelected(proj_data)].rows_page[y+ row_start_copy]);

                    SetRowOnlineEdit(control_z.rows_page[y], proj_data.pages_project[GetPageSelected(proj_data)].rows_page[y + row_start_copy].online_edite);

                    control_z.rows_page[y].row_networknumber= GetRowNetworkNumber(proj_data.pages_project[GetPageSelected(proj_data)].rows_page[y + row_start_copy]);

                    SetRowSelectNetwork(control_z.rows_page[y], false);

                    SetRowTotalNetworkNumber(control_z.rows_page[y], GetRowTotalNetworkNumber(proj_data.pages_project[GetPageSelected(proj_data)].rows_page[y+ row_start_copy]));
                }
            }



            // selec_twork 1 stores the row count as rows added and 2 stores it as rows removed.
            // Any other value leaves both counts at zero.
            if(selec_twork==1)
            {
                SetControlAddZ(control_z,total_row_opration);
            }

            if (selec_twork == 2)
            {

                SetControlRemoveZ(control_z, total_row_opration);
            }



            // Both scroll positions of the page are saved with the entry.
            SetControlVerticalScrollbar(control_z, GetPageScrollVertical(proj_data.pages_project[GetPageSelected(proj_data)]));

            SetControlHorizontalScrollbar(control_z, GetPageScrollHorizontal(proj_data.pages_project[GetPageSelected(proj_data)]));

            // The entry goes on the end of the list, which is the i - 1 slot that
            // remove_repead_control_z reads first.
            proj_data.pages_project[GetPageSelected(proj_data)].control_z.Add(control_z);

        }
    }
}
