using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Privitia
{
    /// <summary>
    /// input_value_element.xaml 的互動邏輯
    /// </summary>
    public partial class input_value_element : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        private void Listbox_search_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool p_Key_Enter;
            if (e.Key == Key.Up)
            {
                p_Key_Enter = false;
            }
            else
            {
                p_Key_Enter = e.Key != Key.Down;
            }
            if (p_Key_Enter)
            {
                if (e.Key == Key.Return)
                {
                    ListBoxItem listBoxItem = listbox_search.Items[listbox_search.SelectedIndex] as ListBoxItem;
                    input_text_element.Text = listBoxItem.Uid;
                }
                input_text_element.Focus();
                input_text_element.SelectAll();
                listbox_search.Items.Clear();
                input_popup.IsOpen = false;
                listbox_search.Visibility = Visibility.Hidden;
            }
        }

        private void Output_listbox_search_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool p_Key_Enter;
            if (e.Key == Key.Up)
            {
                p_Key_Enter = false;
            }
            else
            {
                p_Key_Enter = e.Key != Key.Down;
            }
            if (p_Key_Enter)
            {
                if (e.Key == Key.Return)
                {
                    ListBoxItem listBoxItem = output_listbox_search.Items[output_listbox_search.SelectedIndex] as ListBoxItem;
                    output_text_element.Text = listBoxItem.Uid;
                }
                output_text_element.Focus();
                output_text_element.SelectAll();
                output_listbox_search.Items.Clear();
                output_popup.IsOpen = false;
                output_listbox_search.Visibility = Visibility.Hidden;
            }
        }

        private void Fun_listbox_search_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool p_Key_Enter;
            if (e.Key == Key.Up)
            {
                p_Key_Enter = false;
            }
            else
            {
                p_Key_Enter = e.Key != Key.Down;
            }
            if (p_Key_Enter)
            {
                TextBox text = new TextBox();
                for (int i = 0; i < input_windows_function_stak_reg.Children.Count; i++)
                {
                    Canvas canvas = input_windows_function_stak_reg.Children[i] as Canvas;
                    text = canvas.Children[1] as TextBox;
                    if (text != null && canvas.Uid == text_uid_box_open_search)
                    {
                        break;
                    }
                }
                if (text != null)
                {
                    if (e.Key == Key.Return)
                    {
                        ListBoxItem listBoxItem = fun_listbox_search.Items[fun_listbox_search.SelectedIndex] as ListBoxItem;
                        text.Text = listBoxItem.Uid;
                    }
                    text.Focus();
                    text.SelectAll();
                    fun_listbox_search.Items.Clear();
                    fun_popup.IsOpen = false;
                    fun_listbox_search.Visibility = Visibility.Hidden;
                }
            }
        }

        private void Windows_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            listbox_search.Visibility = Visibility.Hidden;
            output_listbox_search.Visibility = Visibility.Hidden;
            input_popup.IsOpen = false;
            output_popup.IsOpen = false;
            fun_listbox_search.Visibility = Visibility.Hidden;
            fun_popup.IsOpen = false;
        }

        private void Windows_LocationChanged(object sender, EventArgs e)
        {
            listbox_search.Visibility = Visibility.Hidden;
            output_listbox_search.Visibility = Visibility.Hidden;
            input_popup.IsOpen = false;
            output_popup.IsOpen = false;
            fun_listbox_search.Visibility = Visibility.Hidden;
            fun_popup.IsOpen = false;
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Pelmerix studio;component/input_value_element.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.windows = ((Privitia.input_value_element)(target));
            this.windows.Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
            this.windows.LocationChanged += new System.EventHandler(this.Windows_LocationChanged);
            this.windows.Loaded += new System.Windows.RoutedEventHandler(this.windows_Loaded);
            return;
            case 4:
            this.canvase_all = ((System.Windows.Controls.Canvas)(target));
            return;
            case 5:
            this.input_windows_element = ((System.Windows.Controls.Canvas)(target));
            this.input_windows_element.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Windows_PreviewMouseLeftButtonDown);
            this.input_windows_element.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.input_windows_element_KeyDown);
            return;
            case 6:
            this.combobox_select_input = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 7:
            this.combobox_select_input_no = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 8:
            this.combobox_select_input_1 = ((System.Windows.Controls.Image)(target));
            return;
            case 9:
            this.combobox_select_input_nc = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 10:
            this.combobox_select_input_ris = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 11:
            this.combobox_select_input_fal = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 12:
            this.input_text_element = ((System.Windows.Controls.TextBox)(target));
            this.input_text_element.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.input_text_element_TextChanged);
            return;
            case 13:
            this.stack_listbox_search = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 14:
            this.input_popup = ((System.Windows.Controls.Primitives.Popup)(target));
            return;
            case 15:
            this.listbox_search = ((System.Windows.Controls.ListBox)(target));
            this.listbox_search.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.Listbox_search_PreviewKeyDown);
            return;
            case 16:
            this.input_lable_disription_input_windows_element = ((System.Windows.Controls.Button)(target));
            this.input_lable_disription_input_windows_element.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.input_lable_disription_input_windows_element_KeyDown);
            this.input_lable_disription_input_windows_element.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.input_lable_disription_input_windows_element_PreviewMouseLeftButtonDown);
            return;
            case 17:
            this.input_lable_disription_input_windows_element_ok = ((System.Windows.Controls.Button)(target));
            this.input_lable_disription_input_windows_element_ok.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.Input_lable_disription_input_windows_element_ok_PreviewKeyDown);
            this.input_lable_disription_input_windows_element_ok.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Input_lable_disription_input_windows_element_ok_PreviewMouseLeftButtonDown);
            return;
            case 18:
            this.output_windows_element = ((System.Windows.Controls.Canvas)(target));
            this.output_windows_element.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.output_windows_element_PreviewKeyDown);
            return;
            case 19:
            this.combobox_select_output = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 20:
            this.combobox_select_output_normal = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 21:
            this.combobox_select_output_invers = ((System.Windows.Controls.ComboBoxItem)(target));
            return;
            case 22:
            this.output_text_element = ((System.Windows.Controls.TextBox)(target));
            this.output_text_element.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.output_text_element_TextChanged);
            return;
            case 23:
            this.Output_stack_listbox_search = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 24:
            this.output_popup = ((System.Windows.Controls.Primitives.Popup)(target));
            return;
            case 25:
            this.output_listbox_search = ((System.Windows.Controls.ListBox)(target));
            this.output_listbox_search.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.Output_listbox_search_PreviewKeyDown);
            return;
            case 26:
            this.output_lable_disription_input_windows_element = ((System.Windows.Controls.Button)(target));
            this.output_lable_disription_input_windows_element.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.output_lable_disription_input_windows_element_PreviewMouseLeftButtonDown);
            this.output_lable_disription_input_windows_element.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.input_lable_disription_input_windows_element_KeyDown);
            return;
            case 27:
            this.output_lable_disription_input_windows_element_ok = ((System.Windows.Controls.Button)(target));
            this.output_lable_disription_input_windows_element_ok.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Output_lable_disription_input_windows_element_ok_PreviewMouseLeftButtonDown);
            this.output_lable_disription_input_windows_element_ok.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.Output_lable_disription_input_windows_element_ok_PreviewKeyDown);
            return;
            case 28:
            this.input_windows_function = ((System.Windows.Controls.Canvas)(target));
            this.input_windows_function.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.input_windows_function_PreviewKeyDown);
            return;
            case 29:
            this.input_windows_function_stak_total = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 30:
            this.input_windows_function_element_name = ((System.Windows.Controls.Label)(target));
            return;
            case 31:
            this.input_windows_function_stak_reg = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 32:
            this.canvase_input_register = ((System.Windows.Controls.Canvas)(target));
            return;
            case 33:
            this.input_windows_function_label = ((System.Windows.Controls.Label)(target));
            return;
            case 34:
            this.input_register_textbox = ((System.Windows.Controls.TextBox)(target));
            this.input_register_textbox.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.Input_register_textbox_PreviewKeyDown);
            return;
            case 35:
            this.input_register_open_lebel_description_button = ((System.Windows.Controls.Button)(target));
            return;
            case 36:
            this.fun_stack_listbox_search = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 37:
            this.fun_popup = ((System.Windows.Controls.Primitives.Popup)(target));
            return;
            case 38:
            this.fun_listbox_search = ((System.Windows.Controls.ListBox)(target));
            this.fun_listbox_search.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.Fun_listbox_search_PreviewKeyDown);
            return;
            case 39:
            this.input_windows_function_buttons_canvase = ((System.Windows.Controls.Canvas)(target));
            return;
            case 40:
            this.input_windows_register_ok = ((System.Windows.Controls.Button)(target));
            this.input_windows_register_ok.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.input_windows_register_ok_KeyDown);
            this.input_windows_register_ok.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.input_windows_register_ok_PreviewMouseLeftButtonDown);
            return;
            case 41:
            this.input_windows_register_Help = ((System.Windows.Controls.Button)(target));
            this.input_windows_register_Help.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.input_windows_register_Help_KeyDown);
            this.input_windows_register_Help.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.input_windows_register_Help_PreviewMouseLeftButtonDown);
            return;
            }
            this._contentLoaded = true;
        }

    }
}
