/*
 * Records the positions and sizes of a list of design elements, or of one print area, when the
 * action is created, so that Undo can put them back after a scale. The constructor that is called
 * decides which fields are filled. Undo restores the element snapshots when they exist, and
 * otherwise the print area.
 */
using System.Collections.Generic;

namespace Formatic.UserInterface
{
    class ScaleAction : DesignAction
    {
        private List<System.Drawing.Point> mOldLocation;
        private List<System.Drawing.Size> mOldSize;
        /// <summary>
        /// Holds the elements in the same order as mOldLocation and mOldSize, so index e refers to
        /// one element's snapshot in all three lists.
        /// </summary>
        private List<DesignElement> mElements;
        private PrintArea pArea;
        private System.Drawing.Point pOldLocation;
        private System.Drawing.Size pOldSize;

        internal override
        void Undo()
        {
            if (mElements != null)
            {
                for (int e = 0; e < mElements.Count; ++e)
                {
                    mElements[e].setRelXOffset(mOldLocation[e].X, false, false);
                    mElements[e].setRelYOffset(mOldLocation[e].Y, false, false);
                    mElements[e].setWidth(mOldSize[e].Width);
                    mElements[e].setHeight(mOldSize[e].Height);
                }
            }
            else if (pArea != null)
            {
                // For a print area, only the vertical offset and the height are written back.
                pArea.setRelYOffset(pOldLocation.Y);
                pArea.setHeight(pOldSize.Height);
            }
        }

        internal ScaleAction(PrintArea printArea)
        {
            // A null argument leaves every field null, so Undo then does nothing.
            if (printArea == null)
                return;

            pArea = printArea;
            pOldLocation = new System.Drawing.Point(pArea.getRelXOffset(DEPTH_LEVEL.APA), pArea.getRelYOffset(DEPTH_LEVEL.APA));
            pOldSize = new System.Drawing.Size(pArea.getWidth(), pArea.getHeight());
        }

        internal ScaleAction(List<DesignElement> tmpElements)
        {
            if (tmpElements == null)
                return;

            mElements = new List<DesignElement>();
            mOldLocation = new List<System.Drawing.Point>();
            mOldSize = new List<System.Drawing.Size>();

            foreach (DesignElement element in tmpElements)
            {
                mElements.Add(element);
                mOldLocation.Add(new System.Drawing.Point(element.getRelXOffset(), element.getRelYOffset()));
                mOldSize.Add(new System.Drawing.Size(element.getWidth(), element.getHeight()));
            }
        }
    }
}
