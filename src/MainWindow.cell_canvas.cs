/*
 * Builds the visual content of one grid cell on a canvas that the caller passes in, and opens a
 * register-value dialog on a right click. Each builder takes the cell's row and column, adds
 * labels, grey strip canvases and images sized and offset from the shared `project_data` cell
 * width, cell height and vertical-strip width, and returns the same canvas.
 * `canvase_main_creat_disp` varies its images by position: the top row and the first column get
 * extra pictures. `canvase_main_creat` builds a fixed layout for every cell and names many
 * children after their row and column. Both builders hook the value labels to one handler, which
 * turns the click point into a grid row and column and passes them to a modal
 * `set_value_registers` window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Automation.Peers;

namespace Privitia
{
    public partial class MainWindow : Window
    {
        // --------- paint
        public Canvas canvase_main_creat_disp(Canvas canvase_main_disp, int row_, int column_)
        {
            // Each call only appends children, so calling a builder twice on the same canvas
            // stacks a second copy of every element. The right margin of one cell width reserves
            // space beside the label text.
            Label Labe_value = new Label();
            Labe_value.Content = "00";
            Labe_value.HorizontalAlignment = HorizontalAlignment.Stretch;
            Labe_value.Margin = new Thickness(0, 0, project_data.width_cell, 0);
            Labe_value.FontSize = 14;
            Labe_value.Background = (Brush)new BrushConverter().ConvertFrom("#ddd");
            // PreviewMouseDown fires for every mouse button; the shared handler ignores every
            // button except the right one.
            Labe_value.PreviewMouseDown += new MouseButtonEventHandler(Labe_value_PreviewMouseLeftButtonDown);
            canvase_main_disp.Children.Add(Labe_value);

            // Lower horizontal strip: it starts one cell width in and half a cell down. With a
            // cell width of 40 and a strip width of 10, it runs from x = 40 to x = 75.
            Canvas value_canvase_sec = new Canvas();
            value_canvase_sec.Height = project_data.height_cell / 2;
            value_canvase_sec.Width = project_data.width_cell - project_data.width_vert / 2;
            value_canvase_sec.Margin = new Thickness(project_data.width_cell, project_data.height_cell / 2, 0, 0);
            Canvas.SetZIndex(value_canvase_sec, 0);
            value_canvase_sec.Background = (Brush)new BrushConverter().ConvertFrom("#ddd");

            canvase_main_disp.Children.Add(value_canvase_sec);

            Canvas value_canvase_main_up = new Canvas();
            value_canvase_main_up.Height = project_data.height_cell;
            value_canvase_main_up.Width = project_data.width_vert;
            // The left offset of 2 × cell width − strip width / 2 puts this upright strip right
            // where the lower strip ends. With the same numbers, 80 − 5 = 75, so the two grey
            // pieces join with no gap.
            value_canvase_main_up.Margin = new Thickness(project_data.width_cell + project_data.width_cell - project_data.width_vert / 2, 0, 0, 0);
            Canvas.SetZIndex(value_canvase_main_up, 0);
            value_canvase_main_up.Background = (Brush)new BrushConverter().ConvertFrom("#ddd");

            canvase_main_disp.Children.Add(value_canvase_main_up);
            // Only cells in the top row get the container picture and the two marker images below.
            if (row_ == 0)
            {
                Image image1 = new Image();
                image1.Margin = new Thickness(0, 0, project_data.width_cell, 0);
                image1.Source = pharmaceuticals.Container;
                image1.Height = 1.5 * project_data.height_cell;
                if (column_ == 0)
                {
                    // In the first column the container image is hidden rather than left out, so
                    // it stays in the children list but is not drawn.
                    image1.Visibility = Visibility.Hidden;
                }
                canvase_main_disp.Children.Add(image1);

                Image imag_colu = new Image();
                imag_colu.Margin = new Thickness(0, project_data.height_cell+2, project_data.width_cell + 3, 0);
                imag_colu.Source = pharmaceuticals.Container_no;
                imag_colu.Height = project_data.height_cell;
                imag_colu.Width = project_data.width_vert;
                imag_colu.ToolTip = "Drop container number";
                imag_colu.Opacity = 1;
                // The name carries the cell position, so row 0, column 3 gives
                // "img_container_no_0_3", and each cell's image gets a distinct name.
                imag_colu.Name = "img_container_no_" + row_ + "_" + column_;
                canvase_main_disp.Children.Add(imag_colu);

                Image imag_name_item = new Image();
                imag_name_item.Margin = new Thickness(project_data.width_cell +2 , 0, 0, 0);
                imag_name_item.Source = pharmaceuticals.name;
                imag_name_item.Height = project_data.height_cell ;
                imag_name_item.Width =   project_data.width_vert ;
                imag_name_item.ToolTip = "Drop container number";
                imag_name_item.Opacity = 1;
                imag_name_item.Name = "img_container_name_" + row_ + "_" + column_;
                canvase_main_disp.Children.Add(imag_name_item);
            }

            // First-column cells get a three-image stack: an unsourced image half a cell down, a
            // drum image one cell below it, and a spring image.
            if (column_ == 0)
            {
                Image image2 = new Image();
                image2.Margin = new Thickness(0, project_data.height_cell / 2, 0, 0);
                image2.Height = project_data.height_cell;
                image2.Width = project_data.width_cell;

                Image image3 = new Image();
                image3.Margin = new Thickness(0, project_data.height_cell / 2 + project_data.height_cell, 0, 0);
                image3.Source = pharmaceuticals.drum;
                image3.Height = project_data.height_cell;
                image3.Width = project_data.width_cell;


                // The top-left cell hides this image, so row 0, column 0 shows neither the top-row
                // container nor this image.
                if (row_ == 0)
                {
                    image2.Visibility = Visibility.Hidden;

                }
                canvase_main_disp.Children.Add(image2);
                canvase_main_disp.Children.Add(image3);


                Image image4 = new Image();
                // The top offset uses the cell width, not the cell height, so the spring image
                // lands 2 × cell width down.
                image4.Margin = new Thickness(0, project_data.width_cell * 2, 0, 0);
                image4.Source = pharmaceuticals.Spring;
                image4.Height = project_data.height_cell;
                image4.Width = project_data.width_cell;

                canvase_main_disp.Children.Add(image4);

            }

            else if (row_ % 3 == 0 && column_ == 1)
            {
                Image image2 = new Image();
                image2.Margin = new Thickness(project_data.width_cell, project_data.width_cell, 0, 0);
                image2.Height = project_data.height_cell;
                image2.Width = project_data.width_cell;

                canvase_main_disp.Children.Add(image2);

                
            }


            // This replaces the Z-index of 0 set earlier. Siblings default to 0, so the lower
            // strip now draws behind them.
            Canvas.SetZIndex(value_canvase_sec, -1);

            Canvas.SetZIndex(value_canvase_sec, -1);

            // The builder returns the canvas it was given, with the new children added to it.
            return canvase_main_disp;
        }
        /// <summary>
        /// --------------------------------------- creating structure of canvase 
        /// </summary>
        public Canvas canvase_main_creat(Canvas canvase_main, int row_, int column_)
        {
            // Unlike the display builder, this layout is the same for every cell; the row and
            // column only go into element names.
            Label Labe_model = new Label();
            Labe_model.Content = "Model 33gb";
            Labe_model.HorizontalAlignment = HorizontalAlignment.Stretch;
            Labe_model.Height = 10;


            canvase_main.Children.Add(Labe_model);

            Label Labe_value = new Label();
            Labe_value.Content = "88";
            Labe_value.HorizontalAlignment = HorizontalAlignment.Stretch;
            Labe_value.Height = 14;
            Labe_value.Width = project_data.width_cell * 2;
            Labe_value.Margin = new Thickness(10, 0, 0, 0);
            Labe_value.FontSize = 12;
            // The name holds the cell position, for example "label_value_registers_2_5" for row 2,
            // column 5.
            Labe_value.Name = "label_value_registers_" + row_ + "_" + column_;
            Labe_value.PreviewMouseDown += new MouseButtonEventHandler(Labe_value_PreviewMouseLeftButtonDown);

            canvase_main.Children.Add(Labe_value);

            Canvas Canvase_row_ = new Canvas();
            Canvase_row_.Background = (Brush)new BrushConverter().ConvertFrom("#ddd");
            Canvase_row_.Height = 10;
            Canvase_row_.Width = project_data.width_cell;
            Canvase_row_.Name = "container_weights_" + row_+"_"+column_;
            Canvase_row_.Margin = new Thickness(0, 0, 0, 0);
            canvase_main.Children.Add(Canvase_row_);


            Canvase_row_ = new Canvas();
            Canvase_row_.Background = (Brush)new BrushConverter().ConvertFrom("#ddd");
            Canvase_row_.Height = 1;
            Canvase_row_.Width = project_data.width_cell-project_data.width_vert/2;
            Canvase_row_.Margin = new Thickness(0, project_data.height_cell/2, 0, 0);
            canvase_main.Children.Add(Canvase_row_);

            Canvase_row_ = new Canvas();
            Canvase_row_.Background = (Brush)new BrushConverter().ConvertFrom("#ddd");
            Canvase_row_.Height = project_data.height_cell;
            Canvase_row_.Width = project_data.width_vert;
            // The top offset is cell width − strip width / 2, a value taken from widths and not
            // from the cell height. Z-index 10 lifts this upright strip above siblings left at the
            // default of 0.
            Canvase_row_.Margin = new Thickness(0, project_data.width_cell-project_data.width_vert/2, 0, 0);
            canvase_main.Children.Add(Canvase_row_);
            Canvas.SetZIndex(Canvase_row_, 10);

            Canvase_row_ = new Canvas();
            Canvase_row_.Background = (Brush)new BrushConverter().ConvertFrom("#ddd");
            Canvase_row_.Height = project_data.height_cell*0.6;
            Canvase_row_.Width = project_data.width_cell;
            // This short bar is 0.6 of a cell high and is named "row_" plus its position, so each
            // cell has its own bar.
            Canvase_row_.Name = "row_" + row_ + "_" + column_;
            Canvase_row_.Margin = new Thickness(0, 0, 0, 0);
            canvase_main.Children.Add(Canvase_row_);

            Label Labe_value1 = new Label();
            Labe_value1.Content = "Model 33gb";
            Labe_value1.HorizontalAlignment = HorizontalAlignment.Stretch;
            Labe_value1.Height = 10;
            Labe_value1.Margin = new Thickness(0, 0, 0, 0);

            canvase_main.Children.Add(Labe_value1);

            Canvase_row_ = new Canvas();
            Canvase_row_.Background = (Brush)new BrushConverter().ConvertFrom("#ddd");
            // This background panel is five cells tall and two cells wide, so it covers far more
            // than one cell's area.
            Canvase_row_.Height = (project_data.height_cell)*5;
            Canvase_row_.Width = project_data.width_cell * 2;
            Canvase_row_.Margin = new Thickness(0, 0, 0, 0);
            Canvase_row_.Name = "canvase_backgrounds_" + row_ + "_" + column_;
            canvase_main.Children.Add(Canvase_row_);

            Canvas Canvase_row = new Canvas();
            Canvase_row.Background = (Brush)new BrushConverter().ConvertFrom("#222");
            Canvase_row.Height = project_data.height_cell;
            Canvase_row.Width = project_data.width_cell;
            Canvase_row.Margin = new Thickness(0, 0, 0, 0);
            // This dark panel starts hidden. Its stacking order comes from the shared
            // `col_iteam.level_around` value, not from a fixed number.
            Canvase_row.Name = "img_container_name" + row_ + "_" + column_;
            Canvase_row.Visibility = Visibility.Hidden;
            canvase_main.Children.Add(Canvase_row);
            Canvas.SetZIndex(Canvase_row, col_iteam.level_around);



            Image imag_colu = new Image();
            // Top margin cell height − 5, bottom margin −5 and a size of cell + 10 make the image
            // overhang its slot. With a cell height of 40, it spans y = 35 to 85 inside the dark
            // panel.
            imag_colu.Margin = new Thickness(0, (project_data.height_cell-5), 0, -5);
            imag_colu.Source = pharmaceuticals.Container_no;
            imag_colu.Height = project_data.height_cell + 10;
            imag_colu.Width = project_data.width_cell + 10;
            imag_colu.ToolTip = "Drop container number";
            // The 0.7 opacity lets the dark panel show through. The first two images share the
            // same offset and size, so they draw exactly on top of each other.
            imag_colu.Opacity = 0.7;
            imag_colu.Name = "img_container_no_" + row_ + "_" + column_;
            Canvase_row.Children.Add(imag_colu);

            Image imag_colu1 = new Image();
            imag_colu1.Margin = new Thickness(0, (project_data.height_cell - 5), 0, -5);
            imag_colu1.Source = pharmaceuticals.Container_no;
            imag_colu1.Height = project_data.height_cell + 10;
            imag_colu1.Width = project_data.width_cell + 10;
            imag_colu1.ToolTip = "Drop container number";
            imag_colu1.Opacity = 0.7;
            imag_colu1.Name = "img_container_no1_" + row_ + "_" + column_;
            Canvase_row.Children.Add(imag_colu1);

            Image imag_colu2 = new Image();
            // This third image has no offset and no overhang, so it fills exactly one cell at the
            // panel's top-left corner.
            imag_colu2.Margin = new Thickness(0, 0, 0, 0);
            imag_colu2.Source = pharmaceuticals.Container_no;
            imag_colu2.Height = project_data.height_cell;
            imag_colu2.Width = project_data.width_cell;
            imag_colu2.ToolTip = "Drop container number";
            imag_colu2.Opacity = 0.7;
            imag_colu2.Name = "img_container_no2_" + row_ + "_" + column_;
            Canvase_row.Children.Add(imag_colu2);




            // The two dark panels below are visible and 20 units wider than a cell. They are added
            // straight to the cell canvas, not nested.
            Canvase_row = new Canvas();
            Canvase_row.Background = (Brush)new BrushConverter().ConvertFrom("#222");
            Canvase_row.Height = project_data.height_cell;
            Canvase_row.Width = project_data.width_cell + 20;
            Canvase_row.Margin = new Thickness(0, 0, 0, 0);
            Canvase_row.Name = "img_container_name1" + row_ + "_" + column_;
            canvase_main.Children.Add(Canvase_row);

            Canvase_row = new Canvas();
            Canvase_row.Background = (Brush)new BrushConverter().ConvertFrom("#222");
            Canvase_row.Height = project_data.height_cell;
            Canvase_row.Width = project_data.width_cell+20;
            Canvase_row.Margin = new Thickness(0, 0, 0, 0);
            Canvase_row.Name = "img_container_name" + row_ + "_" + column_;
            canvase_main.Children.Add(Canvase_row);

            
            
 
            return canvase_main;                                    
        }

        /// <summary>
        /// The handler is attached to PreviewMouseDown, so despite its name it runs for any button,
        /// and it acts only on a right click.
        /// </summary>
        private void Labe_value_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            Label item = sender as Label;
            bool right_click = e.ChangedButton == MouseButton.Right;
            if (right_click)
            {
                set_value_registers set_value_register = new set_value_registers();

                // The dialog gets the window's project data before it opens, so it can read it
                // during the modal session.
                set_value_register.proj_data = proj_data;
                Point pt = e.GetPosition(main_grid_ladder);
                // The click point is taken relative to `main_grid_ladder` and divided by the cell
                // size. With x = 95 and a cell width of 40, this gives column 2.
                int column_selected = (int)pt.X / project_data.width_cell;
                // The row adds the rows hidden above, counted from the height of
                // `up_height_ladder`. With y = 130, a cell height of 40 and a height of 80, 3.25 +
                // 2 = 5.25 truncates to row 5.
                int row_selected = (int)(pt.Y / project_data.height_cell + (int)up_height_ladder.ActualHeight / project_data.height_cell);
                set_value_register.Owner = this;
                set_value_register.column_selected_page = column_selected;
                set_value_register.row_selected_page = row_selected;
                // ShowDialog blocks until the register dialog closes. Setting the owner first
                // keeps the dialog tied to this window.
                set_value_register.ShowDialog();

            }

        }
    }
}
