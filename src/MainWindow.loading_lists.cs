/*
 * Builds three pieces of main-window UI from stored settings and project data. The favorites bar
 * is rebuilt by copying the tree-view entries whose tooltips match the saved favorite names. The
 * recent-file panel is rebuilt from byte-encoded directory and file names. The tag refresh walks
 * every operand on every page and rewrites the values of operands that use a tag, then reloads the
 * ladder elements once. The three methods are independent of each other; they share only
 * `program_setting` and `proj_data`.
 */
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using SimpleWifi;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Drawing;
using static System.Globalization.CultureInfo;
using PixelP = System.Windows.Size;
using Line_ = System.Windows.Shapes.Line;
using Rectangle = System.Drawing.Rectangle;
using color = System.Windows.Media.Color;
using DataObject = System.Windows.DataObject;
using Font = System.Drawing.Font;
using Image = System.Windows.Controls.Image;
using Line = System.Drawing.Point;
using Path = System.IO.Path;
using timer = System.Timers.Timer;
using WCOLOR = System.Windows.Media.Color;



namespace Privitia
{
    public partial class MainWindow : Window
    {

        #region public
        /// <summary>
        /// Rebuilds `Favorite_line` from scratch, in the order of
        /// `program_setting.Favorite_functions`. Each saved name is matched against the tree-view
        /// entries by tooltip, and the match is copied into a new panel. Names with no match
        /// produce nothing.
        /// </summary>
        public void loading_Favorite_elements()
        {

            // The bar is cleared before the null check, so a null favorites list leaves it empty.
            Favorite_line.Items.Clear();
            if(program_setting.Favorite_functions != null)
            {
                for (int i = 0; i < program_setting.Favorite_functions.Count; i++)
                {
                    #region find position

                    StackPanel element = null;
                    // The search starts at root index 1, so children of the first tree-view root
                    // are never matched. The `element == null` condition stops the outer loop once
                    // an earlier root has supplied a match.
                    for (int b = 1; b < element_select_treeview.Items.Count && element == null; b++)
                    {
                        TreeViewItem root = element_select_treeview.Items.GetItemAt(b) as TreeViewItem;
                        for (int j = 0; j < root.Items.Count; j++)
                        {
                            StackPanel item = root.Items.GetItemAt(j) as StackPanel;
                            // Matching ignores case and takes the first entry found. If two
                            // entries share a tooltip, the one under the lower root index, or at
                            // the lower child index, wins.
                            if (item != null && string.Equals(item.ToolTip.ToString(), program_setting.Favorite_functions[i], StringComparison.OrdinalIgnoreCase))
                            {
                                element = item;
                                break;
                            }
                        }
                    }
                    #endregion

                    // Saved names that match no tree-view entry are skipped silently, leaving no
                    // gap in the bar.
                    if (element == null)
                        continue;

                    #region load_Favorite_item

                    StackPanel favorite_stack = new StackPanel();
                    // Only short tooltips of 10 characters or fewer get a fixed 30-unit height.
                    // Longer ones keep the panel's default height.
                    if (element.ToolTip.ToString().Length <= 10)
                        favorite_stack.Height = 30;
                    favorite_stack.Orientation = Orientation.Horizontal;
                    favorite_stack.ToolTip = element.ToolTip.ToString();
                    favorite_stack.Name = element.Name;
                    favorite_stack.Tag = element.Tag;

                    // The first child of a source entry is either an `Image` or a `Label`, and
                    // only the cast that fits is non-null. The second child is always read as the
                    // text label.
                    Image Lable_image = element.Children[0] as Image;
                    Label Lable_symbol = element.Children[0] as Label;
                    Label Lable_text = element.Children[1] as Label;

                    if (Lable_image != null)
                    {
                        Image favorite_image = new Image();
                        // The icon is sized from the source image's rendered `ActualHeight` and
                        // `ActualWidth`, not from its set `Height` and `Width`.
                        favorite_image.Height = Lable_image.ActualHeight;
                        favorite_image.Width = Lable_image.ActualWidth;
                        favorite_image.Source = Lable_image.Source;
                        favorite_stack.Children.Add(favorite_image);
                    }
                    if (Lable_symbol != null)
                    {
                        Label favorite_symbol = new Label();
                        favorite_symbol.Content = Lable_symbol.Content;
                        // The symbol keeps the source content but is drawn in the "element with
                        // out line" font family, whatever font the source label used.
                        favorite_symbol.FontFamily = new System.Windows.Media.FontFamily("element with out line");
                        favorite_stack.Children.Add(favorite_symbol);
                    }

                    Label favorite_text = new Label();
                    favorite_text.Content = Lable_text.Content;
                    favorite_stack.Children.Add(favorite_text);

                    ContextMenu Favorite_menu = new ContextMenu();

                    MenuItem Favorite_minus = new MenuItem();
                    // All three menu items are wired to the same `Favorite_context_clik` handler,
                    // so each item's `Header` is what tells them apart.
                    Favorite_minus.Click += Favorite_context_clik;
                    Favorite_minus.Header = "Remove item";

                    MenuItem Favorite_clear = new MenuItem();
                    Favorite_clear.Click += Favorite_context_clik;
                    Favorite_clear.Header = "Clear";

                    MenuItem Favorite_other = new MenuItem();
                    Favorite_other.Click += Favorite_context_clik;
                    // The third item's header text comes from string resource 20736.
                    Favorite_other.Header = get_string_resource(20736);

                    Favorite_menu.Items.Add(Favorite_minus);
                    Favorite_menu.Items.Add(Favorite_clear);
                    Favorite_menu.Items.Add(Favorite_other);

                    favorite_stack.ContextMenu = Favorite_menu;
                    Favorite_line.Items.Add(favorite_stack);
                    #endregion
                }
            }
        }

        /// <summary>
        /// Repopulates the recent-file panel with at most 30 entries. It keeps the panel's first
        /// child and replaces everything after it.
        /// </summary>
        public void loding_recent_file()
        {


            // Children are removed from the end down to index 1, so indices stay valid while
            // removing and child 0 survives.
            for (int i = stak_recet.Children.Count - 1; i >= 1; i--)
                 stak_recet.Children.RemoveAt(i);
            stak_recet.UpdateLayout();
            for (int i = 0; i < program_setting.recent_file_name.Count; i++)
            {
                // Stops at 30 entries even when more recent names are stored.
                if (i >= 30)
                    break;
                StackPanel stack = new StackPanel();
                stack.Orientation = Orientation.Horizontal;
                Label recent_dir = new Label();
                // Directory names are stored as UTF-8 bytes. `recent_directory` is read with the
                // same index as `recent_file_name`, so it must hold at least as many entries. The
                // decoded name is joined onto the root of the current working directory; if the
                // decoded name is itself rooted, `Path.Combine` discards that root.
                recent_dir.Content = Path.Combine(Path.GetPathRoot(Environment.CurrentDirectory), System.Text.Encoding.UTF8.GetString(program_setting.recent_directory[i]));
                recent_dir.FontSize = 12;
                // Both labels carry the list index `i` as `Tag`, linking each displayed row back
                // to its position in the settings lists.
                recent_dir.Tag = i;
                stack.Children.Add(recent_dir);
                Image recet_arow = new Image();
                recet_arow.Source = MVVM.assets.image_source_IN.left;
                recet_arow.Width = 12;
                recet_arow.Height = 25;
                stack.Children.Add(recet_arow);
                Label recent_file = new Label();
                // Separators are inserted between every part. For example, root "C:\", directory
                // "Projects" and file "a" give "C:\Projects\?File=\a".
                recent_file.Content = Path.Combine(Path.GetPathRoot(Environment.CurrentDirectory), System.Text.Encoding.UTF8.GetString(program_setting.recent_directory[i]),@"?File=", System.Text.Encoding.UTF8.GetString(program_setting.recent_file_name[i]));
                recent_file.FontSize = 18;
                recent_file.Tag = i;
                stack.Children.Add(recent_file);
                stack.Width = 300;
                stack.Height = 50;
                stak_recet.Children.Add(stack);

            }

        }
        #endregion
        /// <summary>
        /// Pushes current tag values into every operand that uses a tag, across all pages and rows.
        /// `tag_disp` false formats the operand as text-box content; true treats it as a
        /// node-selection combo box. The cost is pages × rows × columns × operands × tags. When
        /// several tags are used by one operand, the last matching tag in `proj_data.tags`
        /// determines the final value.
        /// </summary>
        private void loding_Tag_name_refresh(bool tag_disp)
        {
            // The alert text is cleared once up front and is not set again here.
            TextBlock_Alart.Text = "";
            for (int i = 0; i < proj_data.pages_project.Count; i++)
            {
                for (int k = 0; k < proj_data.pages_project[i].rows_page.Count; k++)
                {
                    // The column count comes from `project_data.column_disp`, not from the length
                    // of each row's element list, so every row must hold at least that many
                    // elements.
                    for (int j = 0; j < project_data.column_disp; j++)
                    {
                        for (int jj = 0; jj < proj_data.pages_project[i].rows_page[k].elements_row[j].memory.Count; jj++)
                        {
                            for (int t = 0; t < proj_data.tags.Count; t++)
                            {
                                // only an operand that uses the tag changes, and only to it
                                if (!proje_proprties.tag_used(proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj], proj_data.tags[t]))
                                    continue;
                                if (tag_disp == false)  // TExt Box
                                {
                                    // A tag whose `Variable` equals string resource 61059
                                    // (ignoring case) gets the formatted tag value directly.
                                    if (string.Equals(proj_data.tags[t].Variable,
                                        (string)get_string_resource(61059),
                                        StringComparison.OrdinalIgnoreCase))
                                    {
                                        proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].memory_ = (string)proje_proprties.tags_value_format(proj_data.tags[t]);
                                    }

                                    else
                                    {
                                        // The variable name is written first and then replaced by
                                        // the formatted value when the two differ.
                                        proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].memory_ = proj_data.tags[t].Variable;
                                        if (!(proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].memory_ == ((string)proje_proprties.tags_value_format(proj_data.tags[t]))))
                                        {
                                            proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].memory_ = ((string)proje_proprties.tags_value_format(proj_data.tags[t]));
                                        }
                                    }
                                }

                                else                       // node selection combo box
                                {
                                    // Starts from the tag's registry number, but a non-null
                                    // `DataContext` on the operand overrides it.
                                    proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].memory_ = proj_data.tags[t].Registry_number;
                                    if (proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].DataContext != null)
                                        proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].memory_ = (string)proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].DataContext;

                                    // The node-selection formatter receives the tag's registry
                                    // number rather than the operand's current value.
                                    proje_proprties.value_foramt_node_selection(proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj]
                                        , proj_data.tags[t].Registry_number);


                                }

                                //Text box disply

                                if (proj_data.write_line_online_edite == false)
                                {

                                    {
                                        // When not editing online, the text display is refreshed
                                        // for every using operand. The element-process display is
                                        // refreshed only when the tag is `$RND`, or when the
                                        // operand's `DataContext` names the tag (ignoring case).
                                        proje_proprties.diaply_change_data_Text_tag(proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj],
                                            proj_data.tags[t].Variable, Find_element_context_ReX_tree(element_select_treeview,Element_treeview, proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj]));

                                    }


                                    //UI element dispaly


                                    if (string.Equals(proj_data.tags[t].Variable, "$RND", StringComparison.OrdinalIgnoreCase))
                                        proje_proprties.diaply_change_data_process(proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj]
                                            , proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].memory_);
                                    else if (string.Equals((string)proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].DataContext, proj_data.tags[t].tag_name, StringComparison.OrdinalIgnoreCase))
                                        proje_proprties.diaply_change_data_process(proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj]
                                            , proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].memory_);
                                }
                                else
                                {
                                    // During online line editing, operands whose value contains
                                    // "!$&" get no text refresh, and no element-process refresh
                                    // happens on this path.
                                    if (!proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj].memory_.Contains(@"!$&"))
                                        proje_proprties.diaply_change_data_Text_tag(proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj],
                                            proj_data.tags[t].Variable, Find_element_context_ReX_tree(element_select_treeview, Element_treeview, proj_data.pages_project[i].rows_page[k].elements_row[j].memory[jj]));
                                }
                            }
                        }
                    }
                }

            }
            // Reloads the ladder elements once after all operands are updated, and does so even
            // when no operand used any tag.
            loading_data_laderelement(true, true);
        }
    }
}
