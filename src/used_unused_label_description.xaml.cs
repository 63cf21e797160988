/*
 * Shows and edits the label and description attached to each entry of nine register lists (X, Y,
 * M, S, T, C, W, D, F) held by Memory_alluction, and moves them to and from an Excel workbook
 * through EPPlus. Only 32 rows of controls are built. loading_data maps them onto the current
 * scroll position and filter by sizing two spacer elements and skipping entries. Handlers that
 * change the list, filter or selection call it afterwards, and scroll changes reach it through the
 * ScrollChanged handler. The chosen list is held in mem_list_comper and the chosen entry in
 * select_row, an index into that list; a floating editor panel writes its text back into that
 * entry. Scroll positions are kept per list, so switching lists restores the earlier position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;

using System.Windows.Markup;
using System.Resources;
using System.IO;
using OfficeOpenXml;
using System.Windows.Threading;
using System.Data;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for used_unused_label_description.xaml
    /// </summary>
    public partial class used_unused_label_description : Window
    {
        /// <summary>
        /// Index 0 to 8 of the list picked with the register buttons, in the order X, Y, M, S, T,
        /// C, W, D, F. It picks which slot of scrol_vert and scrol_horizental holds the scroll
        /// position.
        /// </summary>
        int selet_reg;
        /// <summary>
        /// Row filter: 0 shows every entry, 1 only entries whose used_inproject is true, 2 only
        /// those where it is false. It is set by the All, Used and Unused buttons.
        /// </summary>
        int used_unsed_all_sel;
        /// <summary>
        /// Prefix written before the index in the first column, so entry 5 of the Y list shows as
        /// "Y5". It is set from the register button's Tag.
        /// </summary>
        string name_reg;
        /// <summary>
        /// Index into mem_list_comper of the highlighted entry, matching the Tag values written by
        /// loading_data. -1 means nothing is selected, and the editor save handlers check it is not
        /// negative before writing.
        /// </summary>
        int select_row;
        /// <summary>
        /// List currently displayed and edited, taken from one of the Memory_alluction lists. The
        /// editor and the keyboard handlers index it directly with select_row.
        /// </summary>
        System.Collections.Generic.List<Memory_inf> mem_list_comper;
        /// <summary>
        /// Saved vertical and horizontal scrollbar values, one slot per list indexed by selet_reg.
        /// Ten slots exist and nine are used.
        /// </summary>
        double[] scrol_vert;
        double[] scrol_horizental;
        public used_unused_label_description()
        {
            // Defaults show the X list unfiltered with nothing selected. The fields and arrays are
            // set before InitializeComponent, so any XAML-wired handler that fires while the
            // window loads already finds them. The grid is built afterwards because it fills
            // controls that InitializeComponent creates.
            this.selet_reg = 0;
            this.used_unsed_all_sel = 0;
            this.name_reg = "X";
            this.select_row = -1;
            this.mem_list_comper = new List<Memory_inf>();

            this.scrol_vert = new double[10];
            this.scrol_horizental = new double[10];
            InitializeComponent();
            this.creat_grid();
        }
        /// <summary>
        /// Builds the fixed pool of 32 row slots, 25 px each, in each of the three grids, then
        /// loads the X list. The order in which children are added fixes their positions in
        /// Children, and loading_data relies on those positions. In number_reg, 0-31 are background
        /// rectangles, 32-63 the name labels, 64-95 the used-marker canvases and 96-127 the
        /// selection canvases. In number_label and number_description, 0-31 are rectangles and
        /// 32-63 labels. Reordering or inserting children here shifts those offsets.
        /// </summary>
        public void creat_grid()
        {
            RowDefinition r;
            Rectangle s;
            for (int i = 0; i < 32; i++)
            {
                r = new RowDefinition();
                r.Height = new GridLength(25);
                this.number_reg.RowDefinitions.Add(r);

                s = new Rectangle();
                s.Fill = program_color.ct[17];
                s.Stroke = SystemColors.ActiveBorderBrush;
                s.StrokeThickness = 1;
                s.Height = 25;
                s.Width = 100;
                Grid.SetRow(s, i);
                this.number_reg.Children.Add(s);
            }
            Label l;
            for (int i = 0; i < 32; i++)
            {
                l = new Label();
                l.Background = program_color.ct[18];
                l.FontSize = 12;
                // Placeholder text from language row 7 plus the slot number. loading_data clears
                // or replaces it on its first run.
                l.Content = (string)program_setting.program_lang.Rows[7]["fa"] + i.ToString();
                l.Height = 25;
                l.Width = 100;
                Grid.SetRow(l, i);
                this.number_reg.Children.Add(l);
            }
            Canvas c;
            // Used-marker canvases, children 64-95. loading_data shows one only when the entry in
            // that slot has used_inproject set, and gives it the entry index as Tag so that a
            // click on it selects that row.
            for (int i = 0; i < 32; i++)
            {
                c = new Canvas();
                c.Height = 25;
                c.Width = 2500;
                c.Background = program_color.ct[25];
                c.Opacity = 0.5;
                // Sets the column span on the number_reg grid itself, not on the canvas, so the
                // grid spans four columns of its parent. Repeating the call in each pass has no
                // further effect.
                Grid.SetColumnSpan(this.number_reg, 4);
                this.number_reg.Children.Add(c);
                Grid.SetRow(c, i);
            }
            // Selection canvases, children 96-127. At most one is visible, in the slot whose entry
            // index equals select_row, since slot indices strictly increase. They get no Tag, so a
            // click on one falls back to the current selection in
            // number_reg_PreviewMouseLeftButtonDown.
            for (int i = 0; i < 32; i++)
            {
                c = new Canvas();
                c.Height = 25;
                c.Width = 2500;
                c.Background = SystemColors.HotTrackBrush;
                c.Opacity = 0.5;
                Grid.SetColumnSpan(this.number_reg, 4);
                this.number_reg.Children.Add(c);
                Grid.SetRow(c, i);
            }

            // The label column uses the same rectangle-then-label layout, as does the description
            // column below. Their wider rectangles, 1000 and 1500 px, only change the drawn width.
            for (int i = 0; i < 32; i++)
            {
                r = new RowDefinition();
                r.Height = new GridLength(25);
                this.number_label.RowDefinitions.Add(r);

                s = new Rectangle();
                s.Fill = program_color.ct[17];
                s.Stroke = SystemColors.ActiveBorderBrush;
                s.StrokeThickness = 1;
                s.Height = 25;
                s.Width = 1000;
                Grid.SetRow(s, i);
                this.number_label.Children.Add(s);
            }
            for (int i = 0; i < 32; i++)
            {
                l = new Label();
                l.Background = program_color.ct[18];
                l.FontSize = 12;
                l.Content = (string)program_setting.program_lang.Rows[7]["fa"] + i.ToString();
                l.Height = 25;
                Grid.SetRow(l, i);
                this.number_label.Children.Add(l);
            }

            for (int i = 0; i < 32; i++)
            {
                r = new RowDefinition();
                r.Height = new GridLength(25);
                this.number_description.RowDefinitions.Add(r);

                s = new Rectangle();
                s.Fill = program_color.ct[17];
                s.Stroke = SystemColors.ActiveBorderBrush;
                s.StrokeThickness = 1;
                s.Height = 25;
                s.Width = 1500;
                Grid.SetRow(s, i);
                this.number_description.Children.Add(s);
            }
            for (int i = 0; i < 32; i++)
            {
                l = new Label();
                l.Background = program_color.ct[18];
                l.FontSize = 12;
                l.Content = (string)program_setting.program_lang.Rows[7]["fa"] + i.ToString();
                l.Height = 25;
                Grid.SetRow(l, i);
                this.number_description.Children.Add(l);
            }

            // Memory_alluction.used_element_creat receives the project data before the first list
            // is read. The X list is shown first to match selet_reg 0 and name_reg "X".
            Memory_alluction.used_element_creat(data_shared_program.proj_data);
            this.mem_list_comper = Memory_alluction.MemoryBlockX;
            loading_data();
        }
        /// <summary>
        /// Fills the 32 slots from mem_list_comper for the current vertical offset and filter. Each
        /// entry takes 25 px, so the full list would be Count × 25 px tall, while the slots cover
        /// 800 px of it. up_height and Down_height take up the rest above and below the slots,
        /// which keeps the scroll range equal to the whole list. Slots past the list end are
        /// hidden.
        /// </summary>
        public void loading_data()
        {
            double height_element, limit_high;
            Label label_object;

            // Empties the name labels first, removing the placeholder text set by creat_grid.
            for (int i = 0; i < 32; i++)
            {
                label_object = this.number_reg.Children[i + 32] as Label;
                label_object.Content = "";
            }

            // limit_high is the part of the list that does not fit in the 800 px of slots. For
            // example, 100 entries give 2500 - 800 = 1700 px to split between the two spacers, and
            // 32 or fewer entries give none.
            height_element = mem_list_comper.Count * 25;
            limit_high = height_element - 800;

            bool device_limit_high = limit_high > 0;
            if (device_limit_high)
            {
                // Below an offset of 200 the top spacer stays 0. From 200 up it is (offset - 175)
                // rounded down to a whole row: offset 500 gives 325 / 25 = 13 rows, or 325 px, so
                // the slots start at entry 13. Near the end it is capped at limit_high, so
                // Down_height never goes negative.
                bool device_limit_top = this.scrol_main.VerticalOffset >= 200;
                if (device_limit_top)
                {
                    this.up_height.Height = ((int)this.scrol_main.VerticalOffset - 175) / 25 * 25;
                    bool device_limit_down = this.scrol_main.VerticalOffset - 25 >= limit_high;
                    if (device_limit_down)
                    {
                        this.up_height.Height = limit_high;
                    }
                }
                else
                {
                    this.up_height.Height = 0;
                }
                this.Down_height.Height = limit_high - this.up_height.Height;
            }
            else
            {
                this.up_height.Height = 0;
                this.Down_height.Height = 0;
            }

            // skip_rows accumulates, across slots, the entries the filter has passed over. Each
            // slot therefore continues after the previous slot's entry instead of restarting at
            // row_first.
            int skip_rows = 0;
            for (int i = 0; i < 32; i++)
            {
                label_object = this.number_reg.Children[i + 32] as Label;
                Label label_lable = this.number_label.Children[i + 32] as Label;
                Label label_description = this.number_description.Children[i + 32] as Label;
                Canvas c_object = this.number_reg.Children[i + 64] as Canvas;
                Canvas c_select = this.number_reg.Children[i + 96] as Canvas;
                // row_first is the unfiltered entry index for this slot: the slot number plus the
                // rows hidden above in up_height.
                int row_first = i + (int)this.up_height.Height / 25;

                // Filter 1 steps past entries whose used_inproject is false. Take no top spacer
                // and flags false, true, false, false, true. Slot 0 skips entry 0 and shows entry
                // 1, so skip becomes 1. Slot 1 starts at 1 + 1 = 2, skips entries 2 and 3, and
                // shows entry 4, so skip becomes 3. Slot 2 starts at 5, past the end, so it is
                // hidden. The Count check stops the walk at the list end.
                if (this.used_unsed_all_sel == 1)
                {
                    int n = 0;
                    while ((mem_list_comper.Count > n + skip_rows + row_first) && !mem_list_comper[n + skip_rows + row_first].used_inproject)
                    {
                        n++;
                    }
                    skip_rows += n;
                }
                else if (this.used_unsed_all_sel == 2)
                {
                    // Filter 2 is the same walk with the test reversed, stepping past entries that
                    // are used.
                    int n = 0;
                    while ((mem_list_comper.Count > n + skip_rows + row_first) && mem_list_comper[n + skip_rows + row_first].used_inproject)
                    {
                        n++;
                    }
                    skip_rows += n;
                }

                // index is the real position in mem_list_comper. It feeds the name text, the Tags
                // that the click handlers parse back, and the comparison with select_row.
                int index = row_first + skip_rows;
                bool entery_exist = mem_list_comper.Count > index;
                if (entery_exist)
                {
                    label_object.Visibility = Visibility.Visible;
                    label_lable.Visibility = Visibility.Visible;
                    label_description.Visibility = Visibility.Visible;
                    label_object.Content = name_reg + index.ToString();
                    label_lable.Content = mem_list_comper[index].Lable;
                    label_description.Content = mem_list_comper[index].Description;
                    label_object.Tag = index.ToString();
                    label_lable.Tag = index.ToString();
                    label_description.Tag = index.ToString();
                    // The marker follows used_inproject for this entry whatever the filter is.
                    if (mem_list_comper[index].used_inproject)
                    {
                        c_object.Visibility = Visibility.Visible;
                        c_object.Tag = index.ToString();
                    }
                    else
                    {
                        c_object.Visibility = Visibility.Hidden;
                    }
                    bool entery_select = (select_row == index);
                    if (entery_select == true)
                    {
                        c_select.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        c_select.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    // Slots beyond the end of the filtered list hide all five of their controls.
                    label_object.Visibility = Visibility.Hidden;
                    label_lable.Visibility = Visibility.Hidden;
                    label_description.Visibility = Visibility.Hidden;
                    c_object.Visibility = Visibility.Hidden;
                    c_select.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Asks for confirmation in a WinForms Yes/No box, with texts from language rows 21 and 35,
        /// and calls Memory_alluction.label_description_clear only on Yes. It does not refresh the
        /// rows; its callers run loading_data afterwards.
        /// </summary>
        public void clear_all_label_description()
        {
            System.Windows.Forms.MessageBoxButtons msgb = System.Windows.Forms.MessageBoxButtons.YesNo;
            System.Windows.Forms.DialogResult rslt = System.Windows.Forms.MessageBox.Show(text: (string)program_setting.program_lang.Rows[21]["fa"], caption: (string)program_setting.program_lang.Rows[35]["fa"], buttons: msgb);
            bool yes_or_no = (rslt == System.Windows.Forms.DialogResult.Yes);
            if (yes_or_no == false)
            { return; }
            Memory_alluction.label_description_clear();
            return;
        }
        /// <summary>
        /// Forces scrol_main back to the two external scrollbars' values, so those scrollbars stay
        /// the one source of the position, then refills the slots for the new offset.
        /// </summary>
        private void scrol_main_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            this.scrol_main.ScrollToHorizontalOffset(Math.Round(this.scrolbar_horizantal_main.Value));
            this.scrol_main.ScrollToVerticalOffset(Math.Round(this.scrolbar_vertical_main.Value));
            loading_data();
        }

        /// <summary>
        /// Each wheel notch moves the vertical scrollbar by one 25 px row in that direction,
        /// whatever the size of Delta. The scrollbar's ValueChanged handler then moves scrol_main.
        /// </summary>
        private void scrol_main_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            bool device_up;
            device_up = (e.Delta > 0);
            if (device_up)
            {
                this.scrolbar_vertical_main.Value = this.scrolbar_vertical_main.Value - 25;
            }
            bool device_down;
            device_down = (e.Delta < 0);
            if (device_down)
            {
                this.scrolbar_vertical_main.Value = this.scrolbar_vertical_main.Value + 25;
            }
        }

        /// <summary>
        /// Applies both scrollbar values to scrol_main, rounded to whole pixels. It stores them in
        /// the current list's slot so that Button_select_reg can restore them later.
        /// </summary>
        private void scrolbar_horizantal_mainlader_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.scrol_main.ScrollToHorizontalOffset(Math.Round(this.scrolbar_horizantal_main.Value));
            this.scrol_main.ScrollToVerticalOffset(Math.Round(this.scrolbar_vertical_main.Value));
            this.scrol_vert[selet_reg] = this.scrolbar_vertical_main.Value;
            this.scrol_horizental[selet_reg] = this.scrolbar_horizantal_main.Value;
        }

        /// <summary>
        /// Same steps as the horizontal handler; either scrollbar can change on its own, so both
        /// need them.
        /// </summary>
        private void scrolbar_vertical_mainlader_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.scrol_main.ScrollToHorizontalOffset(Math.Round(this.scrolbar_horizantal_main.Value));
            this.scrol_main.ScrollToVerticalOffset(Math.Round(this.scrolbar_vertical_main.Value));
            this.scrol_vert[selet_reg] = this.scrolbar_vertical_main.Value;
            this.scrol_horizental[selet_reg] = this.scrolbar_horizantal_main.Value;
        }
        /// <summary>
        /// Buttons are told apart by their Name. All, Used and Unused set the filter, and All_clear
        /// asks before clearing every label and description. Whichever button was pressed, the
        /// editor is closed and the selection dropped, so the editor cannot stay open over a row
        /// set that has changed, and then the rows are reloaded.
        /// </summary>
        private void button_view_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Button bt = e.Source as Button;
            string obj_name = bt.Name;
            if (obj_name == "All")
            {
                this.used_unsed_all_sel = 0;
            }
            else if (obj_name == "Used")
            {
                this.used_unsed_all_sel = 1;
            }
            else if (obj_name == "Unused")
            {
                this.used_unsed_all_sel = 2;
            }
            else if (obj_name == "All_clear")
            {
                this.clear_all_label_description();
            }
            input_lable_disription.Visibility = Visibility.Hidden;
            select_row = -1;
            loading_data();
            return;
        }
        /// <summary>
        /// Picks the list by the button's Tag and records its slot in selet_reg; the Tag also
        /// becomes the name prefix. Setting the scrollbars to the slot's saved values restores that
        /// list's last scroll position through their ValueChanged handlers.
        /// </summary>
        private void Button_select_regPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Button bt = e.Source as Button;
            string obj_name = bt.Tag as string;
            switch (obj_name)
            {
                case "X":
                    selet_reg = 0;
                    mem_list_comper = Memory_alluction.MemoryBlockX;
                    break;
                case "Y":
                    mem_list_comper = Memory_alluction.MemoryBlockY;
                    selet_reg = 1;
                    break;
                case "M":
                    mem_list_comper = Memory_alluction.MemoryBlockM;
                    selet_reg = 2;
                    break;
                case "S":
                    mem_list_comper = Memory_alluction.MemoryBlockS;
                    selet_reg = 3;
                    break;
                case "T":
                    mem_list_comper = Memory_alluction.MemoryBlockT;
                    selet_reg = 4;
                    break;
                case "C":
                    mem_list_comper = Memory_alluction.MemoryBlockC;
                    selet_reg = 5;
                    break;
                case "W":
                    mem_list_comper = Memory_alluction.Reg_W;
                    selet_reg = 6;
                    break;
                case "D":
                    mem_list_comper = Memory_alluction.Reg_D;
                    selet_reg = 7;
                    break;
                case "F":
                    mem_list_comper = Memory_alluction.Reg_F;
                    selet_reg = 8;
                    break;
                default:
                    break;
            }
            name_reg = obj_name;
            this.scrolbar_vertical_main.Value = scrol_vert[selet_reg];
            this.scrolbar_horizantal_main.Value = scrol_horizental[selet_reg];
            input_lable_disription.Visibility = Visibility.Hidden;
            select_row = -1;
            loading_data();
            return;
        }
        /// <summary>
        /// Works out which entry was clicked from the Tag of the clicked Canvas, Label or
        /// Rectangle. It moves the selection there unless the editor is open, and on a double click
        /// opens the editor beside the pointer. Tags hold entry indices as text, written by
        /// loading_data.
        /// </summary>
        private void number_reg_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool compering;
            Label lbl = e.Source as Label;
            Rectangle rect = e.Source as Rectangle;
            Canvas can = e.Source as Canvas;
            int row_position = -1;
            bool device_edit;

            // A Canvas without a numeric Tag, such as a selection canvas, keeps the current
            // selection as the row to edit. Double-clicking the highlight therefore edits the
            // highlighted entry.
            compering = (can != null);
            if (compering)
            {
                bool parsed = int.TryParse(can.Tag as string, out row_position);
                device_edit = (input_lable_disription.Visibility == Visibility.Hidden);
                if (parsed)
                {
                    if (device_edit)
                    {
                        select_row = row_position;
                    }
                }
                else if (device_edit)
                {
                    row_position = select_row;
                }
            }
            // Labels carry the entry index set by loading_data. While the editor is open, the
            // selection does not move.
            compering = (lbl != null);
            if (compering)
            {
                bool parsed = int.TryParse(lbl.Tag as string, out row_position);
                if (parsed && (input_lable_disription.Visibility == Visibility.Hidden))
                {
                    select_row = row_position;
                }
            }
            compering = (rect != null);
            if (compering)
            {
                bool parsed = int.TryParse(rect.Tag as string, out row_position);
                if (parsed && (input_lable_disription.Visibility == Visibility.Hidden))
                {
                    select_row = row_position;
                }
            }
            // Refreshes before the double-click check, so the highlight moves to the clicked row
            // straight away.
            loading_data();

            // The editor opens only on the second click of a double click, only for a resolved
            // row, and not while it is already open.
            compering = (e.ClickCount == 2) && (row_position >= 0) && (input_lable_disription.Visibility == Visibility.Hidden);
            if (compering)
            {
                Point p = e.GetPosition(this.canvas_grid);
                double position_y = p.Y;
                double position_x;
                p = e.GetPosition(this.canvas_grid);
                position_x = p.X;
                // Keeps the 200 px editor inside canvas_grid. With ActualWidth 900 and a click at
                // x 800, 800 + 200 > 900, so the left edge becomes 700.
                bool device_setting_position_x = position_x + 200 > canvas_grid.ActualWidth;
                if (device_setting_position_x)
                {
                    position_x = canvas_grid.ActualWidth - 200;
                }
                input_lable_disription.SetValue(Canvas.LeftProperty, position_x);
                input_lable_disription.SetValue(Canvas.TopProperty, position_y);
                this.input_lable_disription_lable.Text = mem_list_comper[row_position].Lable;
                this.input_lable_disription_description.Text = mem_list_comper[row_position].Description;
                this.input_lable_disription.Visibility = Visibility.Visible;
                this.input_lable_disription_lable.Focus();
            }
        }
        /// <summary>
        /// Escape closes the editor without saving. Return walks focus from the label box to the
        /// description box and then to the OK button, so a row can be edited from the keyboard.
        /// Return is ignored while the editor is hidden.
        /// </summary>
        private void input_lable_disription_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool function_butten1 = (e.Key == Key.Escape);
            if (function_butten1 == true)
            {
                this.input_lable_disription.Visibility = Visibility.Hidden;
            }
            bool function_butten = ((e.Key == Key.Return) && (this.input_lable_disription.Visibility == Visibility.Visible));
            if (function_butten == true)
            {
                if (this.input_lable_disription_lable.IsFocused == true)
                {
                    this.input_lable_disription_description.Focus();
                }
                else if (this.input_lable_disription_description.IsFocused == true)
                {
                    this.input_lable_disription_ok.Focus();
                }
            }
            return;
        }

        /// <summary>
        /// Writes both text boxes into the selected entry only when the editor is open and a row is
        /// selected. It then refreshes the rows so the new text shows, and closes the editor.
        /// </summary>
        private void input_lable_disription_ok_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool status = (select_row >= 0);
            bool device_visibility = (input_lable_disription.Visibility == Visibility.Visible);
            if (device_visibility && status)
            {
                mem_list_comper[select_row].Lable = this.input_lable_disription_lable.Text;
                mem_list_comper[select_row].Description = this.input_lable_disription_description.Text;
            }
            loading_data();
            input_lable_disription.Visibility = Visibility.Hidden;
            return;
        }
        /// <summary>
        /// Close discards the edit: the text boxes are not written back.
        /// </summary>
        private void input_lable_disription_close_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            input_lable_disription.Visibility = Visibility.Hidden;
            return;
        }
        /// <summary>
        /// Any key pressed while the close control has focus closes the editor the same way.
        /// </summary>
        private void input_lable_disription_close_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            input_lable_disription.Visibility = Visibility.Hidden;
            return;
        }

        /// <summary>
        /// Any key pressed while the OK control has focus commits the edit, with the same steps as
        /// clicking it.
        /// </summary>
        private void input_lable_disription_ok_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool status = (select_row >= 0);
            bool device_visibility = (input_lable_disription.Visibility == Visibility.Visible);
            if (device_visibility && status)
            {
                mem_list_comper[select_row].Lable = this.input_lable_disription_lable.Text;
                mem_list_comper[select_row].Description = this.input_lable_disription_description.Text;
            }
            loading_data();
            input_lable_disription.Visibility = Visibility.Hidden;
            return;
        }
        /// <summary>
        /// Return, with a row selected and the editor closed, opens the editor centred vertically
        /// in canvas_grid.
        /// </summary>
        private void canvas_grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool funcion_key;
            funcion_key = ((e.Key == Key.Return) && (select_row >= 0) && (input_lable_disription.Visibility == Visibility.Hidden));
            if (funcion_key == true)
            {
                // Child 96 is slot 0's selection canvas, which creat_grid placed in grid row 0, so
                // this left offset comes to 0. The clamp below moves it only when canvas_grid is
                // narrower than 200 px.
                Canvas bt = this.number_reg.Children[96] as Canvas;
                double position_x = Grid.GetRow(bt) * 25;
                double object_position = canvas_grid.ActualHeight / 2d;
                bool device_setting_position_x = position_x + 200 > canvas_grid.ActualWidth;
                if (device_setting_position_x)
                {
                    position_x = canvas_grid.ActualWidth - 200;
                }
                input_lable_disription.SetValue(Canvas.LeftProperty, position_x);
                input_lable_disription.SetValue(Canvas.TopProperty, object_position);
                this.input_lable_disription_lable.Text = mem_list_comper[select_row].Lable;
                this.input_lable_disription_description.Text = mem_list_comper[select_row].Description;
                this.input_lable_disription.Visibility = Visibility.Visible;
                this.input_lable_disription_lable.Focus();
            }
            return;
        }
        /// <summary>
        /// Reads label and description text per variable from a workbook the user picks. The dialog
        /// opens in the first recent directory, which is stored as UTF-8 bytes. Cancelling the
        /// dialog returns before anything changes.
        /// </summary>
        private void Import_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog filedlg = new System.Windows.Forms.OpenFileDialog();
            filedlg.Title = (string)program_setting.program_lang.Rows[134]["fa"];
            bool recent_exist = (program_setting.recent_directory.Count > 0);
            if (recent_exist)
            {
                filedlg.InitialDirectory = Encoding.UTF8.GetString(program_setting.recent_directory[0]);
            }
            System.Windows.Forms.DialogResult rslt = filedlg.ShowDialog();
            bool functio_ = (rslt == System.Windows.Forms.DialogResult.OK);
            if (functio_)
            { }
            else
            {
                return;
            }
            try
            {
                // The user may first clear every existing label and description.
                // clear_all_label_description then asks its own confirmation as well, so both
                // answers must be Yes.
                System.Windows.Forms.MessageBoxButtons mmb = System.Windows.Forms.MessageBoxButtons.YesNo;
                System.Windows.Forms.DialogResult rslt_dlg = System.Windows.Forms.MessageBox.Show(text: (string)program_setting.program_lang.Rows[176]["fa"], caption: (string)program_setting.program_lang.Rows[172]["fa"], buttons: mmb);
                bool data_clea = (rslt_dlg == System.Windows.Forms.DialogResult.Yes);
                if (data_clea)
                {
                    clear_all_label_description();
                }
                string variabl;
                string lable_;
                string description;
                string[] sheet_names = { "X", "Y", "M", "S", "T", "C", "W", "D", "F" };
                // Sheets are looked up by the same list names Export writes, so an exported file
                // can be read back. In each row, column 1 holds the variable name, column 2 the
                // label and column 3 the description; Memory_alluction receives them keyed by the
                // variable name.
                ExcelPackage excel = new ExcelPackage(new FileInfo(filedlg.FileName));
                ExcelWorksheet workSheet = null;
                for (int step = 0; step < 14; step++)
                {
                    if (step < sheet_names.Length)
                    {
                        workSheet = excel.Workbook.Worksheets[sheet_names[step]];
                    }
                    // A sheet with no cells has no Dimension and is skipped.
                    bool sheet_has_data = (workSheet.Dimension != null);
                    if (!sheet_has_data)
                    {
                        continue;
                    }
                    int row_end = workSheet.Dimension.End.Row;
                    // EPPlus rows start at 1, and Dimension.End.Row is the last used row.
                    for (int i = 1; i <= row_end; i++)
                    {
                        variabl = workSheet.Cells[i, 1].Text;
                        lable_ = workSheet.Cells[i, 2].Text;
                        description = workSheet.Cells[i, 3].Text;
                        Memory_alluction.set_variable_lable_(lable_, variabl);
                        Memory_alluction.set_variable_description_(description, variabl);
                    }
                }
                loading_data();
            }
            catch
            {
                // Any exception while opening or reading shows the language row 177 message.
                // Labels and descriptions already set before the failure stay set.
                System.Windows.MessageBox.Show((string)program_setting.program_lang.Rows[177]["fa"]);
            }
            return;
        }
        /// <summary>
        /// Writes every list, not only the one shown, to a new workbook with one sheet per list,
        /// named X to F. Each entry becomes one row starting at row 1: the prefixed name such as
        /// "D12", its label and its description in columns 1 to 3. This is the same layout Import
        /// reads.
        /// </summary>
        private void Export_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ExcelPackage excel = new ExcelPackage();
            ExcelWorksheet worKsheet;
            int step;
            string Xworksheet = "X";
            string Yworksheet = "Y";
            string Mworksheet = "M";
            string Sworksheet = "S";
            string Tworksheet = "T";
            string Cworksheet = "C";
            string Wworksheet = "W";
            string Dworksheet = "D";
            string Fworksheet = "F";
            excel.Workbook.Worksheets.Add(Xworksheet);
            excel.Workbook.Worksheets.Add(Yworksheet);
            excel.Workbook.Worksheets.Add(Mworksheet);
            excel.Workbook.Worksheets.Add(Sworksheet);
            excel.Workbook.Worksheets.Add(Tworksheet);
            excel.Workbook.Worksheets.Add(Cworksheet);
            excel.Workbook.Worksheets.Add(Wworksheet);
            excel.Workbook.Worksheets.Add(Dworksheet);
            excel.Workbook.Worksheets.Add(Fworksheet);
            //////////// X_REGSITER
            worKsheet = excel.Workbook.Worksheets[Xworksheet];
            step = 1;
            for (int i = 0; i < Memory_alluction.MemoryBlockX.Count; i++)
            {
                worKsheet.Cells[step, 1].Value = "X" + i.ToString();
                worKsheet.Cells[step, 2].Value = Memory_alluction.MemoryBlockX[i].Lable;
                worKsheet.Cells[step, 3].Value = Memory_alluction.MemoryBlockX[i].Description;
                step++;
            }
            ////////// Y_REGSITER
            worKsheet = excel.Workbook.Worksheets[Yworksheet];
            step = 1;
            for (int i = 0; i < Memory_alluction.MemoryBlockY.Count; i++)
            {
                worKsheet.Cells[step, 1].Value = "Y" + i.ToString();
                worKsheet.Cells[step, 2].Value = Memory_alluction.MemoryBlockY[i].Lable;
                worKsheet.Cells[step, 3].Value = Memory_alluction.MemoryBlockY[i].Description;
                step++;
            }
            ////////// M_REGSITER
            worKsheet = excel.Workbook.Worksheets[Mworksheet];
            step = 1;
            for (int i = 0; i < Memory_alluction.MemoryBlockM.Count; i++)
            {
                worKsheet.Cells[step, 1].Value = "M" + i.ToString();
                worKsheet.Cells[step, 2].Value = Memory_alluction.MemoryBlockM[i].Lable;
                worKsheet.Cells[step, 3].Value = Memory_alluction.MemoryBlockM[i].Description;
                step++;
            }
            ////////// S_REGSITER
            worKsheet = excel.Workbook.Worksheets[Sworksheet];
            step = 1;
            for (int i = 0; i < Memory_alluction.MemoryBlockS.Count; i++)
            {
                worKsheet.Cells[step, 1].Value = "S" + i.ToString();
                worKsheet.Cells[step, 2].Value = Memory_alluction.MemoryBlockS[i].Lable;
                worKsheet.Cells[step, 3].Value = Memory_alluction.MemoryBlockS[i].Description;
                step++;
            }
            ////////// T_REGSITER
            worKsheet = excel.Workbook.Worksheets[Tworksheet];
            step = 1;
            for (int i = 0; i < Memory_alluction.MemoryBlockT.Count; i++)
            {
                worKsheet.Cells[step, 1].Value = "T" + i.ToString();
                worKsheet.Cells[step, 2].Value = Memory_alluction.MemoryBlockT[i].Lable;
                worKsheet.Cells[step, 3].Value = Memory_alluction.MemoryBlockT[i].Description;
                step++;
            }
            ////////// C_REGSITER
            worKsheet = excel.Workbook.Worksheets[Cworksheet];
            step = 1;
            for (int i = 0; i < Memory_alluction.MemoryBlockC.Count; i++)
            {
                worKsheet.Cells[step, 1].Value = "C" + i.ToString();
                worKsheet.Cells[step, 2].Value = Memory_alluction.MemoryBlockC[i].Lable;
                worKsheet.Cells[step, 3].Value = Memory_alluction.MemoryBlockC[i].Description;
                step++;
            }
            ////////// W_REGSITER
            worKsheet = excel.Workbook.Worksheets[Wworksheet];
            step = 1;
            for (int i = 0; i < Memory_alluction.Reg_W.Count; i++)
            {
                worKsheet.Cells[step, 1].Value = "W" + i.ToString();
                worKsheet.Cells[step, 2].Value = Memory_alluction.Reg_W[i].Lable;
                worKsheet.Cells[step, 3].Value = Memory_alluction.Reg_W[i].Description;
                step++;
            }
            ////////// D_REGSITER
            worKsheet = excel.Workbook.Worksheets[Dworksheet];
            step = 1;
            for (int i = 0; i < Memory_alluction.Reg_D.Count; i++)
            {
                worKsheet.Cells[step, 1].Value = "D" + i.ToString();
                worKsheet.Cells[step, 2].Value = Memory_alluction.Reg_D[i].Lable;
                worKsheet.Cells[step, 3].Value = Memory_alluction.Reg_D[i].Description;
                step++;
            }
            ////////// F_REGSITER
            worKsheet = excel.Workbook.Worksheets[Fworksheet];
            step = 1;
            for (int i = 0; i < Memory_alluction.Reg_F.Count; i++)
            {
                worKsheet.Cells[step, 1].Value = "F" + i.ToString();
                worKsheet.Cells[step, 2].Value = Memory_alluction.Reg_F[i].Lable;
                worKsheet.Cells[step, 3].Value = Memory_alluction.Reg_F[i].Description;
                step++;
            }
            // The workbook is built before the save dialog opens. Cancelling discards it and
            // writes nothing.
            System.Windows.Forms.SaveFileDialog sfdlg = new System.Windows.Forms.SaveFileDialog();
            sfdlg.Title = (string)program_setting.program_lang.Rows[689]["fa"];
            sfdlg.FileName = string.Empty;
            sfdlg.Filter = (string)program_setting.program_lang.Rows[49]["fa"];
            System.Windows.Forms.DialogResult ret = sfdlg.ShowDialog();
            bool save_ok = (ret == System.Windows.Forms.DialogResult.OK);
            if (!save_ok)
            {
                return;
            }
            try
            {
                FileInfo file = new FileInfo(sfdlg.FileName);
                excel.SaveAs(file);
                // After saving, the file is opened through its shell association only when the
                // Excel.Application ProgID is registered. A failure to save or open shows the
                // language row 110 message.
                bool excel_installed = (Type.GetTypeFromProgID("Excel.Application") != null);
                if (excel_installed)
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file.FullName) { UseShellExecute = true });
                }
            }
            catch
            {
                System.Windows.MessageBox.Show((string)program_setting.program_lang.Rows[110]["fa"]);
            }
        }
        /// <summary>
        /// Keyboard navigation while the editor is closed. Return opens the editor for the selected
        /// row, Up and Down move one entry, and Page Up and Page Down move by as many rows as the
        /// vertical scrollbar's height holds. The selection is then clamped and the rows refreshed.
        /// If the new row is outside the view, the scrollbar is moved.
        /// </summary>
        private void Main_windows_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool device_up_for_view = false;
            bool device_down_for_view = false;
            bool device_function = (e.Key == Key.Return);
            bool device_edit = (input_lable_disription.Visibility == Visibility.Hidden);
            double position;
            if (device_function == true)
            {
                bool device_row_valid = (select_row >= 0) && (select_row < mem_list_comper.Count);
                if (device_edit && device_row_valid)
                {
                    double flow = 200d;
                    // The left edge follows the row's distance from the top of the view, 25 px per
                    // row, capped so the 200 px editor stays inside canvas_grid's width. The top
                    // edge is fixed at 200.
                    position = (double)select_row * 25 - this.scrol_main.VerticalOffset;
                    bool object_out_view = ((position + 200) > this.canvas_grid.ActualWidth);
                    if (object_out_view)
                    {
                        position = canvas_grid.ActualWidth - 200d;
                    }
                    input_lable_disription.SetValue(Canvas.LeftProperty, position);
                    input_lable_disription.SetValue(Canvas.TopProperty, flow);
                    this.input_lable_disription_lable.Text = mem_list_comper[select_row].Lable;
                    this.input_lable_disription_description.Text = mem_list_comper[select_row].Description;
                    this.input_lable_disription.Visibility = Visibility.Visible;
                    this.input_lable_disription_lable.Focus();
                }
            }
            else if (device_edit && e.Key == Key.Up)
            {
                select_row--;
                device_up_for_view = true;
            }
            else if (device_edit && e.Key == Key.Down)
            {
                select_row++;
                device_down_for_view = true;
            }
            else if (device_edit && e.Key == Key.Prior)
            {
                // With a scrollbar 800 px high, this moves 32 rows, one screen.
                select_row = select_row - (int)(this.scrolbar_vertical_main.Height / 25d);
                device_up_for_view = true;
            }
            else if (device_edit && e.Key == Key.Next)
            {
                select_row = select_row + (int)(this.scrolbar_vertical_main.Height / 25d);
                device_down_for_view = true;
            }

            // The clamp runs after every key, so any key pressed with nothing selected selects
            // entry 0. On an empty list the two steps give 0 and then -1, leaving no selection.
            bool device_limit_up = select_row < 0;
            if (device_limit_up)
            {
                select_row = 0;
            }
            bool device_limit_down = select_row > mem_list_comper.Count - 1;
            if (device_limit_down)
            {
                select_row = mem_list_comper.Count - 1;
            }
            loading_data();

            // Moving up past the top of the view scrolls so the row becomes the first visible one.
            if (device_up_for_view && (select_row * 25 < this.scrol_main.VerticalOffset))
            {
                this.scrolbar_vertical_main.Value = select_row * 25;
            }
            // Moving down past the bottom scrolls so the row becomes the last visible one. Row 40
            // with an 800 px scrollbar gives 1000 - 32 × 25 + 25 = 225, and 225 + 800 = 1025 is
            // the row's bottom edge.
            if (device_down_for_view && (select_row * 25 + 25 > this.scrol_main.VerticalOffset + this.scrolbar_vertical_main.Height))
            {
                this.scrolbar_vertical_main.Value = select_row * 25 - (int)(this.scrolbar_vertical_main.Height / 25d) * 25 + 25;
            }
        }
    }
}
