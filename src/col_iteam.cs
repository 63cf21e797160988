namespace Privitia
{
    /// <summary>
    /// Z levels of the items drawn in a container cell.
    /// </summary>
    public static class col_iteam
    {
        // the container name sits over the cell's background, under its lines (z 10)
        public static int level_around = 1;
    }
}
