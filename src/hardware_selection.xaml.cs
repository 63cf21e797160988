/*
 * Lets the user pick either a CPU or an add-on module and writes the choice into the shared static
 * hardware state. Before calling creat_list_hardware, the caller sets cpu_or_madul_selection, and
 * for modules also change_type and madul_index_madul; creat_list_hardware then fills the left list
 * and preselects the current entry. Selecting in the left list rebuilds list_hardware, and
 * selecting in list_hardware shows that entry's information text. OK or a double click runs
 * ok_select_hardware, Cancel only closes, and ok_cancel tells the caller which path ended the
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Forms = System.Windows.Forms;
using Media = System.Windows.Media;

namespace Privitia
{
    /// <summary>
    /// hardware_selection.xaml によって定義されたインタラクション ロジック
    /// </summary>
    public partial class hardware_selection : Window
    {
        /// <summary>
        /// Mode switch that every handler checks; values other than 0 or 1 make the handlers do
        /// nothing.
        /// </summary>
        public int cpu_or_madul_selection;  //0->CPU  1->Madul
        public int seriese_selection;       //filter serie
        public int cpu_selection;           //select cpu
        public int madul_selection;         //select madul
        /// <summary>
        /// Position in hardware.list_maduls that a change replaces, and whose model is preselected
        /// in module mode; it must be a valid index when that list is not empty.
        /// </summary>
        public int madul_index_madul;       //select madul index number
        /// <summary>
        /// Set to 1 as soon as OK runs, even if the window then stays open.
        /// </summary>
        public int ok_cancel;               // 0:cancel 1:OK
        public int change_type;             //0:add  1:change

        public hardware_selection()
        {
            // Defaults give CPU mode, adding rather than changing, and a cancelled result.
            cpu_or_madul_selection = 0;
            seriese_selection = 0;
            cpu_selection = 0;
            madul_selection = 0;
            madul_index_madul = 0;
            ok_cancel = 0;
            change_type = 0;
            InitializeComponent();
        }

        //listboxにCPUを表示する
        public void creat_list_hardware()
        {
            bool cpu_select = ( cpu_or_madul_selection == 0 );
            bool madul_select = ( cpu_or_madul_selection == 1 );
            if ( cpu_select )
            {
                //序列のget
                hardware.creat_list_plc_series();
                //序列をlistboxに描く
                for (int i = 0; i < hardware.plc_series_disp.Count; i++)
                {
                    Label series_label = new Label();
                    // Labels are added in plc_series_disp order, so a label's position in the grid
                    // equals its series number, which later code compares with
                    // cpu_model.plc_series.
                    series_label.Tag = i.ToString();
                    series_label.Content = hardware.plc_series_disp[i].ToString();
                    series_label.Foreground = Media.Brushes.Black;
                    plc_series_cpu_grid.Items.Add(series_label);
                }

                // Starts from the series already held in the shared state, which is the project
                // CPU's series after a previous close.
                seriese_selection = hardware.plc_series;

                //序列をlistboxに選択する
                plc_series_cpu_grid.SelectedIndex = seriese_selection;

                // If selecting the series on the line above rebuilt list_hardware, the rebuild
                // left entry 0 selected; this moves the selection to the project's CPU by its
                // model number.
                list_hardware.SelectedIndex = hardware.cpu_model.cpu_model_number;
            }

            if ( madul_select )
            {
                hardware.creat_list_madul();

                // In module mode the left list holds a single entry naming the current CPU, so
                // madul_selection should be 0 for it to be selected.
                Label cpu_label = new Label();
                cpu_label.Tag = madul_index_madul.ToString();
                cpu_label.Content = hardware.cpu_model.name;
                cpu_label.Foreground = Media.Brushes.Black;
                plc_series_cpu_grid.Items.Add(cpu_label);
                plc_series_cpu_grid.SelectedIndex = madul_selection;

                // With no modules yet there is no current module to preselect, so the list keeps
                // whatever selection the rebuild gave it.
                if (hardware.list_maduls.Count > 0)
                {
                    list_hardware.SelectedIndex = hardware.list_maduls[madul_index_madul].madul_model_number;
                }
            }
        }


        private void ok_select_hardware()
        {
            bool is_close = true;
            // Marked as OK before any check, so the caller sees 1 even when the user refuses the
            // series change and the window stays open.
            ok_cancel = 1;

            // With nothing chosen in CPU mode, neither branch runs and the window closes with the
            // CPU unchanged.
            bool cpu_select = ( cpu_or_madul_selection == 0 && list_hardware.SelectedItem != null );
            bool madul_select = ( cpu_or_madul_selection == 1 );

            if ( cpu_select )
            {
                StackPanel sp = (list_hardware.SelectedItem as StackPanel);
                // Each list entry is an image followed by a label, so child 1 holds the CPU name
                // used to look up the model.
                Label l = (sp.Children[1] as Label);

                System.Windows.Forms.MessageBoxButtons messageBoxButton = System.Windows.Forms.MessageBoxButtons.YesNo;
                // A series change needs confirmation only when modules exist; for example, with
                // two modules on a CPU of series 0 and series 1 chosen in the grid, the user is
                // asked.
                bool is_series_changed = ( hardware.list_maduls.Count > 0 && hardware.cpu_model.plc_series != plc_series_cpu_grid.SelectedIndex );
                if ( is_series_changed )
                {
                    var yesorno = Forms.MessageBox.Show("Current Madul setting will be unloaded!! Can you change? :)", "warning", messageBoxButton);
                    if (yesorno == Forms.DialogResult.Yes)
                    {
                        // The name is turned into a model number, then into a CPU object; clearing
                        // the modules afterwards removes modules that were set up under the
                        // previous series.
                        hardware.cpu_model = (hardware_inf_cpu)hardware.get_hardware_cpu_object(hardware.get_model_cpu_number_of_name(l.Content.ToString()));
                        //マードルリーストを初期化
                        hardware.list_maduls.Clear();
                    }
                    else
                    {
                        // Answering No keeps the window open with the old CPU and modules, so the
                        // user can choose again.
                        is_close = false;
                    }
                }
                else
                {
                    hardware.cpu_model = (hardware_inf_cpu)hardware.get_hardware_cpu_object(hardware.get_model_cpu_number_of_name(l.Content.ToString()));
                }
            }
            else if ( madul_select )
            {
                // 0 appends a new module and 1 replaces the one at madul_index_madul; any other
                // value changes nothing.
                if (change_type == 0)
                {
                    int new_madul_start_index = hardware.get__index_reg_start_memmory_(-1);
                    // The list position is passed as the module model number; the byte cast keeps
                    // only the low 8 bits, so -1 with nothing selected becomes 255.
                    hardware.list_maduls.Add((hardware_inf_madul)hardware.get_hardware_madul_object((byte)list_hardware.SelectedIndex));
                }
                else if (change_type == 1)
                {
                    int new_madul_start_index = hardware.get__index_reg_start_memmory_(-1);
                    hardware.list_maduls[madul_index_madul] = (hardware_inf_madul)hardware.get_hardware_madul_object((byte)list_hardware.SelectedIndex);
                }
            }

            if ( is_close )
            {
                this.Close();
            }
        }

        //create project
        private void creat_project_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ok_select_hardware();
        }

        //cancel create project
        private void cancel_creat_project_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Closes without touching the hardware state; the Closed handler still runs
            // afterwards.
            ok_cancel = 0;
            this.Close();
        }

        //plcの序列選択時のイベント
        private void plc_series_cpu_grid_Selected(object sender, RoutedEventArgs e)
        {
            // Cleared first so no text from the previous series or list remains while the list is
            // rebuilt.
            hardware_information_label.Text = "";

            bool is_cpu_hardware = ( cpu_or_madul_selection == 0 );
            bool is_madul_hardware = ( cpu_or_madul_selection == 1 );

            if ( is_cpu_hardware )
            {
                // The shared state gets the chosen series before creat_list_cpu runs, so the CPU
                // list built next matches the grid.
                hardware.plc_series = plc_series_cpu_grid.SelectedIndex;
                hardware.creat_list_cpu();
                list_hardware.SelectedIndex = cpu_selection;
                // Clearing the items drops the selection set just above, so the index that finally
                // holds is the one set at the end of this handler.
                list_hardware.Items.Clear();

                for (int i = 0; i < hardware.cpu_list_disp.Count; i++)
                {
                    StackPanel sp = new StackPanel();
                    sp.Orientation = Orientation.Horizontal;
                    System.Windows.Controls.Image image = new System.Windows.Controls.Image();
                    // Every CPU entry gets the same icon; only the label text differs.
                    image.Source = BitmapImage_proj.Ata2S14mIcon;  //assign picture brock
                    image.Width = 30;
                    sp.Children.Add(image);

                    Label cpu_label = new Label();
                    cpu_label.Content = hardware.cpu_list_disp[i].name;
                    cpu_label.FontWeight = FontWeights.Bold;
                    cpu_label.Foreground = Media.Brushes.Black;
                    cpu_label.FontSize = 14;
                    cpu_label.Width = 100;
                    sp.Children.Add(cpu_label);
                    list_hardware.Items.Add(sp);
                }
            }

            if ( is_madul_hardware )
            {
                hardware.creat_list_madul();
                list_hardware.Items.Clear();

                for (int i = 0; i < hardware.madul_list_disp.Count; i++)
                {
                    StackPanel sp = new StackPanel();
                    sp.Orientation = Orientation.Horizontal;

                    //picture
                    System.Windows.Controls.Image image = new System.Windows.Controls.Image();
                    image.Source = BitmapImage_proj.Ata2S8xyIcon;  //picture create
                    image.Width = 30;
                    sp.Children.Add(image);

                    //label
                    Label madul_label = new Label();
                    madul_label.Content = hardware.madul_list_disp[i].name;
                    madul_label.FontWeight = FontWeights.Bold;
                    madul_label.Foreground = Media.Brushes.Black;
                    madul_label.FontSize = 14;
                    madul_label.Width = 100;
                    sp.Children.Add(madul_label);
                    list_hardware.Items.Add(sp);
                }
            }

            // Selects the first entry after a rebuild, which also shows its information text
            // through the selection handler.
            list_hardware.SelectedIndex = 0;
        }

        private void list_hardware_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool select_cpu = ( cpu_or_madul_selection == 0 );
            bool select_madul = ( cpu_or_madul_selection == 1 );

            if ( select_cpu )
            {
                //リスト選択時にラベルメッセージを変更
                bool is_list_area = list_hardware.SelectedIndex >= 0;
                if ( is_list_area )
                {
                    bool is_int_range_cpu = hardware.cpu_list_disp.Count > list_hardware.SelectedIndex;
                    if ( is_int_range_cpu )
                    {
                        //information to textbox view
                        hardware_information_label.Text = hardware.cpu_list_disp[list_hardware.SelectedIndex].information;
                    }
                }
            }
            if ( select_madul )
            {
                //リスト選択時にラベルメッセージを変更
                bool is_list_area = list_hardware.SelectedIndex >= 0;
                if ( is_list_area )
                {
                    bool is_int_range_madul = hardware.madul_list_disp.Count > list_hardware.SelectedIndex;
                    if ( is_int_range_madul )
                    {
                        //information to textbox view
                        hardware_information_label.Text = hardware.madul_list_disp[list_hardware.SelectedIndex].information;
                    }
                }

            }
        }
        //listboxダブルクリックでサブメニューを開く
        private void list_hardware_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double click accepts the highlighted entry just as the OK button does.
            ok_select_hardware();
        }

        //closed with no CPU taken (Cancel, OK with no CPU in the list): the series goes back to the project's CPU
        private void hardware_selection_Closed(object sender, System.EventArgs e)
        {
            // Runs on every close; after a CPU has been taken, cpu_model is already the new CPU,
            // so the series follows it.
            hardware.plc_series = hardware.cpu_model.plc_series;
        }
    }
}
