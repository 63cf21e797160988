/*
 * Keeps the user's ordered list of favorite function names in program_setting.Favorite_functions,
 * driven by context menus on StackPanels. Each handler reaches the panel through the MenuItem's
 * parent ContextMenu and its PlacementTarget, and uses the panel's Name as the list entry. After
 * any change, loading_Favorite_elements is called to rebuild the favorites display from the list.
 */
using System;
using System.Linq;
using SimpleWifi;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

using OfficeOpenXml;
using System.Security.Policy;
using System.Drawing.Imaging;
using System.Web;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Handled on the tunneling preview event, so icon visibility is updated before the menu
        /// handles the press.
        /// </summary>
        private void Menu_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            menu_icons_visibil_update();
        }
        private void add_function_Favorite(object sender, RoutedEventArgs e)
        {
            MenuItem _temp = sender as MenuItem;
            ContextMenu _context = _temp.Parent as ContextMenu;
            StackPanel _temp2 = _context.PlacementTarget as StackPanel;
            program_setting.Favorite_functions.Add(_temp2.Name);
            // The pairwise scan removes later copies, so a name that was already present keeps its
            // earlier position: adding A to [A,B] gives [A,B,A], then [A,B].
            for (int i = 0; i < program_setting.Favorite_functions.Count; i++)
            {
                for (int j = i + 1; j < program_setting.Favorite_functions.Count; j++)
                {
                    if (program_setting.Favorite_functions[i] == program_setting.Favorite_functions[j])
                    {
                        program_setting.Favorite_functions.RemoveAt(j);
                    }
                }
            }

            loading_Favorite_elements();
        }
        private void Favorite_context_clik(object sender, RoutedEventArgs e)
        {
            MenuItem _temp = sender as MenuItem;
            ContextMenu _context = _temp.Parent as ContextMenu;
            StackPanel _temp2 = _context.PlacementTarget as StackPanel;
            // The menu items are told apart by their Header text, compared with localized resource
            // strings, so the headers must come from the same resources.
            if(_temp.Header as string == (Application.Current.FindResource("ST_Button_Add") as string))
            {
                for (int i = 0; i < program_setting.Favorite_functions.Count; i++)
                {
                    if (program_setting.Favorite_functions[i] == _temp2.Name)
                    {
                        program_setting.Favorite_functions.RemoveAt(i);
                    }
                }
            }
            else if (_temp.Header as string == (Application.Current.FindResource("ST_Menu_Raise") as string))
            {
                // Raising C in [A,B,C] removes it at 2 and inserts it at 1, giving [A,C,B]; the
                // loop then moves on past the moved entry.
                for (int i = 0; i < program_setting.Favorite_functions.Count; i++)
                {
                    if (program_setting.Favorite_functions[i] == _temp2.Name && i > 0)
                    {
                        program_setting.Favorite_functions.RemoveAt(i);
                        program_setting.Favorite_functions.Insert(i - 1, _temp2.Name);
                    }
                }
            }
            else if (_temp.Header as string == (Application.Current.FindResource("ST_Menu_Descend") as string))
            {
                // The break is needed because the entry lands at i+1, where the next pass would
                // find it again and push it down to the end.
                for (int i = 0; i < program_setting.Favorite_functions.Count; i++)
                {
                    if (program_setting.Favorite_functions[i] == _temp2.Name && i + 1 < program_setting.Favorite_functions.Count)
                    {
                        program_setting.Favorite_functions.RemoveAt(i);
                        program_setting.Favorite_functions.Insert(i + 1, _temp2.Name);
                        break;
                    }
                }
            }
            loading_Favorite_elements();
        }
    }
}
