/*
 * Wires the main window's controls to their handlers once the window has been initialized:
 * window-level input, the menu, the toolbars, the element toolbox, the start page, the project
 * tree, the ladder view, the add-function dialog, the status pages, the hardware page and the
 * message view. Many controls share one handler, so each shared handler receives clicks from
 * several sources and must tell them apart through its sender or event data. Two handlers are
 * attached to elements found at run time by a depth-first walk of the logical tree, not through
 * named fields.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
namespace Privitia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs when the window finishes initialization, after XAML loading has assigned the named
        /// elements used below; a null named element here would make its += throw a
        /// NullReferenceException.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            // The base call raises the Initialized event, so anything subscribed to Initialized
            // runs before any handler below is attached.
            base.OnInitialized(e);

            // window
            main_windos.MouseMove += main_windos_MouseMove;
            main_windos.Closing += main_windos_Closing;
            // PreviewKeyDown tunnels down from the window, so Grid_KeyDown sees every key press
            // before the focused control does.
            main_windos.PreviewKeyDown += Grid_KeyDown;
            main_windos.PreviewMouseLeftButtonUp += main_windos_PreviewMouseLeftButtonUp;

            // main menu
            Menu mainMenu = FindLogicalDescendant<Menu>(main_douc_panel);
            // The menu is found by searching main_douc_panel rather than by name; if the panel
            // holds no Menu, the preview handler is simply not attached and nothing fails.
            if (mainMenu != null)
            {
                mainMenu.PreviewMouseLeftButtonDown += Menu_PreviewMouseLeftButtonDown;
            }

            // Every File, Edit, View, PLC and Help item below routes its Click to MenuItem_Click,
            // which distinguishes the item through the sender.
            New.Click += MenuItem_Click;
            Open.Click += MenuItem_Click;
            Save.Click += MenuItem_Click;
            Save_as.Click += MenuItem_Click;
            Close.Click += MenuItem_Click;
            lader_pages_export.Click += MenuItem_Click;
            hardware_information_export.Click += MenuItem_Click;
            lader_pages_import.Click += MenuItem_Click;
            hardware_information_import.Click += MenuItem_Click;
            Print.Click += MenuItem_Click;
            properties_.Click += MenuItem_Click;
            Exit.Click += MenuItem_Click;
            Undo.Click += MenuItem_Click;
            Redo.Click += MenuItem_Click;
            Cut.Click += MenuItem_Click;
            Copy.Click += MenuItem_Click;
            Paste.Click += MenuItem_Click;
            Delete.Click += MenuItem_Click;
            Find.Click += MenuItem_Click;
            Replace.Click += MenuItem_Click;
            Go_line.Click += MenuItem_Click;
            Insert_line.Click += MenuItem_Click;
            Delet_Row.Click += MenuItem_Click;
            Select_line.Click += MenuItem_Click;

            // Checked and Unchecked go to the same handler for all three view items, so it runs on
            // every toggle in either direction; the event alone does not say which item changed or
            // which way.
            view_Register_Content.Unchecked += view_Register_Value_Unchecked;
            view_Register_Content.Checked += view_Register_Value_Unchecked;
            view_Register_Value.Unchecked += view_Register_Value_Unchecked;
            view_Register_Value.Checked += view_Register_Value_Unchecked;
            view_tag_Value.Unchecked += view_Register_Value_Unchecked;
            view_tag_Value.Checked += view_Register_Value_Unchecked;

            // The remaining view, zoom, toolbar, compile, PLC and help items return to the shared
            // MenuItem_Click.
            view_value.Click += MenuItem_Click;
            disp_val_page_decimal.Click += MenuItem_Click;
            disp_val_page_hex.Click += MenuItem_Click;
            disp_val_page_bin.Click += MenuItem_Click;
            Zoom_IN.Click += MenuItem_Click;
            Zoom_OUT.Click += MenuItem_Click;
            Tool_bar.Click += MenuItem_Click;
            Basice_tool_bar.Click += MenuItem_Click;
            Project_tool_bar.Click += MenuItem_Click;
            Tools_tool_bar.Click += MenuItem_Click;
            Object_tool_bar.Click += MenuItem_Click;
            Compile.Click += MenuItem_Click;
            this.Compile_Option.Click += MenuItem_Click;
            change_passwordd.Click += MenuItem_Click;
            Run.Click += MenuItem_Click;
            Stop.Click += MenuItem_Click;
            Online.Click += MenuItem_Click;
            Offline.Click += MenuItem_Click;
            Simulation.Click += MenuItem_Click;
            End_Simulation.Click += MenuItem_Click;
            Edite_lines_Write.Click += MenuItem_Click;
            Upload_clos.Click += MenuItem_Click;
            Reset_All_plc.Click += MenuItem_Click;
            memory_alloction.Click += MenuItem_Click;
            Text_library.Click += MenuItem_Click;
            Memory_address.Click += MenuItem_Click;
            Firmware_updata.Click += MenuItem_Click;
            PLC_infromation.Click += MenuItem_Click;
            Set_RTC.Click += MenuItem_Click;
            Config_Programmer.Click += MenuItem_Click;
            Window.Click += MenuItem_Click;
            Help.Click += MenuItem_Click;
            About.Click += MenuItem_Click;
            Version.Click += MenuItem_Click;

            // toolbar buttons
            new_button.PreviewMouseLeftButtonDown += MenuItem_Click;
            ic_open.PreviewMouseLeftButtonDown += MenuItem_Click;
            ic_save.PreviewMouseLeftButtonDown += MenuItem_Click;
            Search.PreviewMouseLeftButtonDown += MenuItem_Click;
            ic_Undo.PreviewMouseLeftButtonDown += MenuItem_Click;
            ic_redo.PreviewMouseLeftButtonDown += MenuItem_Click;
            Compile_.PreviewMouseLeftButtonDown += MenuItem_Click;
            Online_.PreviewMouseLeftButtonDown += MenuItem_Click;
            Simulation_.PreviewMouseLeftButtonDown += MenuItem_Click;
            Run_stop.PreviewMouseLeftButtonDown += MenuItem_Click;
            write_online_edit.PreviewMouseLeftButtonDown += MenuItem_Click;
            memory_information.PreviewMouseLeftButtonDown += MenuItem_Click;
            text_library.PreviewMouseLeftButtonDown += MenuItem_Click;
            this.memory_address.PreviewMouseLeftButtonDown += MenuItem_Click;
            PLC_information.PreviewMouseLeftButtonDown += MenuItem_Click;
            Set_RTC_.PreviewMouseLeftButtonDown += MenuItem_Click;
            reset_memory.PreviewMouseLeftButtonDown += MenuItem_Click;
            // test_button is the only toolbar button with its own handler.
            test_button.PreviewMouseLeftButtonDown += test_button_PreviewMouseLeftButtonDown;

            // basic elements toolbar
            faunction_select.PreviewMouseLeftButtonDown += faunction_select_PreviewMouseLeftButtonDown;
            inputno_select.PreviewMouseLeftButtonDown += faunction_select_PreviewMouseLeftButtonDown;
            inputnc_select.PreviewMouseLeftButtonDown += faunction_select_PreviewMouseLeftButtonDown;
            inputris_select.PreviewMouseLeftButtonDown += faunction_select_PreviewMouseLeftButtonDown;
            inputfal_select.PreviewMouseLeftButtonDown += faunction_select_PreviewMouseLeftButtonDown;
            rising_select.PreviewMouseLeftButtonDown += faunction_select_PreviewMouseLeftButtonDown;
            faling_select.PreviewMouseLeftButtonDown += faunction_select_PreviewMouseLeftButtonDown;
            not_select.PreviewMouseLeftButtonDown += faunction_select_PreviewMouseLeftButtonDown;
            output_select.PreviewMouseLeftButtonDown += faunction_select_PreviewMouseLeftButtonDown;

            // element toolbox
            scrol_toolbox.PreviewMouseWheel += ScrollViewer_PreviewMouseWheel;
            // All twelve category items in the element tree share one mouse-down handler.
            Favorite_line.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            basic_tool.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            basic_functions.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            Lagic_comper.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            Timer_counter.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            Match.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            Data_move.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            Codeconverter.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            Intrupt_functions.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            Controllers_functions.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            communication.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;
            Postion_control.PreviewMouseLeftButtonDown += element_select_treeview_Mousedown;

            // start page
            new_project.PreviewMouseLeftButtonDown += Label_PreviewMouseLeftButtonDown;
            Open_project.PreviewMouseLeftButtonDown += Label_PreviewMouseLeftButtonDown;
            Upload_project.PreviewMouseLeftButtonDown += Label_PreviewMouseLeftButtonDown;
            stak_recet.PreviewMouseLeftButtonDown += stak_recet_PreviewMouseLeftButtonDown;

            // project tree
            Project_.PreviewMouseLeftButtonDown += Border_PreviewMouseLeftButtonDown;
            Hardware_.PreviewMouseLeftButtonDown += Border_PreviewMouseLeftButtonDown;
            Status_.PreviewMouseLeftButtonDown += Border_PreviewMouseLeftButtonDown;
            add_submain1.Click += add_submain1_Click;
            delet_submain.Click += delet_submain_Click;
            Rename_submain.Click += Rename_submain_Click;

            // ladder view
            lader_xat_free.PreviewMouseMove += canvase_lader_mousemove;
            // The wheel handler is attached to both the header area and the ladder scroll viewer,
            // so it runs when the wheel turns over either one.
            main_ladder_view_header_total.PreviewMouseWheel += Canvas_PreviewMouseWheel;
            scrol_mainlader.FocusableChanged += scrol_mainlader_FocusableChanged;
            scrol_mainlader.ScrollChanged += scrol_mainlader_ScrollChanged;
            scrol_mainlader.PreviewMouseWheel += Canvas_PreviewMouseWheel;
            // The vertical and horizontal scroll bars share one ValueChanged handler, so it runs
            // for a change on either axis.
            scrolbar_vertical_mainlader.ValueChanged += scrolbar_vertical_mainlader_ValueChanged;
            scrolbar_horizantal_mainlader.ValueChanged += scrolbar_vertical_mainlader_ValueChanged;
            main_grid_number_network.PreviewMouseDown += main_grid_number_network_PreviewMouseDown;
            // Left-button press and release on the ladder grid are both caught in the preview
            // phase, before any child element in the grid sees them.
            ladder_grid.PreviewMouseLeftButtonUp += main_grid_ladder_PreviewMouseLeftButtonUp;
            ladder_grid.PreviewMouseLeftButtonDown += main_grid_ladder_PreviewMouseLeftButtonDown;
            // Right-button down uses the bubbling event, so a child of ladder_grid that marks it
            // handled keeps this handler from running.
            ladder_grid.MouseRightButtonDown += main_windos_MouseRightButtonDown;
            ContextMenu_ladder_grid.PreviewMouseLeftButtonDown += ContextMenu_ladder_grid_MouseLeftButtonDown;
            zoom_combo.SelectionChanged += Zoom_combo_SelectionChanged;
            zoom_combo.PreviewKeyDown += Zoom_combo_PreviewKeyDown;

            // add function dialog
            add_function_canvase.PreviewKeyDown += add_function_canvase_textbox_PreviewKeyDown;
            add_function_canvase.IsVisibleChanged += add_function_canvase_IsVisibleChanged;
            // TextChanged is registered through its routed-event identifier with AddHandler, which
            // has the same effect here as subscribing with +=.
            add_function_canvase_textbox.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new TextChangedEventHandler(Add_function_canvase_textbox_TextChanged));
            add_function_canvase_textbox.PreviewKeyUp += Add_function_canvase_textbox_PreviewKeyUp;
            add_function_canvase_ok.PreviewMouseLeftButtonDown += add_function_canvase_ok_PreviewMouseLeftButtonDown;
            add_function_canvase_close.PreviewMouseLeftButtonDown += add_function_canvase_close_PreviewMouseLeftButtonDown;

            // status pages
            list_statuse_pages.KeyDown += list_statuse_pages_KeyDown;
            list_statuse_pages.SelectionChanged += list_statuse_pages_SelectionChanged;
            ContextMenu_status.PreviewMouseLeftButtonDown += ContextMenu_status_PreviewMouseLeftButtonDown;
            canvse_add_status_page.PreviewMouseLeftButtonDown += canvse_add_status_page_PreviewMouseLeftButtonDown;

            // hardware page
            Button addExpansionButton = FindLogicalDescendant<Button>(canvse_add_expantion);
            if (addExpansionButton != null)
            {
                addExpansionButton.PreviewMouseLeftButtonDown += canvse_add_expantion_PreviewMouseLeftButtonDown;
            }
            canvse_hardware_cpu.PreviewMouseLeftButtonDown += canvse_hardware_cpu_PreviewMouseLeftButtonDown;
            // The enter and leave handlers form a pair on the CPU canvas, one for each edge of
            // hover.
            canvse_hardware_cpu.MouseEnter += canvse_hardware_cpu_MouseEnter;
            canvse_hardware_cpu.MouseLeave += canvse_hardware_cpu_MouseLeave;

            // message view
            Mesage_view_grid.MouseLeave += Mesage_view_MouseLeave;
            clear_massage.PreviewMouseLeftButtonDown += clear_massage_PreviewMouseLeftButtonDown;
            Mesage_view.MouseEnter += Mesage_view_MouseEnter;
            Mesage_view.PreviewMouseDoubleClick += Mesage_view_PreviewMouseDoubleClick;
        }

        /// <summary>
        /// Depth-first, pre-order search of the logical tree that returns the first element of type
        /// T. Each child is tested before its own children are searched, and siblings are visited
        /// in LogicalTreeHelper order. For a panel whose children are a Label containing a Menu,
        /// followed by a Menu, the nested Menu is returned because the Label's subtree is searched
        /// before the second child.
        /// </summary>
        private static T FindLogicalDescendant<T>(DependencyObject parent) where T : DependencyObject
        {
            // A null parent yields null instead of an exception, which also ends recursion safely.
            if (parent == null)
            {
                return null;
            }
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                // Logical children can be plain objects such as strings set as content; these are
                // skipped because they cannot have children of their own.
                DependencyObject element = child as DependencyObject;
                if (element == null)
                {
                    continue;
                }
                // The node itself matches first, so a T that contains another T returns the outer
                // one.
                T match = element as T;
                if (match != null)
                {
                    return match;
                }
                // A match deeper in an earlier sibling wins over a direct match in a later
                // sibling.
                match = FindLogicalDescendant<T>(element);
                if (match != null)
                {
                    return match;
                }
            }
            // Null means no T exists anywhere in the subtree; both callers check for this before
            // attaching a handler.
            return null;
        }
    }
}
