/*
 * Models one guide line on a Cover as a single coordinate in unzoomed units plus an orientation.
 * When drawn, the coordinate is multiplied by the grandparent's zoom ratio. For hit testing, the
 * pixel tolerance is divided by that ratio, so the grab width stays the same on screen. A line
 * round-trips through a four-line text block: getCSV writes it, and the StreamReader constructor
 * reads it back while advancing the grandparent's line counter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;


using System.IO;

namespace Formatic.UserInterface
{
    public class GuideLine
    {
        /// <summary>
        /// Position across the line's axis, in unzoomed units: the x for a type-0 line, otherwise
        /// the y.
        /// </summary>
        protected int mValue;
        protected GUIDE_LINE_TYPE mType;
        /// <summary>
        /// Length of the drawn line in pane pixels, set from the display size on each draw call; it
        /// is 0 until the first draw.
        /// </summary>
        protected int mSize;
        protected Cover mParent;
        protected bool mIsSelected;	
        protected int mRulersWidth;
        /// <summary>
        /// Hit tolerance in screen pixels on each side of the line; presentAt converts it to
        /// unzoomed units.
        /// </summary>
        protected int mGuidelineSelectionThickness = 3;
        

        public GuideLine(Cover tmpParent
                         ,GUIDE_LINE_TYPE tmpType
                         ,int tmpValue
                         ,int tmpRulersWidth
                        )
        {
            mValue = tmpValue    ;
            mType  = tmpType     ;
            mSize  = 0           ;
            mParent = tmpParent  ;
            // A newly created line starts selected, so draw paints it in the darker selected
            // colour.
            mIsSelected = true   ; 
            mRulersWidth = tmpRulersWidth;
        }
        
        /// <summary>
        /// Constructor for when reading from CSV file. 
        /// </summary>
        /// <param name="tmpParent"></param>
        /// <param name="reader"></param>
        public GuideLine (Cover tmpParent                        
                          ,StreamReader reader
                         )
        {
            // Assigned first because each accepted line below increments
            // mParent.mParent.mLineNumber through this reference.
            mParent = tmpParent;
            /*
             * Expected format is four lines containing the following:
             * Object:Guideline
             * {
             * <int>,<GuideLineType>,<int>,<bool>,<int>
             * }                         
             */
            if (reader.ReadLine().TrimStart('\t') != "Object:Guideline")
            {
                Exception lThrow = new Exception ("Missing AvailablePrintArea definition header");                
                throw lThrow;
            }
            // The counter advances only after a line matches, so after a throw it counts just the
            // lines accepted so far.
            mParent.mParent.mLineNumber++;
            if (reader.ReadLine().TrimStart('\t') != "{")
            {
                Exception lThrow = new Exception ("Missing expected opening brace["+GetType()+"]");                
                throw lThrow;
            }
            mParent.mParent.mLineNumber++;
            // Fields come in getCSV order: value, type name, size, selected flag, rulers width. A
            // non-numeric field, an unknown type name or fewer than five fields throws.
            string[] lValues = reader.ReadLine().Split(',');
            mParent.mParent.mLineNumber++;

            mValue = int.Parse(lValues[0]);
            // Enum.Parse expects the member name, which is what getCSV's string concatenation
            // writes for mType.
            mType  = (GUIDE_LINE_TYPE)Enum.Parse(typeof(GUIDE_LINE_TYPE), lValues[1]);
            mSize  = int.Parse(lValues[2]);
            mIsSelected = bool.Parse(lValues[3]);
            mRulersWidth = int.Parse(lValues[4]);
            if (reader.ReadLine().TrimStart('\t') != "}")
            {
                Exception lThrow = new Exception ("Missing expected closing brace[" + GetType () + "]");                
                throw lThrow;
            }
            mParent.mParent.mLineNumber++;
        }



        public string getCSV()
        {
            string lString;
            // Written without indentation; the reader trims leading tabs from the header and brace
            // lines, so indented blocks also read back.
            lString = "Object:Guideline"+"\r\n";
            lString += "{\r\n";            
            // For value 120, size 800 and rulers width 20, this gives 120,<type name>,800,True,20,
            // and the selected flag is read back by bool.Parse.
            lString += mValue + "," + mType + "," + mSize + "," + mIsSelected + "," + mRulersWidth + "\r\n";
                        
            lString += "}\r\n";

            return lString;
        }

        public void setSelected(bool val)
        {
            mIsSelected = val;
        }
        public bool isOutside()
        {
            // With a rulers width of 20, a line at 15 lies under the ruler band and counts as
            // outside, while a line at 20 does not.
            if (mValue < mRulersWidth)
                return true;
            else
                return false;
        }
        public void setPos(int tmpX, int tmpY)
        {
            // Only one coordinate is kept: type value 0 takes x, and every other type takes y.
            if (mType == 0)
                mValue = tmpX;
            else
                mValue = tmpY;
        }
        
        /// <summary>
        /// Detect if the line is present at specified coordinates
        /// </summary>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        /// <returns></returns>
        public bool presentAt(int xPos, int yPos)
        {
            /*
             * Selectable area for the Guideline is the selection thickness,
             * scaled by the zoom ratio, either side of the line.
             */
            float lMouseSelectionArea = mGuidelineSelectionThickness / mParent.mParent.mZoomRatio;

            
            // With thickness 3 and zoom ratio 1.5 the tolerance is 2 units, so a vertical line at
            // 100 is hit for x from 98 to 102 whatever y is.
            if (mType == GUIDE_LINE_TYPE.VERTICAL && xPos >= (mValue - lMouseSelectionArea)
                                                  && xPos <= (mValue + lMouseSelectionArea)
                )
                return true;

            if (mType == GUIDE_LINE_TYPE.HORIZONTAL && yPos >= (mValue - lMouseSelectionArea)
                                                    && yPos <= (mValue + lMouseSelectionArea)
                )
                return true;

            return false;
        }

        public GUIDE_LINE_TYPE getType()
        {
            return mType;
        }

        public Point getPos()
        {
            // The coordinate the line doesn't use is reported as 0.
            if (mType == 0)
                return new Point(mValue, 0);
            else
                return new Point(0, mValue);
        }
        


        /// <summary>
        /// Draw the guide line
        /// </summary>
        /// <param name="g">Graphics to drawing on</param>
        /// <param name="displaySize">Size of the display pane to draw onto</param>
        public void draw(Graphics g, Size displaySize)
        {
            // A horizontal line spans the pane's width and any other spans its height, so the line
            // reaches the pane's edge.
            if (mType == GUIDE_LINE_TYPE.HORIZONTAL)
                mSize = displaySize.Width;
            else
                mSize = displaySize.Height;

            Pen lColor;
            lColor = new Pen(Color.DeepSkyBlue);
            lColor.Width = 1;
            if (mIsSelected == true)
                lColor.Color = Color.DarkBlue;
                                                
            // Only mValue is scaled by zoom; mSize is already in pane pixels, taken from
            // displaySize.
            if (mType == 0)
                g.DrawLine(lColor, mValue * mParent.mParent.mZoomRatio, 0, mValue * mParent.mParent.mZoomRatio, mSize);
            else
                g.DrawLine(lColor, 0, mValue * mParent.mParent.mZoomRatio, mSize, mValue * mParent.mParent.mZoomRatio);
        }
    } //eof class
} //eof namespace
