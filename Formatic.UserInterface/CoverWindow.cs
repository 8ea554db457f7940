/*
 * Stores a rectangle's offset, size and margins as doubles for its owning Cover, and paints the
 * offset and size onto a GDI+ surface as a filled red box with a black outline.
 */
using System.Drawing;

namespace Formatic.UserInterface
{
    public class CoverWindow
    {
        private Cover mParent;

        public double mXOffset;
        public double mYOffset;
        public double mHeight;
        public double mWidth;
        public double mLeftMargin;
        public double mRightMargin;
        public double mTopMargin;
        public double mBottomMargin;
        public CoverWindow(Cover tmpParent)
        {
            mParent = tmpParent;
        }
        public void draw(Graphics g)
        {
            // Each double is rounded with Math.Round's default to-even rule before the cast, so
            // 10.5 becomes 10 and 11.5 becomes 12.
            Rectangle rect = new Rectangle();
            rect.X = (int)System.Math.Round(mXOffset);
            rect.Y = (int)System.Math.Round(mYOffset);
            rect.Width = (int)System.Math.Round(mWidth);
            rect.Height = (int)System.Math.Round(mHeight);
            // The fill is drawn before the outline so the border stays visible on top of it.
            g.FillRectangle(Brushes.Red, rect);
            g.DrawRectangle(Pens.Black, rect);
        }
    }
}
