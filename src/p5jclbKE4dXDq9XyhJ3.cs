namespace Privitia
{
    // register letter T (reg_mb_select indexes 4, 9)
    public static class p5jclbKE4dXDq9XyhJ3
    {
        public const string LC = "T";
    }
}
