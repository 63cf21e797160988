namespace Privitia
{
    // obfuscator stand-in for reg_mb_select's tables: the register names (0 X, 6 W, 11 WX) and the empty string (Instance1)
    internal static class SingletonHolder58
    {
        internal const string Instance1 = "";

        /// <summary>
        /// As const fields, these values are compiled into every use site.
        /// </summary>
        internal const string TV = "X";
        internal const string QG = "W";
        internal const string Sb = "WX";
    }
}
