using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MVVM
{
    /// <summary>
    /// Pictures of the start page.
    /// </summary>
    public static class assets
    {
        public static class image_source_IN
        {
            // the arrow between a recent file's folder and its name
            public static readonly ImageSource left = new BitmapImage(new Uri(@"pack://application:,,,/Privitia;component/Image/arrow_right.png"));
        }
    }
}
