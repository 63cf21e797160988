namespace Privitia
{
    /// <summary>
    /// Alert texts of the PLC tools menu
    /// </summary>
    internal static class alert_data
    {
        internal static string place_influse_connact_device = "Please wait until the communication with the device is free.";
    }
}
