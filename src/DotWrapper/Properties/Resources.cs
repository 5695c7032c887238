using System.Drawing;

namespace DotWrapper.Properties
{
    /// <summary>
    /// Placeholder art: each image is blank, in the size of the PictureBox that shows it.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Logo => new Bitmap(16, 16);

        internal static Bitmap Logo_2 => new Bitmap(144, 61);

        internal static Bitmap Error_Gears => new Bitmap(90, 90);

        internal static Bitmap Close_Icon => new Bitmap(19, 19);

        internal static Bitmap Loading => new Bitmap(222, 222);

        internal static Bitmap LoadingGif => new Bitmap(160, 20);

        internal static Bitmap Success_Icon_Gray => new Bitmap(16, 16);
    }
}
