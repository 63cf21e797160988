using System.Windows;

namespace Privitia
{
    /// <summary>
    /// Interaction logic for App.xaml: StartupUri opens MainWindow.
    /// </summary>
    public partial class App : Application
    {
    }
}
