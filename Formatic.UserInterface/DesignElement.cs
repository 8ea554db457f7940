/*
 * Provides the shared geometry and editing behaviour for elements placed inside a PrintArea: a
 * parent-relative layout rectangle plus a rotation angle about its centre, from which it derives
 * selection drawing, handle hit-testing, handle-driven resizing, mouse rotation, clamped
 * positioning, guideline and grid snapping, and alignment. Positions live in mLayoutRectangle
 * relative to the parent, and methods add mParent.getAbsXOffset/getAbsYOffset(DEPTH_LEVEL.APA)
 * when they need absolute coordinates, and multiply by the zoom ratio read five parent levels up
 * when they work in screen size. resizeToPoint reads the handle stored by setInitialScaleData, so
 * that call must come first, for example with a handle returned by getSelectedHandle. Every
 * position setter ends in setRelXOffset or setRelYOffset, which clamp against limits taken from
 * getAxisBox, the axis-aligned box around the rotated rectangle. Subclasses supply draw and
 * getCSV.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Veldetro.Utility.UnitConverter;
using Formatic.UserInterface.JobProfileClasses.Design_Elements;


namespace Formatic.UserInterface
{
    /// <summary>
    /// ImageDesignElement and TextDesignElement are singled out by type tests throughout. Both may
    /// stick out further past the parent's edges. Images also keep their aspect ratio while
    /// resizing and offer only the four corner handles.
    /// </summary>
    internal abstract class DesignElement
    {
        /// <summary>
        /// Side of a handle square in screen units. getSelectedHandle divides it by the zoom ratio
        /// to get the same square in design units.
        /// </summary>
        private const Int32 mSelectionBoxSize = 6;
        /// <summary>
        /// Rotation in degrees about the rectangle's centre. Every transform casts it to Int32, so
        /// a fractional part never reaches drawing or hit-testing.
        /// </summary>
        protected Double mAngle;
        protected bool mSelected;
        /// <summary>
        /// Parent print area. mLayoutRectangle is measured from its origin, and its size bounds
        /// clamping and resizing.
        /// </summary>
        internal PrintArea mParent;
        /// <summary>
        /// Unrotated position and size relative to mParent. Rotation is applied only when drawing
        /// or mapping points, never stored in this rectangle.
        /// </summary>
        protected Rectangle mLayoutRectangle;
        protected Rectangle mVariableRectangle;
        /// <summary>
        /// resizeToPoint overwrites this with the latest pointer position, already unrotated and
        /// made parent-relative.
        /// </summary>
        Point mInitialScalePoint;
        /// <summary>
        /// Handle being dragged. resizeToPoint moves the edges that belong to it and keeps its
        /// opposite handle pinned in place.
        /// </summary>
        HANDLE_TYPE mSelectedHandleForScaling;
        /// <summary>
        /// drawSelectionRectangle draws a 4x4 red square centred on this point.
        /// </summary>
        Point lastResizePoint = new Point(0, 0);

        /// <summary>
        /// alignObjectMiddle with no reference element sets this to true, as does
        /// alignObjectMiddleCenter on a "Front" cover with a reference element. The other aligners
        /// clear it on some of their paths.
        /// </summary>
        internal bool isObjectMiddleAligned;

        // Printing on demand system
        internal abstract void draw(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt);
        /// <summary>
        /// Each subclass implements this and is handed the StreamWriter the caller already has
        /// open.
        /// </summary>
        internal abstract String getCSV(StreamWriter file);

        /// <summary>
        /// Returns the layout rectangle in the internal format.
        /// </summary>
        /// <returns>Rectangle</returns>
        internal Rectangle getLayoutRectangle()
        {
            // Rectangle is a struct, so the caller gets a copy, and changing it does not move the
            // element.
            return mLayoutRectangle;
        }

        /// <summary>
        /// Builds the eight handle squares in screen units, each stored at the index given by its
        /// HANDLE_TYPE cast to Int32. The enum's first eight values must therefore be 0 to 7. Left
        /// and top handles are shifted back by a full box so they sit just outside the edge. Right
        /// and bottom handles start on the edge, and middle handles are centred by half a box,
        /// which is 3 after integer division.
        /// </summary>
        RectangleF[] getHandles()
        {
            RectangleF[] handles = new RectangleF[8];

            // The parent's absolute APA offset turns the parent-relative layout rectangle into
            // absolute design coordinates before zooming.
            Int32 xtmp = mParent.getAbsXOffset(DEPTH_LEVEL.APA);
            Int32 ytmp = mParent.getAbsYOffset(DEPTH_LEVEL.APA);

            // Added to fix zoom scaling
            Single mZoomRatio = mParent.mParent.mParent.mParent.mParent.mZoomRatio;

            // The zoom ratio applies only to the position. The box stays mSelectionBoxSize screen
            // units in every case. Example: X=100, parent offset 20, zoom 0.5 gives TOP_RIGHT.X =
            // (100+20+Width)*0.5.
            handles[(Int32)HANDLE_TYPE.TOP_RIGHT] = new RectangleF(((Single)mLayoutRectangle.X + xtmp + mLayoutRectangle.Width) * mZoomRatio, ((Single)mLayoutRectangle.Y + ytmp) * mZoomRatio - mSelectionBoxSize, mSelectionBoxSize, mSelectionBoxSize);
            handles[(Int32)HANDLE_TYPE.BOTTOM_LEFT] = new RectangleF(((Single)mLayoutRectangle.X + xtmp) * mZoomRatio - mSelectionBoxSize, ((Single)mLayoutRectangle.Y + ytmp + mLayoutRectangle.Height) * mZoomRatio, mSelectionBoxSize, mSelectionBoxSize);
            handles[(Int32)HANDLE_TYPE.BOTTOM_RIGHT] = new RectangleF(((Single)mLayoutRectangle.X + xtmp + mLayoutRectangle.Width) * mZoomRatio, ((Single)mLayoutRectangle.Y + ytmp + mLayoutRectangle.Height) * mZoomRatio, mSelectionBoxSize, mSelectionBoxSize);
            handles[(Int32)HANDLE_TYPE.TOP_LEFT] = new RectangleF(((Single)mLayoutRectangle.X + xtmp) * mZoomRatio - mSelectionBoxSize, ((Single)mLayoutRectangle.Y + ytmp) * mZoomRatio - mSelectionBoxSize, mSelectionBoxSize, mSelectionBoxSize);

            // Width / 2 is integer division, so an odd width of 101 puts the middle handle at
            // X+50.
            handles[(Int32)HANDLE_TYPE.TOP_MIDDLE] = new RectangleF(((Single)mLayoutRectangle.X + xtmp + mLayoutRectangle.Width / 2) * mZoomRatio - mSelectionBoxSize / 2, ((Single)mLayoutRectangle.Y + ytmp) * mZoomRatio - mSelectionBoxSize, mSelectionBoxSize, mSelectionBoxSize);
            handles[(Int32)HANDLE_TYPE.RIGHT_MIDDLE] = new RectangleF(((Single)mLayoutRectangle.X + xtmp + mLayoutRectangle.Width) * mZoomRatio, ((Single)mLayoutRectangle.Y + ytmp + mLayoutRectangle.Height / 2) * mZoomRatio - mSelectionBoxSize / 2, mSelectionBoxSize, mSelectionBoxSize);
            handles[(Int32)HANDLE_TYPE.BOTTOM_MIDDLE] = new RectangleF(((Single)mLayoutRectangle.X + xtmp + mLayoutRectangle.Width / 2) * mZoomRatio - mSelectionBoxSize / 2, ((Single)mLayoutRectangle.Y + ytmp + mLayoutRectangle.Height) * mZoomRatio, mSelectionBoxSize, mSelectionBoxSize);
            handles[(Int32)HANDLE_TYPE.LEFT_MIDDLE] = new RectangleF(((Single)mLayoutRectangle.X + xtmp) * mZoomRatio - mSelectionBoxSize, ((Single)mLayoutRectangle.Y + ytmp + mLayoutRectangle.Height / 2) * mZoomRatio - mSelectionBoxSize / 2, mSelectionBoxSize, mSelectionBoxSize);

            return handles;
        }

        /// <summary>
        /// Turns g by the element's angle about its centre before it is drawn.
        /// </summary>
        protected void rotate(Graphics g, DEPTH_LEVEL dLevel)
        {
            // The depth level chooses the frame for the centre. APA uses absolute offsets and
            // PRINTAREA uses parent-relative offsets. Any other level leaves g unchanged.
            // Translate, rotate and translate back turn g about the element's centre. These calls
            // are appended to g's current transform and are not undone here.
            if (dLevel == DEPTH_LEVEL.APA)
            {
                //for Render
                g.TranslateTransform(getAbsXOffset() + mLayoutRectangle.Width / 2, getAbsYOffset() + mLayoutRectangle.Height / 2);
                g.RotateTransform((int)mAngle);
                g.TranslateTransform(-(getAbsXOffset() + mLayoutRectangle.Width / 2), -(getAbsYOffset() + mLayoutRectangle.Height / 2));
            }
            else if (dLevel == DEPTH_LEVEL.PRINTAREA)
            {
                //for DoPrint and for Preview
                g.TranslateTransform(getRelXOffset() + mLayoutRectangle.Width / 2, getRelYOffset() + mLayoutRectangle.Height / 2);
                g.RotateTransform((int)mAngle);
                g.TranslateTransform(-(getRelXOffset() + mLayoutRectangle.Width / 2), -(getRelYOffset() + mLayoutRectangle.Height / 2));
            }
        }

        /// <summary>
        /// Uses the non-test style, a blue outline.
        /// </summary>
        internal void drawSelectionRectangle(Graphics g)
        {
            this.drawSelectionRectangle(g, false);
        }

        /// <summary>
        /// Draws the outline and the eight handles. Positions are multiplied by zoom and g is then
        /// scaled by 1/zoom, so they land at the same design coordinates. Fixed sizes such as the
        /// 6-unit handles and the pen shrink to 1/zoom design units, which matches boxsize in
        /// getSelectedHandle. g keeps this scale after the method returns.
        /// </summary>
        internal void drawSelectionRectangle(Graphics g, Boolean test)
        {
            // The marks are drawn at the design's zoom.
            Single mZoomRatio = mParent.mParent.mParent.mParent.mParent.mZoomRatio;

            // A clone is kept because ResetClip below drops the clip, so handles outside the print
            // area stay visible. The clone is put back at the end.
            Region clipRegion = g.Clip.Clone();
            g.ResetClip();

            // Get Absolute coordinates
            Int32 xtmp = mParent.getAbsXOffset(DEPTH_LEVEL.APA);
            // Same absolute parent offset that getHandles uses, so the outline and the handles
            // line up.
            Int32 ytmp = mParent.getAbsYOffset(DEPTH_LEVEL.APA);

            // Zoom scaling
            g.ScaleTransform(1 / mZoomRatio, 1 / mZoomRatio);

            Pen p;
            // The test flag gives a green dashed outline. Otherwise the outline is blue, and the
            // second DashStyle assignment leaves it solid.
            if (test)
            {
                p = new Pen(Color.FromName("Green"));
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                Pen p2 = new Pen(Color.FromName("Gray"));
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            }
            else
            {
                p = new Pen(Color.FromName("Blue"));
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                Pen p2 = new Pen(Color.FromName("Gray"));
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }

            Font debugFont = new Font("Times New Roman", 12);
            // Draw Rectangle
            if (this is TextDesignElement)
            {
                // Added to fix zoom scaling
                g.DrawRectangle(p, (mLayoutRectangle.X + xtmp) * mZoomRatio, (mLayoutRectangle.Y + ytmp) * mZoomRatio, mLayoutRectangle.Width * mZoomRatio, mLayoutRectangle.Height * mZoomRatio);
            }
            else
            {
                // Added to fix zoom scaling
                g.DrawRectangle(p, (mLayoutRectangle.X + xtmp) * mZoomRatio, (mLayoutRectangle.Y + ytmp) * mZoomRatio, mLayoutRectangle.Width * mZoomRatio, mLayoutRectangle.Height * mZoomRatio);
            }

            // Added to draw handles
            RectangleF[] handles = getHandles();

            // Each RectangleF handle is rounded to whole units before drawing.
            for (Int32 iHandle = 0; iHandle < handles.Length; iHandle++)
            {
                g.DrawRectangle(System.Drawing.Pens.Blue, Rectangle.Round(handles[iHandle]));
            }

            // Added to fix zoom scaling
            g.Clip = clipRegion;
            // Drawn after the original clip is restored and still under the 1/zoom scale, so this
            // marker is clipped to the caller's region.
            g.DrawRectangle(System.Drawing.Pens.Red, lastResizePoint.X - 2, lastResizePoint.Y - 2, 4, 4);
        }

        /// <summary>
        /// Must run before resizeToPoint, which reads mSelectedHandleForScaling to decide which
        /// edges move.
        /// </summary>
        internal void setInitialScaleData(Point tmpInitialScalePoint, HANDLE_TYPE tmpHandleType)
        {
            mInitialScalePoint = tmpInitialScalePoint;
            mSelectedHandleForScaling = tmpHandleType;
        }

        internal void getRectBoundryRange(int xPos, int yPos)
        {
        }
        // Scaling of the object to point
        internal void setInitialScaleData(Point tmpInitialScalePoint)
        {
            // Leaves mSelectedHandleForScaling as it was, so a later resizeToPoint keeps using the
            // handle set by the two-argument overload.
            mInitialScalePoint = tmpInitialScalePoint;
        }
        // Get the opposite handle

        private HANDLE_TYPE oppositeHandle(HANDLE_TYPE handle)
        {
            // Maps each handle to the one across the rectangle: corners to diagonal corners,
            // middles to the opposite middle. resizeToPoint keeps the returned handle fixed on
            // screen.
            switch (handle)
            {
                case HANDLE_TYPE.BOTTOM_LEFT:
                    return HANDLE_TYPE.TOP_RIGHT;

                case HANDLE_TYPE.BOTTOM_MIDDLE:
                    return HANDLE_TYPE.TOP_MIDDLE;

                case HANDLE_TYPE.BOTTOM_RIGHT:
                    return HANDLE_TYPE.TOP_LEFT;

                case HANDLE_TYPE.LEFT_MIDDLE:
                    return HANDLE_TYPE.RIGHT_MIDDLE;

                case HANDLE_TYPE.RIGHT_MIDDLE:
                    return HANDLE_TYPE.LEFT_MIDDLE;

                case HANDLE_TYPE.TOP_LEFT:
                    return HANDLE_TYPE.BOTTOM_RIGHT;

                case HANDLE_TYPE.TOP_MIDDLE:
                    return HANDLE_TYPE.BOTTOM_MIDDLE;

                case HANDLE_TYPE.TOP_RIGHT:
                    return HANDLE_TYPE.BOTTOM_LEFT;

                default:
                    // NONE and any value other than the eight handles map to NONE.
                    return HANDLE_TYPE.NONE;
            }
        }
        // Handle points of the layout rectangle
        internal Point[] getHandlePoints()
        {
            // Parent-relative, unrotated and unzoomed handle positions, indexed by HANDLE_TYPE the
            // same way as getHandles.
            Point[] handlePoints = new Point[8];

            handlePoints[(Int32)HANDLE_TYPE.BOTTOM_RIGHT] = new Point(mLayoutRectangle.X + mLayoutRectangle.Width, mLayoutRectangle.Y + mLayoutRectangle.Height);
            handlePoints[(Int32)HANDLE_TYPE.TOP_RIGHT] = new Point(mLayoutRectangle.X + mLayoutRectangle.Width, mLayoutRectangle.Y);
            handlePoints[(Int32)HANDLE_TYPE.TOP_LEFT] = new Point(mLayoutRectangle.X, mLayoutRectangle.Y);
            handlePoints[(Int32)HANDLE_TYPE.BOTTOM_LEFT] = new Point(mLayoutRectangle.X, mLayoutRectangle.Y + mLayoutRectangle.Height);
            // Middle points use integer halves. Width 7 at X=10 gives X=13.
            handlePoints[(Int32)HANDLE_TYPE.TOP_MIDDLE] = new Point(mLayoutRectangle.X + mLayoutRectangle.Width / 2, mLayoutRectangle.Y);
            handlePoints[(Int32)HANDLE_TYPE.RIGHT_MIDDLE] = new Point(mLayoutRectangle.X + mLayoutRectangle.Width, mLayoutRectangle.Y + mLayoutRectangle.Height / 2);
            handlePoints[(Int32)HANDLE_TYPE.BOTTOM_MIDDLE] = new Point(mLayoutRectangle.X + mLayoutRectangle.Width / 2, mLayoutRectangle.Y + mLayoutRectangle.Height);
            handlePoints[(Int32)HANDLE_TYPE.LEFT_MIDDLE] = new Point(mLayoutRectangle.X, mLayoutRectangle.Y + mLayoutRectangle.Height / 2);
            return handlePoints;
        }
        // Resize to the point
        internal void resizeToPoint(Int32 tmpX, Int32 tmpY, Rectangle limits, String CoverName)
        {
            // Resizing works in the unrotated frame. The pointer is unrotated and made
            // parent-relative, its offset from the dragged handle becomes delta, and the affected
            // edges move by delta within limits. The rectangle is then shifted so the opposite
            // handle stays where it appeared on screen. For a "Spine" cover the result is
            // committed only if it still overlaps the parent.
            Point initialPosition, finalPosition;

            // Rotating by -mAngle about the element's absolute centre undoes the on-screen
            // rotation, so the pointer can be compared with unrotated handle points.
            Point rotatedPoint = getRotatedPoint(tmpX, tmpY, -(Int32)mAngle);

            // Adjusting the offset amount.
            rotatedPoint.X -= mParent.getAbsXOffset(DEPTH_LEVEL.APA);
            // After this the pointer is in the same parent-relative frame as mLayoutRectangle and
            // getHandlePoints.
            rotatedPoint.Y -= mParent.getAbsYOffset(DEPTH_LEVEL.APA);

            // Working copy. As a struct it can be edited freely, and mLayoutRectangle changes only
            // in the final assignment.
            Rectangle tempRect = mLayoutRectangle;

            Double ratio = 1;
            if (this is ImageDesignElement)
            {
                // Width over height of the monochrome image, used to keep proportions. A 400x200
                // image gives 2.0.
                ratio = (Double)((ImageDesignElement)this).getMonochromeImage().Width / ((ImageDesignElement)this).getMonochromeImage().Height;
            }

            // Object size initialisation
            Int32 TempWidth = tempRect.Width;
            // Original size and position, kept so the aspect step can tell which dimension changed
            // and re-anchor the left edge.
            Int32 TempHeight = tempRect.Height;
            Int32 OriginalX = tempRect.X;
            Int32 OriginalY = tempRect.Y;

            Point[] handlePoints = getHandlePoints();
            // Where the opposite, fixed handle appears now, rotated about the current centre.
            // finalPosition is compared against this later.
            initialPosition = getRotatedPoint(handlePoints[(Int32)(oppositeHandle(mSelectedHandleForScaling))], mLayoutRectangle);
            // Pointer offset from the dragged handle. Example at angle 0 with rect
            // (100,100,200,100): BOTTOM_RIGHT is at (300,200), so a pointer at (320,190) gives
            // delta (20,-10).
            Point delta = new Point(rotatedPoint.X - handlePoints[(Int32)(mSelectedHandleForScaling)].X, rotatedPoint.Y - handlePoints[(Int32)(mSelectedHandleForScaling)].Y);

            // Height of the bounding box
            switch (this.mSelectedHandleForScaling)
            {
                // Top handles move the top edge. Height drops by delta.Y while Y rises by it, so
                // the bottom stays put. The step is skipped if the height would become 0 or less,
                // or Y would fall to 0 or below. Example: Y=100, H=100, delta.Y=-20 gives Y=80,
                // H=120.
                case HANDLE_TYPE.TOP_LEFT:
                case HANDLE_TYPE.TOP_RIGHT:
                case HANDLE_TYPE.TOP_MIDDLE:
                    // Rotation for spine fix
                    if (CoverName == "Spine")
                    {
                        // Scale up vertically if box is in vertical or reverse direction
                        if ((mAngle > 45 && mAngle < 135) || (mAngle > 225 && mAngle < 315))
                        {
                            // Same top-edge rule as the non-Spine path: a positive height and a
                            // positive Y are both required.
                            if (tempRect.Height - delta.Y > 0 && tempRect.Y + delta.Y > 0)
                            {
                                tempRect.Height -= delta.Y;
                                tempRect.Y += delta.Y;
                            }
                            break;
                        }
                        else
                        {
                            if (tempRect.Height - delta.Y > 0 && tempRect.Y + delta.Y > 0)
                            {
                                tempRect.Height -= delta.Y;
                                tempRect.Y += delta.Y;
                            }
                            break;
                        }
                    }
                    else
                    {
                        // Set the value of temp rectangle y coordinates
                        if (tempRect.Height - delta.Y > 0 && tempRect.Y + delta.Y > 0)
                        {
                            tempRect.Height -= delta.Y;
                            tempRect.Y += delta.Y;
                        }
                    }

                    break;

                // Bottom handles change only the height, so Y and the top edge stay fixed.
                case HANDLE_TYPE.BOTTOM_RIGHT:
                case HANDLE_TYPE.BOTTOM_LEFT:
                case HANDLE_TYPE.BOTTOM_MIDDLE:
                    // Rotation for spine fix
                    if (CoverName == "Spine")
                    {
                        if ((mAngle > 45 && mAngle < 135) || (mAngle > 225 && mAngle < 315))
                        {
                            // For a Spine turned between 45 and 135 or between 225 and 315 degrees
                            // (exclusive), the unrotated bottom is checked against the parent's
                            // width rather than its height. The step then breaks out before the
                            // ordinary checks.
                            if (((tempRect.Height + delta.Y > 0) && (tempRect.Height + delta.Y + tempRect.Y < mParent.getWidth())))
                            {
                                tempRect.Height += delta.Y;
                            }
                            break;
                        }
                    }

                    // limits.Y is the smallest height an image may take, and limits.Height is how
                    // far its bottom may pass the parent's height.
                    if (this is ImageDesignElement)
                    {
                        // Respect valid range
                        if (tempRect.Height + delta.Y > limits.Y && tempRect.Height + delta.Y + tempRect.Y < mParent.getHeight() + limits.Height)
                        {
                            tempRect.Height += delta.Y;
                        }
                    }
                    else
                    {
                        // Other elements need a positive height, and their bottom must stay
                        // strictly inside the parent's height.
                        if (tempRect.Height + delta.Y > 0 && tempRect.Height + delta.Y + tempRect.Y < mParent.getHeight())
                        {
                            tempRect.Height += delta.Y;
                        }
                    }

                    break;
            }

            // Width of the bounding box
            switch (this.mSelectedHandleForScaling)
            {
                // Left handles shrink the width by delta.X and move X by the same amount, keeping
                // the right edge fixed. The result needs a positive width and a positive X.
                case HANDLE_TYPE.TOP_LEFT:
                case HANDLE_TYPE.BOTTOM_LEFT:
                case HANDLE_TYPE.LEFT_MIDDLE:
                    // Set the value of temp rectangle x coordinates
                    if (tempRect.Width - delta.X > 0 && tempRect.X + delta.X > 0)
                    {
                        tempRect.Width -= delta.X;
                        tempRect.X += delta.X;
                    }
                    break;

                // Right handles only grow or shrink the width. For images, limits.X is the minimum
                // width and limits.Width is the allowed overhang past the parent's width.
                case HANDLE_TYPE.TOP_RIGHT:
                case HANDLE_TYPE.BOTTOM_RIGHT:
                case HANDLE_TYPE.RIGHT_MIDDLE:
                    // Respect valid range
                    if (this is ImageDesignElement)
                    {
                        // Example: limits.X=10, parent width 500, limits.Width=50. An image at
                        // X=400 may widen until X+Width reaches just under 550.
                        if (tempRect.Width + delta.X > limits.X && tempRect.Width + delta.X + tempRect.X < mParent.getWidth() + limits.Width)
                        {
                            tempRect.Width += delta.X; ;
                        }
                    }
                    else
                    {
                        if (tempRect.Width + delta.X > 0 && tempRect.Width + delta.X + tempRect.X < mParent.getWidth())
                        {
                            tempRect.Width += delta.X; ;
                        }
                    }
                    break;
            }

            // Without Shift, images keep their aspect ratio. A height change recomputes the width
            // as height*ratio, and otherwise a width change recomputes the height as width/ratio.
            // Both casts truncate. With ratio 2.0, a height change from 100 to 120 gives width
            // 240.
            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift && this is ImageDesignElement)
            {
                Int32 dH = tempRect.Height - TempHeight;
                Int32 dW = tempRect.Width - TempWidth;

                Boolean adjusted = false;
                // If neither dimension changed, the clamps rejected the step. The working copy
                // then reverts to the current rectangle, which also drops any Y shift from a top
                // handle.
                if (dH != 0)
                {
                    tempRect.Width = TempWidth;
                    tempRect.Width = (Int32)(tempRect.Height * ratio);
                    adjusted = true;
                }
                else if (dW != 0)
                {
                    tempRect.Height = (Int32)(tempRect.Width / ratio);
                    adjusted = true;
                }
                else
                    tempRect = mLayoutRectangle; 

                // For left corners the aspect-adjusted width grows leftwards, keeping the right
                // edge at OriginalX+TempWidth. Example: OriginalX 100, width 200 becoming 240
                // gives X=60.
                if ((adjusted) && (this.mSelectedHandleForScaling == HANDLE_TYPE.TOP_LEFT || mSelectedHandleForScaling == HANDLE_TYPE.BOTTOM_LEFT))
                {
                    tempRect.X = OriginalX + (TempWidth - tempRect.Width);
                }
            }

            // The opposite handle's unrotated point did not move, but the centre did. Rotating the
            // point about the new centre therefore lands elsewhere whenever the angle is not 0.
            finalPosition = getRotatedPoint(handlePoints[(Int32)(oppositeHandle(mSelectedHandleForScaling))], tempRect);
            // Shifting by the difference pins the fixed handle to its earlier screen position. At
            // angle 0 both positions match and the shift is zero.
            tempRect.X += initialPosition.X - finalPosition.X;
            tempRect.Y += initialPosition.Y - finalPosition.Y;
            // Keeps the parent-relative, unrotated pointer position used in this step.
            mInitialScalePoint.X = rotatedPoint.X;
            mInitialScalePoint.Y = rotatedPoint.Y;

            // Added for spine stuff
            if (CoverName == "Spine")
            {
                // For "Spine", the new rectangle is kept only if it still overlaps the span from 0
                // to the parent's relative offset plus its size on both axes. Otherwise this drag
                // step is discarded.
                if (tempRect.X + tempRect.Width > 0 && tempRect.X < mParent.getRelXOffset(DEPTH_LEVEL.APA) + mParent.getWidth() &&
                   tempRect.Y + tempRect.Height > 0 && tempRect.Y < mParent.getRelYOffset(DEPTH_LEVEL.APA) + mParent.getHeight()
                  )
                {
                    mLayoutRectangle = tempRect;
                }
            }
            else
            {
                // Other covers take the clamped result as it is.
                mLayoutRectangle = tempRect;
            }
        }
        // Get the absolute value
        internal Int32 getAbsXOffset()
        {
            // Get the x coordinates value with offset value

            return mLayoutRectangle.X + mParent.getAbsXOffset(DEPTH_LEVEL.APA);
        }
        // Get the absolute offset value
        internal Int32 getAbsYOffset()
        {
            // Absolute position is the parent-relative layout position plus the parent's absolute
            // APA offset. rotate, getInitialAngle and adjustAngleWithMouse build the rotation
            // centre from these values.
            return mLayoutRectangle.Y + mParent.getAbsYOffset(DEPTH_LEVEL.APA);
        }
        // Get the relative offset value
        internal Int32 getRelXOffset()
        {
            // Relative offsets are the layout position itself. rotate uses them at the PRINTAREA
            // level, as does getRotatedPointForAxis.
            return mLayoutRectangle.X;
        }
        // Get the relative offset value
        internal Int32 getRelYOffset()
        {
            // Parent-relative top. alignObjectMiddle reads it from the reference element.
            return mLayoutRectangle.Y;
        }
        // Set the Relative X value
        internal bool setXbyUsingArrow(Int32 tmpX, Boolean tmpApplySnapping, Boolean tmpOnlyCheckLimits)
        {
            // tmpX is expected in the parent's xOffset frame, so it is compared directly with [a,
            // b]. That range keeps the element inside the parent's width. Values outside it are
            // clamped to a or b, then made relative and handed to setRelXOffset, which applies its
            // own limits and snapping. The result of setRelXOffset is returned.
            bool result = false;
            int a = mParent.xOffset;
            // b is the largest X that still fits the whole unrotated width inside the parent.
            int b = mParent.xOffset + mParent.getWidth() - getWidth();

            // Images and text may overhang. On a cover named "Spine" they may reach width-5 beyond
            // each side, elsewhere half their width. Example: xOffset 50, parent width 400, text
            // width 100, not Spine gives a=0 and b=400.
            if (this is ImageDesignElement || this is TextDesignElement)
            {
                if (mParent.mParent.mParent.getName() == "Spine")
                {
                    a -= this.getWidth() - 5;
                    b += this.getWidth() - 5;
                }
                else
                {
                    a -= this.getWidth() / 2;
                    b += this.getWidth() / 2;
                }
            }

            // Subtracting xOffset converts back to the parent-relative value that setRelXOffset
            // expects.
            if (tmpX >= a && tmpX <= b)
            {
                //Added to bolck offset out of the box limit
                result = setRelXOffset(tmpX - mParent.xOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            else if (tmpX < a)
            {
                result = setRelXOffset(a - mParent.xOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            else if (tmpX > b)
            {
                result = setRelXOffset(b - mParent.xOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            return result;
        }

        // Set the Relative Y value
        internal Boolean setYbyUsingArrow(Int32 tmpY, Boolean tmpApplySnapping, Boolean tmpOnlyCheckLimits)
        {
            // Adding the first x,y offset value to the given offset value
            Boolean retVal = false;
            // Unlike the X variant, tmpY arrives parent-relative and is moved into the yOffset
            // frame here before the range test.
            tmpY += mParent.yOffset;
            Int32 a = mParent.yOffset;
            Int32 b = mParent.yOffset + mParent.getHeight() - getHeight();

            // Same overhang rule as setXbyUsingArrow, measured with height: height-5 on "Spine",
            // otherwise half the height.
            if (this is ImageDesignElement || this is TextDesignElement)
            {
                if (mParent.mParent.mParent.getName() == "Spine")
                {
                    a -= this.getHeight() - 5;
                    b += this.getHeight() - 5;
                }
                else
                {
                    a -= this.getHeight() / 2;
                    b += this.getHeight() / 2;
                }
            }

            // Respect the limits
            if (tmpY >= a && tmpY <= b)
            {
                //Added to bolck offset out of the box limit
                retVal = this.setRelYOffset(tmpY - mParent.yOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            else if (tmpY < a)
            {
                retVal = this.setRelYOffset(a - mParent.yOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            else if (tmpY > b)
            {
                retVal = this.setRelYOffset(b - mParent.yOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            return retVal;
        }
        // Set the relative x
        internal Boolean setRelXOffset(Int32 tmpX, Boolean tmpApplySnapping, bool tmpOnlyCheckLimits)
        {
            // Sets X to tmpX if it lies within the allowed range, and otherwise clamps to the
            // nearest limit. Returns true only when tmpX was accepted as given. With
            // tmpOnlyCheckLimits the range is tested but X is left alone.
            Rectangle axisRect = this.getAxisBox();

            // The X that would put the rotated bounding box's left edge at 0, since axisRect.X
            // sits mLayoutRectangle.X - axisRect.X left of X.
            Int32 offsetLimit = (mLayoutRectangle.X - axisRect.X);
            // Simplifies to parent width minus (axis right edge minus X). That is the X that puts
            // the rotated box's right edge on the parent's right edge. At angle 0 this is parent
            // width minus Width.
            Int32 widthLimit = (this.mParent.getWidth() - (mLayoutRectangle.Width - ((mLayoutRectangle.X + mLayoutRectangle.Width) - (axisRect.X + axisRect.Width))));

            // Images and text gain half their width on both limits. They get a further 0.7 of the
            // width beyond that below.
            if (this is ImageDesignElement || this is TextDesignElement)
            {
                offsetLimit -= (mLayoutRectangle.Width / 2);
                widthLimit += (mLayoutRectangle.Width / 2);
            }

            // Guideline snapping happens before the range test, so a snapped value can still be
            // clamped.
            if (ApplicationProfile.mSnapping)
            {
                tmpX = snapXToGuidelines(tmpX);
            }

            // Why .7. Suppose a handle is 6mm and there are 1 mm printable margins
            // from the right, then there would be 12-1 = 12 mm non-printable in the right
            // which is approximately 0.7 times of the object width

            if (tmpX >= (offsetLimit - (this.getWidth() * 0.7)) && tmpX < (widthLimit + (this.getWidth() * 0.7)))
            {
                // Example: parent width 400, text width 100, angle 0 gives a range of [-50-70,
                // 350+70), that is [-120, 420). tmpX=500 stores 420 and returns false.
                if (!tmpOnlyCheckLimits)
                {
                    mLayoutRectangle.X = tmpX;
                }
                return true;
            }
            else if (tmpX < (offsetLimit - (this.getWidth() * 0.7)))
            {
                if (!tmpOnlyCheckLimits)
                {
                    // Clamped to the low limit, truncated to Int32. Returning false tells the
                    // caller the requested position was not kept.
                    mLayoutRectangle.X = (Int32)(offsetLimit - (this.getWidth() * 0.7));
                }
                return false;
            }
            else if (tmpX >= (widthLimit + (this.getWidth() * 0.7)))
            {
                if (!tmpOnlyCheckLimits)
                {
                    mLayoutRectangle.X = (Int32)(widthLimit + (this.getWidth() * 0.7));
                }
                return false;
            }

            // Since this will almost never be the case, just added to remove the warning.
            return false;


        }
        // Relative y
        internal Boolean setRelYOffset(Int32 tmpY, Boolean tmpApplySnapping, bool tmpOnlyCheckLimits)
        {
            // Vertical counterpart of setRelXOffset. It uses the rotated box's top and bottom
            // against the parent's height, with the same half-height and 0.7-height allowances.
            Rectangle axisRect = this.getAxisBox();

            Int32 offsetLimit = (mLayoutRectangle.Y - axisRect.Y);
            // Parent height minus (axis bottom minus Y): the Y that puts the rotated box's bottom
            // on the parent's bottom edge.
            Int32 heightLimit = (this.mParent.getHeight() - (mLayoutRectangle.Height - ((mLayoutRectangle.Y + mLayoutRectangle.Height) - (axisRect.Y + axisRect.Height))));

            // Images and text may stick out by half their height on each side.
            if (this is ImageDesignElement || this is TextDesignElement)
            {
                offsetLimit -= (mLayoutRectangle.Height / 2);
                heightLimit += (mLayoutRectangle.Height / 2);
            }

            // Snaps to guidelines, not gridlines, when ApplicationProfile.mSnapping is on.
            if (ApplicationProfile.mSnapping)
            {
                tmpY = snapYToGuidelines(tmpY);
            }

            // Why .7. Suppose a handle is 6mm and there are 1 mm printable margins
            // from the right, then there would be 12-1 = 12 mm non-printable in the right
            // which is approximately 0.7 times of the object width

            if (tmpY >= (offsetLimit - (this.getHeight() * 0.7)) && tmpY < (heightLimit + (this.getHeight() * 0.7)))
            {
                // tmpOnlyCheckLimits makes this a pure range test that leaves mLayoutRectangle.Y
                // unchanged.
                if (!tmpOnlyCheckLimits)
                {
                    mLayoutRectangle.Y = tmpY;
                }
                return true;
            }
            else if (tmpY < (offsetLimit - (this.getHeight() * 0.7)))
            {
                if (!tmpOnlyCheckLimits)
                {
                    mLayoutRectangle.Y = (Int32)(offsetLimit - (this.getHeight() * 0.7));
                }
                return false;
            }
            else if (tmpY >= (heightLimit + (this.getHeight() * 0.7)))
            {
                if (!tmpOnlyCheckLimits)
                {
                    mLayoutRectangle.Y = (Int32)(heightLimit + (this.getHeight() * 0.7));
                }
                return false;
            }

            // Since this will almost never be the case, just added to remove the warning.
            return false;

        }
        // Get the width
        internal Int32 getWidth()
        {
            // Unrotated width. The rotated extent comes from getBoundingBoxWidth.
            return mLayoutRectangle.Width;
        }
        // Get the height
        internal Int32 getHeight()
        {
            return mLayoutRectangle.Height;
        }
        // Set the width
        internal void setWidth(Int32 tmpWidth)
        {
            // Stores the value with no clamping, snapping or rotation adjustment, so zero or
            // negative sizes are accepted.
            mLayoutRectangle.Width = tmpWidth;
        }
        // Set the height
        internal void setHeight(Int32 tmpHeight)
        {
            mLayoutRectangle.Height = tmpHeight;
        }
        // Snap X to guideline
        internal Int32 snapXToGuidelines(Int32 tmpX)
        {
            // With snapping off, the value passes through unchanged.
            if (!ApplicationProfile.mSnapping)
            {
                return tmpX;
            }

            // Three anchors of the rotated box are tried for the candidate tmpX: its left edge
            // (j=0), its centre (j=1) and its right edge (j=2). Each is converted to an absolute X
            // for comparison with guide positions.
            Rectangle axisBox = this.getAxisBox();
            Int32 relativeX = -100;
            for (Int32 j = 0; j < 3; j++)
            {
                if (j == 0)
                {
                    // mLayoutRectangle.X - axisBox.X is how far the layout X sits right of the
                    // box's left edge, so subtracting it from tmpX gives where that edge would
                    // land.
                    relativeX = mParent.getAbsXOffset(DEPTH_LEVEL.APA) + (tmpX - (mLayoutRectangle.X - axisBox.X));
                }
                else if (j == 1)
                {
                    relativeX = mParent.getAbsXOffset(DEPTH_LEVEL.APA) + (tmpX - ((mLayoutRectangle.X - axisBox.X) - axisBox.Width / 2));
                }
                else if (j == 2)
                {
                    relativeX = mParent.getAbsXOffset(DEPTH_LEVEL.APA) + (tmpX - ((mLayoutRectangle.X - axisBox.X) - axisBox.Width));
                }

                // The first guide within 50 units of the current anchor wins, checking anchors in
                // j order and guides in list order. The returned X places that anchor exactly on
                // the guide. Example at angle 0, parent offset 0, width 100: tmpX 230 with a guide
                // at 290 misses at j=0 (60 away) and hits at j=1 (anchor 280), returning 240.
                foreach (GuideLine g in mParent.mParent.mParent.mParent.mGuides)
                {
                    Point gd = g.getPos();
                    // Both bounds are inclusive, so a gap of exactly 50 still snaps.
                    if (relativeX >= (gd.X - 50) && relativeX <= (gd.X + 50))
                    {
                        if (j == 0)
                        {
                            return gd.X - mParent.getAbsXOffset(DEPTH_LEVEL.APA) + (mLayoutRectangle.X - axisBox.X);
                        }
                        else if (j == 1)
                        {
                            return gd.X - mParent.getAbsXOffset(DEPTH_LEVEL.APA) + ((mLayoutRectangle.X - axisBox.X) - axisBox.Width / 2);
                        }
                        else if (j == 2)
                        {
                            return gd.X - mParent.getAbsXOffset(DEPTH_LEVEL.APA) + ((mLayoutRectangle.X - axisBox.X) - axisBox.Width);
                        }
                    }
                }

            }
            return tmpX;
        }
        // Snap Y to guideline
        internal Int32 snapYToGuidelines(Int32 tmpY)
        {
            // Vertical counterpart of snapXToGuidelines: it tries the rotated box's top, middle
            // and bottom against each guide's Y within 50 units and returns the first match.
            if (!ApplicationProfile.mSnapping)
            {
                return tmpY;
            }

            Rectangle axisBox = this.getAxisBox();
            Int32 relativeY = -100;
            for (Int32 j = 0; j < 3; j++)
            {
                if (j == 0)
                {
                    relativeY = mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (tmpY - (mLayoutRectangle.Y - axisBox.Y));
                }
                else if (j == 1)
                {
                    relativeY = mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (tmpY - (mLayoutRectangle.Y - axisBox.Y - axisBox.Height / 2));
                }
                else if (j == 2)
                {
                    relativeY = mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (tmpY - (mLayoutRectangle.Y - axisBox.Y - axisBox.Height));
                }

                // Guide order decides ties when two guides are within 50 units of the same anchor.
                foreach (GuideLine g in mParent.mParent.mParent.mParent.mGuides)
                {
                    Point gd = g.getPos();
                    if (relativeY >= (gd.Y - 50) && relativeY <= (gd.Y + 50))
                    {
                        if (j == 0)
                        {
                            return gd.Y - mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (mLayoutRectangle.Y - axisBox.Y);
                        }
                        else if (j == 1)
                        {
                            return gd.Y - mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (mLayoutRectangle.Y - axisBox.Y - axisBox.Height / 2);
                        }
                        else if (j == 2)
                        {
                            return gd.Y - mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (mLayoutRectangle.Y - axisBox.Y - axisBox.Height);
                        }
                    }
                }

            }
            return tmpY;
        }
        // Snap x to Grid

        internal Int32 snapXToGridlines(Int32 tmpX)
        {
            // Same three-anchor, 50-unit search as snapXToGuidelines, but against the listed grid
            // line positions instead of guides.
            if (!ApplicationProfile.mSnapping)
            {
                return tmpX;
            }

            Rectangle axisBox = this.getAxisBox();
            Int32 relativeX = -100;
            for (Int32 j = 0; j < 3; j++)
            {
                if (j == 0)
                {
                    relativeX = mParent.getAbsXOffset(DEPTH_LEVEL.APA) + (tmpX - (mLayoutRectangle.X - axisBox.X));
                }
                else if (j == 1)
                {
                    relativeX = mParent.getAbsXOffset(DEPTH_LEVEL.APA) + (tmpX - ((mLayoutRectangle.X - axisBox.X) - axisBox.Width / 2));
                }
                else if (j == 2)
                {
                    relativeX = mParent.getAbsXOffset(DEPTH_LEVEL.APA) + (tmpX - ((mLayoutRectangle.X - axisBox.X) - axisBox.Width));
                }

                // Grid lines are matched one by one from the list. Unlike SnapToGrid, no grid
                // spacing is computed here.
                foreach (Formatic.UserInterface.JobProfileClasses.Design_Elements.GridLine g in mParent.mParent.mParent.mParent.mGrids)
                {
                    Point gd = g.getPos();
                    if (relativeX >= (gd.X - 50) && relativeX <= (gd.X + 50))
                    {
                        if (j == 0)
                        {
                            return gd.X - mParent.getAbsXOffset(DEPTH_LEVEL.APA) + (mLayoutRectangle.X - axisBox.X);
                        }
                        else if (j == 1)
                        {
                            return gd.X - mParent.getAbsXOffset(DEPTH_LEVEL.APA) + ((mLayoutRectangle.X - axisBox.X) - axisBox.Width / 2);
                        }
                        else if (j == 2)
                        {
                            return gd.X - mParent.getAbsXOffset(DEPTH_LEVEL.APA) + ((mLayoutRectangle.X - axisBox.X) - axisBox.Width);
                        }
                    }
                }

            }
            return tmpX;
        }
        // Snap y to Grid

        internal Int32 snapYToGridlines(Int32 tmpY)
        {
            // Vertical grid-line search, mirroring snapYToGuidelines with mGrids.
            if (!ApplicationProfile.mSnapping)
            {
                return tmpY;
            }

            Rectangle axisBox = this.getAxisBox();
            Int32 relativeY = -100;
            for (Int32 j = 0; j < 3; j++)
            {
                if (j == 0)
                {
                    relativeY = mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (tmpY - (mLayoutRectangle.Y - axisBox.Y));
                }
                else if (j == 1)
                {
                    relativeY = mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (tmpY - (mLayoutRectangle.Y - axisBox.Y - axisBox.Height / 2));
                }
                else if (j == 2)
                {
                    relativeY = mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (tmpY - (mLayoutRectangle.Y - axisBox.Y - axisBox.Height));
                }

                foreach (Formatic.UserInterface.JobProfileClasses.Design_Elements.GridLine g in mParent.mParent.mParent.mParent.mGrids)
                {
                    Point gd = g.getPos();
                    if (relativeY >= (gd.Y - 50) && relativeY <= (gd.Y + 50))
                    {
                        if (j == 0)
                        {
                            return gd.Y - mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (mLayoutRectangle.Y - axisBox.Y);
                        }
                        else if (j == 1)
                        {
                            return gd.Y - mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (mLayoutRectangle.Y - axisBox.Y - axisBox.Height / 2);
                        }
                        else if (j == 2)
                        {
                            return gd.Y - mParent.getAbsYOffset(DEPTH_LEVEL.APA) + (mLayoutRectangle.Y - axisBox.Y - axisBox.Height);
                        }
                    }
                }

            }
            return tmpY;
        }
        // Get Angle for the shape

        internal Double getAngle()
        {
            return mAngle;
        }
        // Set angle for the shape

        internal void setAngle(Double tmpAngle)
        {
            // Stored as given, with no normalisation to 0..360.
            mAngle = tmpAngle;
        }
        // Get initial angle
        internal Double getInitialAngle(Int32 x, Int32 y)
        {
            // Returns the pointer's bearing around the element's absolute centre, in degrees from
            // 0 to 360, minus the current angle. Passing this as initialAngle to
            // adjustAngleWithMouse keeps the current angle at the starting pointer position.
            // Example: a bearing of 45 with mAngle 30 gives 15. A later bearing of 90 then sets
            // the angle to 75.
            Double rval;
            PointF center = new PointF(this.getAbsXOffset() + mLayoutRectangle.Width / 2, this.getAbsYOffset() + mLayoutRectangle.Height / 2);
            // Atan2 takes y first and returns radians in (-180, 180] degrees. Screen Y grows
            // downward, so increasing bearings run clockwise on screen.
            Double mAngle1 = Math.Atan2((y - center.Y), (x - center.X));

            rval = mAngle1 * 180 / Math.PI;
            // Negative bearings are moved into 0..360 by adding a full turn.
            rval = rval < 0 ? rval + 360 : rval;
            rval = rval > 360 ? rval - 360 : rval;
            // Subtracting the current angle can go negative, so the result is wrapped once more.
            rval -= mAngle;
            rval = rval < 0 ? rval + 360 : rval;
            rval = rval > 360 ? rval - 360 : rval;
            return rval;
        }
        // Get adjusted angle

        internal void adjustAngleWithMouse(Point args, Double initialAngle, Boolean shiftPressed)
        {
            // The centre uses integer halves of the size, matching getInitialAngle so the same
            // pointer gives the same bearing.
            PointF center = new PointF(this.getAbsXOffset() + mLayoutRectangle.Width / 2, this.getAbsYOffset() + mLayoutRectangle.Height / 2);

            Double mAngle1 = Math.Atan2((args.Y - center.Y), (args.X - center.X));

            mAngle = mAngle1 * 180 / Math.PI;
            mAngle = mAngle < 0 ? mAngle + 360 : mAngle;
            mAngle = mAngle >= 360 ? mAngle - 360 : mAngle;
            // Subtracting the initialAngle captured by getInitialAngle turns bearing changes into
            // angle changes relative to where the drag began.
            mAngle -= initialAngle;
            mAngle = mAngle < 0 ? mAngle + 360 : mAngle;
            mAngle = mAngle >= 360 ? mAngle - 360 : mAngle;

            // Shift snaps to the nearest quarter turn for angles from 45 up. Shared boundaries
            // such as 135 go to the earlier branch, and angles below 45 keep their exact value.
            // Example: 100 becomes 90, 30 stays 30.
            if (shiftPressed)
            {

                if (mAngle >= 45 && mAngle <= 135)
                {
                    mAngle = 90;
                }
                else if (mAngle >= 135 && mAngle <= 225)
                {
                    mAngle = 180;
                }
                else if (mAngle >= 225 && mAngle <= 315)
                {
                    mAngle = 270;
                }
                else if (mAngle >= 315 && mAngle <= 405)
                {
                    // Angles from 315 to 360 become 360 rather than 0.
                    mAngle = 360;
                }
            }
        }
        // Selected Handle

        internal HANDLE_TYPE getSelectedHandle(Int32 tmpX, Int32 tmpY)
        {
            // The pointer is unrotated about the element's absolute centre so it can be tested
            // against axis-aligned handle squares.
            Matrix m = new Matrix();
            m.Reset();
            m.Translate(mLayoutRectangle.X + mParent.getAbsXOffset(DEPTH_LEVEL.APA) + mLayoutRectangle.Width / 2, mLayoutRectangle.Y + mParent.getAbsYOffset(DEPTH_LEVEL.APA) + mLayoutRectangle.Height / 2);
            m.Rotate(-(Int32)mAngle);
            m.Translate(-(mLayoutRectangle.X + mParent.getAbsXOffset(DEPTH_LEVEL.APA) + mLayoutRectangle.Width / 2), -(mLayoutRectangle.Y + mParent.getAbsYOffset(DEPTH_LEVEL.APA) + mLayoutRectangle.Height / 2));

            Point p = new Point();
            // The matrix is applied by hand. Elements holds m11, m12, m21, m22, dx, dy, and the
            // translation parts are truncated to Int32 before they are added.
            p.X = (Int32)(m.Elements[0] * tmpX + m.Elements[2] * tmpY + (Int32)m.Elements[4]);
            p.Y = (Int32)(m.Elements[1] * tmpX + m.Elements[3] * tmpY + (Int32)m.Elements[5]);

            Int32 xtmp = mParent.getAbsXOffset(DEPTH_LEVEL.APA);
            Int32 ytmp = mParent.getAbsYOffset(DEPTH_LEVEL.APA);

            // Added to fix zoom scaling
            Single mZoomRatio = mParent.mParent.mParent.mParent.mParent.mZoomRatio;

            // Indices here follow the switch below (0 TOP_RIGHT through 7 LEFT_MIDDLE) rather than
            // HANDLE_TYPE values. The geometry matches getHandles, but in design units.
            RectangleF[] handles = new RectangleF[8];

            // Screen-sized handles converted to design units. At zoom 2 a 6-unit handle is 3 units
            // wide.
            float boxsize = mSelectionBoxSize / mZoomRatio;

            handles[0] = new RectangleF(mLayoutRectangle.X + xtmp + mLayoutRectangle.Width, mLayoutRectangle.Y + ytmp - boxsize, boxsize, boxsize);
            handles[1] = new RectangleF(mLayoutRectangle.X + xtmp - boxsize, mLayoutRectangle.Y + ytmp + mLayoutRectangle.Height, boxsize, boxsize);
            handles[2] = new RectangleF(mLayoutRectangle.X + xtmp + mLayoutRectangle.Width, mLayoutRectangle.Y + ytmp + mLayoutRectangle.Height, boxsize, boxsize);
            handles[3] = new RectangleF(mLayoutRectangle.X + xtmp - boxsize, mLayoutRectangle.Y + ytmp - boxsize, boxsize, boxsize);
            handles[4] = new RectangleF(mLayoutRectangle.X + xtmp + mLayoutRectangle.Width / 2 - (boxsize / 2), mLayoutRectangle.Y + ytmp - boxsize, boxsize, boxsize);
            handles[5] = new RectangleF(mLayoutRectangle.X + xtmp + mLayoutRectangle.Width, mLayoutRectangle.Y + ytmp + mLayoutRectangle.Height / 2 - (boxsize / 2), boxsize, boxsize);
            handles[6] = new RectangleF(mLayoutRectangle.X + xtmp + mLayoutRectangle.Width / 2 - (boxsize / 2), mLayoutRectangle.Y + ytmp + mLayoutRectangle.Height, boxsize, boxsize);
            handles[7] = new RectangleF(mLayoutRectangle.X + xtmp - boxsize, mLayoutRectangle.Y + ytmp + mLayoutRectangle.Height / 2 - (boxsize / 2), boxsize, boxsize);

            // Each handle is widened by 10 design units on every side, so nearby clicks still hit
            // it.
            Int32 extraWidth = 10;
            int i = 0;
            // The first matching handle wins, in the order TOP_RIGHT, BOTTOM_LEFT, BOTTOM_RIGHT,
            // TOP_LEFT, then the middles. Corners therefore take priority where squares overlap.
            foreach (RectangleF handle in handles)
            {
                if (p.X + extraWidth >= handle.X && p.X - extraWidth <= handle.X + handle.Width && p.Y + extraWidth >= handle.Y && p.Y - extraWidth <= handle.Y + handle.Height)
                {
                    switch (i)
                    {
                        case 0:
                            return HANDLE_TYPE.TOP_RIGHT;

                        case 1:
                            return HANDLE_TYPE.BOTTOM_LEFT;

                        case 2:
                            return HANDLE_TYPE.BOTTOM_RIGHT;

                        case 3:
                            return HANDLE_TYPE.TOP_LEFT;

                        case 4:
                            return HANDLE_TYPE.TOP_MIDDLE;

                        case 5:
                            return HANDLE_TYPE.RIGHT_MIDDLE;

                        case 6:
                            return HANDLE_TYPE.BOTTOM_MIDDLE;

                        case 7:
                            return HANDLE_TYPE.LEFT_MIDDLE;
                    }
                }

                // The counter moves on before the image test, so images stop after index 3 has
                // been checked and only corner handles can be returned.
                i++;

                // Images only use the corner handles
                if ((this is ImageDesignElement && (i == 4)))
                {
                    break;
                }
            }

            // NONE is returned when no handle, widened by its margin, contains the pointer.
            return HANDLE_TYPE.NONE;
        }
        // Select design elements

        public virtual DesignElement SelectDesignElement(Int32 tmpX, Int32 tmpY, DEPTH_LEVEL dLevel)
        {
            // Hit tolerance is 3 screen units, expressed in design units. At zoom 0.5 that is 6.
            float tol = 3 / (this.mParent.mParent.mParent.mParent.mParent.mZoomRatio);
            Matrix m = new Matrix();
            m.Reset();
            // The pointer is unrotated about a centre built from DEPTH_LEVEL.SIDE offsets.
            m.Translate(mLayoutRectangle.X + mParent.getAbsXOffset(DEPTH_LEVEL.SIDE) + mLayoutRectangle.Width / 2, mLayoutRectangle.Y + mParent.getAbsYOffset(DEPTH_LEVEL.SIDE) + mLayoutRectangle.Height / 2);
            m.Rotate(-(Int32)mAngle);
            m.Translate(-(mLayoutRectangle.X + mParent.getAbsXOffset(DEPTH_LEVEL.SIDE) + mLayoutRectangle.Width / 2), -(mLayoutRectangle.Y + mParent.getAbsYOffset(DEPTH_LEVEL.SIDE) + mLayoutRectangle.Height / 2));

            Point p = new Point();
            p.X = (Int32)(m.Elements[0] * tmpX + m.Elements[2] * tmpY + (Int32)m.Elements[4]);
            p.Y = (Int32)(m.Elements[1] * tmpX + m.Elements[3] * tmpY + (Int32)m.Elements[5]);

            // The containment test uses the parent offsets for the caller's dLevel, widened by tol
            // on every side. The edges are inclusive.
            if ((p.X >= mLayoutRectangle.X + mParent.getAbsXOffset(dLevel) - tol) &&
                (p.X <= mLayoutRectangle.X + mParent.getAbsXOffset(dLevel) + mLayoutRectangle.Width + tol) &&
                (p.Y >= mLayoutRectangle.Y + mParent.getAbsYOffset(dLevel) - tol) &&
                (p.Y <= mLayoutRectangle.Y + mParent.getAbsYOffset(dLevel) + mLayoutRectangle.Height + tol))
            {

                // Returns the element itself on a hit and null otherwise. Subclasses may override
                // this virtual method.
                return this;
            }

            return null;
        }
        // Flag value for selecting design elements

        internal void setSelected(Boolean tmpSelected)
        {
            // Stores the flag only. Nothing in the shown code redraws or acts on it.
            mSelected = tmpSelected;
        }
        // Set back the value to default value

        internal Point getInverseRotatedPoint(Point p)
        {
            // Negating and then restoring mAngle reuses getRotatedPointForAxis for the reverse
            // rotation about the same relative centre. The angle is back to its old value when
            // this returns.
            mAngle = -mAngle;
            Point e = getRotatedPointForAxis(p);
            mAngle = -mAngle;
            return e;
        }
        // Get the rotated point based on rectangle

        internal Point getRotatedPoint(Point p, Rectangle r)
        {
            // Rotates p by +mAngle about r's centre with no parent offset added, so p and r must
            // be in the same frame. resizeToPoint calls this with the old and new rectangles to
            // keep the opposite handle pinned.
            Matrix m = new Matrix();

            m.Reset();
            m.Translate(r.X + r.Width / 2, r.Y + r.Height / 2);
            m.Rotate((Int32)mAngle);
            m.Translate(-(r.X + r.Width / 2), -(r.Y + r.Height / 2));

            Point rp = new Point();
            rp.X = (Int32)(m.Elements[0] * p.X + m.Elements[2] * p.Y + (Int32)m.Elements[4]);
            rp.Y = (Int32)(m.Elements[1] * p.X + m.Elements[3] * p.Y + (Int32)m.Elements[5]);
            return rp;
        }
        // Get the rotated point

        internal Point getRotatedPoint(Int32 tmpX, Int32 tmpY, Int32 angle)
        {
            // The angle is passed in rather than read from mAngle, and the centre is the element's
            // absolute APA centre. resizeToPoint passes -mAngle to unrotate the pointer.
            Matrix m = new Matrix();
            m.Reset();
            m.Translate(mParent.getAbsXOffset(DEPTH_LEVEL.APA) + mLayoutRectangle.X + mLayoutRectangle.Width / 2, mParent.getAbsYOffset(DEPTH_LEVEL.APA) + mLayoutRectangle.Y + mLayoutRectangle.Height / 2);
            m.Rotate(angle);
            m.Translate(-(mParent.getAbsXOffset(DEPTH_LEVEL.APA) + mLayoutRectangle.X + mLayoutRectangle.Width / 2), -(mParent.getAbsYOffset(DEPTH_LEVEL.APA) + mLayoutRectangle.Y + mLayoutRectangle.Height / 2));

            Point p = new Point();
            p.X = (Int32)(m.Elements[0] * tmpX + m.Elements[2] * tmpY + (Int32)m.Elements[4]);
            p.Y = (Int32)(m.Elements[1] * tmpX + m.Elements[3] * tmpY + (Int32)m.Elements[5]);
            return p;
        }
        // Get the rotated point for the axis

        internal Point getRotatedPointForAxis(Point p)
        {
            // Rotates about the element's parent-relative centre, so p must also be
            // parent-relative. getAxisBox relies on this.
            Matrix m = new Matrix();
            m.Reset();
            m.Translate(this.getRelXOffset() + mLayoutRectangle.Width / 2, this.getRelYOffset() + mLayoutRectangle.Height / 2);
            m.Rotate((Int32)mAngle);
            m.Translate(-(this.getRelXOffset() + mLayoutRectangle.Width / 2), -(this.getRelYOffset() + mLayoutRectangle.Height / 2));

            Point rp = new Point();
            rp.X = (Int32)(m.Elements[0] * p.X + m.Elements[2] * p.Y + (Int32)m.Elements[4]);
            rp.Y = (Int32)(m.Elements[1] * p.X + m.Elements[3] * p.Y + (Int32)m.Elements[5]);
            return rp;
        }
        // Get Axis Box

        internal Rectangle getAxisBox()
        {
            // Rotates the four corners about the centre and takes their extremes, giving the
            // axis-aligned box around the rotated element in parent-relative coordinates. At angle
            // 0 it equals mLayoutRectangle.
            Int32 x1 = mLayoutRectangle.X;
            Int32 y1 = mLayoutRectangle.Y;
            Int32 x2 = mLayoutRectangle.X + mLayoutRectangle.Width;
            Int32 y2 = mLayoutRectangle.Y + mLayoutRectangle.Height;
            Int32 x3 = mLayoutRectangle.X + mLayoutRectangle.Width; ;
            Int32 y3 = mLayoutRectangle.Y;
            Int32 x4 = mLayoutRectangle.X;
            Int32 y4 = mLayoutRectangle.Y + mLayoutRectangle.Height;

            // Corners are listed as top-left, bottom-right, top-right and bottom-left. Only their
            // extremes matter, so the order does not.
            Point p1 = getRotatedPointForAxis(new Point(x1, y1));
            Point p2 = getRotatedPointForAxis(new Point(x2, y2));
            Point p3 = getRotatedPointForAxis(new Point(x3, y3));
            Point p4 = getRotatedPointForAxis(new Point(x4, y4));
            Point[] points = new Point[4];
            points[0] = new Point(p1.X, p1.Y);
            points[1] = new Point(p2.X, p2.Y);
            points[2] = new Point(p3.X, p3.Y);
            points[3] = new Point(p4.X, p4.Y);
            Rectangle retRect = new Rectangle();
            // maxX and maxY hold the smallest coordinates and minX and minY the largest, so Width
            // and Height come out non-negative.
            Int32 maxX = Math.Min(points[0].X, Math.Min(points[1].X, Math.Min(points[2].X, points[3].X)));
            Int32 maxY = Math.Min(points[0].Y, Math.Min(points[1].Y, Math.Min(points[2].Y, points[3].Y)));
            Int32 minX = Math.Max(points[0].X, Math.Max(points[1].X, Math.Max(points[2].X, points[3].X)));
            Int32 minY = Math.Max(points[0].Y, Math.Max(points[1].Y, Math.Max(points[2].Y, points[3].Y)));

            // Every caller of getBoundingBox* recomputes this box, so it always reflects the
            // current angle and size.
            retRect.X = maxX;
            retRect.Y = maxY;
            retRect.Width = minX - maxX;
            retRect.Height = minY - maxY;
            return retRect;
        }
        // Align Object bottom

        internal void alignObjectBottom(DesignElement element)
        {
            // With no reference element the rotated box's bottom is put on the parent's bottom
            // edge. With one, the two bounding boxes' bottoms are matched.
            Rectangle axisBox = this.getAxisBox();
            // Same derivation as heightLimit in setRelYOffset, without the image and text
            // allowance.
            Int32 offsetLimit = (this.mParent.getHeight() - (mLayoutRectangle.Height - ((mLayoutRectangle.Y + mLayoutRectangle.Height) - (axisBox.Y + axisBox.Height))));

            // Passing the value through setRelYOffset means clamping, and guideline snapping if it
            // is enabled, still apply.
            if (element == null)
            {
                isObjectMiddleAligned = false;
                this.setRelYOffset(offsetLimit, false, false);
            }
            else
            {
                // New box top = reference top + reference height - own height, so both bottoms
                // line up.
                this.setBoundingBoxYOffset(element.getBoundingBoxYOffset() + element.getBoundingBoxHeight() - this.getBoundingBoxHeight());
            }
        }

        // Align Object Middle
        internal void alignObjectMiddle(DesignElement element)
        {
            // Without a reference element the unrotated rectangle is centred vertically in the
            // parent, using integer halves. With one, the centres are matched using the unrotated
            // Y and height.
            if (element == null)
            {
                isObjectMiddleAligned = true;
                // Example: parent height 300 and element height 101 give Y = 150 - 50 = 100.
                this.setRelYOffset(mParent.getHeight() / 2 - this.getHeight() / 2, false, false);
            }
            else
            {
                // This path leaves isObjectMiddleAligned unchanged.
                this.setRelYOffset(element.getRelYOffset() + element.getHeight() / 2 - this.getHeight() / 2, false, false);
            }
        }

        // Align Object Top
        internal void alignObjectTop(DesignElement element)
        {
            // offsetLimit is the Y that puts the rotated box's top at 0, as in setRelYOffset.
            Rectangle axisBox = this.getAxisBox();
            Int32 offsetLimit = (mLayoutRectangle.Y - axisBox.Y);
            if (element == null)
            {
                isObjectMiddleAligned = false;
                this.setRelYOffset(offsetLimit, false, false);
            }
            else
            {
                this.setBoundingBoxYOffset(element.getBoundingBoxYOffset());
            }
        }

        // Align object left
        internal void alignObjectLeft(DesignElement element)
        {
            // offsetLimit is the X that puts the rotated box's left edge at 0. With a reference
            // element the bounding boxes' left edges are matched instead.
            Rectangle axisBox = this.getAxisBox();
            Int32 offsetLimit = (mLayoutRectangle.X - axisBox.X);
            if (element == null)
            {
                isObjectMiddleAligned = false;
                this.setRelXOffset(offsetLimit, false, false);
            }
            else
            {
                this.setBoundingBoxXOffset(element.getBoundingBoxXOffset());
            }
        }

        // Align object center
        internal void alignObjectCenter(DesignElement element)
        {
            // Centring on the reference element happens only while Shift is held. Without Shift
            // the element is centred in the parent even when a reference element is given.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && element != null)
            {
                isObjectMiddleAligned = false;
                this.setRelXOffset(element.getRelXOffset() + (element.getWidth() / 2) - (mLayoutRectangle.Width / 2), false, false);
            }
            else
            {
                // Uses the unrotated width, unlike the left and right aligners, which use the
                // rotated box. The isObjectMiddleAligned flag is not touched on this path.
                Int32 offsetLimit = (this.mParent.getWidth() / 2 - mLayoutRectangle.Width / 2);
                this.setRelXOffset(offsetLimit, false, false);
            }
        }

        // Align object right
        internal void alignObjectRight(DesignElement element)
        {
            // Same right-edge derivation as widthLimit in setRelXOffset. With a reference element
            // the right edges of the two bounding boxes are matched.
            Rectangle axisBox = this.getAxisBox();
            Int32 offsetLimit = (this.mParent.getWidth() - (this.mLayoutRectangle.Width - ((mLayoutRectangle.X + mLayoutRectangle.Width) - (axisBox.X + axisBox.Width))));
            if (element == null)
            {
                isObjectMiddleAligned = false;
                this.setRelXOffset(offsetLimit, false, false);
            }
            else
            {
                this.setBoundingBoxXOffset(element.getBoundingBoxXOffset() + element.getBoundingBoxWidth() - this.getBoundingBoxWidth());
            }
        }

        // Align Object middle center
        internal void alignObjectMiddleCenter(DesignElement element)
        {
            // A 6 mm shift converted to dots by UnitConverterAPI.
            Int32 x = (Int32)UnitConverterAPI.mmToDots(6);
            // On "Front" the centred position moves left by 6 mm, and on "Back" it moves right.
            // Other cover names leave the element where it is.
            if (mParent.mParent.mParent.getName() == "Front")
            {
                Int32 offsetLimit = (this.mParent.getWidth() / 2 - mLayoutRectangle.Width / 2 - x);
                if (element == null)
                {
                    this.setRelXOffset(offsetLimit, false, false);
                }
                else
                {
                    isObjectMiddleAligned = true;
                    this.setRelXOffset(element.getRelXOffset() + (element.getWidth() / 2) - (mLayoutRectangle.Width / 2) - x, false, false);
                }
            }
            else if (mParent.mParent.mParent.getName() == "Back")
            {
                // The Back path never sets isObjectMiddleAligned.
                Int32 offsetLimit = (this.mParent.getWidth() / 2 - mLayoutRectangle.Width / 2 + x);
                if (element == null)
                {
                    this.setRelXOffset(offsetLimit, false, false);
                }
                else
                {
                    this.setRelXOffset(element.getRelXOffset() + (element.getWidth() / 2) - (mLayoutRectangle.Width / 2) + x, false, false);
                }
            }
        }

        // Get Bounding Box Width
        internal Int32 getBoundingBoxWidth()
        {
            // These getters work on the rotated, axis-aligned box, so after a 90-degree turn the
            // width reported here is roughly the unrotated height.
            Rectangle bBox = this.getAxisBox();
            return bBox.Width;
        }
        // Get Bounding Box Height
        internal Int32 getBoundingBoxHeight()
        {
            Rectangle bBox = this.getAxisBox();
            return bBox.Height;
        }
        // Get Bounding Box X offset
        internal Int32 getBoundingBoxXOffset()
        {
            Rectangle bBox = this.getAxisBox();
            return bBox.X;
        }
        // Set Bounding Box X Offset

        internal void setBoundingBoxXOffset(Int32 tmpX)
        {
            // Converts a desired left edge of the rotated box into a layout X by adding the gap
            // between X and the box's left edge. At angle 0 the gap is zero. The value still
            // passes through setRelXOffset's clamping and snapping.
            Rectangle axisRect = this.getAxisBox();
            this.setRelXOffset((tmpX + (mLayoutRectangle.X - axisRect.X)), false, false);
        }
        // Get Bounding Box Y offset
        internal Int32 getBoundingBoxYOffset()
        {
            Rectangle bBox = this.getAxisBox();
            return bBox.Y;
        }
        // Set Bounding Box Y Offset

        internal void setBoundingBoxYOffset(Int32 tmpY)
        {
            // Vertical counterpart of setBoundingBoxXOffset, going through setRelYOffset.
            Rectangle axisRect = this.getAxisBox();
            this.setRelYOffset((tmpY + (mLayoutRectangle.Y - axisRect.Y)), false, false);
        }
        // Snap the value to the grid

        protected void SnapToGrid(ref Int32 X, ref Int32 Y)
        {
            // Does nothing unless ApplicationProfile.mSnapping is on.
            if (!ApplicationProfile.mSnapping) return;
            // Integer division truncates toward zero. With grid size 10, X=37 becomes 30 and X=-37
            // becomes -30.
            X = ApplicationProfile.getGridSize() * (X / ApplicationProfile.getGridSize());
            Y = ApplicationProfile.getGridSize() * (Y / ApplicationProfile.getGridSize());
        }
    }
}
