namespace Privitia
{
    // register letters (reg_mb_select indexes 3, 14)
    public static class pg7hCvbt2VFTbbjNrYM08
    {
        public const string DG = "S";
        public const string Cn = "WS";
    }
}
