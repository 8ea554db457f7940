/*
 * Draws a faint dotted grid line, reusing GuideLine's position, hit testing and CSV handling and
 * changing only how the line is painted.
 */
using Formatic.UserInterface;

using System.Drawing;
using System.Drawing.Drawing2D;

namespace Formatic.UserInterface.JobProfileClasses.Design_Elements
{
    public class GridLine : GuideLine
    {
        public GridLine(Cover tmpParent
                         , GUIDE_LINE_TYPE tmpType
                         , int tmpValue
                         , int tmpRulersWidth
                        )
            : base(tmpParent, tmpType, tmpValue, tmpRulersWidth)
        {
        }

        /// <summary>
        /// Declared without override, so it hides GuideLine.draw; a call made through a
        /// GuideLine-typed reference runs the blue guide-line drawing instead.
        /// </summary>
        public void draw(System.Drawing.Graphics g, System.Drawing.Size displaySize)
        {
            if (mType == GUIDE_LINE_TYPE.HORIZONTAL)
                mSize = displaySize.Width;
            else
                mSize = displaySize.Height;

            Pen lColor;
            // There is no selected colour here: every grid line is light grey whatever mIsSelected
            // holds.
            lColor = new Pen(Color.LightGray, 1);
            lColor.DashStyle = DashStyle.Dot;
            if (mType == 0)
                g.DrawLine(lColor, mValue * mParent.mParent.mZoomRatio, 0, mValue * mParent.mParent.mZoomRatio, mSize);
            else
                g.DrawLine(lColor, 0, mValue * mParent.mParent.mZoomRatio, mSize, mValue * mParent.mParent.mZoomRatio);
        }

    }
}
