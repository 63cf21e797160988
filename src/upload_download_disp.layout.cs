/*
 * Builds the window in code by stacking labels, a progress bar and a button, and wiring load,
 * close and click handlers.
 */
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;

namespace Privitia
{
    public partial class upload_download_disp : Window
    {
        public class UdpState
        {
            /// <summary>
            /// Pairs an endpoint with a UDP client; the empty constructor leaves both null.
            /// </summary>
            public IPEndPoint e; public UdpClient u;
            public UdpState()
            {
               
            }
        }

        public void InitializeComponent()
        {
            Closing += Window_Closing;
            Loaded += Window_Loaded;

            StackPanel panel = new StackPanel();

            step_download_upload = new Label();
            panel.Children.Add(step_download_upload);

            Downloading_Uploading = new Label();
            panel.Children.Add(Downloading_Uploading);

            progras_bar = new ProgressBar();
            panel.Children.Add(progras_bar);

            parsent = new Label();
            panel.Children.Add(parsent);

            Button button = new Button();
            button.PreviewMouseLeftButtonDown += Button_PreviewMouseLeftButtonDown;
            panel.Children.Add(button);

            Content = panel;
        }
    }
}
