/*
 * Constant register names Y, D and WY, grouped in one static class.
 */
namespace Privitia
{
    // register letters (reg_mb_select indexes 1, 7, 12)
    public static class qMT
    {
        public const string LC = "Y";
        public const string rO = "D";
        public const string Cn = "WY";
    }
}
