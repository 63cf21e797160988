namespace Privitia
{
    // register letter C (reg_mb_select indexes 5, 10)
    public static class G20BlSCb9AS3SKavoG7d8
    {
        public const string DG = "C";
    }
}
