using System.Drawing;

namespace Alreza.UserInterface.Properties
{
    /// <summary>
    /// The template pictures the code names. The art is missing, so each is a blank white
    /// placeholder.
    /// </summary>
    internal class Resources
    {
        static Bitmap Picture()
        {
            return Formatic.UserInterface.Properties.Resources.Blank(300, 200, Color.White);
        }

        internal static Bitmap PrintingDirection1 { get { return Picture(); } }
        internal static Bitmap DimensionsNewNoWindow { get { return Picture(); } }
        internal static Bitmap DimensionsNew12 { get { return Picture(); } }
        internal static Bitmap ConfirmNewNoWindow { get { return Picture(); } }
        internal static Bitmap ConfirmNew1 { get { return Picture(); } }
    }
}
