/*
 * Models one rectangular printable region inside a Layer: its size, its offset from
 * mParent.mParent's origin, and the design elements drawn inside it. The region can read and write
 * itself in a tab-indented, brace-delimited text format, draw itself for the editor and preview,
 * and render its elements into a bitmap for printing. Positions are layered: getAbsXOffset and
 * getAbsYOffset add mParent.mParent's offset for the requested DEPTH_LEVEL and return 0 at
 * PRINTAREA depth, so elements drawn at that depth land at the area's own origin. Vertical moves
 * go through setRelYOffset, which snaps to guide lines when snapping is on and clamps to
 * mParent.mParent's height. Resizing is a two-step protocol: setInitialScaleData records the
 * dragged handle, usually found by getSelectedHandle, and each later resizeToPoint call moves the
 * matching edge. Many values come from ancestors reached through chains of mParent, up to four
 * levels up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Timers;
using BraleZa;

namespace Formatic.UserInterface
{
    /// <summary>
    /// A print area owns its list of design elements; mParent is the Layer holding it, and most
    /// geometry, guide lines, zoom and template data are reached through mParent's own parents.
    /// </summary>
    public class PrintArea 
    {
        /// <summary>
        /// Size in the same unscaled units as the offsets; height can change after construction
        /// through addDesignElement, resizeToPoint and setHeight, while width is fixed once set.
        /// </summary>
        int height;
        int width;

        /// <summary>
        /// Offsets from mParent.mParent's origin; setRelYOffset clamps yOffset into the parent's
        /// height, but setDisplayOffset and the constructors store either value unchecked.
        /// </summary>
        public int xOffset;
        public int yOffset;

        /// <summary>
        /// Drives the thicker outline and the handle squares in draw, and whether drawBackground
        /// paints anything when variableFoilFlag is set.
        /// </summary>
        bool mSelected;

        /// <summary>
        /// Both constructors create this list, so it is normally never null; list order is drawing
        /// order and also hit-test order in SelectDesignElement.
        /// </summary>
        internal List<DesignElement> designElements;

        /// <summary>
        /// While textInCreation is true, draw outlines tmpTextBoxDraw in blue; the rectangle is
        /// given in the same unscaled coordinates as the area outline.
        /// </summary>
        internal bool textInCreation;
        internal Rectangle tmpTextBoxDraw;

        #region functions

        /// <summary>
        /// Treats a null list and an empty list alike, so callers need no separate null check.
        /// </summary>
        public bool isEmpty() 
        {
            if (designElements == null || designElements.Count == 0)
            {
                return true;
            }
            return false;
        }

        public bool isSelected()
        {
            return mSelected;
        }

        public void setSelected(bool tmpSelected)
        {
            mSelected = tmpSelected;
        }

        /// <summary>
        /// Set together by setInitialScaleData and read by resizeToPoint; mInitialScalePoint is
        /// also overwritten on each successful resize step.
        /// </summary>
        HANDLE_TYPE mSelectedHandleForScaling;
        System.Drawing.Point mInitialScalePoint;

        internal Layer mParent;

        /// <summary>
        /// To read the file and then create print area.
        /// </summary>
        /// <param name="reader"></param>
        internal PrintArea(Layer tmpParent, StreamReader reader)
        {
            // Expects, after stripping leading tabs: a line "Object:PrintArea", a line "{", a line
            // "height,width,xOffset,yOffset", a line with the element count, that many element
            // blocks each starting with its header line, and one closing line. Each line this
            // constructor reads itself adds one to mLineNumber on the ancestor four levels up.
            mParent = tmpParent;
            // ReadLine returns null at the end of the stream, so a truncated file fails here or at
            // a later read with a NullReferenceException instead of the header message.
            string line = reader.ReadLine().TrimStart('\t');

            Exception exce;
            if (line != "Object:PrintArea")
            {
                exce = new Exception("Missing PrintArea Definition Header");
                throw exce;
            }
            mParent.mParent.mParent.mParent.mLineNumber++;
            line = reader.ReadLine().TrimStart('\t');
            if (line != "{")
            {
                exce = new Exception("Missing expected opening brace" + "[" + "" + this.GetType() + "]");
                throw exce;
            }
            mParent.mParent.mParent.mParent.mLineNumber++;
            line = reader.ReadLine().TrimStart('\t');
            // The field order is height first, then width. For example "120,300,10,40" gives
            // height 120, width 300, xOffset 10 and yOffset 40; fewer than four fields throws
            // IndexOutOfRangeException, and non-numeric text throws FormatException.
            string[] offsets = line.Split(',');
            mParent.mParent.mParent.mParent.mLineNumber++;

            height = Int32.Parse((offsets[0]));
            width = Int32.Parse(offsets[1]);
            xOffset = Int32.Parse(offsets[2]);
            yOffset = Int32.Parse(offsets[3]);

            designElements = new List<DesignElement>();

            // Only trailing tabs are trimmed here, but Int32.Parse with its default style also
            // accepts leading and trailing white space, so an indented count still parses.
            int elementCnt = Int32.Parse(reader.ReadLine().TrimEnd('\t'));
            mParent.mParent.mParent.mParent.mLineNumber++;
            // Reads exactly elementCnt element headers; each element constructor gets the same
            // reader and consumes its own block. Elements that report themselves empty are read
            // and then dropped, so saving after a load writes a smaller count.
            for (int i = 0; i < elementCnt; i++)
            {
                line = reader.ReadLine().TrimStart('\t');
                mParent.mParent.mParent.mParent.mLineNumber++;
                if (line == "Object:TextDesignElement")
                {
                    TextDesignElement element = new TextDesignElement(this, reader);
                    if (!element.isEmptyTextDesign)
                        designElements.Add(element);
                }
                else if (line == "Object:ImageDesignElement")
                {
                    ImageDesignElement element = new ImageDesignElement(this, reader);
                    if (!element.isEmptyImageDesign)
                        designElements.Add(element);
                }
                else
                {
                    // Any header other than the two known element kinds stops the load with an
                    // exception, leaving the reader partway through the block.
                    exce = new Exception("Missing Design Element Definition Header " + "[" + "" + this.GetType() + "]");
                    throw exce;
                }
            }
            // Consumes the closing line without checking its content.
            line = reader.ReadLine();
            mParent.mParent.mParent.mParent.mLineNumber++;
        }

        /// <summary>
        /// To get the csv to save in file.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public string getCSV(StreamWriter file)
        {
            // Writes the same layout the reading constructor expects, indented four tabs for the
            // braces and five for the fields. With a writer, text is flushed in pieces and the
            // method returns an empty string; with null, the whole block is built and returned.
            string csv = "\t\t\t\tObject:PrintArea\r\n";
            csv += "\t\t\t\t{\r\n";
            // Same order as the parse: height, width, xOffset, yOffset.
            csv += "\t\t\t\t\t" + height + "," + width + "," + xOffset + "," + yOffset + "\r\n";
            csv += "\t\t\t\t\t" + designElements.Count + "\r\n";
            if (file != null)
            {
                file.Write(csv);
                file.Flush();
                // Clearing csv after the write keeps the header from being written a second time
                // with the closing brace.
                csv = string.Empty;
            }
            foreach (DesignElement element in designElements)
            {
                // The writer, or null, is passed on unchanged, and whatever string each element
                // returns is appended and later written ahead of the closing brace.
                csv += element.getCSV(file);
            }
            csv += "\t\t\t\t}\r\n";
            if (file != null)
            {
                file.Write(csv);
                file.Flush();
                csv = string.Empty;
            }
            return csv;

        }
        #endregion

        #region Coordinate Changing Methods

        /// <summary>
        /// Stores both offsets as given, with none of the snapping or clamping setRelYOffset
        /// applies.
        /// </summary>
        public void setDisplayOffset(int tmpXOffset, int tmpYOffset)
        {
            xOffset = tmpXOffset;
            yOffset = tmpYOffset;
        }

        /// <summary>
        /// To get the relative Y position of PrintArea.
        /// </summary>
        /// <returns></returns>
        public int getRelYOffset()
        {
            // The raw yOffset relative to mParent.mParent, which is the value setRelYOffset
            // stores; the overload taking a DEPTH_LEVEL returns something else.
            return yOffset;
        }

        /// <summary>
        /// Converts tmpY to an absolute Y at APA depth and checks guides in list order; the first
        /// guide within 50 units of the area's top edge, or failing that of its bottom edge, wins.
        /// Example: parent at absolute Y 100, tmpY 20, height 60, guide at 200: top 120 is out of
        /// range, bottom 180 is within 150..250, so tmpY becomes 200 - 100 - 60 = 40, putting the
        /// bottom edge on the guide.
        /// </summary>
        private int snapYToGuidelines(int tmpY)
        {
            if (!ApplicationProfile.mSnapping)
                return tmpY;
            
            int tmpAbsY = mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA) + tmpY;
            int tmpAbsY_bottom = mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA) + tmpY + height;
            foreach(GuideLine tmpGuide in mParent.mParent.mParent.mGuides)
            {
                Point tmpPoint = tmpGuide.getPos();
                if (tmpAbsY >= tmpPoint.Y - 50 && tmpAbsY <= tmpPoint.Y + 50)
                {
                    tmpY = tmpPoint.Y - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA);
                    break;
                }
                else if (tmpAbsY_bottom >= tmpPoint.Y - 50 && tmpAbsY_bottom <= tmpPoint.Y + 50)
                {
                    tmpY = tmpPoint.Y - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA) - height;
                    break;
                }
            }
            return tmpY;
        }

        /// <summary>
        /// To set the relative Y position of PrintArea.
        /// </summary>
        /// <param name="tempY"></param>
        public void setRelYOffset(int tempY)
        {
            // Snaps first, then clamps into [0, parentHeight - height]. Example with parent height
            // 500 and height 100: 450 becomes 400 and -20 becomes 0. If height exceeds the
            // parent's height the upper bound is negative, and a tempY above it is set to that
            // negative bound.
            tempY = snapYToGuidelines(tempY);
            if (tempY <= mParent.mParent.getHeight() - height && tempY >= 0)
            {
                yOffset = tempY;
            }
            else if (tempY > mParent.mParent.getHeight() - height)
            {
                yOffset = mParent.mParent.getHeight() - height;
            }
            else if (tempY < 0)
            {
                yOffset = 0;
            }
        }

        /// <summary>
        /// Unlike the file format, the parameters give width before height; nothing is validated.
        /// </summary>
        internal PrintArea(Layer tmpParent, int tmpWidth, int tmpHeight, int tmpXOffset, int tmpYOffset)
        {
            mParent = tmpParent;
            designElements = new List<DesignElement>();
            height = tmpHeight;
            width = tmpWidth;
            xOffset = tmpXOffset;
            yOffset = tmpYOffset;
        }

        /// <summary>
        /// Returns mParent.mParent's absolute X at APA depth whatever dLevel is passed; this area's
        /// xOffset is not added.
        /// </summary>
        public int getRelXOffset(DEPTH_LEVEL dLevel)
        {
            return mParent.mParent.getAbsXOffset(DEPTH_LEVEL.APA);
        }

        /// <summary>
        /// Same as the X overload: mParent.mParent's absolute Y at APA depth, independent of
        /// dLevel.
        /// </summary>
        public int getRelYOffset(DEPTH_LEVEL dLevel)
        {
            return mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA);
        }


        /// <summary>
        /// At PRINTAREA depth the area is its own origin, which getPrintAreaImageForPrinting relies
        /// on; otherwise xOffset is added to the parent's offset for the same level. Example:
        /// xOffset 30 and parent at 200 give 230.
        /// </summary>
        public int getAbsXOffset(DEPTH_LEVEL dLevel)
        {
            if (dLevel == DEPTH_LEVEL.PRINTAREA)
                return 0;
            else
                return xOffset + mParent.mParent.getAbsXOffset(dLevel);
        }

        /// <summary>
        /// Mirrors getAbsXOffset. Example: at SIDE depth with yOffset 40 and parent at 100, the
        /// result is 140.
        /// </summary>
        public int getAbsYOffset(DEPTH_LEVEL dLevel)
        {
            if (dLevel == DEPTH_LEVEL.PRINTAREA)
                return 0;
            else
                return yOffset + mParent.mParent.getAbsYOffset(dLevel);
        }
        #endregion

        #region Deleting and Adding functions

        /// <summary>
        /// Appends the element as it is, without the bounds test, repositioning and resizing that
        /// addDesignElement performs.
        /// </summary>
        internal void addDesignElementToUndoDelete(DesignElement element)
        {
            designElements.Add(element);
        }

        /// <summary>
        /// rect is in SIDE-depth coordinates. The X test accepts any rect.X from the area's left
        /// minus the element's current width up to its right edge. Example: parent at SIDE X 0,
        /// xOffset 50, width 200 and element width 40 accept X from 10 to 250.
        /// </summary>
        internal bool addDesignElement(DesignElement element, Rectangle rect, bool increasePrintAreaSize)
        {
            bool limitExceed = false;

            if (rect.X >= mParent.mParent.getAbsXOffset(DEPTH_LEVEL.SIDE) + xOffset - element.getWidth() &&
                rect.X <= mParent.mParent.getAbsXOffset(DEPTH_LEVEL.SIDE) + xOffset + width)
            {
                if (rect.X + element.getWidth() > mParent.mParent.getAbsXOffset(DEPTH_LEVEL.SIDE) + xOffset + width)
                {
                    limitExceed = true;
                }

                // Growth happens before the Y test, so a rect below the old bottom can still be
                // accepted. Example: area top at 100, height 50, rect Y 130 and height 40: the
                // bottom 150 is above 170, so height grows by 20 to 70.
                if (increasePrintAreaSize)
                {
                    if (yOffset + mParent.mParent.getAbsYOffset(DEPTH_LEVEL.SIDE) + height < rect.Y + rect.Height)
                    {
                        height += rect.Y + rect.Height - (yOffset + mParent.mParent.getAbsYOffset(DEPTH_LEVEL.SIDE) + height);
                    }
                }

                //check for Y addition
                if (rect.Y >= yOffset + mParent.mParent.getAbsYOffset(DEPTH_LEVEL.SIDE) - element.getHeight() &&
                    rect.Y <= yOffset + mParent.mParent.getAbsYOffset(DEPTH_LEVEL.SIDE) + height)
                {
                    if (rect.Y + element.getHeight() > yOffset                                  + height)
                    {
                        limitExceed = true;
                    }
                    // Reached only when rect.Y lies between the area's top minus the element's
                    // height and its bottom. The element's offsets become relative to this area's
                    // top-left, and its size is replaced by rect's size; the range tests above
                    // used its size before that change.
                    element.setRelXOffset(rect.X - xOffset - mParent.mParent.getAbsXOffset(DEPTH_LEVEL.SIDE), false, false);
                    element.setRelYOffset(rect.Y - yOffset - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.SIDE), false, false);
                    element.setWidth(rect.Width);
                    element.setHeight(rect.Height);
                    designElements.Add(element);
                    // A false return means the element was not added or moved, although with
                    // increasePrintAreaSize the height may already have grown.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Placement without growing the area's height.
        /// </summary>
        internal bool addDesignElement(DesignElement element, Rectangle rect)
        {
            return addDesignElement(element, rect, false);
        }
        #endregion

        #region Drawing Methods
        /// <summary>
        /// Draws five 6-pixel squares at the top-right, bottom-left, bottom-right, top-left and
        /// bottom-middle corners. Coordinates are multiplied by the zoom ratio because draw calls
        /// this after scaling g by its inverse, so the squares stay 6 device pixels at any zoom.
        /// Squares on the left or top sides are shifted out by their size so they sit outside the
        /// outline; positions always use APA-depth parent offsets.
        /// </summary>
        protected void drawSelectionRectangle(Graphics g)
        {
            int tmpLineLength = 6;

            float scaleRatio = mParent.mParent.mParent.mParent.mZoomRatio;

            int tmpXOffset = mParent.mParent.getAbsXOffset(DEPTH_LEVEL.APA);

            int tmpYOffset = mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA);
            
            

            g.FillRectangle(Brushes.Blue, ((xOffset + tmpXOffset + width) * scaleRatio), ((yOffset + tmpYOffset) * scaleRatio) - tmpLineLength, tmpLineLength, tmpLineLength);
            g.FillRectangle(Brushes.Blue, ((xOffset + tmpXOffset) * scaleRatio) - tmpLineLength, ((yOffset + tmpYOffset + height) * scaleRatio), tmpLineLength, tmpLineLength);
            g.FillRectangle(Brushes.Blue, (xOffset + tmpXOffset + width) * scaleRatio, (yOffset + tmpYOffset + height) * scaleRatio, tmpLineLength, tmpLineLength);
            g.FillRectangle(Brushes.Blue, ((xOffset + tmpXOffset) * scaleRatio) - tmpLineLength, ((yOffset + tmpYOffset) * scaleRatio) - tmpLineLength, tmpLineLength, tmpLineLength);
            g.FillRectangle(Brushes.Blue, ((xOffset + tmpXOffset + width / 2) * scaleRatio), (yOffset + tmpYOffset + height) * scaleRatio, tmpLineLength, tmpLineLength);
            
        }

        /// <summary>
        /// Paints nothing unless the target is Preview or Editor, and nothing at all for an
        /// unselected area when variableFoilFlag is set. The fill is white by default and dark when
        /// the layer colour is light; dotted lines are then drawn at each print-head height step.
        /// </summary>
        internal void drawBackground(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt)
        {
            if (!mSelected&&ApplicationProfile.variableFoilFlag)
                return;
            if (trgt == PRINTING_TARGET.Preview || trgt == PRINTING_TARGET.Editor)
            {
                SolidBrush tmpSolidBrushWhite = new SolidBrush(Color.White);
                int tmpXOffset = mParent.mParent.getAbsXOffset(dLevel) + xOffset;
                int tmpYOffset = mParent.mParent.getAbsYOffset(dLevel) + yOffset;
                
                // Integer mean of the layer colour's channels; for example (255,255,0) gives 510 /
                // 3 = 170, above 128, so the dark fill is chosen, while (100,100,100) keeps white.
                if ((mParent.getColour().R + mParent.getColour().G + mParent.getColour().B) / 3 > 128)
                {
                    if(ApplicationProfile.isTexture&&ApplicationProfile.variableFoilFlag)
                    tmpSolidBrushWhite.Color = Color.FromArgb(50, 0, 0, 0);
                    else
                    {
                        tmpSolidBrushWhite.Color = Color.FromArgb(0, 0, 0);
                        // Sets a global flag as a side effect; after this, later calls with
                        // variableFoilFlag set take the translucent black branch.
                        ApplicationProfile.isTexture = true;

                    }
                }
                // Drawn in g's incoming unscaled coordinates, unlike the outline in draw, which
                // counter-scales by the zoom ratio.
                g.FillRectangle(tmpSolidBrushWhite, (mParent.mParent.getAbsXOffset(dLevel) + xOffset), mParent.mParent.getAbsYOffset(dLevel) + yOffset, width, height);
                try
                {
                        // Flips the brush to contrast with the fill: translucent or solid black
                        // fills get white lines, and the white fill gets black lines.
                        if(ApplicationProfile.variableFoilFlag)
                            tmpSolidBrushWhite.Color = tmpSolidBrushWhite.Color == Color.FromArgb(50, 0, 0, 0) ? Color.White : Color.FromArgb(0, 0, 0);
                        else
                            tmpSolidBrushWhite.Color = tmpSolidBrushWhite.Color == Color.FromArgb(0, 0, 0) ? Color.White : Color.FromArgb(0, 0, 0);
                    // An area no taller than one print head gets no section lines.
                    if (height <= ApplicationProfile.mPrintHeadHeight)
                        return;
                    // Rounds up; for example height 250 with print-head height 100 gives 3
                    // sections, with lines drawn 0, 100 and 200 units below the top, the first on
                    // the top edge itself.
                    int tempSectionCount = (int)Math.Ceiling(height / (double)ApplicationProfile.mPrintHeadHeight);
                    int tempSectionRemainder = height % ApplicationProfile.mPrintAreaHeight;
                    int tempSectionHeight = ApplicationProfile.mPrintHeadHeight;

                    for (int i = 0; i < tempSectionCount; i++)
                    {
                        Pen printHeadPen = new Pen(tmpSolidBrushWhite);
                        printHeadPen.DashStyle = DashStyle.Dot;
                        g.DrawLine(printHeadPen,
                            new Point(tmpXOffset, tmpYOffset + ApplicationProfile.mPrintHeadHeight * i),
                            new Point(tmpXOffset + width, tmpYOffset + ApplicationProfile.mPrintHeadHeight * i));
                    }
                }
                catch { }

            }
            

        }
        #endregion
        #region Aligning Methods
        /// <summary>
        /// Goes through setRelYOffset, so a guide within 50 units can still pull the area away from
        /// 0.
        /// </summary>
        public void alignObjectTop()
        {
            setRelYOffset(0);
        }

        /// <summary>
        /// Centres within mParent.mParent's height; for example parent 600 and height 200 ask for
        /// 300 - 100 = 200.
        /// </summary>
        public void alignObjectMiddle()
        {
            setRelYOffset(mParent.mParent.getHeight() / 2 - this.getHeight()/2);
        }

        /// <summary>
        /// Asks for parent height minus half the area's height, which setRelYOffset then clamps.
        /// For example parent 600 and height 200 ask for 500 and are clamped to 400, so the bottom
        /// edge meets the parent's bottom unless a guide snaps it.
        /// </summary>
        public void alignObjectBottom()
        {
            setRelYOffset(mParent.mParent.getHeight() - this.getHeight()/2);
        }
        #endregion

        /// <summary>
        /// To draw the print area.
        /// </summary>
        /// <param name="g"></param>
        internal void draw(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt)
        {

            // The outline, handles and text-box preview are drawn only for Preview and Editor;
            // design elements are drawn for every target.
            if (trgt == PRINTING_TARGET.Preview || trgt == PRINTING_TARGET.Editor)
            {
                // The colour comes from mParent.mParent.mSelectedLayer, not from this area's own
                // layer.
                Pen printHeadPen = new Pen(mParent.mParent.mSelectedLayer.getColour());
                // Both states share the 3-on, 5-off dash; only the width differs, 2 when selected
                // and 1 otherwise.
                if (mSelected)
                {
                    printHeadPen.DashStyle = DashStyle.Dash;
                    printHeadPen.Width = 2;
                    printHeadPen.DashPattern = new float[] { 3, 5 };
                }
                else
                {
                    printHeadPen.DashStyle = DashStyle.Dash;
                    printHeadPen.Width = 1;
                    printHeadPen.DashPattern = new float[] { 3, 5 };
                }
                // Scaling g by 1 / zoom and multiplying every coordinate by zoom leaves positions
                // unchanged, but pen widths and dash lengths are then in device pixels and do not
                // grow with zoom; the saved matrix is restored afterwards.
                Matrix tmpMatrix = g.Transform.Clone();
                float scaleRatio = mParent.mParent.mParent.mParent.mZoomRatio;
                g.ScaleTransform(1 / scaleRatio, 1 / scaleRatio);
                g.DrawRectangle(printHeadPen, (mParent.mParent.getAbsXOffset(dLevel) + xOffset) * scaleRatio,
                    (mParent.mParent.getAbsYOffset(dLevel) + yOffset) * scaleRatio,
                    width * scaleRatio, height * scaleRatio);

                if (mSelected)
                {
                    drawSelectionRectangle(g);
                }

                if (textInCreation)
                {

                    // The text-box preview is a solid 1-pixel blue rectangle, scaled the same way
                    // as the area outline.
                    printHeadPen = new Pen(Color.Blue);
                    printHeadPen.DashStyle = DashStyle.Dash;
                    Pen blackPen = new Pen(Color.Gray);
                    printHeadPen.DashStyle = DashStyle.Solid;
                    Font tmpFont = new Font("Times New Roman", 12);

                    g.DrawRectangle(printHeadPen, (tmpTextBoxDraw.X) * scaleRatio, (tmpTextBoxDraw.Y) * scaleRatio, (tmpTextBoxDraw.Width) * scaleRatio, (tmpTextBoxDraw.Height) * scaleRatio);
                }
                g.Transform = tmpMatrix.Clone();

            }

            // Each element is clipped to the area so overflow is hidden, and the previous clip is
            // restored afterwards so the next element and the caller are not affected.
            foreach (DesignElement element in designElements)
            {
                // g.Clip hands back a copy, so backup keeps the clip from before this element.
                Region backup = g.Clip;
                int xOff = getAbsXOffset(dLevel);
                int yOff = getAbsYOffset(dLevel);
                // Clip origins at or below 15 are raised to 15; for example an offset of 8 clips
                // from 15.
                if (xOff <= 15)
                    xOff = 15;
                if (yOff <= 15)
                    yOff = 15;
                g.IntersectClip(new RectangleF(
                        xOff,
                        yOff, width, height));
                element.draw(g, dLevel, trgt);
                g.Clip = backup;
            }

            // Writes the zoomed top Y of a selected area to the console on every draw.
            if (mSelected)
            {
                Console.WriteLine((mParent.mParent.getAbsYOffset(dLevel) + yOffset) * mParent.mParent.mParent.mParent.mZoomRatio);
            }
        }
        
        /// <summary>
        /// Subtracts mParent.mParent.mParent's absolute offset from the area's APA-depth position.
        /// Example: area at (120, 340) and ancestor at (20, 40) give (100, 300).
        /// </summary>
        public System.Drawing.Point getPrintAreaLocationForPrinting()
        {
            System.Drawing.Point tmpPoint = new System.Drawing.Point();
            
                tmpPoint.X = getAbsXOffset(DEPTH_LEVEL.APA) - mParent.mParent.mParent.GetAbsXOffset();
                tmpPoint.Y = getAbsYOffset(DEPTH_LEVEL.APA) - mParent.mParent.mParent.GetAbsYOffset();

            return tmpPoint;
        }

        /// <summary>
        /// The same ancestor Y offset that getPrintAreaLocationForPrinting subtracts.
        /// </summary>
        public int getCoverOffsetY()
        {
            return mParent.mParent.mParent.GetAbsYOffset();
        }

        /// <summary>
        /// To get bitmap image of the print area which is to be printed.
        /// </summary>
        /// <returns></returns>
        public Bitmap getPrintAreaImageForPrinting()
        {
            // The bitmap matches the area's size in 24-bit RGB and belongs to the caller; a zero
            // width or height makes the Bitmap constructor throw ArgumentException.
            Bitmap tempBitmap = new Bitmap(getWidth(), getHeight(), System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            Graphics results = Graphics.FromImage(tempBitmap);

            results.Clear(Color.White);

            // Elements are drawn at PRINTAREA depth, where this area's offsets are 0, so they land
            // at the bitmap's origin in list order.
            foreach (DesignElement element in designElements)
            {
                
                Region backup = results.Clip;
                // The clip rectangle equals the bitmap's own bounds.
                results.IntersectClip(new RectangleF(
                        0, 0, width,height));
                element.draw(results,
                    DEPTH_LEVEL.PRINTAREA, PRINTING_TARGET.Print);

            }

            // In dummy mode a JPEG copy goes to the temp folder under a new GUID name; it is not
            // deleted here.
            if (ApplicationProfile.mDummyMode)
            {
                tempBitmap.Save(Path.GetTempPath() + "\\" + Guid.NewGuid() + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            // Only the Graphics is disposed; the returned bitmap stays valid.
            results.Flush();
            results.Dispose();
            return tempBitmap;
        }

        #region Selection Methods
        /// <summary>
        /// Tests X against [xOffset, xOffset + width] and Y against the area's SIDE-depth span,
        /// then returns the first element, in list order, whose own test returns non-null. Earlier
        /// elements win even though later ones are drawn over them.
        /// </summary>
        internal DesignElement SelectDesignElement(int tmpX, int tmpY)
        {
            if (tmpX >= xOffset && tmpX <= xOffset + width && tmpY >= getAbsYOffset(DEPTH_LEVEL.SIDE)
                && tmpY <= getAbsYOffset(DEPTH_LEVEL.SIDE) + height)
            {
                foreach (DesignElement element in designElements)
                {
                    DesignElement selElement = element.SelectDesignElement(tmpX, tmpY, DEPTH_LEVEL.SIDE);
                    if (selElement != null)
                    {
                        return selElement;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Inclusive on all edges in mParent.mParent's frame; for example xOffset 10 with width 100
        /// hits at X 110 and misses at 111.
        /// </summary>
        internal PrintArea SelectPrintArea(int tmpX, int tmpY)
        {
            if (tmpX >= xOffset && tmpX <= width + xOffset && tmpY >= yOffset &&
                tmpY <= height + yOffset)
            {
                return this;
            }
            else
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Chooses margin fields by template type (1A, 1B or 2A), orientation and mParent.mParent's
        /// name: a vertical spine adds top and bottom margins, a horizontal spine adds right and
        /// left. Each margin goes through an (int) cast before being added; for example height 500
        /// with margins 10 and 15 gives 525. Any unmatched combination returns 0.
        /// </summary>
        public int getHeightWithMargins()
        {
            // A null template throws NullReferenceException on the mType check.
            Template template = mParent.mParent.mParent.mParent.getTemplate();
            int hieghtWithMargins = 0;
            if (template.mType == TEMPLATE_TYPE.type_1A)
            {
                // The cast relies on mType matching the concrete class; a mismatch throws
                // InvalidCastException.
                Template1A template1A = (Template1A)template;
                if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        hieghtWithMargins = getHeight() + (int)template1A.mFrontTopMargin + (int)template1A.mFrontBottomMargin;
                    }
                    else if (mParent.mParent.getName() == "Back")
                    {
                        hieghtWithMargins = getHeight() + (int)template1A.mBackTopMargin + (int)template1A.mBackBottomMargin;
                    }
                    else if (mParent.mParent.getName() == "Spine")
                    {
                        hieghtWithMargins = getHeight() + (int)template1A.mSpineTopMargin + (int)template1A.mSpineBottomMargin;
                    }
                }
                else if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_HORIZONTALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        hieghtWithMargins = getHeight() + (int)template1A.mFrontRightMargin + (int)template1A.mFrontLeftMargin;
                    }
                    else if (mParent.mParent.getName() == "Back")
                    {
                        hieghtWithMargins = getHeight() + (int)template1A.mBackRightMargin + (int)template1A.mBackLeftMargin;
                    }
                    else if (mParent.mParent.getName() == "Spine")
                    {
                        hieghtWithMargins = getHeight() + (int)template1A.mSpineRightMargin + (int)template1A.mSpineLeftMargin;
                    }
                }
            }
            else if (template.mType == TEMPLATE_TYPE.type_1B)
            {
                Template1B template1B = (Template1B)template;
                if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        hieghtWithMargins = getHeight() + (int)template1B.mFrontTopMargin + (int)template1B.mFrontBottomMargin;
                    }
                    else if (mParent.mParent.getName() == "Back")
                    {
                        hieghtWithMargins = getHeight() + (int)template1B.mBackTopMargin + (int)template1B.mBackBottomMargin;
                    }
                    else if (mParent.mParent.getName() == "Spine")
                    {
                        hieghtWithMargins = getHeight() + (int)template1B.mSpineTopMargin + (int)template1B.mSpineBottomMargin;
                    }
                }
                else  if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_HORIZONTALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        hieghtWithMargins = getHeight() + (int)template1B.mFrontRightMargin + (int)template1B.mFrontLeftMargin;
                    }
                    else if (mParent.mParent.getName() == "Back")
                    {
                        hieghtWithMargins = getHeight() + (int)template1B.mBackRightMargin + (int)template1B.mBackLeftMargin;
                    }
                    else if (mParent.mParent.getName() == "Spine")
                    {
                        hieghtWithMargins = getHeight() + (int)template1B.mSpineRightMargin + (int)template1B.mSpineLeftMargin;
                    }
                }
            }
            else if (template.mType == TEMPLATE_TYPE.type_2A)
            {
                // Type 2A handles only an area named "Front"; other names fall through to 0.
                Template2A template2A = (Template2A)template;
                if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        hieghtWithMargins = getHeight() + (int)template2A.mFrontTopMargin + (int)template2A.mFrontBottomMargin;
                    }
                }
                else  if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_HORIZONTALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        hieghtWithMargins = getHeight() + (int)template2A.mFrontRightMargin + (int)template2A.mFrontLeftMargin;
                    }
                }
            }
            return hieghtWithMargins;
        }

        /// <summary>
        /// Mirror of getHeightWithMargins: a vertical spine adds left and right margins to the
        /// width, a horizontal spine adds top and bottom; unmatched cases return 0.
        /// </summary>
        public int getWidthWithMargins()
        {
            Template template = mParent.mParent.mParent.mParent.getTemplate();
            int widthWithMargins = 0;
            if (template.mType == TEMPLATE_TYPE.type_1A)
            {
                Template1A template1A = (Template1A)template;
                if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        widthWithMargins = getWidth() + (int)template1A.mFrontLeftMargin + (int)template1A.mFrontRightMargin;
                    }
                    else if (mParent.mParent.getName() == "Back")
                    {
                        widthWithMargins = getWidth() + (int)template1A.mBackLeftMargin + (int)template1A.mBackRightMargin;
                    }
                    else if (mParent.mParent.getName() == "Spine")
                    {
                        widthWithMargins = getWidth() + (int)template1A.mSpineLeftMargin + (int)template1A.mSpineRightMargin;
                    }
                }
                else if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_HORIZONTALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        widthWithMargins = getWidth() + (int)template1A.mFrontTopMargin + (int)template1A.mFrontBottomMargin;
                    }
                    else if (mParent.mParent.getName() == "Back")
                    {
                        widthWithMargins = getWidth() + (int)template1A.mBackTopMargin + (int)template1A.mBackBottomMargin;
                    }
                    else if (mParent.mParent.getName() == "Spine")
                    {
                        widthWithMargins = getWidth() + (int)template1A.mSpineTopMargin + (int)template1A.mSpineBottomMargin;
                    }
                }
            }
            else if (template.mType == TEMPLATE_TYPE.type_1B)
            {
                Template1B template1B = (Template1B)template;
                if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        widthWithMargins = getWidth() + (int)template1B.mFrontLeftMargin + (int)template1B.mFrontRightMargin;
                    }
                    else if (mParent.mParent.getName() == "Back")
                    {
                        widthWithMargins = getWidth() + (int)template1B.mBackLeftMargin + (int)template1B.mBackRightMargin;
                    }
                    else if (mParent.mParent.getName() == "Spine")
                    {
                        widthWithMargins = getWidth() + (int)template1B.mSpineLeftMargin + (int)template1B.mSpineRightMargin;
                    }
                }
                else if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_HORIZONTALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        widthWithMargins = getWidth() + (int)template1B.mFrontTopMargin + (int)template1B.mFrontBottomMargin;
                    }
                    else if (mParent.mParent.getName() == "Back")
                    {
                        widthWithMargins = getWidth() + (int)template1B.mBackTopMargin + (int)template1B.mBackBottomMargin;
                    }
                    else if (mParent.mParent.getName() == "Spine")
                    {
                        widthWithMargins = getWidth() + (int)template1B.mSpineTopMargin + (int)template1B.mSpineBottomMargin;
                    }
                }
            }
            else if (template.mType == TEMPLATE_TYPE.type_2A)
            {
                Template2A template2A = (Template2A)template;
                if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        widthWithMargins = getWidth() + (int)template2A.mFrontLeftMargin + (int)template2A.mFrontRightMargin;
                    }
                }
                else if (mParent.mParent.mParent.mParent.getOrientation() == ORIENTATION.OR_HORIZONTALSPINE)
                {
                    if (mParent.mParent.getName() == "Front")
                    {
                        widthWithMargins = getWidth() + (int)template2A.mFrontTopMargin + (int)template2A.mFrontBottomMargin;
                    }
                }
            }
            return widthWithMargins;
        }

        public int getWidth()
        {
            return width;
        }

        public int getHeight()
        {
            return height;
        }

        
        /// <summary>
        /// tmpX and tmpY are in mParent.mParent's frame. By default an element's left edge must
        /// stay within [xOffset, xOffset + width - elementWidth], which keeps it fully inside;
        /// out-of-range values clamp to the nearer bound and are made area-relative before calling
        /// the element's setters. Both setters always run, and true is returned only when both
        /// succeed.
        /// </summary>
        internal bool setPositionOfElement(DesignElement element, int tmpX, int tmpY, bool tmpApplySnapping, bool tmpOnlyCheckLimits)
        {
            bool result = false;
            bool result2 = false;
            int tmpXStart = xOffset;
            int tmpXEnd = xOffset + width - element.getWidth();
            int tmpYStart = yOffset;
            int tmpYEnd = yOffset + height - element.getHeight();
            if ((element is ImageDesignElement || element is TextDesignElement))
            {
                // The name comes from the element's own parent chain. On "Spine" the range widens
                // by size - 5 on each side so at least 5 units stay inside; elsewhere it widens by
                // half the size. Example: xOffset 50, width 200, element width 40: the range is
                // 30..230, so tmpX 10 clamps to 30 and setRelXOffset gets -20.
                if (element.mParent.mParent.mParent.getName() == "Spine")
                {
                    tmpXStart -= element.getWidth() - 5;
                    tmpXEnd += element.getWidth() - 5;
                    tmpYStart -= element.getHeight() - 5;
                    tmpYEnd += element.getHeight() - 5;
                }
                else
                {
                    tmpXStart -= element.getWidth() / 2;
                    tmpXEnd += element.getWidth() / 2;
                    tmpYStart -= element.getHeight() / 2;
                    tmpYEnd += element.getHeight()/2;
                }

            }
            if (tmpX >= tmpXStart && tmpX <= tmpXEnd)
            {
                result = element.setRelXOffset(tmpX - xOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            else if (tmpX < tmpXStart)
            {
                result = element.setRelXOffset(tmpXStart - xOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            else if (tmpX > tmpXEnd)
            {
                result = element.setRelXOffset(tmpXEnd - xOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }

            if (tmpY >= tmpYStart && tmpY <= tmpYEnd)
            {
                result2 = element.setRelYOffset(tmpY - yOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            else if (tmpY < tmpYStart)
            {
                result2 = element.setRelYOffset(tmpYStart - yOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            else if (tmpY > tmpYEnd)
            {
                result2 = element.setRelYOffset(tmpYEnd - yOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            }
            return result & result2;
        }

        /// <summary>
        /// No clamping: it converts to area-relative offsets by subtracting xOffset and yOffset and
        /// leaves limits to the element's setters.
        /// </summary>
        internal bool setAbsPositionOfElement(DesignElement element, int tmpX, int tmpY, bool tmpApplySnapping, bool tmpOnlyCheckLimits)
        {
            bool result = false;
            bool result2 = false;

            result = element.setRelXOffset(tmpX - xOffset, tmpApplySnapping, tmpOnlyCheckLimits);
            result2 = element.setRelYOffset(tmpY - yOffset, tmpApplySnapping, tmpOnlyCheckLimits);

            return result & result2;
        }

        /// <summary>
        /// Removes the first matching entry; an element not in the list leaves it unchanged.
        /// </summary>
        internal void removeDesignElement(DesignElement element)
        {
            designElements.Remove(element);
        }

        /// <summary>
        /// The two translations cancel, so selPoint equals the input point. Five handle boxes of
        /// handleSize / zoom units are tested with a margin of selBoxSize units on each side, in
        /// the order bottom-middle, bottom-left, bottom-right, top-left, top-right, and the first
        /// match wins.
        /// </summary>
        internal HANDLE_TYPE getSelectedHandle(int tmpX, int tmpY)
        {
            Matrix rotateMatrix = new Matrix();
            rotateMatrix.Reset();
            rotateMatrix.Translate(getAbsXOffset(DEPTH_LEVEL.APA) + xOffset + getWidth() / 2,
                getAbsYOffset(DEPTH_LEVEL.APA) + yOffset + getHeight() / 2);
            rotateMatrix.Translate(-(getAbsXOffset(DEPTH_LEVEL.APA) + xOffset + getWidth() / 2),
                -(getAbsYOffset(DEPTH_LEVEL.APA) + yOffset + getHeight() / 2));

            System.Drawing.Point selPoint = new System.Drawing.Point();
            selPoint.X = (int)(rotateMatrix.Elements[0] * tmpX + rotateMatrix.Elements[2] * tmpY + (int)rotateMatrix.Elements[4]);
            selPoint.Y = (int)(rotateMatrix.Elements[1] * tmpX + rotateMatrix.Elements[3] * tmpY + (int)rotateMatrix.Elements[5]);
            float scaleRatio = mParent.mParent.mParent.mParent.mZoomRatio;


            RectangleF[] Handles = new RectangleF[5];
            int handleSize = 6;
            int selBoxSize = 10;
            int tmpX_Off = mParent.mParent.getAbsXOffset(DEPTH_LEVEL.APA);
            int tmpY_Off = mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA);
            // Dividing by zoom keeps the handles 6 device pixels wide; for example a zoom of 2
            // gives 3 units.
            float tmpSize = handleSize / scaleRatio;

            // getAbsYOffset at APA depth already includes yOffset, so these rows sit on the area's
            // top and bottom edges.
            Handles[0] = new RectangleF(((xOffset + tmpX_Off + getWidth() / 2 - (tmpSize / 2))), (getAbsYOffset(DEPTH_LEVEL.APA) + height), tmpSize, tmpSize);
            Handles[1] = new RectangleF((xOffset + tmpX_Off - tmpSize), (getAbsYOffset(DEPTH_LEVEL.APA) + height), tmpSize, tmpSize);
            Handles[2] = new RectangleF((xOffset + tmpX_Off + getWidth() - tmpSize), (getAbsYOffset(DEPTH_LEVEL.APA) + height), tmpSize, tmpSize);
            Handles[3] = new RectangleF((xOffset + tmpX_Off - tmpSize), getAbsYOffset(DEPTH_LEVEL.APA), tmpSize, tmpSize);
            Handles[4] = new RectangleF((xOffset + tmpX_Off + getWidth() - tmpSize), getAbsYOffset(DEPTH_LEVEL.APA), tmpSize, tmpSize);


            // The index into Handles is what the switch maps to a HANDLE_TYPE.
            int selHandle = 0;
            foreach (RectangleF currHandle in Handles)
            {
                if (selPoint.X + selBoxSize >= currHandle.X && selPoint.X - selBoxSize <= currHandle.X + currHandle.Width &&
                    selPoint.Y + selBoxSize >= currHandle.Y && selPoint.Y - selBoxSize <= currHandle.Y + currHandle.Height)
                {
                    switch (selHandle)
                    {
                        case 0:
                            return HANDLE_TYPE.BOTTOM_MIDDLE;
                        case 1:
                            return HANDLE_TYPE.BOTTOM_LEFT;
                        case 2:
                            return HANDLE_TYPE.BOTTOM_RIGHT;
                        case 3:
                            return HANDLE_TYPE.TOP_LEFT;
                        case 4:
                            return HANDLE_TYPE.TOP_RIGHT;
                        case 5:
                            return HANDLE_TYPE.TOP_MIDDLE;
                        case 6:
                            return HANDLE_TYPE.RIGHT_MIDDLE;
                        case 7:
                            return HANDLE_TYPE.BOTTOM_MIDDLE;
                        case 8:
                            return HANDLE_TYPE.LEFT_MIDDLE;
                    }
                }
                selHandle++;
            }
            // Returned when the point is outside every handle box.
            return HANDLE_TYPE.NONE;

        }


        /// <summary>
        /// Uses the handle stored by setInitialScaleData; bottom handles move the bottom edge, top
        /// handles move the top edge, width never changes, and any other handle type does nothing.
        /// As in getSelectedHandle, the translations cancel and selPoint equals the input point.
        /// </summary>
        internal void resizeToPoint(int tmpX, int tmpY, System.Drawing.Rectangle limits)
        {
            Matrix rotateMatrix = new Matrix();
            rotateMatrix.Reset();
            rotateMatrix.Translate(getAbsXOffset(DEPTH_LEVEL.APA) + xOffset + getWidth() / 2,
                getAbsYOffset(DEPTH_LEVEL.APA) + yOffset + getHeight() / 2);
            rotateMatrix.Translate(-(getAbsXOffset(DEPTH_LEVEL.APA) + xOffset + getWidth() / 2),
                -(getAbsYOffset(DEPTH_LEVEL.APA) + yOffset + getHeight() / 2));

            System.Drawing.Point selPoint = new System.Drawing.Point();
            selPoint.X = (int)(rotateMatrix.Elements[0] * tmpX + rotateMatrix.Elements[2] * tmpY + (int)rotateMatrix.Elements[4]);
            selPoint.Y = (int)(rotateMatrix.Elements[1] * tmpX + rotateMatrix.Elements[3] * tmpY + (int)rotateMatrix.Elements[5]);
            float scaleRatio = mParent.mParent.mParent.mParent.mZoomRatio;

            Point tmpBottom_Right = new System.Drawing.Point(width + getAbsXOffset(DEPTH_LEVEL.APA), height + getAbsYOffset(DEPTH_LEVEL.APA));
            Point tmpTop_Right = new System.Drawing.Point(width + getAbsXOffset(DEPTH_LEVEL.APA), getAbsYOffset(DEPTH_LEVEL.APA));
            Point tmpTop_Left = new System.Drawing.Point(getAbsXOffset(DEPTH_LEVEL.APA), getAbsYOffset(DEPTH_LEVEL.APA));
            Point tmpBottom_Left = new System.Drawing.Point(getAbsXOffset(DEPTH_LEVEL.APA), height + getAbsYOffset(DEPTH_LEVEL.APA));
            Point tmpTop_Center = new System.Drawing.Point(width / 2 + getAbsXOffset(DEPTH_LEVEL.APA), getAbsYOffset(DEPTH_LEVEL.APA));
            Point tmpRight_Center = new System.Drawing.Point(width + getAbsXOffset(DEPTH_LEVEL.APA), height / 2 + getAbsYOffset(DEPTH_LEVEL.APA));
            Point tmpBottom_Center = new System.Drawing.Point(getAbsXOffset(DEPTH_LEVEL.APA) + width / 2, height + getAbsYOffset(DEPTH_LEVEL.APA));
            Point tmpLeft_Center = new System.Drawing.Point(getAbsXOffset(DEPTH_LEVEL.APA), getAbsYOffset(DEPTH_LEVEL.APA) + width / 2);
            switch (mSelectedHandleForScaling)
            {
                case HANDLE_TYPE.BOTTOM_RIGHT:
                    // The new height is selY minus the top, kept when positive and selY is below
                    // limits.Height. Example: top 100, height 50, selY 180, limits.Height 400 give
                    // height 80. Past the limit but below the current bottom, selY is set to
                    // limits.Height, so selY 450 gives height 300.
                    if (height + selPoint.Y - tmpBottom_Right.Y > 0 && limits.Height > selPoint.Y)
                    {
                        height += (selPoint.Y - (tmpBottom_Right.Y));
                        mInitialScalePoint.X = selPoint.X;
                        mInitialScalePoint.Y = selPoint.Y;
                    }
                    else if (height + selPoint.Y - tmpBottom_Right.Y > 0 && selPoint.Y > tmpBottom_Right.Y)
                    {
                        selPoint.Y = limits.Height;
                        height += (selPoint.Y - (tmpBottom_Right.Y));
                        mInitialScalePoint.X = selPoint.X;
                        mInitialScalePoint.Y = selPoint.Y;
                    }
                    break;
                // Same bottom-edge rule as BOTTOM_RIGHT.
                case HANDLE_TYPE.BOTTOM_MIDDLE:
                    if (height + selPoint.Y - tmpBottom_Right.Y > 0 && limits.Height > selPoint.Y)
                    {
                        height += (selPoint.Y - (tmpBottom_Right.Y));
                        mInitialScalePoint.X = selPoint.X;
                        mInitialScalePoint.Y = selPoint.Y;
                    }
                    else if (height + selPoint.Y - tmpBottom_Right.Y > 0 && selPoint.Y > tmpBottom_Right.Y)
                    {
                        selPoint.Y = limits.Height;
                        height += (selPoint.Y - (tmpBottom_Right.Y));
                        mInitialScalePoint.X = selPoint.X;
                        mInitialScalePoint.Y = selPoint.Y;
                    }
                    break;
                // Same bottom-edge rule as BOTTOM_RIGHT.
                case HANDLE_TYPE.BOTTOM_LEFT:
                    if (height + selPoint.Y - tmpBottom_Right.Y > 0 && limits.Height > selPoint.Y)
                    {
                        height += (selPoint.Y - (tmpBottom_Right.Y));
                        mInitialScalePoint.X = selPoint.X;
                        mInitialScalePoint.Y = selPoint.Y;
                    }
                    else if (height + selPoint.Y - tmpBottom_Right.Y > 0 && selPoint.Y > tmpBottom_Right.Y)
                    {
                        selPoint.Y = limits.Height;
                        height += (selPoint.Y - (tmpBottom_Right.Y));
                        mInitialScalePoint.X = selPoint.X;
                        mInitialScalePoint.Y = selPoint.Y;
                    }
                    break;
                case HANDLE_TYPE.TOP_LEFT:
                    {
                        // Dragging upward: at or above mParent.mParent's top, the top is pinned
                        // there and height grows by the old top's distance from it; otherwise
                        // height grows by the distance moved. Height is computed from selPoint.Y
                        // while the top goes through setRelYOffset's snapping and clamping, so the
                        // two can differ.
                        if (tmpTop_Left.Y - selPoint.Y > 0)
                        {
                            if (selPoint.Y <= mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA))
                            {
                                setRelYOffset(selPoint.Y - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA));
                                height += tmpTop_Left.Y - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA);
                                // This branch records xOffset rather than the pointer's X.
                                mInitialScalePoint.X = xOffset;
                                mInitialScalePoint.Y = selPoint.Y;
                            }
                            else
                            {
                                setRelYOffset(selPoint.Y - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA));
                                height += tmpTop_Left.Y - selPoint.Y;
                                mInitialScalePoint.X = selPoint.X;
                                mInitialScalePoint.Y = selPoint.Y;
                            }
                        }
                        else if (tmpTop_Left.Y - selPoint.Y < 0 && selPoint.Y < tmpTop_Left.Y + height)
                        {
                            height += tmpTop_Left.Y - selPoint.Y;
                            setRelYOffset(selPoint.Y - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA));
                            mInitialScalePoint.X = selPoint.X;
                            mInitialScalePoint.Y = selPoint.Y;
                        }
                        break;
                    }
                // Same top-edge rules as TOP_LEFT.
                case HANDLE_TYPE.TOP_RIGHT:
                    if (tmpTop_Left.Y - selPoint.Y > 0)
                    {
                        if (selPoint.Y <= mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA))
                        {
                            setRelYOffset(selPoint.Y - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA));
                            height += tmpTop_Left.Y - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA);
                            mInitialScalePoint.X = xOffset;
                            mInitialScalePoint.Y = selPoint.Y;
                        }
                        else
                        {
                            setRelYOffset(selPoint.Y - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA));
                            height += tmpTop_Left.Y - selPoint.Y;
                            mInitialScalePoint.X = selPoint.X;
                            mInitialScalePoint.Y = selPoint.Y;
                        }
                    }
                    else if (tmpTop_Left.Y - selPoint.Y < 0 && selPoint.Y < tmpTop_Left.Y + height)
                    {
                        height += tmpTop_Left.Y - selPoint.Y;
                        setRelYOffset(selPoint.Y - mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA));
                        mInitialScalePoint.X = selPoint.X;
                        mInitialScalePoint.Y = selPoint.Y;
                    }
                    break;
            }
        }

        /// <summary>
        /// Call before the first resizeToPoint of a drag; a handle type resizeToPoint does not
        /// handle, such as NONE, makes those calls do nothing.
        /// </summary>
        internal void setInitialScaleData(System.Drawing.Point tmpInitialScalePoint, HANDLE_TYPE tmpHandleType)
        {
            mInitialScalePoint = tmpInitialScalePoint;
            mSelectedHandleForScaling = tmpHandleType;
        }



        /// <summary>
        /// With snapping on, integer division truncates toward zero to a grid multiple; with grid
        /// 10, 37 becomes 30 and -7 becomes 0. A grid size of 0 throws DivideByZeroException.
        /// </summary>
        protected void SnapToGrid(ref int X, ref int Y)
        {
            if (!ApplicationProfile.mSnapping)
                return;
            X = (ApplicationProfile.getGridSize() * (X / ApplicationProfile.getGridSize()));
            Y = (ApplicationProfile.getGridSize() * (Y / ApplicationProfile.getGridSize()));
        }

        /// <summary>
        /// Stores the height unchecked; yOffset is not clamped again, so the area can extend past
        /// the parent's bottom until setRelYOffset is next called.
        /// </summary>
        public void setHeight(int value)
        {
            this.height = value;
        }
    }
}
