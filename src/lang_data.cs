namespace Privitia
{
    /// <summary>
    /// Event source names that the keyboard shortcuts hand to the cilick_ handlers (index = instruction id).
    /// </summary>
    public static class lang_data
    {
        public static string[] instensions_lang = new string[225];
    }
}
