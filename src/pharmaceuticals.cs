/*
 * Loads five container pictures as static images during the class's static initialization. They
 * come from PNG files packed into the Privitia assembly under Image/pharmaceuticals.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Privitia
{
    /// <summary>
    /// Pictures of the container display cells (canvase_main_creat_disp, canvase_main_creat).
    /// </summary>
    public static class pharmaceuticals
    {
        public static readonly ImageSource Container = image("container");
        public static readonly ImageSource Container_no = image("container_no");
        public static readonly ImageSource name = image("container_name");
        public static readonly ImageSource drum = image("drum");
        public static readonly ImageSource Spring = image("spring");

        static ImageSource image(string file)
        {
            // Builds a pack URI into the application resources; for "drum" this is
            // Image/pharmaceuticals/drum.png.
            return new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/pharmaceuticals/" + file + ".png"));
        }
    }
}
