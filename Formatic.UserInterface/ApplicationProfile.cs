using System;
using Veldetro.Utility.UnitConverter;
using Formatic.UserInterface.Properties;

namespace Formatic.UserInterface
{
    /// <summary>
    /// The program's settings and the state its screens and the printing thread share. The
    /// settings are read from the user's settings (Properties.Settings) when the class is first
    /// used, at the program's start, and written back by save().
    /// </summary>
    internal static class ApplicationProfile
    {
        /// <summary>
        /// The unit values that mUnits is compared with.
        /// </summary>
        internal static class Unit
        {
            internal const MEASUREMENT_UNIT inch = MEASUREMENT_UNIT.INCH;
        }

        #region Settings, saved by save()
        internal static MEASUREMENT_UNIT mUnits;
        internal static bool mRuler;
        internal static bool mGridDraw;
        internal static bool mSnapping;
        /// <summary>
        /// Distance between grid lines in mm; getGridSize gives it in dots.
        /// </summary>
        internal static int mGridSize;
        internal static bool AutoHideLayerWindow;
        /// <summary>
        /// Draws each cover in its material's texture.
        /// </summary>
        internal static bool variableFoilFlag;
        internal static bool PreHeat;
        internal static bool useRValue;
        internal static bool mDummyMode;
        internal static bool mDummyCompactMode;
        internal static bool mEdgeSensorEnabled;
        internal static bool mPartialLiftEnabled;
        /// <summary>
        /// In mm.
        /// </summary>
        internal static int mLiftHeadLength;
        internal static int mMaxObjectLength;
        internal static int mMaxGapLength;
        internal static int mEdgeThreshold;
        /// <summary>
        /// Dot rows of the print head: a band sent to the printer is at most 672 rows.
        /// </summary>
        internal static int mPrintHeadHeight;
        internal static int mPrintAreaHeight;
        #endregion

        #region Run-time state
        internal static volatile bool mPrintingInProgress;
        /// <summary>
        /// A screen that needs the printer during a print sets isControlFromPrintRequested; the
        /// printing thread answers with isControlFromPrintGiven and waits until it is cleared.
        /// </summary>
        internal static volatile bool isControlFromPrintRequested;
        internal static volatile bool isControlFromPrintGiven;
        internal static bool isTexture = true;
        internal static bool showLayer = true;
        internal static bool isDeleteLayer;
        internal static bool showHideLayerForm = true;
        /// <summary>
        /// Position and size of the selection as shown, in the chosen unit.
        /// </summary>
        internal static double xCord, yCord, width, height;
        #endregion

        static ApplicationProfile()
        {
            Settings s = Settings.Default;
            mUnits = (MEASUREMENT_UNIT)Enum.Parse(typeof(MEASUREMENT_UNIT), s.Units);
            mRuler = s.Ruler;
            mGridDraw = s.GridDraw;
            mSnapping = s.Snapping;
            mGridSize = s.GridSize;
            AutoHideLayerWindow = s.AutoHideLayerWindow;
            variableFoilFlag = s.MaterialTexture;
            PreHeat = s.PreHeat;
            useRValue = s.UseRValue;
            mDummyMode = s.DummyMode;
            mDummyCompactMode = s.DummyCompactMode;
            mEdgeSensorEnabled = s.EdgeSensorEnabled;
            mPartialLiftEnabled = s.PartialLiftEnabled;
            mLiftHeadLength = s.LiftHeadLength;
            mMaxObjectLength = s.MaxObjectLength;
            mMaxGapLength = s.MaxGapLength;
            mEdgeThreshold = s.EdgeThreshold;
            mPrintHeadHeight = s.PrintHeadHeight;
            mPrintAreaHeight = s.PrintAreaHeight;
        }

        internal static void save()
        {
            Settings s = Settings.Default;
            s.Units = mUnits.ToString();
            s.Ruler = mRuler;
            s.GridDraw = mGridDraw;
            s.Snapping = mSnapping;
            s.GridSize = mGridSize;
            s.AutoHideLayerWindow = AutoHideLayerWindow;
            s.MaterialTexture = variableFoilFlag;
            s.PreHeat = PreHeat;
            s.UseRValue = useRValue;
            s.DummyMode = mDummyMode;
            s.DummyCompactMode = mDummyCompactMode;
            s.EdgeSensorEnabled = mEdgeSensorEnabled;
            s.PartialLiftEnabled = mPartialLiftEnabled;
            s.LiftHeadLength = mLiftHeadLength;
            s.MaxObjectLength = mMaxObjectLength;
            s.MaxGapLength = mMaxGapLength;
            s.EdgeThreshold = mEdgeThreshold;
            s.PrintHeadHeight = mPrintHeadHeight;
            s.PrintAreaHeight = mPrintAreaHeight;
            s.Save();
        }

        /// <summary>
        /// Grid spacing in dots.
        /// </summary>
        internal static int getGridSize()
        {
            return (int)UnitConverterAPI.mmToDots(mGridSize);
        }

        internal static void setxCord(double x) { xCord = x; }
        internal static void setyCord(double y) { yCord = y; }
        internal static void setWidth(double w) { width = w; }
        internal static void setHeight(double h) { height = h; }
    }
}
