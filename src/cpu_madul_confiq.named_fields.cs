/*
 * Declares the controls of a configuration window as internal fields and wires their events to
 * handlers defined elsewhere in the same partial class. The fields come in groups: five serial
 * port blocks with the same seven controls each, a wireless block, an Ethernet block, a force
 * selector, and nine memory blocks of start, count and range controls. AttachEventHandlers routes
 * every wired text box to one shared TextChanged handler, so any edit runs the same code whichever
 * box changed. The fields must already refer to live controls before that method runs, or the
 * first subscription on a null field throws.
 */
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using JA.Ethernet.TCP_client;
using JA.create_connect;
using JA.match_port;
using OfficeOpenXml;
using System.Data.OleDb;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Privitia
{
	/// <summary>
	/// Interaction logic for cpu_madul_confiq.xaml
	/// </summary>
	public partial class cpu_madul_confiq : Window
	{
		/// <summary>
		/// Nothing in this file assigns these fields; they stay null until set elsewhere, and
		/// AttachEventHandlers dereferences most of them.
		/// </summary>
		internal System.Windows.Controls.Grid RootGrid;
		internal System.Windows.Controls.TabControl tab_confiq;
		internal System.Windows.Controls.Border serial_port;
		internal System.Windows.Controls.StackPanel stak_all_serial_port;
		/// <summary>
		/// Its TextChanged goes to the shared handler together with the port timing boxes and the
		/// memory boxes.
		/// </summary>
		internal System.Windows.Controls.TextBox adres_slave;
		internal System.Windows.Controls.Border port_confiq_description;

		/// <summary>
		/// Ports 0 to 4 repeat one layout, with the digit as the only difference in the names, so a
		/// sixth port needs seven new fields plus its two timing boxes added to
		/// AttachEventHandlers.
		/// </summary>
		internal System.Windows.Controls.Border port0;
		internal System.Windows.Controls.ComboBox buadrate0;
		internal System.Windows.Controls.ComboBox databit0;
		internal System.Windows.Controls.ComboBox stopbit0;
		internal System.Windows.Controls.ComboBox parity0;
		internal System.Windows.Controls.TextBox timeout0;
		internal System.Windows.Controls.TextBox replaytime0;
		/// <summary>
		/// No events are attached to the check boxes or combo boxes of any port in this file, so
		/// changing them does not call the shared TextChanged handler.
		/// </summary>
		internal System.Windows.Controls.CheckBox firist_low_word_0;

		internal System.Windows.Controls.Border port1;
		internal System.Windows.Controls.ComboBox buadrate1;
		internal System.Windows.Controls.ComboBox databit1;
		internal System.Windows.Controls.ComboBox stopbit1;
		internal System.Windows.Controls.ComboBox parity1;
		internal System.Windows.Controls.TextBox timeout1;
		internal System.Windows.Controls.TextBox replaytime1;
		internal System.Windows.Controls.CheckBox firist_low_word_1;

		internal System.Windows.Controls.Border port2;
		internal System.Windows.Controls.ComboBox buadrate2;
		internal System.Windows.Controls.ComboBox databit2;
		internal System.Windows.Controls.ComboBox stopbit2;
		internal System.Windows.Controls.ComboBox parity2;
		internal System.Windows.Controls.TextBox timeout2;
		internal System.Windows.Controls.TextBox replaytime2;
		internal System.Windows.Controls.CheckBox firist_low_word_2;

		internal System.Windows.Controls.Border port3;
		internal System.Windows.Controls.ComboBox buadrate3;
		internal System.Windows.Controls.ComboBox databit3;
		internal System.Windows.Controls.ComboBox stopbit3;
		internal System.Windows.Controls.ComboBox parity3;
		internal System.Windows.Controls.TextBox timeout3;
		internal System.Windows.Controls.TextBox replaytime3;
		internal System.Windows.Controls.CheckBox firist_low_word_3;

		internal System.Windows.Controls.Border port4;
		internal System.Windows.Controls.ComboBox buadrate4;
		internal System.Windows.Controls.ComboBox databit4;
		internal System.Windows.Controls.ComboBox stopbit4;
		internal System.Windows.Controls.ComboBox parity4;
		internal System.Windows.Controls.TextBox timeout4;
		internal System.Windows.Controls.TextBox replaytime4;
		internal System.Windows.Controls.CheckBox firist_low_word_4;

		/// <summary>
		/// None of these four text boxes is subscribed in AttachEventHandlers.
		/// </summary>
		internal System.Windows.Controls.Border wifi_port_hotspot;
		internal System.Windows.Controls.TextBox Hotspot_name;
		internal System.Windows.Controls.TextBox password_hotspot;
		internal System.Windows.Controls.TextBox Network_name;
		internal System.Windows.Controls.TextBox password_Network;

		/// <summary>
		/// Of the four Ethernet boxes, only the address, mask and gateway boxes get the shared
		/// TextChanged handler.
		/// </summary>
		internal System.Windows.Controls.Border Ethernet_setting;
		internal System.Windows.Controls.TextBox Ethernet_ip;
		internal System.Windows.Controls.TextBox Ethernet_subnetmasck;
		internal System.Windows.Controls.TextBox Ethernet_gateway;
		internal System.Windows.Controls.TextBox Ethernet_ftp_password;

		internal System.Windows.Controls.Border force;
		internal System.Windows.Controls.ComboBox Force;
		internal System.Windows.Controls.StackPanel stak_all_inputs_filter_time;

		/// <summary>
		/// Each memory block holds a start text box, a count text box and a range label; the two
		/// text boxes feed the shared handler, and the label gets no event here.
		/// </summary>
		internal System.Windows.Controls.StackPanel memory_MB_Y;
		internal System.Windows.Controls.TextBox Start_index_MB_Y;
		internal System.Windows.Controls.TextBox Count_index_MB_Y;
		internal System.Windows.Controls.Label Count_index_MB_Y_range;

		internal System.Windows.Controls.StackPanel memory_MB_M;
		internal System.Windows.Controls.TextBox Start_index_MB_M;
		internal System.Windows.Controls.TextBox Count_index_MB_M;
		internal System.Windows.Controls.Label Count_index_MB_M_range;

		internal System.Windows.Controls.StackPanel memory_MB_T;
		internal System.Windows.Controls.TextBox Start_index_MB_T;
		internal System.Windows.Controls.TextBox Count_index_MB_T;
		internal System.Windows.Controls.Label Count_index_MB_T_range;

		internal System.Windows.Controls.StackPanel memory_MB_C;
		internal System.Windows.Controls.TextBox Start_index_MB_C;
		internal System.Windows.Controls.TextBox Count_index_MB_C;
		internal System.Windows.Controls.Label Count_index_MB_C_range;

		internal System.Windows.Controls.StackPanel memory_Reg_W;
		internal System.Windows.Controls.TextBox Start_index_Reg_W;
		internal System.Windows.Controls.TextBox Count_index_Reg_W;
		internal System.Windows.Controls.Label Count_index_Reg_W_range;

		internal System.Windows.Controls.StackPanel memory_Reg_D;
		internal System.Windows.Controls.TextBox Start_index_Reg_D;
		internal System.Windows.Controls.TextBox Count_index_Reg_D;
		internal System.Windows.Controls.Label Count_index_Reg_D_range;

		internal System.Windows.Controls.StackPanel memory_Reg_F;
		internal System.Windows.Controls.TextBox Start_index_Reg_F;
		internal System.Windows.Controls.TextBox Count_index_Reg_F;
		internal System.Windows.Controls.Label Count_index_Reg_F_range;

		internal System.Windows.Controls.StackPanel memory_Reg_T;
		internal System.Windows.Controls.TextBox Start_index_Reg_T;
		internal System.Windows.Controls.TextBox Count_index_Reg_T;
		internal System.Windows.Controls.Label Count_index_Reg_T_range;

		internal System.Windows.Controls.StackPanel memory_Reg_C;
		internal System.Windows.Controls.TextBox Start_index_Reg_C;
		internal System.Windows.Controls.TextBox Count_index_Reg_C;
		internal System.Windows.Controls.Label Count_index_Reg_C_range;

		/// <summary>
		/// These three buttons are wired through PreviewMouseLeftButtonDown rather than Click.
		/// </summary>
		internal System.Windows.Controls.Button defult_parametr;
		internal System.Windows.Controls.Button creat_project;
		internal System.Windows.Controls.Button cancel_creat_project;

		/// <summary>
		/// Each call adds another subscription, so calling it twice makes every handler run twice
		/// per event. It must run after all listed fields are set, and before the window is loaded
		/// if Window_Loaded is to run.
		/// </summary>
		private void AttachEventHandlers()
		{
			// Loaded is raised once the window is laid out and ready to render; a subscription
			// made after that point misses it.
			Loaded += Window_Loaded;

			// All TextChanged subscriptions in this method share one handler, so that handler gets
			// the changed box only as its sender argument.
			adres_slave.TextChanged += Start_index_MB_M_TextChanged;

			// Only the timeout and replay time boxes of each port are wired, ten subscriptions in
			// all across ports 0 to 4.
			timeout0.TextChanged += Start_index_MB_M_TextChanged;
			replaytime0.TextChanged += Start_index_MB_M_TextChanged;
			timeout1.TextChanged += Start_index_MB_M_TextChanged;
			replaytime1.TextChanged += Start_index_MB_M_TextChanged;
			timeout2.TextChanged += Start_index_MB_M_TextChanged;
			replaytime2.TextChanged += Start_index_MB_M_TextChanged;
			timeout3.TextChanged += Start_index_MB_M_TextChanged;
			replaytime3.TextChanged += Start_index_MB_M_TextChanged;
			timeout4.TextChanged += Start_index_MB_M_TextChanged;
			replaytime4.TextChanged += Start_index_MB_M_TextChanged;

			Ethernet_ip.TextChanged += Start_index_MB_M_TextChanged;
			Ethernet_subnetmasck.TextChanged += Start_index_MB_M_TextChanged;
			Ethernet_gateway.TextChanged += Start_index_MB_M_TextChanged;

			// The four bit-memory blocks wire both start and count, eight subscriptions.
			Start_index_MB_Y.TextChanged += Start_index_MB_M_TextChanged;
			Count_index_MB_Y.TextChanged += Start_index_MB_M_TextChanged;
			Start_index_MB_M.TextChanged += Start_index_MB_M_TextChanged;
			Count_index_MB_M.TextChanged += Start_index_MB_M_TextChanged;
			Start_index_MB_T.TextChanged += Start_index_MB_M_TextChanged;
			Count_index_MB_T.TextChanged += Start_index_MB_M_TextChanged;
			Start_index_MB_C.TextChanged += Start_index_MB_M_TextChanged;
			Count_index_MB_C.TextChanged += Start_index_MB_M_TextChanged;

			// The five register blocks wire both start and count, ten subscriptions. This gives
			// thirty-one TextChanged subscriptions in the whole method.
			Start_index_Reg_W.TextChanged += Start_index_MB_M_TextChanged;
			Count_index_Reg_W.TextChanged += Start_index_MB_M_TextChanged;
			Start_index_Reg_D.TextChanged += Start_index_MB_M_TextChanged;
			Count_index_Reg_D.TextChanged += Start_index_MB_M_TextChanged;
			Start_index_Reg_F.TextChanged += Start_index_MB_M_TextChanged;
			Count_index_Reg_F.TextChanged += Start_index_MB_M_TextChanged;
			Start_index_Reg_T.TextChanged += Start_index_MB_M_TextChanged;
			Count_index_Reg_T.TextChanged += Start_index_MB_M_TextChanged;
			Start_index_Reg_C.TextChanged += Start_index_MB_M_TextChanged;
			Count_index_Reg_C.TextChanged += Start_index_MB_M_TextChanged;

			// PreviewMouseLeftButtonDown is a tunneling event raised when the left button is
			// pressed, before the button handles the press itself. The handlers therefore run on
			// press, not on release, and keyboard activation of the buttons does not raise this
			// event.
			defult_parametr.PreviewMouseLeftButtonDown += defult_parametr_PreviewMouseLeftButtonDown;
			creat_project.PreviewMouseLeftButtonDown += creat_project_PreviewMouseLeftButtonDown;
			cancel_creat_project.PreviewMouseLeftButtonDown += cancel_creat_project_PreviewMouseLeftButtonDown;
		}
	}
}
