/*
 * Converts between the user's chosen measurement unit and printer dots and supplies size limits in
 * that unit. Every unit-dependent method reads ApplicationProfile.mUnits at call time: MM means
 * millimetres, and any other value is treated as inches. Limits are stored as whole millimetres
 * and divided by 25.4 when inches are selected. ConvertmmtoDots and ConvertinchtoDots ignore the
 * setting.
 */
using Veldetro.Utility;
using UnitsMesurement = Formatic.UserInterface.MEASUREMENT_UNIT;
using Veldetro.Utility.UnitConverter;
namespace Formatic.UserInterface
{
    public class TemplateUnitHelper
    {
        #region Variables
        /// <summary>
        /// Millimetres per inch; each limit is divided by it to express that limit in inches.
        /// </summary>
        private const double mmtoInch = 25.4;
        //Min Height is 8mm
        static int minimumHeight = 8;
        //Min Width is 5mm
        static int minimumWidth = 5;
        //Min Spine Width is 6mm
        static int minimumSpineWidth = 6;
        //Max Width is 430 mm
        static int maximumWidth = 430;
        //Max Height is 600 mm
        static int maximumHeight = 600;
        /// <summary>
        /// Also in millimetres like the limits above; in inch mode it becomes 304 / 25.4, about
        /// 11.97.
        /// </summary>
        static int maximumheightWidth = 304;
        #endregion
        #region Internal Methods
        /// <summary>
        /// Any setting other than MM reports "inch".
        /// </summary>
        public static string getUnit()
        {
            string unit = "mm";
            if (ApplicationProfile.mUnits == UnitsMesurement.MM)
            {
                unit = "mm";
            }
            else
                unit = "inch";

            return unit;
        }
        /// <summary>
        /// Dispatches on the current unit: a value of 10 is taken as 10 mm under MM, otherwise as
        /// 10 inches, before conversion to dots.
        /// </summary>
        public static double ConverttoDots(double value)
        {
            double goodvalue;
            if (ApplicationProfile.mUnits == UnitsMesurement.MM)
            {
                goodvalue = UnitConverterAPI.mmToDots(value);
            }
            else
            {
                goodvalue = UnitConverterAPI.inchesToDots(value);
            }

            return goodvalue;
        }
        public static double ConvertmmtoDots(double value)
        {
            double goodvalue;

            goodvalue = UnitConverterAPI.mmToDots(value);

            return goodvalue;
        }
        public static double ConvertinchtoDots(double value)
        {
            double goodvalue;

            goodvalue = UnitConverterAPI.inchesToDots(value);

            return goodvalue;
        }
        public static float getMinimumHeight()
        {
            // The int limit is divided by a double, so the inch value keeps its fraction: 8 / 25.4
            // gives about 0.315, while MM returns 8 unchanged.
            return ApplicationProfile.mUnits != UnitsMesurement.MM ?
                 (float)(minimumHeight / mmtoInch) : minimumHeight;

        }

        public static float getMaximumWidth()
        {

            return ApplicationProfile.mUnits != UnitsMesurement.MM ?
                (float)(maximumWidth / mmtoInch) : maximumWidth;
        }
        public static float getMinimumWidth()
        {

            return ApplicationProfile.mUnits != UnitsMesurement.MM ?
                (float)(minimumWidth / mmtoInch) : minimumWidth;
        }
        public static float getMaximumHeight()
        {

            return ApplicationProfile.mUnits != UnitsMesurement.MM ?
                (float)(maximumHeight / mmtoInch) : maximumHeight;
        }
        public static float getMaximumHeightAndWidth()
        {
            return ApplicationProfile.mUnits != UnitsMesurement.MM ?
                (float)(maximumheightWidth / mmtoInch) : maximumheightWidth;
        }
        public static float getMinimumSpineWidth()
        {

            // In inch mode 6 / 25.4 gives about 0.236.
            return ApplicationProfile.mUnits != UnitsMesurement.MM ?
                (float)(minimumSpineWidth / (mmtoInch)) : minimumSpineWidth;

        }
        #endregion
    }
}
