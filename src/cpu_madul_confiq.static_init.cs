/*
 * Static constructor runs once, before first use of cpu_madul_confiq, and stores a new
 * hardware_inf_cpu instance in the static cpu_model_and_confiq.
 */
using Privitia.Properties;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for cpu_madul_confiq.xaml
    /// </summary>
    public partial class cpu_madul_confiq : Window
    {
        static cpu_madul_confiq()
        {
            cpu_model_and_confiq = new hardware_inf_cpu();
        }
    }
}
