namespace Privitia
{
    /// <summary>
    /// Texts of the serial link: a message and the first online steps (set by open_port)
    /// </summary>
    internal static class store
    {
        internal static string Port_is_not_open_is_busy = "The port is not open, it is busy.";
        internal static string Actived = "Actived";   // modules present: read the serial modules first
        internal static string Action_1 = "Action_1"; // first step of the online communication
    }
}
