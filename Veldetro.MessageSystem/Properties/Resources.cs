using System.Drawing;

namespace Veldetro.MessageSystem.Properties
{
    /// <summary>
    /// The flow images of the message table. The art is missing: each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap PlaceObject
        {
            get { return new Bitmap(320, 200); }
        }

        internal static Bitmap UFP_042
        {
            get { return new Bitmap(320, 200); }
        }
    }
}
