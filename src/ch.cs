namespace Privitia
{
    // the messages of the programmer settings window (config_programer)
    internal static class ch
    {
        internal static string Why_Open_PORT => "The programmer does not answer. Check that the computer is connected to its Wi-Fi.";
        internal static string SQ9000_Setting => "The Wi-Fi settings were written to the programmer.";
    }
}
