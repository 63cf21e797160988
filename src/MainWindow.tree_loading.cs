/*
 * Rebuilds three parts of the main window from project and hardware data: the tree of program
 * pages, the hardware module and CPU picture lists, and the rows of the selected status page. Each
 * method clears or overwrites its target controls and recreates them from the current lists, so it
 * can be called again after the data changes. The created controls carry their list index in Tag,
 * Padding.Left, Uid or a TagProperties, so event handlers can map a click back to the data entry.
 */
using System;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.ComponentModel.DataAnnotations;
using System.Windows.Markup;
using System.Data.Common;
using System.Windows.Threading;
using System.Web;
using System.Security.Policy;
using System.Windows.Resources;
using System.Windows.Interop;
namespace Privitia
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    
    public partial class MainWindow : Window

   {
       
        /// <summary>
        /// Pages whose button_name equals the main button name go under Main_program. All other
        /// pages go into add_submain, which is attached under Sub_program at most once. The panel
        /// visibility and header style are set on every pass, so the last page in the list decides
        /// them. For pages [main, sub], the sub page runs last, which leaves the panel visible and
        /// the header 25 high.
        /// </summary>
        public void loading_project_button_tree()
        {
            Label ls;
            // Sub_program is not cleared here. The Contains check below keeps add_submain from
            // being added to it a second time on a later call.
            Main_program.Items.Clear(); add_submain.Items.Clear();
         for (int i = 0; i < proj_data.pages_project.Count; i++)
         {
                ls = new Label() {Content= proj_data.pages_project[i].name_page ,Style=this.Resources["label_item_treeviev"] as Style };
                // page index: Tag for selecting (submain_Main_MouseDoubleClick), Padding.Left for delete/rename (their menu opens on the label)
                ls.Tag = i; ls.Padding = new Thickness(i, 2, 2, 2); ls.ContextMenu = Main_program.ContextMenu;
                 
                if (proj_data.pages_project[i].button_name == project_data.name_main_button)
                {
                    if (Main_program.Header as string == program_data.main_program) Main_program.Items.Add(ls);
                    if (Sub_program.Header as string == program_data.sub_program) Sub_program.Items.Add(ls);
                    main_sub_tab_stakpanel.Visibility = Visibility.Hidden;
                    // A single page can only be the main page, so the compact 25-high header is
                    // used. Height 100 lasts only if no later page takes the else branch.
                    if (proj_data.pages_project.Count == 1)
                    {
                        button_tab_submain_header.Style = this.Resources["button_tab_stckpanel_p"] as Style;
                        button_tab_submain_header.Height = 25;
                    }else
                    {
                        button_tab_submain_header.Style = this.Resources["button_tab_stckpanel"] as Style;
                        button_tab_submain_header.Height = 100;
                    }
                    
                }
                else
                {
             
                    // When Main_program's header matches, a styled Label is added; otherwise only
                    // the page name string is added.
                    if (Main_program.Header as string == program_data.main_program) add_submain.Items.Add(ls);
                    else add_submain.Items.Add(proj_data.pages_project[i].name_page);
                    if (Sub_program.Header as string == program_data.sub_program && !Sub_program.Items.Contains(add_submain)) Sub_program.Items.Add(add_submain);
                    main_sub_tab_stakpanel.Visibility = Visibility.Visible;
                    button_tab_submain_header.Style = this.Resources["button_tab_stckpanel_p"] as Style;
                    button_tab_submain_header.Height = 25;
                }

         }


        }
        /// <summary>
        /// Module entries are stacked vertically, each with its top at (Width - 10) * i = 290 * i,
        /// so module 2 sits at 580. CPU entries are then added to the same canvas and placed side
        /// by side at Left = canvas width * i.
        /// </summary>
        public void loading_hardware_list()
        {
            canvas_madul_hardware.Children.Clear();
            for (int i = 0; i < hardware.list_maduls.Count; i++)
            {
                // Uid: the module index that canvse_hardware_cpu_PreviewMouseLeftButtonDown reads
                Canvas c = new Canvas { Style = this.Resources["hardware_canvas"] as Style, Width = 300 ,Height=60, Uid = i.ToString()};
                c.PreviewMouseLeftButtonDown += this.canvse_hardware_cpu_PreviewMouseLeftButtonDown; c.MouseEnter += this.canvse_hardware_cpu_MouseEnter; c.MouseLeave += this.canvse_hardware_cpu_MouseLeave;
                Image image = new Image { Source = BitmapImage_proj.Get_Image(hardware.list_maduls[i]), Width = 50 };
                Label l = new Label {Content=hardware.list_maduls[i].describ_model, Width = 55 ,Style=this.Resources["all_program_label"] as Style};
                c.Children.Add(image);
                c.Children.Add(l);
               
                canvas_madul_hardware.Children.Add(c);
                Canvas.SetTop(c, (c.Width - 10) * i);
                
            }
            // These two calls run after the module pictures are placed and before cpu_list_disp
            // and cpu_model are read below.
            hardware.creat_list_plc_series();

            hardware.wrigh_default_s7_200smart();
            // When cpu_model_number is not a valid index into cpu_list_disp (with 3 entries, that
            // is 3 and up), the picture comes from Get_Image on the model itself and the label is
            // left unchanged. Otherwise both the picture and the label come from that list entry.
            if (hardware.cpu_list_disp.Count <= hardware.cpu_model.cpu_model_number)
            {
                cpu_model_img.Source = BitmapImage_proj.Get_Image(hardware.cpu_model);
                var pars = cpu_model_img.Parent;
                pars.SetValue(Canvas.WidthProperty, canvas_madul_hardware.Width + cpu_model_img.Width);
            }
            else
            {
                cpu_model_img.Source =new BitmapImage(new Uri(@"Image/cpu/"+hardware.cpu_list_disp[hardware.cpu_model.cpu_model_number].image_name, UriKind.Relative));
                cpu_model_label.Content = hardware.cpu_list_disp[hardware.cpu_model.cpu_model_number].describ_model;
                var pars = cpu_model_img.Parent;
                pars.SetValue(Canvas.WidthProperty, canvas_madul_hardware.Width + cpu_model_img.Width);
                
            }
            
             // The parent canvas is widened to 50 beyond the module canvas width.
             var par = canvas_madul_hardware.Parent;
                par.SetValue(Canvas.WidthProperty, canvas_madul_hardware.Width +50);
            for (int i = 0; i < hardware.cpu_list_disp.Count; i++)
            {
                Canvas c = new Canvas { Width =60,Height=50, Style = this.Resources["hardware_canvas"] as Style };
                Canvas.SetLeft(c, canvas_madul_hardware.Width * i);
                Image image = new Image { Source = new BitmapImage(new Uri(@"Image/cpu/"+hardware.cpu_list_disp[i].image_name, UriKind.Relative)), Width = 30, Height = 30, Margin = new Thickness(-5,-5,0,0) };
                c.Children.Add(image);
                canvas_madul_hardware.Children.Add(c);
               
              // Only CPU entries whose index is below list_cpu_model.Count get a TagProperties.
              // Later entries have no Tag but still get the same three handlers.
              if(i<=hardware.list_cpu_model.Count-1)c.SetValue(TagProperty, new TagProperties { index = i, cpu_list = true, tag_st = "write_cpu" });
            
                c.PreviewMouseLeftButtonDown += this.canvse_hardware_cpu_PreviewMouseLeftButtonDown;
                c.MouseEnter += this.canvse_hardware_cpu_MouseEnter;
                c.MouseLeave += this.canvse_hardware_cpu_MouseLeave;
                
            }
            
        }
     /// <summary>
     /// status_pages.Children holds three blocks of total_row_status_page controls: address
     /// TextBoxes, then value TextBoxes, then format ComboBoxes. With 10 rows, row 3 uses children
     /// 3, 13 and 23. When no page is selected (index -1), the page has no entry for the row, or
     /// chek_valid_range rejects the address, the row's address and value text are emptied and its
     /// ComboBox keeps its selection.
     /// </summary>
     public void loading_statuse_pages()
        {
             int j = list_statuse_pages.SelectedIndex;
               Memory m = new Memory();
              
            // A new Memory is filled with these areas on every call, so the value column is built
            // only from this local instance.
            m.Fil_Memory(new string[] { "X", "Y", "M", "S", "T", "C", "W", "D", "F", "WX", "WY", "WM", "WS" });
                    for (int k = 0; k < project_data.total_row_status_page; k++)
                    {
                    // the row being typed in keeps its text until Enter stores it
                    if (status_pages.Children[k].IsKeyboardFocused || status_pages.Children[project_data.total_row_status_page + k].IsKeyboardFocused) continue;
                    if (j >= 0)
                    {
                        if (proj_data.status_pages[j].memory.Count > k)
                        {
                           if( m.chek_valid_range(proj_data.status_pages[j].memory[k])==true)
                            {
                                // The address is written with 0 in the local Memory, and the value
                                // text is then read back from it in the format chosen by
                                // view_seting[k]. The row's controls stay enabled only while
                                // erase_list_view is false.
                                m.Set_value(proj_data.status_pages[j].memory[k], 0);

                                (status_pages.Children[k] as TextBox).Text = proj_data.status_pages[j].memory[k];
                                (status_pages.Children[2 * project_data.total_row_status_page + k] as ComboBox).SelectedIndex = proj_data.status_pages[j].view_seting[k];

                                (status_pages.Children[project_data.total_row_status_page + k] as TextBox).Text = m.Get_value(Memory_alluction.get_reg_mb(m.memory_), proj_data.status_pages[j].view_seting[k]);
                           
                                (status_pages.Children[k] as TextBox).IsEnabled = true && data_shared_program.erase_list_view == false;
                                (status_pages.Children[2 * project_data.total_row_status_page + k] as ComboBox).IsEnabled = true && data_shared_program.erase_list_view == false;
                                (status_pages.Children[project_data.total_row_status_page + k] as TextBox).IsEnabled =  true && data_shared_program.erase_list_view == false;
                                (status_pages.Children[project_data.total_row_status_page + k] as TextBox).IsEnabled = true && data_shared_program.erase_list_view == false;
                                // The grid is shown as soon as any row holds a valid address.
                                // Nothing in this method hides it again.
                                status_pages.Visibility = Visibility.Visible;
                            }else
                            {
                                (status_pages.Children[k] as TextBox).Text = "";
                                (status_pages.Children[project_data.total_row_status_page + k] as TextBox).Text = "";
                                (status_pages.Children[project_data.total_row_status_page + k] as TextBox).Text = "";

                            }
                        }
                        else
                        {
                            (status_pages.Children[k] as TextBox).Text = "";
                            (status_pages.Children[project_data.total_row_status_page + k] as TextBox).Text = "";
                            (status_pages.Children[project_data.total_row_status_page + k] as TextBox).Text = "";
                        }

                    }
                    else
                    {
                        (status_pages.Children[k] as TextBox).Text = "";
                        (status_pages.Children[project_data.total_row_status_page + k] as TextBox).Text = "";
                        (status_pages.Children[project_data.total_row_status_page + k] as TextBox).Text = "";
                    }
                }

        }

    }
}
