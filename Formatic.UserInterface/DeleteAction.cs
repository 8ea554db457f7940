/*
 * Records a delete so it can be undone: each constructor stores one kind of target, either design
 * elements, a print area or layers with a position, and Undo checks them in that order, handing
 * the stored items back to their parent's addXToUndoDelete method and reselecting them.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    class DeleteAction : DesignAction
    {
        /// <summary>
        /// Copied from the caller's list, so later changes to that list don't alter what Undo
        /// restores.
        /// </summary>
        private List<DesignElement> mElements;
        private PrintArea mPArea;
        private List<Layer> layers;
        private int layerPos;
        internal override void Undo()
        {
            if (mElements != null)
            {
                for (int de = 0; de < mElements.Count; ++de)
                {
                    mElements[de].mParent.addDesignElementToUndoDelete(mElements[de]);
                    // Runs once per element, just before that element and its parent are marked
                    // selected.
                    mElements[de].mParent.mParent.mParent.mParent.unSelectAllPrintAreas();
                    mElements[de].setSelected(true);
                    mElements[de].mParent.setSelected(true);
                }
            }
            else if (mPArea != null)
            {
                mPArea.mParent.addPrintAreaToUndoDelete(mPArea);
                mPArea.mParent.mParent.mParent.unSelectAllPrintAreas();
                mPArea.setSelected(true);
            }
            else if (layers != null)
            {
                // The flag is set before any layer is handed back, and Undo never clears it.
                if (!ApplicationProfile.isDeleteLayer)
                    ApplicationProfile.isDeleteLayer = true;
                foreach (Layer la in layers)
                    la.mParent.addLayerToUndoDelete(la, layerPos);
            }
        }
        
        internal DeleteAction(List<DesignElement> tmpElements)
        {
            mElements = new List<DesignElement>();
            foreach (DesignElement de in tmpElements)
            {
                this.mElements.Add(de);
            }
        }

        internal DeleteAction(PrintArea tmpPArea)
        {
            mPArea = tmpPArea;
        }
        internal DeleteAction(List<Layer> tmplayer, int tmpPos)
        {
            // Kept by reference, unlike the element list, so later changes to the caller's list
            // reach Undo.
            layers = tmplayer;
            layerPos = tmpPos;
        }
    }
}
