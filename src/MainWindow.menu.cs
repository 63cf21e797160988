/*
 * Turns clicks on the window's localized menu into editor commands. One routed click handler reads
 * the clicked item's header text and matches it against English, Arabic and French labels. Each
 * matched label calls a command method of the partial MainWindow class, which usually gets
 * Properties.Resources.editor. A few cases act directly on shared state: the four toolbar switches
 * and the value radix stored in program_setting. Whatever is matched, the handler ends by
 * refreshing the menu icons, so menu state always follows the last click.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


using System.Windows.Forms;
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Windows.Controls.Ribbon;
using SimpleWifi;



namespace Privitia
{
	/// <summary>
	/// Logique d'interaction pour MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{




        /// <summary>
        /// Single Click handler for the whole menu. Commands are told apart only by each item's
        /// displayed Header text, not by names or command bindings. Renaming or translating a
        /// header therefore needs the same string added here, or the click reaches the default case
        /// and does nothing but refresh icons.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
          // OriginalSource is used instead of sender because a Click routed up from a nested
          // submenu item has the parent menu as sender. OriginalSource keeps the element that was
          // actually clicked. If that element is not a MenuItem, the "as" cast gives null rather
          // than throwing.
          var senderItem =e.OriginalSource as System.Windows.Controls.MenuItem;
            // Only a click that came from a MenuItem is dispatched. Other sources skip the switch
            // but still reach the icon refresh at the end of the method.
            bool is_done = senderItem != null;
            if (is_done)
            {               
                // This explicit cast assumes the Header is a plain string. A header built from
                // another element, such as a TextBlock or StackPanel, makes the cast throw
                // InvalidCastException. A null header gives a null name, and the switch then
                // matches no case and falls to default.
                String name_item = (String)senderItem.Header;
                // Matching is exact and case-sensitive, so spacing and accents must be identical
                // to the XAML header. For example "Décimal" matches and "Decimal " with a trailing
                // space does not. Most commands have three labels, in English, Arabic and French,
                // and each of the three calls the same method.
                switch (name_item)
                {
                    // Top-level headers such as File open their submenu themselves, so they
                    // deliberately do nothing here. Without these empty cases they would still
                    // fall to default, but keeping them lists the known labels in one place.
                    case ("File"): break;
                    case ("ملف"): break;
                    case ("Fichier"): break;
                    // Most command methods receive Properties.Resources.editor as their only
                    // argument. It is passed unchanged in every language branch.
                    case ("New"):
                        cilick_new(Properties.Resources.editor);
                        break;
                    case ("جديد"):
                        cilick_new(Properties.Resources.editor);
                        break;
                    case ("Nouveau"):
                        cilick_new(Properties.Resources.editor);
                        break;
                    // Save, unlike Save as, goes straight to save with three false flags. It does
                    // not go through a cilick_ wrapper.
                    case ("Save"):
                        save(false, false, false);
                        break;
                    case ("حفظ"):
                        save(false, false, false);
                        break;
                    case ("Sauvegarder"):
                        save(false, false, false);
                        break;
                    // Save as has its own wrapper, separate from the plain save call above.
                    case ("Save as"):
                        cilick_Save_as(Properties.Resources.editor);
                        break;
                    case ("حفظ ك"):
                        cilick_Save_as(Properties.Resources.editor);
                        break;
                    case ("Enregistrer sous"):
                        cilick_Save_as(Properties.Resources.editor);
                        break;
                    // Open and Close call parameterless helpers directly rather than wrapper
                    // methods that take the editor resource.
                    case ("Open"):
                        open();
                        break;
                    case ("فتح"):
                        open();
                        break;
                    case ("Ouvrir"):
                        open();
                        break;
                    case ("Close"):
                        close_();
                        break;
                    case ("اغلاق"):
                        close_();
                        break;
                    case ("Fermer"):
                        close_();
                        break;
                    // Exit has only an English label. base.Close() closes the main window through
                    // the normal Window closing path, so any Closing handlers still get to run.
                    case ("Exit"):
                        base.Close();
                        break;
                    // Simulation and run commands follow. Each uses its own wrapper with the
                    // editor resource.
                    case ("Simulate"):
                        cilick_Simulation(Properties.Resources.editor);
                        break;
                    case ("محاكاة"):
                        cilick_Simulation(Properties.Resources.editor);
                        break;
                    case ("Simuler"):
                        cilick_Simulation(Properties.Resources.editor);
                        break;
                    case ("Run"):
                        cilick_Run(Properties.Resources.editor);
                        break;
                    case ("تشغيل"):
                        cilick_Run(Properties.Resources.editor);
                        break;
                    case ("Exécuter"):
                        cilick_Run(Properties.Resources.editor);
                        break;
                    // Stop has only an English label. In the Arabic or French menu this item only
                    // works if its header stays "Stop".
                    case ("Stop"):
                        cilick_Stop(Properties.Resources.editor);
                        break;
                    case ("Text Library"):
                        cilick_text_library(Properties.Resources.editor);
                        break;
                    case ("مكتبة النص"):
                        cilick_text_library(Properties.Resources.editor);
                        break;
                    case ("Bibliothèque de texte"):
                        cilick_text_library(Properties.Resources.editor);
                        break;
                    case ("End simulation"):
                        cilick_End_Simulation(Properties.Resources.editor);
                        break;
                    case ("اغلاق المحاكاة"):
                        cilick_End_Simulation(Properties.Resources.editor);
                        break;
                    case ("Fermer la simulation"):
                        cilick_End_Simulation(Properties.Resources.editor);
                        break;
                    // compile_ is called directly with true. The same call is reused below after
                    // the radix is changed to "No Radix".
                    case ("Compile"):
                        compile_(true);
                        break;
                    case ("تجميع"):
                        compile_(true);
                        break;
                    case ("Compiler le"):
                        compile_(true);
                        break;
                    // Compile option has only an English label, unlike Compile above it.
                    case ("Compile option"):
                        cilick_Compile_Option(Properties.Resources.editor);
                        break;
                    case ("Upload clos"):
                        cilick_Upload_clos(Properties.Resources.editor);
                        break;
                    case ("تحميل اغلاق"):
                        cilick_Upload_clos(Properties.Resources.editor);
                        break;
                    case ("Télécharger la fermeture"):
                        cilick_Upload_clos(Properties.Resources.editor);
                        break;
                    // Spellings such as "updata" and "infromation" must match the XAML headers
                    // exactly as written. Correcting them in only one place would stop the
                    // command.
                    case ("Firmware updata"):
                        cilick_Firmware_updata(Properties.Resources.editor);
                        break;
                    case ("تحديث البرمجيات"):
                        cilick_Firmware_updata(Properties.Resources.editor);
                        break;
                    case ("mise à jour du micrologiciel"):
                        cilick_Firmware_updata(Properties.Resources.editor);
                        break;
                    case ("Config programmer"):
                        cilick_Config_Programmer(Properties.Resources.editor);
                        break;
                    case ("تكوين المبرمج"):
                        cilick_Config_Programmer(Properties.Resources.editor);
                        break;
                    case ("Configurer le programmeur"):
                        cilick_Config_Programmer(Properties.Resources.editor);
                        break;
                    case ("PLC infromation"):
                        cilick_PLC_infromation(Properties.Resources.editor);
                        break;
                    case ("معلومات PLC"):
                        cilick_PLC_infromation(Properties.Resources.editor);
                        break;
                    case ("Informations PLC"):
                        cilick_PLC_infromation(Properties.Resources.editor);
                        break;
                    case ("Reset All plc"):
                        cilick_Reset_All_plc(Properties.Resources.editor);
                        break;
                    case ("إعادة تعيين جميع plc"):
                        cilick_Reset_All_plc(Properties.Resources.editor);
                        break;
                    case ("Réinitialiser tout plc"):
                        cilick_Reset_All_plc(Properties.Resources.editor);
                        break;
                    case ("Memory alloction"):
                        cilick_memory_alloction(Properties.Resources.editor);
                        break;
                    case ("تخصيص الذاكرة"):
                        cilick_memory_alloction(Properties.Resources.editor);
                        break;
                    case ("Allocation de mémoire"):
                        cilick_memory_alloction(Properties.Resources.editor);
                        break;
                    case ("Hardware information export"):
                        cilick_hardware_information_export(Properties.Resources.editor);
                        break;
                    case ("تصدير معلومات الجهاز"):
                        cilick_hardware_information_export(Properties.Resources.editor);
                        break;
                    case ("Exportation d'informations matérielles"):
                        cilick_hardware_information_export(Properties.Resources.editor);
                        break;
                    case ("Hardware information import"):
                        cilick_hardware_information_import(Properties.Resources.editor);
                        break;
                    case ("استيراد معلومات الجهاز"):
                        cilick_hardware_information_import(Properties.Resources.editor);
                        break;
                    case ("Importer des informations matérielles"):
                        cilick_hardware_information_import(Properties.Resources.editor);
                        break;
                    case ("Online"):
                        cilick_Online(Properties.Resources.editor);
                        break;
                    case ("عبر الانترنت"):
                        cilick_Online(Properties.Resources.editor);
                        break;
                    case ("En ligne"):
                        cilick_Online(Properties.Resources.editor);
                        break;
                    case ("Offline"):
                        cilick_Offline(Properties.Resources.editor);
                        break;
                    case ("دون اتصال"):
                        cilick_Offline(Properties.Resources.editor);
                        break;
                    case ("Hors ligne"):
                        cilick_Offline(Properties.Resources.editor);
                        break;
                    case ("Set RTC"):
                        cilick_Set_RTC(Properties.Resources.editor);
                        break;
                    case ("تعيين RTC"):
                        cilick_Set_RTC(Properties.Resources.editor);
                        break;
                    case ("Définir RTC"):
                        cilick_Set_RTC(Properties.Resources.editor);
                        break;
                    case ("PLC properties"):
                        cilick_properties_(Properties.Resources.editor);
                        break;
                    case ("خصائص PLC"):
                        cilick_properties_(Properties.Resources.editor);
                        break;
                    case ("Propriérés du PLC"):
                        cilick_properties_(Properties.Resources.editor);
                        break;
                    // Print also has only an English label.
                    case ("Print"):
                        cilick_print(Properties.Resources.editor);
                        break;
                    // Like File, the Edit header only opens its submenu and triggers no command.
                    case ("Edit"): break;
                    case ("تحرير"): break;
                    case ("Modifier"): break;
                    // Undo, redo, copy, cut and paste call parameterless helpers directly. The
                    // other edit commands pass the editor resource.
                    case ("Undo"):
                        Undo_();
                        break;
                    case ("تراجع"):
                        Undo_();
                        break;
                    case ("Annuler"):
                        Undo_();
                        break;
                    case ("Redo"):
                        redo_();
                        break;
                    case ("إعادة"):
                        redo_();
                        break;
                    case ("Refaire"):
                        redo_();
                        break;
                    case ("Copy"):
                        Copy_();
                        break;
                    case ("نسخ"):
                        Copy_();
                        break;
                    case ("Copier"):
                        Copy_();
                        break;
                    case ("Cut"):
                        Cut2();
                        break;
                    case ("قطع"):
                        Cut2();
                        break;
                    case ("Couper"):
                        Cut2();
                        break;
                    case ("Paste"):
                        Paste_();
                        break;
                    case ("لصق"):
                        Paste_();
                        break;
                    case ("Coller"):
                        Paste_();
                        break;
                    // Two related delete commands exist, "Delet" and "Delete". Each of the three
                    // labels in a group is routed to the method shown for it. When changing a
                    // label, check which group it sits in, because the method names and the labels
                    // do not line up word for word.
                    case ("Delet"):
                        cilick_Delet_Row(Properties.Resources.editor);
                        break;
                    case ("حذف"):
                        cilick_Delet_Row(Properties.Resources.editor);
                        break;
                    case ("Supprimer"):
                        cilick_Delet_Row(Properties.Resources.editor);
                        break;
                    case ("Delete"):
                        cilick_Delete(Properties.Resources.editor);
                        break;
                    case ("حذف الصف"):
                        cilick_Delete(Properties.Resources.editor);
                        break;
                    case ("Supprimer une ligne"):
                        cilick_Delete(Properties.Resources.editor);
                        break;
                    case ("Insert line"):
                        cilick_Insert_line(Properties.Resources.editor);
                        break;
                    case ("ادخال السطر"):
                        cilick_Insert_line(Properties.Resources.editor);
                        break;
                    case ("Insérer une ligne"):
                        cilick_Insert_line(Properties.Resources.editor);
                        break;
                    case ("Select line"):
                        cilick_Select_line(Properties.Resources.editor);
                        break;
                    case ("اختيار السطر"):
                        cilick_Select_line(Properties.Resources.editor);
                        break;
                    case ("Sélectionner la ligne"):
                        cilick_Select_line(Properties.Resources.editor);
                        break;
                    // Both the plural "Edite lines" and the singular "Edite line" labels, in all
                    // three languages, call the same cilick_Edite_lines_Write.
                    case ("Edite lines"):
                        cilick_Edite_lines_Write(Properties.Resources.editor);
                        break;
                    case ("تحرير خطوط"):
                        cilick_Edite_lines_Write(Properties.Resources.editor);
                        break;
                    case ("Modifier les lignes"):
                        cilick_Edite_lines_Write(Properties.Resources.editor);
                        break;
                    case ("Edite line"):
                        cilick_Edite_lines_Write(Properties.Resources.editor);
                        break;
                    case ("تحرير خط"):
                        cilick_Edite_lines_Write(Properties.Resources.editor);
                        break;
                    case ("Modifier la ligne"):
                        cilick_Edite_lines_Write(Properties.Resources.editor);
                        break;
                    case ("Replace"):
                        cilick_Replace(Properties.Resources.editor);
                        break;
                    case ("تغيير"):
                        cilick_Replace(Properties.Resources.editor);
                        break;
                    case ("Remplacer"):
                        cilick_Replace(Properties.Resources.editor);
                        break;
                    // The address bus command accepts two English spellings, "Addressbus" and
                    // "Address bus", as well as its Arabic and French labels.
                    case ("Addressbus"):
                        cilick_Memory_address(Properties.Resources.editor);
                        break;
                    case ("Address bus"):
                        cilick_Memory_address(Properties.Resources.editor);
                        break;
                    case ("عنوان ناقل"): 
                        cilick_Memory_address(Properties.Resources.editor);
                        break;
                    case ("Adresse de Bus"):
                        cilick_Memory_address(Properties.Resources.editor);
                        break;
                    case ("Go line"):
                        cilick_Go_line(Properties.Resources.editor);
                        break;
                    case ("الذهاب الى الخط"):
                        cilick_Go_line(Properties.Resources.editor);
                        break;
                    case ("Aller à la ligne"):
                        cilick_Go_line(Properties.Resources.editor);
                        break;
                    case ("Lader pages export"):
                        cilick_lader_pages_export(Properties.Resources.editor);
                        break;
                    case ("تحميل صفحات التصدير"):
                        cilick_lader_pages_export(Properties.Resources.editor);
                        break;
                    case ("Page de chargeur exports"):
                        cilick_lader_pages_export(Properties.Resources.editor);
                        break;
                    case ("Lader pages import"):
                        cilick_lader_pages_import(Properties.Resources.editor);
                        break;
                    case ("تحميل صفحات الاستيراد"):
                        cilick_lader_pages_import(Properties.Resources.editor);
                        break;
                    case ("Page de chargeur importent"):
                        cilick_lader_pages_import(Properties.Resources.editor);
                        break;
                    // Which zoom method each label reaches is fixed by these cases and not by the
                    // wording of the label. Check the method called, not the text, when changing
                    // zoom labels.
                    case ("Zoom OUT"):
                        cilick_Zoom_OUT(Properties.Resources.editor);
                        break;
                    case ("تصغير"):
                        cilick_Zoom_OUT(Properties.Resources.editor);
                        break;
                    case ("Zoom avant"):
                        cilick_Zoom_OUT(Properties.Resources.editor);
                        break;
                    case ("Zoom IN"):
                        cilick_Zoom_IN(Properties.Resources.editor);
                        break;
                    case ("تكبير"):
                        cilick_Zoom_IN(Properties.Resources.editor);
                        break;
                    case ("Zoom sur"):
                        cilick_Zoom_IN(Properties.Resources.editor);
                        break;
                    // These four toolbar labels share one body, whichever of them is clicked, and
                    // they have no translated variants here.
                    case ("Basic"):
                    case ("Project"):
                    case ("Tools"):
                    case ("Object"):
                        // All four toolbar check states are copied into program_setting on every
                        // click, not just the one that changed. The settings then always match the
                        // menu. For example, unchecking Tools stores false for Tools and re-stores
                        // the current values of the other three.
                        program_setting.Basice_tool_bar = Basice_tool_bar.IsChecked;
                        program_setting.Project_tool_bar = Project_tool_bar.IsChecked;
                        program_setting.Tools_tool_bar = Tools_tool_bar.IsChecked;
                        program_setting.Object_tool_bar = Object_tool_bar.IsChecked;
                        // The toolbars are rebuilt only after all four flags are stored, so
                        // Loading_Tools_bar reads a complete, consistent set of settings.
                        Loading_Tools_bar();
                        break;



                    // Every language variant passes the English tool name to tool_not_available,
                    // so whatever that method does with the name, it gets the same text in any UI
                    // language.
                    case ("Loader cost"):
                        tool_not_available("Loader cost"); 
                        break;
                    case ("تكلفة التحميل"):
                        tool_not_available("Loader cost");
                        break;
                    case ("Coût du chargeur"):
                        tool_not_available("Loader cost");
                        break;                  
                    case ("Control board"):
                        tool_not_available("Control board");
                        break;
                    case ("مجلس التحكم"):
                        tool_not_available("Control board");
                        break;
                    case ("Conseil d'administration"):
                        tool_not_available("Control board");
                        break;
                    case ("Control RIO"):
                        tool_not_available("Control RIO");
                        break;
                    case ("التحكم RIO"):
                        tool_not_available("Control RIO");
                        break;
                    case ("Contrôle RIO"):
                        tool_not_available("Control RIO");
                        break;
                    // Password change follows the same three-label pattern, with the editor
                    // resource passed in.
                    case ("Change password"):
                        cilick_change_passwordd(Properties.Resources.editor);
                        break;
                    case ("تغيير كلمة السر"):
                        cilick_change_passwordd(Properties.Resources.editor);
                        break;
                    case ("Changer le mot de passe"):
                        cilick_change_passwordd(Properties.Resources.editor);
                        break;
                    case ("Help"):
                        cilick_Help(Properties.Resources.editor);
                        break;
                    case ("مساعدة"):
                        cilick_Help(Properties.Resources.editor);
                        break;
                    case ("Aider"):
                        cilick_Help(Properties.Resources.editor);
                        break;
                    // "No Radix" only unchecks the binary item and recompiles. It changes neither
                    // the hex or decimal checks nor program_setting.view_value_dec_hex_bin.
                    case ("No Radix"):
                        disp_val_page_bin.IsChecked = false;
                        compile_(true);
                        break;
                    case ("لا يوجد جذر"):
                        disp_val_page_bin.IsChecked = false;
                        compile_(true);
                        break;
                    case ("Pas de racine"):
                        disp_val_page_bin.IsChecked = false;
                        compile_(true);
                        break;
                    // The three radix choices behave as a radio group. Each case checks its own
                    // item and unchecks the other two, because the menu items do not exclude each
                    // other on their own.
                    case ("Hexadecimal"):
                        disp_val_page_hex.IsChecked = true;
                        disp_val_page_decimal.IsChecked = false;
                        disp_val_page_bin.IsChecked = false;
                        // The stored radix code is 0 for decimal, 1 for hexadecimal and 2 for
                        // binary, as set by the cases below.
                        program_setting.view_value_dec_hex_bin = 1;
                        // The ladder elements are redrawn only when the project has at least one
                        // page. With zero pages the new radix is still saved and applies the next
                        // time pages are loaded.
                        if (proj_data.pages_project.Count > 0)
                        {
                            loading_data_laderelement(true, true);
                        }
                        break;
                    case ("ست عشري"):
                        disp_val_page_hex.IsChecked = true;
                        disp_val_page_decimal.IsChecked = false;
                        disp_val_page_bin.IsChecked = false;
                        program_setting.view_value_dec_hex_bin = 1;
                        if (proj_data.pages_project.Count > 0)
                        {
                            loading_data_laderelement(true, true);
                        }
                        break;
                    case ("Hexadécimal"):
                        disp_val_page_hex.IsChecked = true;
                        disp_val_page_decimal.IsChecked = false;
                        disp_val_page_bin.IsChecked = false;
                        program_setting.view_value_dec_hex_bin = 1;
                        if (proj_data.pages_project.Count > 0)
                        {
                            loading_data_laderelement(true, true);
                        }
                        break;
                    // Decimal writes code 0. For example, in the French menu "Décimal" checks the
                    // decimal item, unchecks hex and binary, and stores 0. If the project has
                    // three pages, the elements are then reloaded so that values show in base ten.
                    case ("Decimal"):
                        disp_val_page_decimal.IsChecked = true;
                        disp_val_page_hex.IsChecked = false;
                        disp_val_page_bin.IsChecked = false;
                        program_setting.view_value_dec_hex_bin = 0;
                        if (proj_data.pages_project.Count > 0)
                        {
                            loading_data_laderelement(true, true);
                        }
                        break;
                    case ("عشري"):
                        disp_val_page_decimal.IsChecked = true;
                        disp_val_page_hex.IsChecked = false;
                        disp_val_page_bin.IsChecked = false;
                        program_setting.view_value_dec_hex_bin = 0;
                        if (proj_data.pages_project.Count > 0)
                        {
                            loading_data_laderelement(true, true);
                        }
                        break;
                    case ("Décimal"):
                        disp_val_page_decimal.IsChecked = true;
                        disp_val_page_hex.IsChecked = false;
                        disp_val_page_bin.IsChecked = false;
                        program_setting.view_value_dec_hex_bin = 0;
                        if (proj_data.pages_project.Count > 0)
                        {
                            loading_data_laderelement(true, true);
                        }
                        break;
                    // Binary writes code 2. For example, clicking "ثنائي" in the Arabic menu
                    // checks the binary item, stores 2, and redraws the ladder elements only if
                    // pages_project is not empty.
                    case ("Binary"):
                        disp_val_page_decimal.IsChecked = false;
                        disp_val_page_hex.IsChecked = false;
                        disp_val_page_bin.IsChecked = true;
                        program_setting.view_value_dec_hex_bin = 2;
                        if (proj_data.pages_project.Count > 0)
                        {
                            loading_data_laderelement(true, true);
                        }
                        break;
                    case ("ثنائي"):
                        disp_val_page_decimal.IsChecked = false;
                        disp_val_page_hex.IsChecked = false;
                        disp_val_page_bin.IsChecked = true;
                        program_setting.view_value_dec_hex_bin = 2;
                        if (proj_data.pages_project.Count > 0)
                        {
                            loading_data_laderelement(true, true);
                        }
                        break;
                    case ("Binaire"):
                        disp_val_page_decimal.IsChecked = false;
                        disp_val_page_hex.IsChecked = false;
                        disp_val_page_bin.IsChecked = true;
                        program_setting.view_value_dec_hex_bin = 2;
                        if (proj_data.pages_project.Count > 0)
                        {
                            loading_data_laderelement(true, true);
                        }
                        break;
                    // Search opens the search interface through show_search in every language.
                    case ("Search"):
                        show_search();
                        break;
                    case ("بحث"):
                        show_search();
                        break;
                    case ("Chercher"):
                        show_search();
                        break;
                    case ("Find"):
                       
                        break;
                    case ("إكتشف"):

                        break;
                    case ("Trouvent"):

                        break;
                    case ("Find_Next"):
                        
                        break;
                    case ("روبار\tده"):

                        break;
                    case ("Trouver_suivant"):
                        
                        break;
                    // Labels not listed, including new or renamed headers, end here and run no
                    // command. The icon refresh below still happens.
                    default:
                        break;
                }
            }  
            // Runs after every click, matched or not, and even when the source was not a MenuItem.
            // The menu icons are therefore refreshed after state such as the radix or toolbar
            // checks has changed.
            menu_icons_visibil_update();
        }



    }
}
