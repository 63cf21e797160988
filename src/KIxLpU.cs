/*
 * Three string constants, one per register letter, grouped under one class.
 */
namespace Privitia
{
    // register letters (reg_mb_select indexes 2, 8, 13)
    public static class KIxLpU
    {
        public const string OJ = "M";
        public const string DZ = "F";
        public const string ZB = "WM";
    }
}
