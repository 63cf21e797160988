using System.Windows.Media;

namespace Privitia
{
    // colour table of the program; used_unused_label_description paints with 17 (cell), 18 (text), 25 (register used)
    public static class program_color
    {
        public static Brush[] ct = new Brush[26];

        static program_color()
        {
            for (int i = 0; i < ct.Length; i++)
            {
                ct[i] = Brushes.Transparent;
            }
            ct[17] = Brushes.White;
            ct[18] = Brushes.Transparent;
            ct[25] = Brushes.LightGreen;
        }
    }
}
