/*
 * Supplies the named images as properties, each built by Blank as a new solid-colour bitmap on
 * every read. Icons are 16x16 and transparent, textures are 64x64 and white, and two larger white
 * ones are sized directly. Nothing is cached: each read gives the caller its own Bitmap, and two
 * reads of one property never return the same object.
 */
using System.Drawing;

namespace Formatic.UserInterface.Properties
{
    /// <summary>
    /// The images the code names. The art is missing, so each is a blank placeholder: icons are
    /// transparent, pictures and the material textures (TextureBrush sources) are white.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Blank(int width, int height, Color colour)
        {
            // new Bitmap(width, height) is 32-bit ARGB, so Color.Transparent clears to alpha 0
            // rather than black. A width or height of zero or less throws ArgumentException.
            Bitmap image = new Bitmap(width, height);
            // The Graphics is disposed before returning, so the caller receives only the bitmap.
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(colour);
            }
            return image;
        }

        static Bitmap Icon()
        {
            return Blank(16, 16, Color.Transparent);
        }

        static Bitmap Texture()
        {
            return Blank(64, 64, Color.White);
        }

        internal static Bitmap SettingsButtonBackground { get { return Blank(180, 60, Color.White); } }
        internal static Bitmap WindowNew1 { get { return Blank(300, 200, Color.White); } }
        /// <summary>
        /// Every icon property yields an identical fully transparent 16x16 image, so these icons
        /// draw nothing visible.
        /// </summary>
        internal static Bitmap pin { get { return Icon(); } }
        internal static Bitmap unpin { get { return Icon(); } }
        internal static Bitmap Delete { get { return Icon(); } }
        internal static Bitmap up { get { return Icon(); } }
        internal static Bitmap down { get { return Icon(); } }
        internal static Bitmap AddLayer { get { return Icon(); } }
        internal static Bitmap preview_stop1 { get { return Icon(); } }
        /// <summary>
        /// Every texture property yields an identical white 64x64 tile. A TextureBrush from any of
        /// them paints plain white, so the materials look the same when drawn.
        /// </summary>
        internal static Bitmap Aluminium { get { return Texture(); } }
        internal static Bitmap Graphite { get { return Texture(); } }
        internal static Bitmap Quartz { get { return Texture(); } }
        internal static Bitmap Azur { get { return Texture(); } }
        internal static Bitmap Ruby { get { return Texture(); } }
        internal static Bitmap Gold { get { return Texture(); } }
        internal static Bitmap bordeaux { get { return Texture(); } }
        internal static Bitmap darkgreen { get { return Texture(); } }
        internal static Bitmap darkblue { get { return Texture(); } }
        internal static Bitmap Black { get { return Texture(); } }
        internal static Bitmap PUCoated { get { return Texture(); } }
        internal static Bitmap Leather { get { return Texture(); } }
        internal static Bitmap Matt { get { return Texture(); } }
        internal static Bitmap Clear { get { return Texture(); } }
        internal static Bitmap OffsetSheet { get { return Texture(); } }
    }
}
