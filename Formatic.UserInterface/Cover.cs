using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
namespace Formatic.UserInterface
{
    public abstract class Cover
    {
        protected int mLength, mWidth;
        /// <summary>
        /// Both offsets start at 5 and GetAbsXOffset and GetAbsYOffset return them unchanged, so
        /// the cover sits 5 units in from the origin unless a subclass reassigns them.
        /// </summary>
        protected int mXOffset = 5, mYOffset = 5;
        internal List<GuideLine> mGuides = new List<GuideLine>();
        internal List<JobProfileClasses.Design_Elements.GridLine> mGrids = new List<JobProfileClasses.Design_Elements.GridLine>(); 
        /// <summary>
        /// Material type and layer type stay null until assigned, so code reading them must allow
        /// for null.
        /// </summary>
        internal string mCoverMaterialType = null;
        internal bool userTemplate;// this bool variable will tell whether the user has selected the template from 
                                  //the defalut template copy folder or the VeldetroData folder by using the open file dialog
        internal string mCoverLayerType = null;
        internal PrintJobProfile mParent;
        internal abstract string GetCSV(StreamWriter file);
        internal int GetAbsXOffset()
        {
            return mXOffset;
        }//gives the x offset of the complete cover
        internal int GetAbsYOffset()
        {
            return mYOffset;
        }//gives the y offset of the cover
        internal abstract CoverSide SelectSide(int x, int y);
        internal abstract void Draw(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt);
        internal abstract PrintArea SelectPrintArea(int tmpX, int tmpY);

        internal abstract List<CoverSide> GetAllSides();
        /// <summary>
        /// Size is asked per orientation; mapping mLength and mWidth to it is left to each
        /// subclass.
        /// </summary>
        internal abstract int GetWidth(ORIENTATION argOrientation);
        internal abstract int GetHeight(ORIENTATION argOrientation);
        internal abstract CoverSide GetDefaultSide();

        internal abstract void SelectLayer(string layerName);
        internal abstract Layer GetLayerByName(string layerName);
        internal abstract Layer GetLayerByNameandIndex(string layerName, int index);
        internal abstract List<Layer> GetLayersList();
        internal abstract void unSelectAllPrintAreas();
    }
    internal class CoverNewWindowData
    {
        public RectangleF mWindow;
    }
}
