/*
 * Handles the Delete and Rename items of a page's context menu in the project tree. Each handler
 * walks up from the clicked MenuItem to its ContextMenu and then to a Label. That Label's
 * Padding.Left is used as the index of the page in proj_data.pages_project, and index 0 is treated
 * as the root and refused. After a change, loading_project_button_tree is called so the tree
 * reflects the edited page list.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Data.OleDb;
using OfficeOpenXml;
using System.Media;
using Microsoft.Win32;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using SimpleWifi;


namespace Privitia
{
    public partial class MainWindow
    {


        /// <summary>
        /// Deletes the page only after the user answers Yes to the confirmation box.
        /// </summary>
        private void delet_submain_Click(object sender, RoutedEventArgs e)
        {
            Label ico;    
            MenuItem list_cont = sender as MenuItem;

            if (list_cont != null)
            {
                // Получить контекстное меню
                ContextMenu context_menu = FindAncestorHelper.FindAncestor<ContextMenu>(list_cont) as ContextMenu;

                if (context_menu != null)
                {
                   ico = FindAncestorHelper.FindAncestor<Label>(context_menu) as Label;

                    // If no Label was found, ico is null, the lifted comparison yields false, and
                    // the root message is shown instead. A Padding.Left of 2.0 becomes index 2
                    // after the int cast below.
                    if (ico?.Padding.Left > 0)
                    {
                        System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.YesNo;
                        System.Windows.Forms.DialogResult dr;
                        dr = System.Windows.Forms.MessageBox.Show("Вы действительно хотите удалить эту страницу? Все данные по этой странице будут удалены!", "Внимание!", button, System.Windows.Forms.MessageBoxIcon.Information);
                        if (dr == System.Windows.Forms.DialogResult.Yes)
                        {
                            if (ico != null)
                            {
                                // Removing by index shifts every later page down by one, so the
                                // tree must be rebuilt at once to keep each Label's index matching
                                // its page.
                                proj_data.pages_project.RemoveAt((int)ico.Padding.Left);
                                loading_project_button_tree();
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Нельзя удалить корневой каталог!", "Внимание!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Renames the page through the input_value dialog, prefilled with the page's current name.
        /// </summary>
        private void Rename_submain_Click(object sender, RoutedEventArgs e)
        {
            MenuItem list_cont = sender as MenuItem;

            if (list_cont != null)
            {
                // Получить контекстное меню
                ContextMenu context_menu = FindAncestorHelper.FindAncestor<ContextMenu>(list_cont) as ContextMenu;
                if (context_menu != null)
                {
                    Label ico = FindAncestorHelper.FindAncestor<Label>(context_menu) as Label;
                    if (ico?.Padding.Left > 0)
                    {
                        input_value vvod = new input_value();
                        vvod.massage_disp = "Название страницы";
                         // value_s[0] carries the current name into the dialog and the edited name
                         // back out of it.
                         vvod.value_s[0] = proj_data.pages_project[(int)ico.Padding.Left].name_page;
                       vvod.Owner = this;
                       var result = vvod.ShowDialog();

                        // Проверка на существование имени в проекте
                        if (chek_name_project(vvod.value_s[0]))
                        {
                            // This branch runs when chek_name_project returns true for the entered
                            // name, and the page keeps its old name.
                            MessageBoxButton button = MessageBoxButton.OK;
                            MessageBox.Show("Имя есть в проекте используйте другое название!", "Внимание!", button, MessageBoxImage.Information);
                        }
                        else
                        {
                            // The new name is stored on the page at the same index, and the tree
                            // is reloaded to show it.
                            proj_data.pages_project[(int)ico.Padding.Left].name_page = vvod.value_s[0];
                            loading_project_button_tree();
                        }
                    }
                    else
                    {
                        // The same root rule as for deletion: index 0, or no Label found, cannot
                        // be renamed.
                        MessageBox.Show("Нельзя переименовать корневой каталог!", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }
        }
    }
}
