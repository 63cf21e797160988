namespace Privitia
{
    public static class GAGM
    {
        // separator between name and description in search lists
        public static readonly string GAGM5210 = ResourceStrings.ResourceStrings.GetString(5210);
    }
}
