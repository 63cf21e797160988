/*
 * Constructor for a WPF window that loads its XAML-defined controls, then resets two fields to
 * their starting values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for madul_confiq.xaml
    /// </summary>
    public partial class madul_confiq : Window
    {
    public int madul_number_selection;

        bool loded_data_complt ;
        public madul_confiq()
        {
              
      // Loads the window's XAML and creates its named controls.
      InitializeComponent();
    madul_number_selection = 0;
    loded_data_complt = false;
        
        }
  }
}
