/*
 * Converts lengths between millimetres, inches and printer dots at a fixed 300 dots per inch, and
 * scales values between that 300 DPI image space and the screen's horizontal DPI.
 */
using System.Windows.Forms;

namespace Veldetro.Utility.UnitConverter
{
    public class UnitConverterAPI
    {

        public static double DotsToMM(double dotVal)
        {
            // 600 dots are 2 inches, which are 50.8 mm.
            return ((dotVal / 300) * 25.4);
        }
        public static float imageToScreenDPI(float value)
        {
            // A temporary Panel supplies a Graphics object whose DpiX gives the screen's
            // horizontal resolution.
            Panel myPanel = new Panel();
            float ScreenDPI = myPanel.CreateGraphics().DpiX;
            myPanel.Dispose();

            // At a screen DpiX of 96, a value of 96 becomes 300; screenToImageDPI below does the
            // reverse, turning 300 into 96.
            return (float)(((float)value) * (300 / ScreenDPI));

        }
        public static float screenToImageDPI(float value)
        {
            Panel myPanel = new Panel();
            float ScreenDPI = myPanel.CreateGraphics().DpiX;
            myPanel.Dispose();

            return (float)(((float)value) * (ScreenDPI / 300));

        }
        ///
        /// convert Millimeters into Dots
        ///

        public static double mmToDots(double mmVal)
        {
            return (mmToInch(mmVal) * 300); // 300 is our chosen Dot Per Inch
        }

        ///
        /// convert Millimeters into Inches
        ///

        public static double mmToInch(double mmVal)
        {
            return (mmVal / 25.4);
        }

        ///
        /// convert inches into Millimeters
        ///

        public static double inchsTomm(double inVal)
        {
            return (inVal * 25.4);
        }

        ///
        /// convert inches into dots
        ///

        public static double inchesToDots(double inVal)
        {
            return (inVal * 300);
        }

        ///
        /// convert dots into inches
        ///

        public static double DotsToinches(double dotVal)
        {
            return (dotVal / 300);
        }

    }
}
