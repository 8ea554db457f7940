/*
 * Models a cover with a single printable front side, held in mFront, built either by parsing a
 * text block from a StreamReader or from the parent's template and orientation. The reading
 * constructor expects an "Object:AvailablePrintArea" header, braces, a comma-separated dimension
 * line, the front side's data, and then a guide-line count followed by that many guide lines;
 * GetCSV writes the same block back in that order. While parsing, mParent.mLineNumber is
 * incremented after each line this class reads itself. Drawing fills the cover rectangle in a
 * colour chosen by the printing target, draws the front side, then overlays business-card outlines
 * for two named templates. Side, layer and hit-test queries all go to mFront.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Veldetro.Utility.UnitConverter;

namespace Formatic.UserInterface
{
    class SingleSidedCover : Cover
    {
        internal CoverSide mFront;

        internal SingleSidedCover(PrintJobProfile tmpParent, StreamReader reader)
            : base()
        {
            mParent = tmpParent;

            Exception CSVex;
            // Leading tabs are stripped so indented blocks still match the header and brace lines.
            if (reader.ReadLine().TrimStart('\t') != "Object:AvailablePrintArea")
            {
                CSVex = new Exception("Missing AvailablePrintArea definition header");
                throw CSVex;
            }
            mParent.mLineNumber++;

            if (reader.ReadLine().TrimStart('\t') != "{")
            {
                CSVex = new Exception("Missing expected opening brace[" + this.GetType().ToString() + "]");
                throw CSVex;
            }
            mParent.mLineNumber++;
            // Field order is length, width, x offset, y offset, material type and an optional
            // layer type; int.Parse throws on non-numeric text, and fewer than five fields throws
            // on the missing index.
            string[] splitLayer = (reader.ReadLine()).Split(',');
            mParent.mLineNumber++;
            mLength            = int.Parse(splitLayer[0]);
            mWidth             = int.Parse(splitLayer[1]);
            mXOffset           = int.Parse(splitLayer[2]);
            mYOffset           = int.Parse(splitLayer[3]);
            mCoverMaterialType = splitLayer[4];
            // Without a sixth field, mCoverLayerType keeps the value it had before parsing.
            if (splitLayer.Length > 5)
            {
                mCoverLayerType = splitLayer[5];
            }
            // The CoverSide constructor continues reading the front side's data from the same
            // reader.
            mFront = new CoverSide(this, reader);
            // Starts at 1, so layer 0 is kept here even if empty; after a removal i is decremented
            // so the element that shifted into slot i is checked next. Example: [A, empty, B]
            // becomes [A, B], with B given layerIndex 1.
            for (int i = 1; i < mFront.mLayersList.Count; i++)
            {
                if (i > 0 && mFront.mLayersList[i].isEmpty())
                {
                    mFront.mLayersList.RemoveAt(i);
                    i--;
                }
                else
                {
                    mFront.mLayersList[i].layerIndex = i;
                }
            }

            // An empty list gets one default AMetallicGold layer at index 0. Otherwise a leading
            // empty layer is dropped only when another layer follows, and every layer is
            // renumbered from 0, e.g. [empty, A] becomes [A] with layerIndex 0.
            if (mFront.mLayersList.Count == 0)
            {
                mFront.mLayersList.Add(new Layer(mFront, LAYER_TYPE.AMetallicGold, Layer.LayerNames[0], Layer.getColor(LAYER_TYPE.AMetallicGold), 0));
            }
            else if (mFront.mLayersList.Count > 1 && mFront.mLayersList[0].isEmpty())
            {
                mFront.mLayersList.RemoveAt(0);
                for (int i = 0; i < mFront.mLayersList.Count; i++)
                {
                    mFront.mLayersList[i].layerIndex = i;
                }
            }

            // Each GuideLine reads its own data from the reader.
            int guideLineCount = int.Parse(reader.ReadLine());
            mParent.mLineNumber++;
            for (int i = 0; i < guideLineCount; i++)
                mGuides.Add(new GuideLine(this, reader));

            // The closing brace must follow the last guide line; anything else aborts the load.
            if (reader.ReadLine().TrimStart('\t') != "}")
            {
                CSVex = new Exception("Missing expected closing brace[" + this.GetType().ToString() + "]");
                throw CSVex;
            }
            mParent.mLineNumber++;
        }

        /// <summary>
        /// Builds a new cover from the template; the cast throws if the template is not a
        /// Template2A. The cover's offsets start at a fixed 10.
        /// </summary>
        internal SingleSidedCover(PrintJobProfile tmpJobProfile)
            : base()
        {
            mParent = tmpJobProfile;
            int frontHeightWithMargin;
            int frontWidthWithMargin;
            int xOffsetWithMargin;
            int yOffsetWithMargin;

            Template2A tmpTemplate = (Template2A)mParent.getTemplate();
            mLength = (int)tmpTemplate.mLength;
            mWidth = (int)tmpTemplate.mFrontWidth;
            mXOffset = 10;
            mYOffset = 10;

            tmpTemplate = (Template2A)mParent.getTemplate();
            // The printable front is the template size minus its margins, offset by the left and
            // top margins. If its right edge passes 440 mm, the width is cut so the edge ends near
            // 410 mm (e.g. 450 mm loses 40 mm). If its bottom passes 280 mm, the height is cut
            // back to 280 mm (e.g. 300 mm loses 20 mm).
            if (mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
            {
                frontHeightWithMargin = (int)tmpTemplate.mLength - (int)tmpTemplate.mFrontTopMargin-(int)tmpTemplate.mFrontBottomMargin;
                frontWidthWithMargin  = (int)tmpTemplate.mFrontWidth - (int)tmpTemplate.mFrontLeftMargin - (int)tmpTemplate.mFrontRightMargin;
                xOffsetWithMargin     = (int)tmpTemplate.mFrontLeftMargin;
                yOffsetWithMargin     = (int)tmpTemplate.mFrontTopMargin;
                if (UnitConverterAPI.DotsToMM(xOffsetWithMargin + frontWidthWithMargin) > 440)
                {
                    frontWidthWithMargin -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffsetWithMargin + frontWidthWithMargin) - 410);
                }
                if (UnitConverterAPI.DotsToMM(yOffsetWithMargin + frontHeightWithMargin) > 280)
                {
                    frontHeightWithMargin -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffsetWithMargin + frontHeightWithMargin) - 280);
                }
                mFront = new CoverSide(this, "Front", frontHeightWithMargin, frontWidthWithMargin, xOffsetWithMargin, yOffsetWithMargin);
            }
            else if (mParent.getOrientation() == ORIENTATION.OR_HORIZONTALSPINE)
            {
                frontWidthWithMargin  = (int)tmpTemplate.mFrontWidth - (int)tmpTemplate.mFrontLeftMargin-(int)tmpTemplate.mFrontRightMargin;
                frontHeightWithMargin = (int)tmpTemplate.mLength - (int)tmpTemplate.mFrontTopMargin - (int)tmpTemplate.mFrontBottomMargin;
                xOffsetWithMargin     = (int)tmpTemplate.mFrontTopMargin;
                yOffsetWithMargin     = (int)tmpTemplate.mFrontRightMargin;
                if (UnitConverterAPI.DotsToMM(xOffsetWithMargin + frontHeightWithMargin) > 440)
                {
                    frontHeightWithMargin -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffsetWithMargin + frontHeightWithMargin) - 410);
                }
                if (UnitConverterAPI.DotsToMM(yOffsetWithMargin + frontWidthWithMargin) > 280)
                {
                    frontWidthWithMargin -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffsetWithMargin + frontWidthWithMargin) - 280);
                }
                mFront = new CoverSide(this, "Front", frontWidthWithMargin, frontHeightWithMargin, xOffsetWithMargin, yOffsetWithMargin);
            }
            else
            {
                // For any other orientation, only a warning is shown and mFront is left null.
                MessageBox.Show("Invalid Selection for Orientation", "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// When a writer is given, each finished part is written and flushed and the buffer is
        /// cleared, so the returned string holds only unwritten text. With null, the whole block is
        /// built up and returned instead.
        /// </summary>
        internal override string GetCSV(StreamWriter file)
        {
            string content = "Object:AvailablePrintArea\r\n";
            content += "{\r\n";
            content += mLength + "," + mWidth + "," + mXOffset + "," + mYOffset + "," + mCoverMaterialType.ToString() + "," + mCoverLayerType + "\r\n";
            if (file != null)
            {
                file.Write(content);
                file.Flush();
                content = string.Empty;
            }
            // The same writer is passed on, so the front side writes its own part directly.
            content += mFront.getCSV(file);
            content += mGuides.Count + "\r\n";
            foreach (GuideLine val in mGuides)
                content += val.getCSV();
            content += "}\r\n";
            if (file != null)
            {
                file.Write(content);
                file.Flush();
                content = string.Empty;
            }
            return content;
        }

        /// <summary>
        /// Bounds are inclusive on all four edges and use offsets measured at the APA depth; the
        /// first side containing the point is returned, otherwise null.
        /// </summary>
        internal override CoverSide SelectSide(int x, int y)
        {
            List<CoverSide> sides = GetAllSides();
            foreach (CoverSide item in sides)
            {
                if (x >= item.getAbsXOffset(DEPTH_LEVEL.APA) && x <= item.getAbsXOffset(DEPTH_LEVEL.APA) + item.getWidth() &&
                    y >= item.getAbsYOffset(DEPTH_LEVEL.APA) && y <= item.getAbsYOffset(DEPTH_LEVEL.APA) + item.getHeight())
                {
                    return item;
                }
            }
            return null;
        }

        internal override void Draw(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt)
        {
            int length;
            int width;
            int xOffset;
            int yOffset;

            Template2A tmpTemplate = (Template2A)mParent.getTemplate();
            Pen pen;
            Brush brush;
            // Preview and Target get two close greys, Print gets white, and any other target gets
            // black; the outline is red only for Print.
            if (trgt == PRINTING_TARGET.Preview)
                brush = new SolidBrush(Color.FromArgb(220, 221, 223));
            else if (trgt == PRINTING_TARGET.Target)
                brush = new SolidBrush(Color.FromArgb(209, 210, 212));
            else if (trgt == PRINTING_TARGET.Print)
                brush = new SolidBrush(Color.White);
            else
                brush = Brushes.Black;
            if (trgt == PRINTING_TARGET.Print)
                pen = new Pen(Color.Red);
            else
                pen = new Pen(Color.Black);
            // For a vertical spine the template length is drawn vertically; otherwise length and
            // front width swap, since FillRectangle takes width before height.
            if (mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
            {
                length = (int)tmpTemplate.mLength;
                width = (int)tmpTemplate.mFrontWidth;
                
            }
            else
            {
                length = (int)tmpTemplate.mFrontWidth;
                width = (int)tmpTemplate.mLength;
               
            }
            xOffset = GetAbsXOffset();
            yOffset = GetAbsYOffset();

            // The fill comes first so the outline stays visible over it.
            g.FillRectangle(brush, xOffset, yOffset, width, length);
            g.DrawRectangle(pen, xOffset, yOffset, width, length);
            mFront.draw(g, dLevel, trgt);
            // The layout guides are drawn last, above the front side's content.
            DrawLayout(g);
        }

        /// <summary>
        /// Draws a 2 by 4 grid of 85 by 55 mm card outlines for the two named templates, matched by
        /// exact name. Rows are 65 mm apart, leaving a 10 mm gap, and the second column starts 96
        /// mm right of the first; for the first template the last row starts at 16 + 195 = 211 mm.
        /// The coordinates are absolute and do not use the cover offsets.
        /// </summary>
        void DrawLayout(Graphics g)
        {
            if (mParent != null)
            {
                if (mParent.getTemplate().mName == "8 Business Cards on LS portrait")
                {
                    for (int i = 0; i < 4; i++)
                    {
                        g.DrawRectangle(Pens.DarkGray, (int)UnitConverterAPI.mmToDots(16), (int)UnitConverterAPI.mmToDots(16) + ((int)(i * UnitConverterAPI.mmToDots(65))), (int)UnitConverterAPI.mmToDots(85), (int)UnitConverterAPI.mmToDots(55));
                        g.DrawRectangle(Pens.DarkGray, (int)UnitConverterAPI.mmToDots(112), (int)UnitConverterAPI.mmToDots(16) + ((int)(i * UnitConverterAPI.mmToDots(65))), (int)UnitConverterAPI.mmToDots(85), (int)UnitConverterAPI.mmToDots(55));
                    }
                }
                if (mParent.getTemplate().mName == "8 Business cards on A4 portrait")
                {
                    for (int i = 0; i < 4; i++)
                    {
                        g.DrawRectangle(Pens.DarkGray, (int)UnitConverterAPI.mmToDots(15), (int)UnitConverterAPI.mmToDots(15) + ((int)(i * UnitConverterAPI.mmToDots(65))), (int)UnitConverterAPI.mmToDots(85), (int)UnitConverterAPI.mmToDots(55));
                        g.DrawRectangle(Pens.DarkGray, (int)UnitConverterAPI.mmToDots(111), (int)UnitConverterAPI.mmToDots(15) + ((int)(i * UnitConverterAPI.mmToDots(65))), (int)UnitConverterAPI.mmToDots(85), (int)UnitConverterAPI.mmToDots(55));
                    }
                }
            }
        }

        internal override PrintArea SelectPrintArea(int tmpX, int tmpY)
        {
            // The point is made relative to the cover by subtracting its own offsets before the
            // front side searches its print areas.
            PrintArea pArea = mFront.SelectPrintArea(tmpX - mXOffset, tmpY - mYOffset);
            return pArea;
        }

        internal override List<CoverSide> GetAllSides()
        {
            return new List<CoverSide>() { mFront };
        }

        /// <summary>
        /// The orientation argument is ignored; the size always comes from the front side including
        /// margins.
        /// </summary>
        internal override int GetWidth(ORIENTATION argOrientation)
        {
            return mFront.getWidthWithMargins();
        }

        internal override int GetHeight(ORIENTATION argOrientation)
        {
            return mFront.getHeightWithMargins();
        }

        internal override void SelectLayer(string layerName)
        {
            // The name is stored in mCoverLayerType, so GetCSV writes it back as the sixth
            // dimension field.
            mCoverLayerType = layerName;
            mFront.SelectLayer(layerName);
        }

        internal override CoverSide GetDefaultSide()
        {
            return mFront;
        }

        /// <summary>
        /// Returns the first non-null side's answer; with only mFront in the list, this is mFront's
        /// result, or null if mFront is null.
        /// </summary>
        internal override Layer GetLayerByName(string layerName)
        {
            List<CoverSide> sides = GetAllSides();
            foreach (CoverSide item in sides)
            {
                if (item != null)
                {
                    return item.getLayerByName(layerName);
                }
            }
            return null;
        }
        internal override Layer GetLayerByNameandIndex(string layerName,int index)
        {
            List<CoverSide> sides = GetAllSides();
            foreach (CoverSide item in sides)
            {
                if (item != null)
                {
                    return item.getLayerByNameandIndex(layerName, index);
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the front side's own list, not a copy, so changes made by the caller affect the
        /// cover.
        /// </summary>
        internal override List<Layer> GetLayersList()
        {
            List<CoverSide> sides = GetAllSides();
            foreach (CoverSide item in sides)
            {
                if (item != null)
                {
                    return item.mLayersList;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the selected flag on every print area in every layer of every side.
        /// </summary>
        internal override void unSelectAllPrintAreas()
        {
            List<CoverSide> sides = GetAllSides();
            foreach (CoverSide val in sides)
            {
                foreach (Layer val1 in val.mLayersList)
                {
                    foreach (PrintArea val2 in val1.mPAreaList)
                    {
                        val2.setSelected(false);
                    }
                }
            }
        }
    }
}
