namespace Privitia {
	/// <summary>
	/// Interaction logic for information.xaml
	/// </summary>
	public partial class information : System.Windows.Window, System.Windows.Markup.IComponentConnector {
		
		
		#line 84 "..\..\information.xaml"
		internal System.Windows.Controls.Label cpu_model;
		
		#line default
		#line hidden
		
		
		#line 86 "..\..\information.xaml"
		internal System.Windows.Controls.Label seriasl_number;
		
		#line default
		#line hidden
		
		
		#line 88 "..\..\information.xaml"
		internal System.Windows.Controls.Label frimware_version;
		
		#line default
		#line hidden
		
		
		#line 89 "..\..\information.xaml"
		internal System.Windows.Controls.Label total_expantion;
		
		#line default
		#line hidden
		
		
		#line 92 "..\..\information.xaml"
		internal System.Windows.Controls.TreeViewItem list_view_serial_maduls;
		
		#line default
		#line hidden
		
		
		#line 101 "..\..\information.xaml"
		internal System.Windows.Controls.Label Used_program;
		
		#line default
		#line hidden
		
		
		#line 103 "..\..\information.xaml"
		internal System.Windows.Controls.Label staion_number;
		
		#line default
		#line hidden
		
		
		#line 105 "..\..\information.xaml"
		internal System.Windows.Controls.Label wifi_connection;
		
		#line default
		#line hidden
		
		
		#line 110 "..\..\information.xaml"
		internal System.Windows.Controls.Label Ethernet_connection;
		
		#line default
		#line hidden
		
		
		#line 112 "..\..\information.xaml"
		internal System.Windows.Controls.Label have_rtc;
		
		#line default
		#line hidden
		
		
		#line 114 "..\..\information.xaml"
		internal System.Windows.Controls.Label Cover_the_pins;
		
		#line default
		#line hidden
		
		
		#line 116 "..\..\information.xaml"
		internal System.Windows.Controls.Label program_password;
		
		#line default
		#line hidden
		
		
		#line 118 "..\..\information.xaml"
		internal System.Windows.Controls.Label Download_protection;
		
		#line default
		#line hidden
		
		
		#line 123 "..\..\information.xaml"
		internal System.Windows.Controls.Label Date_of_manufacture;
		
		#line default
		#line hidden
		
		
		#line 125 "..\..\information.xaml"
		internal System.Windows.Controls.Label hardwar_build;
		
		#line default
		#line hidden
		
		
		#line 127 "..\..\information.xaml"
		internal System.Windows.Controls.Label Operation_per_minute;
		
		#line default
		#line hidden
		
		private bool _contentLoaded;
		
		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void InitializeComponent() {
			if (_contentLoaded) {
				return;
			}
			_contentLoaded = true;
			System.Uri resourceLocater = new System.Uri("/Privitia;component/information.xaml", System.UriKind.Relative);
			
			#line 1 "..\..\information.xaml"
			System.Windows.Application.LoadComponent(this, resourceLocater);
			
			#line default
			#line hidden
		}

		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
			switch (connectionId)
			{
			case 1:
            this.Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
			break;
			case 2:
			this.cpu_model = ((System.Windows.Controls.Label)(target));
			return;
			case 3:
			this.seriasl_number = ((System.Windows.Controls.Label)(target));
			return;
			case 4:
			this.frimware_version = ((System.Windows.Controls.Label)(target));
			return;
			case 5:
			this.total_expantion = ((System.Windows.Controls.Label)(target));
			return;
			case 6:
			this.list_view_serial_maduls = ((System.Windows.Controls.TreeViewItem)(target));
			return;
			case 7:
			this.Used_program = ((System.Windows.Controls.Label)(target));
			return;
			case 8:
			this.staion_number = ((System.Windows.Controls.Label)(target));
			return;
			case 9:
			this.wifi_connection = ((System.Windows.Controls.Label)(target));
			return;
			case 10:
			this.Ethernet_connection = ((System.Windows.Controls.Label)(target));
			return;
			case 11:
			this.have_rtc = ((System.Windows.Controls.Label)(target));
			return;
			case 12:
			this.Cover_the_pins = ((System.Windows.Controls.Label)(target));
			return;
			case 13:
			this.program_password = ((System.Windows.Controls.Label)(target));
			return;
			case 14:
			this.Download_protection = ((System.Windows.Controls.Label)(target));
			return;
			case 15:
			this.Date_of_manufacture = ((System.Windows.Controls.Label)(target));
			return;
			case 16:
			this.hardwar_build = ((System.Windows.Controls.Label)(target));
			return;
			case 17:
			this.Operation_per_minute = ((System.Windows.Controls.Label)(target));
			return;
			default:
			this._contentLoaded = true;
			break;
			}
		}
	}
}
