/*
 * Builds the editing surface of a project and then resets the window's state for it. When the flag
 * is set, creat_new_project fills main_grid_ladder with one canvas per cell plus a hidden overlay
 * per row, builds a matching grid in lader_grid_moving, adds network-number slots, and lays out
 * the status-page table of text boxes and combo boxes. Z-index values come from
 * project_data.row_disp and column_disp, so those fields must already be set for the layering to
 * work. Every call then hides the drag grid, creates two pages, reloads the tree, hardware list,
 * scrollbars and auto-save, and shows the project data.
 */
using System.Windows.Controls;

using System.Windows;

using System.Windows.Input;

using System.Windows.Media;

using System.Windows.Shapes;



namespace Privitia

{
    public partial class MainWindow : Window

    {

        public void creat_new_project(bool new_open, int height, int width, int row, int column)

        {

                // Only a true flag builds controls; with false the method skips straight to the
                // reset steps, so the existing grids and status-page controls are kept unchanged.
                if (new_open) 

                {

                    for (int column_id = 0; column_id < column; column_id++)

                    {

                        main_grid_ladder.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(width) });

                    }

                    for (int row_id = 0; row_id < row; row_id++)

                    {

                        main_grid_ladder.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(height) });

                    }



                    // One hidden gray overlay per row spans column_disp columns. Its z-index of
                    // row_disp*column_disp+1 is one above the highest z-index a ladder cell can
                    // get, which is row_disp*column_disp at cell (0,0), so a shown overlay covers
                    // the whole row.
                    for (int row_id = 0; row_id < row; row_id++)

                    {

                        Canvas numberon = new Canvas() { Opacity = 0.6f, Background = System.Windows.Media.Brushes.Gray,

                        Visibility = Visibility.Hidden};

                        Grid.SetRow(numberon, row_id);

                        Grid.SetColumnSpan(numberon, project_data.column_disp);

                        Grid.SetZIndex(numberon, project_data.row_disp * project_data.column_disp + 1);

                        main_grid_ladder.Children.Add(numberon);

                    }



                    for (int row_id = 0; row_id < row; row_id++)

                    {

                        for (int column_id = 0; column_id < column; column_id++)

                        {

                            Canvas main_lader_grid = new Canvas()

                            { Uid = "ladder_cell", Background = System.Windows.Media.Brushes.White };

                            Grid.SetColumn(main_lader_grid, column_id);

                            Grid.SetRow(main_lader_grid, row_id);

                            main_lader_grid.Opacity = 1;

                            main_lader_grid.Name = "ladder_cell_" + (row_id * column_id + column_id).ToString();

                            main_grid_ladder.Children.Add(main_lader_grid);



                            Ellipse grid_point = new Ellipse()

                            { Width = 1.5, Height = 1.5, Fill = System.Windows.Media.Brushes.Black, Stroke = System.Windows.Media.Brushes.Black };

                            // Z-index falls by one per cell in row-major order, so earlier cells
                            // draw over later ones. With row_disp=10, column_disp=10 and
                            // column=10, cell (0,0) gets 100 and cell (1,2) gets 100-10-2=88.
                            Grid.SetZIndex(main_lader_grid, project_data.row_disp * project_data.column_disp - row_id * column - column_id);

                            canvase_main_creat_disp(main_lader_grid, row_id, column_id);

                            // The 1.5-pixel dot is pinned to the cell's right edge to mark the
                            // grid junction.
                            Canvas.SetRight(grid_point, 0);



                            // The dot is left out of the last column, where column equals
                            // column_id+1, so no junction mark is drawn past the final column.
                            if (column > column_id + 1) { main_lader_grid.Children.Add(grid_point); }

                        }

                    }



                    for (int row_id = 0; row_id < row; row_id++)

                    {

                        main_grid_number_network.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(height) });

                    }



                    // The moving grid gets the same row heights as the ladder, but its width in
                    // cells comes from project_data.column_disp, not from the column argument.
                    for (int row_id = 0; row_id < row; row_id++)

                    {

                        lader_grid_moving.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(height) });

                        // Column definitions are added inside the row loop, so a new set of
                        // column_disp definitions is added on each row pass.
                        for (int column_id = 0; column_id < project_data.column_disp; column_id++)

                        {

                            lader_grid_moving.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(width) });

                            Canvas lader_moving_cell = new Canvas();

                            // The name joins the row and column digits with no separator, so row
                            // 3, column 4 gives "moving_cell_34".
                            lader_moving_cell.Name = "moving_cell_" + row_id.ToString() + column_id.ToString();

                            canvase_main_creat_disp(lader_moving_cell, row_id, column_id);

                            Grid.SetColumn(lader_moving_cell, column_id);

                            Grid.SetRow(lader_moving_cell, row_id);

                            lader_grid_moving.Children.Add(lader_moving_cell);

                        }

                    }



                    for (int row_id = 0; row_id < row; row_id++)

                    {

                        for (int column_id = 0; column_id < project_data.column_disp; column_id++)

                        {

                            Canvas lader_moving_grid = new Canvas();

                            lader_moving_grid.Name = "moving_grid_" + row_id.ToString() + column_id.ToString();

                            // canvase_main_creat returns the canvas to use, and that return value
                            // replaces the one created above, so the Name set on the line before
                            // only remains if the same object comes back.
                            lader_moving_grid = canvase_main_creat(lader_moving_grid, row_id, column_id);

                            Grid.SetColumn(lader_moving_grid, column_id);

                            Grid.SetRow(lader_moving_grid, row_id);

                            lader_grid_moving.Children.Add(lader_moving_grid);

                        }

                    }



                    for (int row_id = 0; row_id < row; row_id++)

                    {

                        for (int column_id = 0; column_id < column; column_id++)

                        {

                            Canvas main_lader_grid_blank = new Canvas();

                            main_lader_grid_blank.Name = "ladder_blank_" + (row_id * column).ToString();

                            main_lader_grid_blank = canvase_main_creat(main_lader_grid_blank, row_id, column_id);

                            // Blank canvases use the same row-major ordering as the cells, shifted
                            // up by row_disp*column_disp so they stack above both the cells and
                            // the row overlays. With a 10 by 10 layout, (0,0) gets 200 and (1,2)
                            // gets 188.
                            Grid.SetZIndex(main_lader_grid_blank, project_data.row_disp * project_data.column_disp + project_data.row_disp * project_data.column_disp - row_id * column - column_id);

                            main_grid_ladder.Children.Add(main_lader_grid_blank);

                        }

                    }



                    // Each row gets a 35 by 25 slot holding an empty Label. No label text is set
                    // here, so the numbers have to be filled in elsewhere.
                    for (int row_id = 0; row_id < row; row_id++)

                    {

                        Canvas network_id = new Canvas();

                        Label network_label = new Label();

                        network_id.Width = 35;

                        network_id.Height = 25;

                        network_id.Children.Add(network_label);

                        Grid.SetRow(network_id, row_id);

                        main_grid_number_network.Children.Add(network_id);

                    }



                    // The three loops below build one status-page table with total_row_status_page
                    // rows. This first loop adds the row definitions that the next two loops also
                    // place their controls in.
                    for (int status_page_counter_counter = 0; status_page_counter_counter < project_data.total_row_status_page; status_page_counter_counter++) 

                    {

                        status_pages.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(25) });

                        TextBox status_page = new TextBox() { Foreground = System.Windows.Media.Brushes.Black, FontWeight = FontWeights.Bold, Background = System.Windows.Media.Brushes.WhiteSmoke,

                        BorderThickness = new Thickness(1,1,1,1), Height = 25, Width = 100};

                        Grid.SetRow(status_page, status_page_counter_counter);

                        // The Uid is the bare row index, in the range 0 to
                        // total_row_status_page-1.
                        status_page.Uid = status_page_counter_counter.ToString();



                        status_page.PreviewKeyDown += new KeyEventHandler(status_page_TextBox_PreviewKeyDown);

                        status_page.LostFocus += new RoutedEventHandler(status_page_TextBox_LostFocus);



                        status_pages.Children.Add(status_page);

                    }



                    for (int status_page_counter_counter = 0; status_page_counter_counter < project_data.total_row_status_page; status_page_counter_counter++) 

                    {

                        TextBox status_page_note = new TextBox() { Foreground = System.Windows.Media.Brushes.Black, BorderBrush = System.Windows.Media.Brushes.DarkGray, Background = System.Windows.Media.Brushes.White,

                        BorderThickness = new Thickness(1,1,1,1), Height = 25, Width = 250};

                        Grid.SetRow(status_page_note, status_page_counter_counter);

                        Grid.SetColumn(status_page_note, 2);



                        // Note boxes sit in column 2 and take the next Uid block. With
                        // total_row_status_page=20, the note on row 3 gets Uid "23", while the
                        // page box on that row has "3".
                        int id = project_data.total_row_status_page + status_page_counter_counter;

                        status_page_note.Uid = id.ToString();



                        // Both kinds of text box share the same key and focus handlers, so those
                        // handlers can only tell them apart by Uid range.
                        status_page_note.PreviewKeyDown += new KeyEventHandler(status_page_TextBox_PreviewKeyDown);

                        status_page_note.LostFocus += new RoutedEventHandler(status_page_TextBox_LostFocus);



                        status_pages.Children.Add(status_page_note);

                    }



                    for (int status_page_counter_counter = 0; status_page_counter_counter < project_data.total_row_status_page; status_page_counter_counter++) 

                    {

                        ComboBox select_view = new ComboBox();

                        // Items are added in the order TIM, LAD, SET, FBD, NET, so their selection
                        // indexes are 0 to 4 in that order.
                        ComboBoxItem TimerDelayComboBoxItem = new ComboBoxItem() { Content = "TIM" };

                        ComboBoxItem LadderPageSelectComboBoxItem = new ComboBoxItem() { Content = "LAD" };

                        ComboBoxItem SettingPageSelectComboBoxItem = new ComboBoxItem() { Content = "SET" };

                        ComboBoxItem FunctionPageSelectComboBoxItem = new ComboBoxItem() { Content = "FBD" };

                        ComboBoxItem NetworkPageSelectComboBoxItem = new ComboBoxItem() { Content = "NET" };



                        select_view.Items.Add(TimerDelayComboBoxItem);

                        select_view.Items.Add(LadderPageSelectComboBoxItem);

                        select_view.Items.Add(SettingPageSelectComboBoxItem);

                        select_view.Items.Add(FunctionPageSelectComboBoxItem);

                        select_view.Items.Add(NetworkPageSelectComboBoxItem);



                        select_view.Height = 25;

                        select_view.Width = 50;

                        select_view.Foreground = System.Windows.Media.Brushes.Black;

                        select_view.BorderBrush = System.Windows.Media.Brushes.Black;

                        select_view.Background = System.Windows.Media.Brushes.LightGray;

                        Grid.SetRow(select_view, status_page_counter_counter);

                        Grid.SetColumn(select_view, 1);



                        // The combo boxes take the third Uid block. With total_row_status_page=20,
                        // the box on row 3 gets "43".
                        int id = project_data.total_row_status_page * 2 + status_page_counter_counter;

                        select_view.Uid = id.ToString();



                        select_view.SelectionChanged += new SelectionChangedEventHandler(status_page_select_view_change);



                        status_pages.Children.Add(select_view);

                    }



                    // A hidden 10 by 10 translucent marker is placed at (65,30) on canvase_lader.
                    // Z-index 9999 puts it above the other children of that canvas.
                    Rectangle numberline = new Rectangle()

                    { Width = 10, Height = 10, Stroke = System.Windows.Media.Brushes.DarkBlue, Fill = System.Windows.Media.Brushes.Blue, Opacity = 0.5, Visibility = Visibility.Hidden };

                    Canvas.SetLeft(numberline, 65);

                    Canvas.SetTop(numberline, 30);

                    Grid.SetZIndex(numberline, 9999);

                    canvase_lader.Children.Add(numberline);

                }



                // From here on the steps run whether or not the grids were just built. The drag
                // grid is hidden and both project_data.drag_visible and SetDragLader are cleared,
                // so drag mode always starts off.
                lader_grid_moving.Visibility = Visibility.Hidden;

                project_data.drag_visible = false;

                SetDragLader(false);

                // Two pages are created with localized titles, each sized by
                // project_data.row_firist and column_firist.
                creat_page(ResourceStrings.ResourceStrings.GetString(6584), project_data.row_firist, project_data.column_firist);

                creat_page(ResourceStrings.ResourceStrings.GetString(5796), project_data.row_firist, project_data.column_firist);

                loading_project_button_tree();

                // This runs after the pages and the network-number slots exist, because it may
                // work with them.
                number_network_update(true);

                loading_hardware_list();

                loading_scrolbar();

                auto_save_setting();



                // Clearing the scroll viewer's Tag and setting both scrollbar minimums to 0 resets
                // the scroll state left from any earlier project.
                scrol_mainlader.Tag = null;

                scrolbar_vertical_mainlader.Minimum = 0;

                scrolbar_horizantal_mainlader.Minimum = 0;



                // Old messages are cleared, then the PLC state is reset for proj_data before that
                // data is shown, so the display reflects the reset state.
                Mesage_view.Items.Clear();

                ResetAllPlc(proj_data, true);

                project_data_show(proj_data);

        }

    }

}
