namespace Privitia {
	/// <summary>
	/// Interaction logic for input_value.xaml
	/// </summary>
	public partial class input_value : System.Windows.Window, System.Windows.Markup.IComponentConnector {
		
		
		#line 55 "..\..\input_value.xaml"
		internal System.Windows.Controls.Canvas canvase;
		
		#line default
		#line hidden
		
		
		#line 61 "..\..\input_value.xaml"
		internal System.Windows.Controls.Label message;
		
		#line default
		#line hidden
		
		
		#line 67 "..\..\input_value.xaml"
		internal System.Windows.Controls.TextBox texbox;
		
		#line default
		#line hidden
		
		
		#line 90 "..\..\input_value.xaml"
		internal System.Windows.Controls.Button Rename;
		
		#line default
		#line hidden
		
		
		#line 100 "..\..\input_value.xaml"
		internal System.Windows.Controls.Button Cancel;
		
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
			System.Uri resourceLocater = new System.Uri("/Privitia;component/input_value.xaml", System.UriKind.Relative);
			
			#line 1 "..\..\input_value.xaml"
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
			return;
			case 2:
			this.canvase = ((System.Windows.Controls.Canvas)(target));
			return;
			case 3:
			this.message = ((System.Windows.Controls.Label)(target));
			return;
			case 4:
			this.texbox = ((System.Windows.Controls.TextBox)(target));
			return;
			case 5:
			this.Rename = ((System.Windows.Controls.Button)(target));
            this.Rename.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Rename_PreviewMouseLeftButtonDown);
			return;
			case 6:
			this.Cancel = ((System.Windows.Controls.Button)(target));
            this.Cancel.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Cancel_PreviewMouseLeftButtonDown);
			return;
			default:
			this._contentLoaded = true;
			break;
			}
		}
	}
}
