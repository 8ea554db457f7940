/*
 * Collects the values entered for a new cover template in the user's units and turns them into a
 * saved template object of the chosen kind. SaveNewTemplate picks one of three template classes by
 * mType. It converts each dimension it uses to dots through TemplateUnitHelper.ConverttoDots, so
 * the current ApplicationProfile unit decides whether the fields are read as millimetres or
 * inches. It then sets fixed millimetre margins and returns whatever that object's SaveTemplate
 * returns. The fields must be filled before the call, and an mType matching none of the three
 * branches saves nothing and returns false.
 */
using System.Collections.Generic;

namespace Formatic.UserInterface
{
    class NewTemplateData
    {
        #region Variables
        public bool mEditMode;
        /// <summary>
        /// Window rectangles used only by the 1B branch; each entry's mWindow X, Y, Width and
        /// Height are read in user units and converted to dots on save.
        /// </summary>
        public List<CoverNewWindowData> mWindows = new List<CoverNewWindowData>();
        public string mName;
        public TEMPLATE_TYPE mType;
        public float mLength;
        public float mFrontWidth;
        public float mBackWidth;
        public float mSpineHeight;
        public float mSpineWidth;
        public float mThickness;
        public int mNumberOfWindows;
        /// <summary>
        /// Defaults to HARD, which gives the 19 mm panel margin on save unless set to SOFT.
        /// </summary>
        public SOFTNESS mSoftness = SOFTNESS.HARD;
        public MATERIAL mMaterial;
        #endregion
        #region Internal Methods
        /// <summary>
        /// All three template objects are created up front, but only the one matching mType is
        /// filled and saved; the result is that object's SaveTemplate result, or false for any
        /// other type.
        /// </summary>
        internal bool SaveNewTemplate()
        {
            int softness = 0;
            CoverWindow window_cover;
            Template1A mTemplate1A = new Template1A();
            Template1B mTemplate1B = new Template1B();
            Template2A mTemplate2A = new Template2A();
            if (mType == TEMPLATE_TYPE.type_1A)
            {
                mTemplate1A.mType = this.mType;
                // Dimensions are held in user units; ConverttoDots reads them as mm or inches
                // according to ApplicationProfile.mUnits at the moment of this call, so a unit
                // change between entry and save changes the saved size.
                mTemplate1A.mBackWidth = TemplateUnitHelper.ConverttoDots(mBackWidth);
                mTemplate1A.mSpineWidth = TemplateUnitHelper.ConverttoDots(mSpineWidth);
                mTemplate1A.mFrontWidth = TemplateUnitHelper.ConverttoDots(mFrontWidth);
                mTemplate1A.mSpineHeight = TemplateUnitHelper.ConverttoDots(mSpineHeight);
                mTemplate1A.mThickness = TemplateUnitHelper.ConverttoDots(mThickness);
                mTemplate1A.mLength = TemplateUnitHelper.ConverttoDots(mLength);
                mTemplate1A.mType = this.mType;
                mTemplate1A.mSoftness = this.mSoftness;
                mTemplate1A.mMaterial = this.mMaterial;
                mTemplate1A.mName = this.mName;
                // Softness picks the panel margin in millimetres: SOFT gives 8 mm and any other
                // value 19 mm, applied to every side of front and back and to the spine's top and
                // bottom.
                if (mTemplate1A.mSoftness == SOFTNESS.SOFT)
                {
                    softness = 8;
                }
                else
                {
                    softness = 19;
                }
                // Margins go through ConvertmmtoDots rather than ConverttoDots, so they stay fixed
                // in millimetres whatever unit the user chose.
                double margin = TemplateUnitHelper.ConvertmmtoDots(softness);
                mTemplate1A.mFrontTopMargin = margin;
                mTemplate1A.mFrontBottomMargin = margin;
                mTemplate1A.mFrontLeftMargin = margin;
                mTemplate1A.mFrontRightMargin = margin;
                mTemplate1A.mBackTopMargin = margin;
                mTemplate1A.mBackBottomMargin = margin;
                mTemplate1A.mBackLeftMargin = margin;
                mTemplate1A.mBackRightMargin = margin;
                mTemplate1A.mSpineTopMargin = margin;
                mTemplate1A.mSpineBottomMargin = margin;
                // The spine's left and right margins are a fixed 3 mm regardless of softness.
                mTemplate1A.mSpineLeftMargin = TemplateUnitHelper.ConvertmmtoDots(3);
                mTemplate1A.mSpineRightMargin = TemplateUnitHelper.ConvertmmtoDots(3);
             
                return mTemplate1A.SaveTemplate();
            }
            else if (mType == TEMPLATE_TYPE.type_1B)
            {
                mTemplate1B.mType = this.mType;
                mTemplate1B.mBackWidth = TemplateUnitHelper.ConverttoDots(mBackWidth);
                mTemplate1B.mSpineWidth = TemplateUnitHelper.ConverttoDots(mSpineWidth);
                mTemplate1B.mFrontWidth = TemplateUnitHelper.ConverttoDots(mFrontWidth);
                mTemplate1B.mSpineHeight = TemplateUnitHelper.ConverttoDots(mSpineHeight);
                mTemplate1B.mThickness = TemplateUnitHelper.ConverttoDots(mThickness);
                mTemplate1B.mLength = TemplateUnitHelper.ConverttoDots(mLength);
                mTemplate1B.mType = this.mType;
                mTemplate1B.mSoftness = this.mSoftness;
                mTemplate1B.mMaterial = this.mMaterial;
                mTemplate1B.mName = this.mName;
                // Same margin rule as the 1A branch: 8 mm for SOFT, otherwise 19 mm.
                if (mTemplate1B.mSoftness == SOFTNESS.SOFT)
                {
                    softness = 8;
                }
                else
                {
                    softness = 19;
                }
                double margin = TemplateUnitHelper.ConvertmmtoDots(softness);
                mTemplate1B.mFrontTopMargin = margin;
                mTemplate1B.mFrontBottomMargin = margin;
                mTemplate1B.mFrontLeftMargin = margin;
                mTemplate1B.mFrontRightMargin = margin;
                mTemplate1B.mBackTopMargin = margin;
                mTemplate1B.mBackBottomMargin = margin;
                mTemplate1B.mBackLeftMargin = margin;
                mTemplate1B.mBackRightMargin = margin;
                mTemplate1B.mSpineTopMargin = margin;
                mTemplate1B.mSpineBottomMargin = margin;
                mTemplate1B.mSpineLeftMargin = TemplateUnitHelper.ConvertmmtoDots(3);
                mTemplate1B.mSpineRightMargin = TemplateUnitHelper.ConvertmmtoDots(3);

                // Inside this branch mType is type_1B, so the count is set to 1, independent of
                // how many entries mWindows holds.
                if (this.mType == TEMPLATE_TYPE.type_1A)
                {
                    mTemplate1B.mNumberOfWindows = 0;
                }
                else if (this.mType == TEMPLATE_TYPE.type_1B)
                {
                    mTemplate1B.mNumberOfWindows = 1;
                }

                // A new list replaces any windows already on the template; each entry's position
                // and size are converted from user units, while every side of each window gets a
                // fixed 5 mm margin.
                mTemplate1B.mWindows = new List<CoverWindow>();
                foreach (CoverNewWindowData window in mWindows)
                {
                    window_cover = new CoverWindow(null);
                    window_cover.mXOffset = TemplateUnitHelper.ConverttoDots(window.mWindow.X);
                    window_cover.mYOffset = TemplateUnitHelper.ConverttoDots(window.mWindow.Y);
                    window_cover.mWidth = TemplateUnitHelper.ConverttoDots(window.mWindow.Width);
                    window_cover.mHeight = TemplateUnitHelper.ConverttoDots(window.mWindow.Height);
                    window_cover.mLeftMargin = TemplateUnitHelper.ConvertmmtoDots(5);
                    window_cover.mRightMargin = TemplateUnitHelper.ConvertmmtoDots(5);
                    window_cover.mTopMargin = TemplateUnitHelper.ConvertmmtoDots(5);
                    window_cover.mBottomMargin = TemplateUnitHelper.ConvertmmtoDots(5);
                    mTemplate1B.mWindows.Add(window_cover);

                }

                return mTemplate1B.SaveTemplate();
            }
            else if (mType == TEMPLATE_TYPE.type_2A)
            {
                
                // The 2A template is built with a front panel only: just front width and length
                // are converted and just the four front margins set, so back, spine and thickness
                // inputs are not read.
                mTemplate2A.mType = this.mType;
                mTemplate2A.mFrontWidth = TemplateUnitHelper.ConverttoDots(mFrontWidth);
                mTemplate2A.mLength = TemplateUnitHelper.ConverttoDots(mLength);
                mTemplate2A.mType = this.mType;
                mTemplate2A.mSoftness = this.mSoftness;
                mTemplate2A.mMaterial = this.mMaterial;
                mTemplate2A.mName = this.mName;
                if (mTemplate2A.mSoftness == SOFTNESS.SOFT)
                {
                    softness = 8;
                }
                else
                {
                    softness = 19;
                }
                double margin = TemplateUnitHelper.ConvertmmtoDots(softness);
                mTemplate2A.mFrontTopMargin = margin;
                mTemplate2A.mFrontBottomMargin = margin;
                mTemplate2A.mFrontLeftMargin = margin;
                mTemplate2A.mFrontRightMargin = margin;
                
                return mTemplate2A.SaveTemplate();
            }
            // Reached when mType is none of type_1A, type_1B or type_2A; nothing is saved.
            return false;
        }
        #endregion
    }
}
