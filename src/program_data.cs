namespace Privitia
{
    /// <summary>
    /// Headers of the two roots of the project tree (MainWindow.xaml: Main_program, Sub_program).
    /// </summary>
    public static class program_data
    {
        public static string main_program = "Main program";
        public static string sub_program = "Sub programs";
    }
}
