namespace Privitia
{
    // obfuscator proxy: row_column_number_vert_cell.DeepCopy
    internal static class Cloner
    {
        internal static object DeepClone(object e) => ((row_column_number_vert_cell)e).DeepCopy();
    }
}
