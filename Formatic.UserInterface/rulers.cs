using System;
using System.Collections.Generic;
using Veldetro.Utility.UnitConverter;
using System.Drawing;
using System.Windows.Forms;
namespace Formatic.UserInterface
{
    //The class that draws the rulers.
    class rulers
    {
        //The width of the ruler
        public static int rulersWidth = 20;

        //the width of the black area end ruler.
        private int blackAreaWidth = 5;

        //the distance between the small divisions on the ruler.
        float smallStepSize;

        //array of areas to be colored in white on the horizontal ruler.
        private List<whiteArea> horizontalGrayArray = new List<whiteArea>();

        //array of areas to be colored in white on the vertical ruler.
        private List<whiteArea> verticalGrayArray = new List<whiteArea>();

        //The UI that contains the rulers
        DesignPrintUI frmDesign;

        public rulers(int tmpRulersWidth, DesignPrintUI tmpFrmDesign)
        {
            frmDesign = tmpFrmDesign;
            // These override the field initialisers, so blackAreaWidth is 1. smallStepSize is
            // recomputed on every show.
            smallStepSize = 2;
            blackAreaWidth = 1;
            // rulersWidth is static, so this changes it for every instance.
            rulersWidth = tmpRulersWidth;
        }

        //Add an area to be colored white in the horizontal ruler.
        public void addHorizontalGray(float tmpStart, float tmpEnd)
        {
            whiteArea w = new whiteArea();
            // The stored start is 5 units earlier than given, so the white band begins 5 * ratio
            // pixels before the area.
            w.start = tmpStart - 5;
            w.end = tmpEnd;
            horizontalGrayArray.Add(w);
        }

        //Add an area to be colored white in the vertical ruler.
        public void addVerticalGray(int tmpStart, int tmpEnd)
        {
            whiteArea w = new whiteArea();
            w.start = tmpStart - 5;
            w.end = tmpEnd;
            verticalGrayArray.Add(w);
        }

        //Compare function for 2 white area.
        private int compareWhiteArea(whiteArea w1, whiteArea w2)
        {
            // The difference is truncated to int, so starts less than 1 apart compare equal and
            // their order is not fixed.
            return (int)(w1.start - w2.start);
        }

        //Show the rulers.
        // g is the graphics object of the ruler.
        // width is the with of the ruler
        // bHorizontal is true for horizontal ruler and false for vertical ruler.
        public void show(Graphics g, int width, bool bHorizontal)
        {
            int count = 10;
            float start = 0;
            float unitCount = 0;
            float inchNumber= 1;

            if ((float)frmDesign.mPnlDesign.getZoomRatio() < 0)
            {
                System.Threading.Thread.Sleep(200);
            }
            float ratio = (float)(frmDesign.mPnlDesign.getZoomRatio());

            int firstFullLine;
            int secondFullLine;
            int thirdFullLine;
          
            float stepAmount;

            float smallStepAmount;
            if (ApplicationProfile.mUnits == MEASUREMENT_UNIT.INCH)//the screen is inch
            {
                // One sixteenth of an inch in dots, scaled by zoom.
                smallStepAmount = (float)(UnitConverterAPI.inchesToDots(1) * ratio) / 16;
                count = 1;
                firstFullLine = 4;
                secondFullLine = 8;
                thirdFullLine = 16;
            }
            else
            {
                smallStepAmount = (float)(UnitConverterAPI.mmToDots(1) * ratio);
                firstFullLine = 1;
                secondFullLine = 5;
                thirdFullLine = 10;
            }
            //The combined array of both white areas and gray areas.
            List<whiteArea> whiteAreaArray = new List<whiteArea>();

            //calculate the right smallStepSize based on zoom factor.
            if (frmDesign.sliderZoom.Value >= 0 && frmDesign.sliderZoom.Value < 8)
                smallStepSize = 16;
            else if (frmDesign.sliderZoom.Value >= 8 && frmDesign.sliderZoom.Value < 16)
                smallStepSize = 8;
            else if (frmDesign.sliderZoom.Value >= 16 && frmDesign.sliderZoom.Value < 33)
                smallStepSize = 4;
            else if (frmDesign.sliderZoom.Value >= 33 && frmDesign.sliderZoom.Value < 66)
                smallStepSize = 2;
            else if (frmDesign.sliderZoom.Value >= 66 && frmDesign.sliderZoom.Value < 132)
                smallStepSize = 1;
            else if (frmDesign.sliderZoom.Value >= 132)
                smallStepSize = (float)0.5;

            if (bHorizontal)
            {
                // The bottom blackAreaWidth strip is left unpainted for the edge line.
                g.FillRectangle(Brushes.LightGray, 0, 0, width, rulersWidth - blackAreaWidth);
                //Start coloring the white areas.
                whiteAreaArray.AddRange(horizontalGrayArray);
            }
            else
            {
                g.FillRectangle(Brushes.LightGray, 0, 0, rulersWidth - blackAreaWidth, width);
                whiteAreaArray.AddRange(verticalGrayArray);
            }

            //sort the white area array.
            whiteAreaArray.Sort(new Comparison<whiteArea>(compareWhiteArea));

            //fill the white area that is not added to the array.
            int i = 0;
            // Gaps between sorted areas are appended while looping, so Count grows and the new
            // entries are checked too. Together the list covers every stretch from the first area
            // onward, and each gap still gets ticks even though it stays gray.
            for (; i < whiteAreaArray.Count - 1; i++)
            {
                if (whiteAreaArray[i].end < whiteAreaArray[i + 1].start)
                {
                    whiteAreaArray.Add(new whiteArea((int)whiteAreaArray[i].end, (int)whiteAreaArray[i + 1].start));
                }
            }

            //sort the area array.
            whiteAreaArray.Sort(new Comparison<whiteArea>(compareWhiteArea));

            //add the last white area.
            if (whiteAreaArray.Count != 0)
            {
                // After the loop, i is the last index, so this tail runs from the end of the last
                // area to the ruler's end in unzoomed units. For example, width 800 at ratio 2
                // ends at 400.
                whiteAreaArray.Add(new whiteArea((int)whiteAreaArray[i].end, (int)(width / ratio)));
            }
            else
            {
                // With no areas registered, one span covers the whole ruler so ticks are still
                // drawn.
                whiteAreaArray.Add(new whiteArea(0, (int)(width / ratio)));
            }

            //Show the white areas on the horizontal ruler.
            if (bHorizontal)
            {
                // Only the registered areas turn white; gap spans stay gray.
                foreach (whiteArea white in horizontalGrayArray)
                {
                    g.FillRectangle(Brushes.White, ratio * white.start + rulersWidth, 0, ratio * (white.end - white.start), rulersWidth - blackAreaWidth);
                }
            }
            else
            {
                //Show the white areas on the vertical ruler.
                foreach (whiteArea white in verticalGrayArray)
                {
                    g.FillRectangle(Brushes.White, 0, ratio * white.start + rulersWidth, rulersWidth - blackAreaWidth, ratio * (white.end - white.start));
                }
            }

            //Start drawing the ruler
             stepAmount = 0;
            // A millimetre step is half a millimetre, matching the 0.5 added to unitCount, so
            // unitCount reads in millimetres.
            if (ApplicationProfile.mUnits == MEASUREMENT_UNIT.INCH)
                stepAmount = smallStepAmount;
            else if (ApplicationProfile.mUnits == MEASUREMENT_UNIT.MM)
                stepAmount = smallStepAmount*.5f;
            foreach (whiteArea white in whiteAreaArray)
            {
                // Span units become pixels by zoom plus the corner offset. For example, start 10
                // at ratio 1.5 with rulersWidth 20 gives 35.
                start = white.start * ratio + rulersWidth;
                while (start < white.end * ratio + rulersWidth)
                {
                    // In millimetres, a tick is drawn only when the half-millimetre counter is a
                    // multiple of smallStepSize from the zoom slider. For example, slider 40 gives
                    // a tick every 2 mm and a number every 20 mm. In inches, every 1/16 step is
                    // drawn.
                    if ((ApplicationProfile.mUnits == MEASUREMENT_UNIT.MM && unitCount % smallStepSize == 0) || (ApplicationProfile.mUnits == MEASUREMENT_UNIT.INCH))
                    {
                        // Only in inch mode (firstFullLine is 1 for millimetres), counts 4 and 12
                        // get a 10-pixel tick. Count 8 matches the next branch, and 16 gets the
                        // full line and number.
                        if ((count % firstFullLine == 0) && ((firstFullLine != 1)) && ((count / firstFullLine) % 2 != 0))
                        {
                            if (bHorizontal)
                            {
                                g.DrawLine(Pens.Black, start, rulersWidth - blackAreaWidth, start, rulersWidth - 10);
                            }
                            else
                            {
                                g.DrawLine(Pens.Black, rulersWidth - blackAreaWidth, start, rulersWidth - 10, start);
                            }
                        }
                        else if (count == secondFullLine)
                        {
                            if (bHorizontal)
                            {
                                g.DrawLine(Pens.Black, start, rulersWidth - blackAreaWidth, start, rulersWidth - 12);
                            }
                            else
                            {
                                g.DrawLine(Pens.Black, rulersWidth - blackAreaWidth, start, rulersWidth - 12, start);
                            }
                        }
                        else if (count == thirdFullLine)
                        {
                            //draw the numbers.
                            string number;
                            if (ApplicationProfile.mUnits == MEASUREMENT_UNIT.INCH)
                            {
                                number = inchNumber.ToString();
                                inchNumber++;
                            }
                            else
                                number = (unitCount).ToString();
                            if (bHorizontal)
                            {
                                //draw the line.
                                g.DrawLine(Pens.Black, start, rulersWidth - blackAreaWidth, start, 0);
                                //draw the number.
                                g.DrawString(number, new Font(new FontFamily("Arial"), 6), System.Drawing.Brushes.Black, new PointF(start, 0));
                            }
                            else
                            {
                                //draw the line.
                                g.DrawLine(Pens.Black, rulersWidth - blackAreaWidth, start, 0, start);
                                //draw the number.
                                g.DrawString(number, new Font(new FontFamily("Arial"), 6), System.Drawing.Brushes.Black, new PointF(0, start));
                            }
                            // Reset to 0 and incremented below to 1, so the cycle repeats every
                            // thirdFullLine drawn ticks.
                            count = 0;
                        }

                        //draw the small line.
                        if (bHorizontal)
                        {
                            g.DrawLine(Pens.Black, start, rulersWidth - blackAreaWidth, start, rulersWidth - 6);
                        }
                        else
                        {
                            // On the vertical ruler, the two ticks after a label of 100 or more
                            // shrink to about one pixel, beside the three-digit number.
                            if ((count == 1 || (count == 2)) && ((unitCount) >= 100))
                            {
                                g.DrawLine(Pens.Black, rulersWidth - blackAreaWidth, start, rulersWidth - 2, start);
                            }
                            else
                                g.DrawLine(Pens.Black, rulersWidth - blackAreaWidth, start, rulersWidth - 6, start);
                        }
                        count++;
                    }
                    unitCount += (float).5;
                    start += stepAmount;
                }

                // Counters restart for each span, so numbering is relative to that span's start.
                // Inch labels restart from 0 rather than 1.
                unitCount = 0;
                inchNumber = 0;
                count = 10;
            }

            //draw the black lines of end of ruler
            if (!bHorizontal)
            {
                g.DrawLine(Pens.Black, (rulersWidth - blackAreaWidth), rulersWidth, (rulersWidth - blackAreaWidth), (rulersWidth - blackAreaWidth) + width);
            }
            else
            {
                g.DrawLine(Pens.Black, rulersWidth, (rulersWidth - blackAreaWidth), (rulersWidth - blackAreaWidth) + width, (rulersWidth - blackAreaWidth));
            }

        }

        //Structure that represents a column,row or an image area 
        private struct whiteArea
        {
            public whiteArea(int tmpStart, int tmpEnd)
            {
                start = tmpStart;
                end = tmpEnd;
            }

            public float start;
            public float end;
        }

    }
}
