/*
 * Caches the horizontal screen DPI in one lazily created shared instance, reading it once through
 * a temporary Panel's Graphics and returning that stored value from GetDPI thereafter.
 */
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    class ScreenDPI
    {
        static ScreenDPI screendpi_instance;
        int dpi_value;

        ScreenDPI()
        {

        }

        public static ScreenDPI Instance
        {
            get
            {
                if (screendpi_instance == null)
                {
                    screendpi_instance = new ScreenDPI();
                    // DpiX is a float, so the cast drops any fractional part.
                    screendpi_instance.dpi_value = (int)(new Panel().CreateGraphics().DpiX);
                }

                return screendpi_instance;
            }

        }

        public int GetDPI()
        {
            return dpi_value;
        }

    }
}
