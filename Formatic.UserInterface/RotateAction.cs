/*
 * Records element angles before a rotation so Undo can put each element back to the angle it had
 * when this action was made.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    internal class RotateAction : DesignAction
    {
        /// <summary>
        /// Parallel to mElements: entry e is the angle element e had at construction.
        /// </summary>
        List<double> mAngles;
        List<DesignElement>  mElements;

        internal override void Undo()
        {
            if (mElements != null)
            {
                for (int e = 0; e < mElements.Count; e++)
                {  
                    mElements[e].setAngle(mAngles[e]);
                }
            }
        }


        /// <summary>
        /// Copies the elements into its own list, so later changes to the caller's list do not
        /// alter what Undo restores.
        /// </summary>
        internal RotateAction(List<DesignElement> tmpElements)
        {
            mElements = new List<DesignElement>();
            mAngles = new List<double>();
            foreach (var e in tmpElements)
            {
                mElements.Add(e);
                mAngles.Add(e.getAngle());
            }
        }
    }
}
