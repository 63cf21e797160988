using Microsoft.Win32;
using SimpleWifi;
using System;
using System.Collections.Generic;
using System.Media;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Privitia
{
    public partial class MainWindow : Window
    {

        // add_function_canvase
        #region
        public void ok_add_function_canvase()
        {
            string full_function_name = TextAccessor.Get(add_function_canvase_textbox, TextAccessor.Instance3);
            string number_text = StringSlicer.Slice(full_function_name, 0, ItemCounter.ReadSignal(full_function_name, ItemCounter.Instance1) - 1, StringSlicer.Instance);

            for (int i = 0; i < 300; i++)
            {
                Cell cell5 = new Cell();
                cell5.craet_element(main_grid_ladder, 0, 0, 0, i, false, false, false);
                string hh = ObjectFormatter.Format(CellPrefix(cell5), ReadString(5210), CellName(cell5), ObjectFormatter.Instance);

                if (StringComparer.AreEqual(hh, TextAccessor.Get(add_function_canvase_textbox, TextAccessor.Instance3), StringComparer.IgnoreCase))
                {
                    number_text = ValueFormatter.Format(ref i, ValueFormatter.Instance);
                    break;
                }
            }

            int columns = 0;
            if (IntegerTryParser.TryParse(number_text, ref columns, IntegerTryParser.Instance1) == false)
            {
                return;
            }

            Cell cell_moving = new Cell();
            creat_moving_page_rows(); //create element page
            proj_data.page_move_element.rows_page[0].elements_row[0] = cell_moving;
            ApplyCellColumns(cell_moving, columns);
            if (columns == 0)
            {
                cell_moving.vert = true;
            }
            SetMovingState(true);
            cell_moving.craet_element(lader_grid_moving, project_data.row_disp * project_data.column_disp, 0, 0, columns, true, true, false);

            fill_page_move_element();

            int selected_rows = 0;
            int selected_columns = 0;
            if (Sum(proj_data.pages_project[CurrentPageIndex(proj_data)].cells_selected) > 0)
            {
                selected_rows = CellRow(proj_data.pages_project[proj_data.page_selected].cells_selected[0]);
                selected_columns = CellColumn(proj_data.pages_project[proj_data.page_selected].cells_selected[0]);
            }

            VisibilitySetter.SetVisibility(add_function_canvase, Visibility.Hidden, VisibilitySetter.VisibleState);
            data_shared_program.f_remove = false;
            element_add_to_lader_new(selected_columns, selected_rows, false);
            data_shared_program.add_fanction_canvase_visibale = false;
            TextClearer.Apply(scrol_mainlader, TextClearer.Instance);
        }

        // the carried element (page_move_element [0][0]) in all of its cells, one network: F+ and the function tree
        void fill_page_move_element()
        {
            int ez = CellWidth(proj_data.page_move_element.rows_page[0].elements_row[0]);
            int fe = (proj_data.page_move_element.rows_page[0].elements_row[0]).columnspan;
            for (int h = 0; h < ez; h++)
            {
                for (int g = 0; g < fe; g++)
                {
                    proj_data.page_move_element.rows_page[h].elements_row[g] = (Cell)CloneCell(proj_data.page_move_element.rows_page[0].elements_row[0]);
                    proj_data.page_move_element.rows_page[h].elements_row[g].parent = true;
                    SetParentRow(proj_data.page_move_element.rows_page[h].elements_row[g], h);
                    proj_data.page_move_element.rows_page[h].elements_row[g].cell_parent_column = g;
                }
            }
        }

        private void add_function_canvase_ok_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            if (chek_function_canvase_textbox(false, false) == true)
            {
                ok_add_function_canvase();

            }


        }

        private void add_function_canvase_close_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextClearer.Apply(scrol_mainlader, TextClearer.Instance);
            VisibilitySetter.SetVisibility(add_function_canvase, Visibility.Hidden, VisibilitySetter.VisibleState);
            data_shared_program.f_remove = false;
            data_shared_program.add_fanction_canvase_visibale = false;
        }


        //Add_function_canvase_textbox

        public bool chek_function_canvase_textbox(bool search, bool delet_f)
        {
            bool add = false;

            string number_text = TextAccessor.Get(TextAccessor.Get(add_function_canvase_textbox, TextAccessor.Instance3), TextAccessor.Instance4);
            string hj = TextAccessor.Get(TextAccessor.Get(add_function_canvase_textbox, TextAccessor.Instance3), TextAccessor.Instance4);

            bool has_prefix = ItemCounter.ReadSignal(hj, ItemCounter.Instance1) > 1
                && StringComparer.AreEqual(TextAccessor.Get(StringSlicer.Slice(hj, 0, 1, StringSlicer.Instance), TextAccessor.Instance4), (string)ReadString(760), StringComparer.IgnoreCase);
            if (has_prefix == true)
            {
                number_text = StringSlicer.Slice(hj, 1, ItemCounter.ReadSignal(hj, ItemCounter.Instance1) - 1, StringSlicer.Instance);
            }

            // part 1  by ( one cell per block )
            int address = 0;
            if (IntegerTryParser.TryParse(number_text, ref address, IntegerTryParser.Instance1) == true)
            {
                Cell cell6 = new Cell();
                CreateCell(cell6, main_grid_ladder, 0, 0, 0, address, false, false, false);

                if (cell6.element_name != null && ItemCounter.ReadSignal(CellName(cell6), ItemCounter.Instance1) > 0)
                {
                    add = true;
                }
            }

            for (int j = 0; j < 300; j++)
            {
                Cell cell3 = new Cell();
                cell3.craet_element(main_grid_ladder, 0, 0, 0, j, false, false, false);
                string hh = ObjectFormatter.Format(CellPrefix(cell3), ReadString(5210), CellName(cell3), ObjectFormatter.Instance);

                if (StringComparer.AreEqual(hh, TextAccessor.Get(add_function_canvase_textbox, TextAccessor.Instance3), StringComparer.IgnoreCase))
                {
                    PropertyWriter.Write(add_function_canvase_textbox, ResourceLookup.Find(ResourceLookup.ValidKey), PropertyWriter.Instance);
                    add = true;
                    break;
                }
            }

            // check add
            if (add == true)
            {
                PropertyWriter.Write(add_function_canvase_textbox, ResourceLookup.Find(ResourceLookup.ValidKey), PropertyWriter.Instance);
            }
            else
            {
                PropertyWriter.Write(add_function_canvase_textbox, ResourceLookup.Find(ResourceLookup.InvalidKey), PropertyWriter.Instance);
            }

            // part 2  by ( all listed )
            if (search == true)
            {
                List<string> which_part_selected = new List<string>();
                bool have_any = false;
                string ho = hj;

                int parsed_value = 0;
                bool is_address = ItemCounter.ReadSignal(ho, ItemCounter.Instance1) > 0
                    && StringComparer.AreEqual((string)ReadString(760), TextAccessor.Get(StringSlicer.Slice(ho, 0, 1, StringSlicer.Instance), TextAccessor.Instance4), StringComparer.IgnoreCase)
                    && ItemCounter.ReadSignal(ho, ItemCounter.Instance1) > 1
                    && IntegerTryParser.TryParse(TextAccessor.Get(StringSlicer.Slice(ho, 1, ItemCounter.ReadSignal(ho, ItemCounter.Instance1) - 2, StringSlicer.Instance), TextAccessor.Instance4), ref parsed_value, IntegerTryParser.Instance1);
                if (is_address == true)
                {
                    ho = ValueFormatter.Format(ref address, ValueFormatter.Instance);
                }

                for (int j = 0; j < 300; j++)
                {
                    Cell cell5 = new Cell();
                    cell5.craet_element(main_grid_ladder, 0, 0, 0, j, false, false, false);
                    string hh = ObjectFormatter.Format(CellPrefix(cell5), CellName(cell5), CellSuffix(cell5), ObjectFormatter.Instance);
                    hh = TextAccessor.Get(hh, TextAccessor.Instance4);

                    if (MemoryChecks.Matches(hh, ho, MemoryChecks.Instance) == true)
                    {
                        if (cell5.element_number > 0 && CellName(cell5) != null)
                        {
                            which_part_selected.Add(ObjectFormatter.Format(CellPrefix(cell5), ReadString(5210), CellName(cell5), ObjectFormatter.Instance));
                            have_any = true;
                        }
                    }
                }

                if (have_any == true)
                {
                    ControlHelper.Clear(ListItemsAccessor.Get(add_function_canvase_textbox, ListItemsAccessor.Instance), ControlHelper.Instance9);
                    for (int i = 0; i < CountItems(which_part_selected); i++)
                    {
                        ListViewItem item = new ListViewItem();
                        ListItemSetter.SetText(item, which_part_selected[i], ListItemSetter.NormalBrush);
                        PropertyWriter.Write(item, ResourceLookup.Find(ResourceLookup.ItemKey), PropertyWriter.Instance);
                        ItemAdder.Add(ListItemsAccessor.Get(add_function_canvase_textbox, ListItemsAccessor.Instance), item, ItemAdder.Instance1);
                    }
                    SingletonHolder56.Set(add_function_canvase_textbox, -1, SingletonHolder56.Instance1);
                }
            }

            return add;
        }

        private void add_function_canvase_textbox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (SingletonHolder39.Get(e, SingletonHolder39.Instance1) == Key.Escape)
            {
                VisibilitySetter.SetVisibility(add_function_canvase, Visibility.Hidden, VisibilitySetter.VisibleState);
                data_shared_program.f_remove = false;
                data_shared_program.add_fanction_canvase_visibale = false;
                TextClearer.Apply(scrol_mainlader, TextClearer.Instance);
                return;
            }

            bool s = SingletonHolder39.Get(e, SingletonHolder39.Instance1) == Key.Down
                && (!CheckedStateReader.IsReady(add_function_canvase_textbox, CheckedStateReader.Instance) | ItemCounter.ReadSignal(add_function_canvase_textbox, ItemCounter.Instance4) == -1);
            if (s == true)
            {
                PopupOpener.SetConnectionState(add_function_canvase_textbox, true, PopupOpener.Instance);
            }
            else if (SingletonHolder39.Get(e, SingletonHolder39.Instance1) == Key.Enter)
            {
                var ar = chek_function_canvase_textbox(false, false);
                if (ar == true)
                {
                    ok_add_function_canvase();
                }
            }
        }

        private void Add_function_canvase_textbox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (SingletonHolder39.Get(e, SingletonHolder39.Instance1) == Key.Down)
            {
                bool idx = !CheckedStateReader.IsReady(add_function_canvase_textbox, CheckedStateReader.Instance) | ItemCounter.ReadSignal(add_function_canvase_textbox, ItemCounter.Instance4) == -1;
                if (idx == true)
                {
                    SingletonHolder56.Set(add_function_canvase_textbox, 0, SingletonHolder56.Instance1);
                }
            }
        }

        private void Add_function_canvase_textbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool f_e = data_shared_program.f_remove;
            if (f_e == true)
            {
                data_shared_program.f_remove = false;
                ItemTextSetter.Set(add_function_canvase_textbox, "", ItemTextSetter.Instance5);
            }
            else
            {
                PopupOpener.SetConnectionState(add_function_canvase_textbox, true, PopupOpener.Instance);
                chek_function_canvase_textbox(true, false);
            }


        }

        private void add_function_canvase_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            PopupOpener.SetConnectionState(add_function_canvase_textbox, true, PopupOpener.Instance);
            ItemTextSetter.Set(add_function_canvase_textbox, "", ItemTextSetter.Instance5);
        }

        // Mesage_view
        private void Mesage_view_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListView lv_box = sender as ListView;


            if (lv_box != null)
            {
                int index = ItemCounter.ReadSignal(lv_box, ItemCounter.Instance4);

                if (CountPositions(publice_massage_variable.chap_fanction_postion) > index)
                {
                    if (index >= 0)
                    {
                        int address_1;
                        int row;
                        int column;
                        {
                            address_1 = ParseAddress(publice_massage_variable.chap_fanction_postion[index]);

                            row = (publice_massage_variable.chap_fanction_postion[index].row_select);
                            column = (publice_massage_variable.chap_fanction_postion[index].column_select);
                        }

                        Button tesx = new Button { Tag = address_1 }; // submain_Main_MouseDoubleClick reads the page from Tag
                        submain_Main_MouseDoubleClick(tesx, e);

                        file_name_mq_load_xml(proj_data, address_1);
                        selcted_element(row, column, false);
                        // the hit's row is scrolled to and drawn selected, as Go line does
                        scrolbar_vertical_mainlader.Value = row * project_data.height_cell * (program_setting.zoom / 100d);
                        loading_data_laderelement(true, true);
                    }
                }
            }
        }
        #endregion add_function_canvase_textbox
    }
}
