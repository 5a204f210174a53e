using System.Drawing;
using System.Drawing.Imaging;

namespace TelreRo.Common.Properties
{
    /// <summary>
    /// The library's images. The original pictures are not part of the code: each property returns a new blank
    /// (fully transparent) image of the size its name gives, 16 or 32 pixels square (the *HS toolbar images are 16).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap help16
        {
            get { return Blank(16); }
        }

        internal static Bitmap messagebox_info32
        {
            get { return Blank(32); }
        }

        internal static Bitmap messagebox_alert32
        {
            get { return Blank(32); }
        }

        internal static Bitmap messagebox_warning32
        {
            get { return Blank(32); }
        }

        internal static Bitmap restore32
        {
            get { return Blank(32); }
        }

        internal static Bitmap NewFolderHS
        {
            get { return Blank(16); }
        }

        internal static Bitmap EditTableHS
        {
            get { return Blank(16); }
        }

        internal static Bitmap RenameFolderHS
        {
            get { return Blank(16); }
        }

        internal static Bitmap DeleteFolderHS
        {
            get { return Blank(16); }
        }

        /// <summary>
        /// Every call makes a new Bitmap, which the caller owns and disposes. Nothing is cached, so
        /// two reads give two objects.
        /// </summary>
        private static Bitmap Blank(int size)
        {
            // The 32bppArgb format keeps an alpha channel, so clearing to Transparent leaves every
            // pixel at alpha 0.
            Bitmap bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.Transparent);
            return bitmap;
        }
    }
}
