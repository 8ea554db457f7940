/*
 * Models a cover with three sides (front, spine and back) for a print job. It builds the sides in
 * one of two ways: from the template's panel widths and margins, or by parsing a text block from a
 * reader. GetCSV writes that same block back out, so the reading constructor and GetCSV must agree
 * on the order: header, opening brace, a dimensions line, the front, spine and back blocks, a
 * guide count with that many guide blocks, then a closing brace. While reading, paired sides get
 * their layer lists aligned by layer type, so that index i means the same layer on both sides.
 * Drawing picks a brush from the target and the material, paints the panel rectangles for the
 * orientation, and then hands off to each side to draw its contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Veldetro;
using Veldetro.Utility.UnitConverter;
namespace Formatic.UserInterface
{
    /// <summary>
    /// A cover made of front, spine and back sides. Its geometry depends on two things: whether the
    /// parent's template is type_1A or type_1B, and whether the spine is vertical or horizontal.
    /// </summary>
    internal class DoubleSidedCover : Cover
    {
        #region Fields
        /// <summary>
        /// The three sides that every method below works through. The template constructor leaves
        /// them at their default null when the template type is neither 1A nor 1B. It also leaves
        /// them null when the orientation is neither vertical nor horizontal spine.
        /// </summary>
        internal CoverSide mFront, mSpine, mBack;
        #endregion Fields

        #region Methods
        /// <summary>
        /// Serializes the cover in the exact format the reading constructor parses. With a writer,
        /// each section is written and flushed as soon as it is built, the buffer is cleared, and
        /// an empty string is returned. With a null writer, the whole text builds up and is
        /// returned. Each side's getCSV gets the same writer, and its return value is appended.
        /// </summary>
        internal override string GetCSV(StreamWriter file)
        {
            // The header and brace must match, character for character, what the reading
            // constructor compares after trimming leading tabs.
            string fileString = "Object:AvailablePrintArea\r\n";
            fileString += "{\r\n";
            // Dimensions line: length, width, x offset, y offset, material and layer type. The
            // reader parses the first four as integers and treats the sixth field as optional.
            fileString += mLength + "," + mWidth + "," + mXOffset + "," + mYOffset + "," + mCoverMaterialType.ToString() + "," + mCoverLayerType + "\r\n";
            // Writing the header out before the sides keeps the stream in block order, because the
            // sides may write straight to the same writer.
            if (file != null)
            {
                file.Write(fileString);
                file.Flush();
                fileString = string.Empty;
            }

            // Front, spine, back is the order the reading constructor expects, so it must not
            // change here.
            fileString += mFront.getCSV(file);
            fileString += mSpine.getCSV(file);
            fileString += mBack.getCSV(file);

            // The guide count comes first so the reader knows how many GuideLine blocks to
            // construct before it looks for the closing brace.
            fileString += mGuides.Count + "\r\n";
            foreach (GuideLine currLine in mGuides)
            {
                fileString += currLine.getCSV();
            }
            fileString += "}\r\n";

            // Second flush: writes the guides and the closing brace, then clears the buffer, so a
            // caller who passed a writer gets an empty string back.
            if (file != null)
            {
                file.Write(fileString);
                file.Flush();
                fileString = string.Empty;
            }

            // Holds the full cover text only when file was null.
            return fileString;
        }

        /// <summary>
        /// Parses one cover block. The parent's mLineNumber goes up once for each line this
        /// constructor reads itself, while CoverSide and GuideLine read their own lines. A wrong
        /// header or brace throws a plain Exception. Int32.Parse throws FormatException on
        /// non-numeric dimensions, and a line with fewer than five fields throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal DoubleSidedCover(PrintJobProfile tmpParent, StreamReader reader)
        {
            mParent = tmpParent;

            // Leading tabs are trimmed so indented blocks still match. At end of stream, ReadLine
            // returns null and the TrimStart call throws.
            if (reader.ReadLine().TrimStart('\t') != "Object:AvailablePrintArea")
            {
                Exception e = new Exception("Missing AvailablePrintArea definition header");
                throw e;
            }
            mParent.mLineNumber++;
            
            // The opening brace must be the very next line. The type name goes into the message so
            // the failing block type shows up in the error.
            if (reader.ReadLine().TrimStart('\t') != "{")
            {
                Exception e = new Exception("Missing expected opening brace[" + GetType() + "]");
                throw e;
            }
            mParent.mLineNumber++;

            // This line is split without trimming tabs. Int32.Parse accepts leading and trailing
            // white space under its default style, so an indented first field still parses.
            string[] values = reader.ReadLine().Split(new char[] { ',' });
            mParent.mLineNumber++;
            
            mLength = Int32.Parse(values[0]);
            mWidth = Int32.Parse(values[1]);
            mXOffset = Int32.Parse(values[2]);
            mYOffset = Int32.Parse(values[3]);
            mCoverMaterialType = values[4];
            // The sixth field is optional, so a five-field line still loads. In that case
            // mCoverLayerType keeps whatever value it held before.
            if (values.Length > 5)
            {
                mCoverLayerType = values[5];
            }
            
            // Each CoverSide consumes its own block from the shared reader, so these three calls
            // must stay in the same order GetCSV writes them.
            mFront = new CoverSide(this, reader);           // Read Front Definition
            mSpine = new CoverSide(this, reader);           // Read Spine Definition
            mBack = new CoverSide(this, reader);            // Read Back Definition

            // Vertical spine aligns the front and back layer lists; horizontal spine aligns front
            // and spine. After alignment both lists hold the same types at the same indices, which
            // the pruning loop below relies on when it indexes both with one i.
            if (mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
            {
                // Alignment runs only when the counts differ or any index holds different types.
                // Lists that already match are left untouched.
                if (!layerMatches(mFront.mLayersList, mBack.mLayersList))
                {
                    // Each front layer type missing from back is inserted into back at the same
                    // index, copying name, colour, layerIndex, Print and selection. Example: front
                    // [A,B] and back [B]; A is missing, so back becomes [A,B].
                    for (int i = 0; i < mFront.mLayersList.Count; i++)
                    {
                        if (mBack.mLayersList.Find(item => item.mType == (mFront.mLayersList[i].mType)) == null)
                        {
                            mBack.mLayersList.Insert(i, new Layer(mBack, mFront.mLayersList[i].mType, mFront.mLayersList[i].mName, mFront.mLayersList[i].mColour, i));
                            mBack.mLayersList[i].layerIndex = mFront.mLayersList[i].layerIndex;
                            mBack.mLayersList[i].Print = mFront.mLayersList[i].Print;
                            mBack.mLayersList[i].selected = mFront.mLayersList[i].selected;
                        }
                    }
                    // The reverse pass inserts back-only types into front at the back's index.
                    // Example: front [A] and back [A,C]; C is missing at k = 1, so front becomes
                    // [A,C].
                    for (int k = 0; k < mBack.mLayersList.Count; k++)
                    {
                        if (mFront.mLayersList.Find(item => item.mType == (mBack.mLayersList[k].mType)) == null)
                        {
                            mFront.mLayersList.Insert(k, new Layer(mFront, mBack.mLayersList[k].mType, mBack.mLayersList[k].mName, mBack.mLayersList[k].mColour, k));
                            mFront.mLayersList[k].layerIndex = mBack.mLayersList[k].layerIndex;
                            mFront.mLayersList[k].Print = mBack.mLayersList[k].Print;
                            mFront.mLayersList[k].selected = mBack.mLayersList[k].selected;
                        }
                    }
                    // Both lists are non-empty here. layerMatches returns true for two empty
                    // lists, so this block only runs when at least one side had a layer, and the
                    // passes above copy that layer to the other side.
                    mFront.mSelectedLayer = mFront.mLayersList[0];
                    mBack.mSelectedLayer = mBack.mLayersList[0];
                }
                // Drops layers from index 1 upward that are empty on both sides, keeps the rest,
                // and renumbers them. i-- makes the loop recheck the slot that the next layer just
                // shifted into. Example: [A,B,C] with B empty on both sides; B is removed and C is
                // renumbered to layerIndex 1.
                for (int i = 1; i < mFront.mLayersList.Count; i++)
                {
                    if (i > 0 && mFront.mLayersList[i].isEmpty() && mBack.mLayersList[i].isEmpty())
                    {
                        mFront.mLayersList.RemoveAt(i);
                        mBack.mLayersList.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        mFront.mLayersList[i].layerIndex = i;
                        mBack.mLayersList[i].layerIndex = i;
                    }
                }

                // Two empty lists each get a single default AMetallicGold layer named by the first
                // entry of Layer.LayerNames, so both sides have a layer to select.
                if (mFront.mLayersList.Count == 0)
                {
                    mFront.mLayersList.Add(new Layer(mFront, LAYER_TYPE.AMetallicGold, Layer.LayerNames[0], Layer.getColor(LAYER_TYPE.AMetallicGold), 0));
                    mBack.mLayersList.Add(new Layer(mBack, LAYER_TYPE.AMetallicGold, Layer.LayerNames[0], Layer.getColor(LAYER_TYPE.AMetallicGold), 0));
                }
                else if (mFront.mLayersList.Count > 1 && mFront.mLayersList[0].isEmpty() && mBack.mLayersList[0].isEmpty())
                {
                    // With more than one layer left and layer 0 empty on both sides, layer 0 is
                    // dropped too and every layer is renumbered from 0. A lone empty layer is
                    // kept.
                    mFront.mLayersList.RemoveAt(0);
                    mBack.mLayersList.RemoveAt(0);
                    for (int i = 0; i < mFront.mLayersList.Count; i++)
                    {
                        mFront.mLayersList[i].layerIndex = i;
                        mBack.mLayersList[i].layerIndex = i;
                    }
                }
            }
            else if (mParent.getOrientation() == ORIENTATION.OR_HORIZONTALSPINE)
            {
                // Horizontal spine pairs front with spine using the same two insertion passes.
                // This branch does not prune empty layers.
                if (!layerMatches(mFront.mLayersList, mSpine.mLayersList))
                {
                    for (int i = 0; i < mFront.mLayersList.Count; i++)
                    {
                        if (mSpine.mLayersList.Find(item => item.mType == (mFront.mLayersList[i].mType)) == null)
                        {
                            mSpine.mLayersList.Insert(i, new Layer(mSpine, mFront.mLayersList[i].mType, mFront.mLayersList[i].mName, mFront.mLayersList[i].mColour, i));
                            mSpine.mLayersList[i].layerIndex = mFront.mLayersList[i].layerIndex;
                            mSpine.mLayersList[i].Print = mFront.mLayersList[i].Print;
                            mSpine.mLayersList[i].selected = mFront.mLayersList[i].selected;
                        }
                    }
                    for (int k = 0; k < mSpine.mLayersList.Count; k++)
                    {
                        if (mFront.mLayersList.Find(item => item.mType == (mSpine.mLayersList[k].mType)) == null)
                        {
                            mFront.mLayersList.Insert(k, new Layer(mFront, mSpine.mLayersList[k].mType, mSpine.mLayersList[k].mName, mSpine.mLayersList[k].mColour, k));
                            mFront.mLayersList[k].layerIndex = mSpine.mLayersList[k].layerIndex;
                            mFront.mLayersList[k].Print = mSpine.mLayersList[k].Print;
                            mFront.mLayersList[k].selected = mSpine.mLayersList[k].selected;
                        }
                    }
                    mFront.mSelectedLayer = mFront.mLayersList[0];
                    mSpine.mSelectedLayer = mSpine.mLayersList[0];
                }
                // An empty front means the spine is empty too, because alignment would otherwise
                // have copied layers across. Both sides then get the default layer.
                if (mFront.mLayersList.Count == 0)
                {
                    mFront.mLayersList.Add(new Layer(mFront, LAYER_TYPE.AMetallicGold, Layer.LayerNames[0], Layer.getColor(LAYER_TYPE.AMetallicGold), 0));
                    mSpine.mLayersList.Add(new Layer(mSpine, LAYER_TYPE.AMetallicGold, Layer.LayerNames[0], Layer.getColor(LAYER_TYPE.AMetallicGold), 0));
                }
            }
            
            // Guide count as written by GetCSV. Each GuideLine reads its own block and, like the
            // sides, advances the line counter itself.
            int count = Int32.Parse(reader.ReadLine());
            mParent.mLineNumber++;
            
            for (int i = 0; i < count; i++)
            {
                mGuides.Add(new GuideLine(this, reader));
            }

            // The closing brace must directly follow the last guide block. As with the header,
            // leading tabs are ignored.
            if (reader.ReadLine().TrimStart('\t') != "}")
            {
                Exception e = new Exception("Missing expected closing brace[" + GetType() + "]");
                throw e;
            }
            mParent.mLineNumber++;
        }

        /// <summary>
        /// Returns true only when the counts are equal and the type at every index matches. Order
        /// matters, so [A,B] against [B,A] is false, and two empty lists are true.
        /// </summary>
        private bool layerMatches(List<Layer> mfrntLayerlist, List<Layer> mbckLayerlist)
        {
            if (mfrntLayerlist.Count == mbckLayerlist.Count)
            {
                for (int i = 0; i < mfrntLayerlist.Count; i++)
                {
                    if (mfrntLayerlist[i].mType != mbckLayerlist[i].mType)
                        return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
       
        /// <summary>
        /// Builds the sides from the parent's template. The cover takes its length and combined
        /// panel width from the template, and its own offset is fixed at 10. Each side is its panel
        /// minus that panel's margins, placed at its position within the cover. For any template
        /// type other than 1A or 1B, nothing is assigned.
        /// </summary>
        internal DoubleSidedCover(PrintJobProfile tmpJobProfile)
        {
            mParent = tmpJobProfile;
            Template tmpTemplate = mParent.getTemplate();
            if (tmpTemplate.mType == TEMPLATE_TYPE.type_1A)
            {
                Template1A tmpTempl = (Template1A)tmpTemplate;

                // mWidth is the flat span of the cover: back, spine and front widths added
                // together.
                mLength = (int)tmpTempl.mLength;
                mWidth = (int)tmpTempl.mBackWidth + (int)tmpTempl.mFrontWidth + (int)tmpTempl.mSpineWidth;
                mXOffset = 10;
                mYOffset = 10;

                if (mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    // Vertical spine lays panels out left to right as back, spine, front, and each
                    // spans the full length. Example: back 100, spine 20, front 100 and front left
                    // margin 5 give a front xOffset of 125.
                    int height, width, xOffset, yOffset;
                    height = (int)tmpTempl.mLength - (int)tmpTempl.mFrontTopMargin - (int)tmpTempl.mFrontBottomMargin;
                    width = (int)tmpTempl.mFrontWidth - (int)tmpTempl.mFrontLeftMargin - (int)tmpTempl.mFrontRightMargin;
                    xOffset = (int)tmpTempl.mBackWidth + (int)tmpTempl.mSpineWidth + (int)tmpTempl.mFrontLeftMargin;
                    yOffset = (int)tmpTempl.mFrontTopMargin;

                    // Each side is clipped so its right edge stays within 440 mm and its bottom
                    // edge within 280 mm. The excess in mm is converted back to dots and
                    // subtracted. Example: if xOffset + width comes to 450 mm, width loses the
                    // dots for 10 mm.
                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mFront = new CoverSide(this, "Front", height, width, xOffset, yOffset);

                    // The spine starts right after the back panel, offset by its own left margin.
                    height = (int)tmpTempl.mLength - (int)tmpTempl.mSpineTopMargin - (int)tmpTempl.mSpineBottomMargin;
                    width = (int)tmpTempl.mSpineWidth - (int)tmpTempl.mSpineLeftMargin - (int)tmpTempl.mSpineRightMargin;
                    xOffset = (int)tmpTempl.mBackWidth + (int)tmpTempl.mSpineLeftMargin;
                    yOffset = (int)tmpTempl.mSpineTopMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mSpine = new CoverSide(this, "Spine", height, width, xOffset, yOffset);


                    // The back is the leftmost panel, so its offsets are just its own left and top
                    // margins.
                    height = (int)tmpTempl.mLength - (int)tmpTempl.mBackTopMargin - (int)tmpTempl.mBackBottomMargin;
                    width = (int)tmpTempl.mBackWidth - (int)tmpTempl.mBackLeftMargin - (int)tmpTempl.mBackRightMargin;
                    xOffset = (int)tmpTempl.mBackLeftMargin;
                    yOffset = (int)tmpTempl.mBackTopMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    // The same 440 by 280 mm clipping applies to the back, just before its side is
                    // created.
                    mBack = new CoverSide(this, "Back", height, width, xOffset, yOffset);

                }

                else if (mParent.getOrientation() == ORIENTATION.OR_HORIZONTALSPINE)
                {
                    // Horizontal spine rotates the layout. Panels stack top to bottom as front,
                    // spine, back, so each side's height comes from its panel width and its width
                    // from the cover length, less the top and bottom margins. The top margin
                    // becomes the x offset and the right margin the y offset.
                    int height, width, xOffset, yOffset;
                    height = (int)tmpTempl.mFrontWidth - (int)tmpTempl.mFrontLeftMargin - (int)tmpTempl.mFrontRightMargin;
                    width = (int)tmpTempl.mLength - (int)tmpTempl.mFrontTopMargin - (int)tmpTempl.mFrontBottomMargin;
                    xOffset = (int)tmpTempl.mFrontTopMargin;
                    yOffset = (int)tmpTempl.mFrontRightMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mFront = new CoverSide(this, "Front", height, width, xOffset, yOffset);

                    // The spine sits directly below the front panel, so its y offset starts at the
                    // front width.
                    height = (int)tmpTempl.mSpineWidth - (int)tmpTempl.mSpineLeftMargin - (int)tmpTempl.mSpineRightMargin;
                    width = (int)tmpTempl.mLength - (int)tmpTempl.mSpineTopMargin - (int)tmpTempl.mSpineBottomMargin;
                    xOffset = (int)tmpTempl.mSpineTopMargin;
                    yOffset = (int)tmpTempl.mFrontWidth + (int)tmpTempl.mSpineRightMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mSpine = new CoverSide(this, "Spine", height, width, xOffset, yOffset);


                    // The back is last, below both front and spine, so its y offset adds both of
                    // their widths.
                    height = (int)tmpTempl.mBackWidth - (int)tmpTempl.mBackLeftMargin - (int)tmpTempl.mBackRightMargin;
                    width = (int)tmpTempl.mLength - (int)tmpTempl.mBackTopMargin - (int)tmpTempl.mBackBottomMargin;
                    xOffset = (int)tmpTempl.mBackTopMargin;
                    yOffset = (int)tmpTempl.mSpineWidth + (int)tmpTempl.mFrontWidth + (int)tmpTempl.mBackRightMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mBack = new CoverSide(this, "Back", height, width, xOffset, yOffset);
                }
                else
                {
                    // Any other orientation shows a warning and returns early, leaving all three
                    // side fields unset.
                    MessageBox.Show("Invalid Selection for Orientation", "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else if (tmpTemplate.mType == TEMPLATE_TYPE.type_1B)
            {
                // Template1B uses the same geometry as Template1A, step for step; only the cast
                // type differs.
                Template1B tmpTempl = (Template1B)tmpTemplate;

                mLength = (int)tmpTempl.mLength;
                mWidth = (int)tmpTempl.mBackWidth + (int)tmpTempl.mFrontWidth + (int)tmpTempl.mSpineWidth;
                mXOffset = 10;
                mYOffset = 10;

                if (mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    int height, width, xOffset, yOffset;
                    height = (int)tmpTempl.mLength - (int)tmpTempl.mFrontTopMargin - (int)tmpTempl.mFrontBottomMargin;
                    width = (int)tmpTempl.mFrontWidth - (int)tmpTempl.mFrontLeftMargin - (int)tmpTempl.mFrontRightMargin;
                    xOffset = (int)tmpTempl.mBackWidth + (int)tmpTempl.mSpineWidth + (int)tmpTempl.mFrontLeftMargin;
                    yOffset = (int)tmpTempl.mFrontTopMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mFront = new CoverSide(this, "Front", height, width, xOffset, yOffset);

                    height = (int)tmpTempl.mLength - (int)tmpTempl.mSpineTopMargin - (int)tmpTempl.mSpineBottomMargin;
                    width = (int)tmpTempl.mSpineWidth - (int)tmpTempl.mSpineLeftMargin - (int)tmpTempl.mSpineRightMargin;
                    xOffset = (int)tmpTempl.mBackWidth + (int)tmpTempl.mSpineLeftMargin;
                    yOffset = (int)tmpTempl.mSpineTopMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mSpine = new CoverSide(this, "Spine", height, width, xOffset, yOffset);


                    height = (int)tmpTempl.mLength - (int)tmpTempl.mBackTopMargin - (int)tmpTempl.mBackBottomMargin;
                    width = (int)tmpTempl.mBackWidth - (int)tmpTempl.mBackLeftMargin - (int)tmpTempl.mBackRightMargin;
                    xOffset = (int)tmpTempl.mBackLeftMargin;
                    yOffset = (int)tmpTempl.mBackTopMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mBack = new CoverSide(this, "Back", height, width, xOffset, yOffset);

                }

                else if (mParent.getOrientation() == ORIENTATION.OR_HORIZONTALSPINE)
                {
                    int height, width, xOffset, yOffset;
                    height = (int)tmpTempl.mFrontWidth - (int)tmpTempl.mFrontLeftMargin - (int)tmpTempl.mFrontRightMargin;
                    width = (int)tmpTempl.mLength - (int)tmpTempl.mFrontTopMargin - (int)tmpTempl.mFrontBottomMargin;
                    xOffset = (int)tmpTempl.mFrontTopMargin;
                    yOffset = (int)tmpTempl.mFrontRightMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mFront = new CoverSide(this, "Front", height, width, xOffset, yOffset);

                    height = (int)tmpTempl.mSpineWidth - (int)tmpTempl.mSpineLeftMargin - (int)tmpTempl.mSpineRightMargin;
                    width = (int)tmpTempl.mLength - (int)tmpTempl.mSpineTopMargin - (int)tmpTempl.mSpineBottomMargin;
                    xOffset = (int)tmpTempl.mSpineTopMargin;
                    yOffset = (int)tmpTempl.mFrontWidth + (int)tmpTempl.mSpineRightMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mSpine = new CoverSide(this, "Spine", height, width, xOffset, yOffset);


                    height = (int)tmpTempl.mBackWidth - (int)tmpTempl.mBackLeftMargin - (int)tmpTempl.mBackRightMargin;
                    width = (int)tmpTempl.mLength - (int)tmpTempl.mBackTopMargin - (int)tmpTempl.mBackBottomMargin;
                    xOffset = (int)tmpTempl.mBackTopMargin;
                    yOffset = (int)tmpTempl.mSpineWidth + (int)tmpTempl.mFrontWidth + (int)tmpTempl.mBackRightMargin;

                    if (UnitConverterAPI.DotsToMM(xOffset + width) > 440)
                    {
                        width -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(xOffset + width) - 440);
                    }

                    if (UnitConverterAPI.DotsToMM(yOffset + height) > 280)
                    {
                        height -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(yOffset + height) - 280);
                    }
                    mBack = new CoverSide(this, "Back", height, width, xOffset, yOffset);
                }
                else
                {
                    // Same early return as in the type_1A branch: warning shown, sides unset.
                    MessageBox.Show("Invalid Selection for Orientation", "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
        }
        
        /// <summary>
        /// Returns the first side, in GetAllSides order (front, spine, back), whose rectangle at
        /// APA depth contains the point. Edges count as inside, so a point on an edge shared by two
        /// sides goes to the earlier one. Returns null when no side contains the point.
        /// </summary>
        internal override CoverSide SelectSide(int x, int y)
        {
            List<CoverSide> log = GetAllSides();

            foreach (var item in log)
                if (x >= item.getAbsXOffset(DEPTH_LEVEL.APA) && x <= (item.getAbsXOffset(DEPTH_LEVEL.APA) + item.getWidth()) && y >= item.getAbsYOffset(DEPTH_LEVEL.APA) && y <= (item.getAbsYOffset(DEPTH_LEVEL.APA) + item.getHeight()))
                {
                    return item;
                }

            return null;
        }

        /// <summary>
        /// Fills and outlines each full panel rectangle, margins included, then lets the sides draw
        /// their own contents on top. For type_1B templates, the windows are drawn last of all.
        /// </summary>
        internal override void Draw(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt)
        {
            int height, width, xOffset, yOffset;
            Template tmpTemplate = mParent.getTemplate();

            Brush brsh;
            // Preview fills with a fixed solid colour. Screen uses a material texture when
            // ApplicationProfile.variableFoilFlag is set, and another solid colour otherwise.
            // Print fills white. Any other target uses the shared black brush.
            if (trgt == PRINTING_TARGET.Preview)
                brsh = new SolidBrush(Color.FromArgb(220, 221, 223));
            else if (trgt == PRINTING_TARGET.Screen)
            {
                if (ApplicationProfile.variableFoilFlag == true)
                {
                    // The material is matched case-sensitively against fixed names. Custom reuses
                    // the Aluminium texture.
                    if (mCoverMaterialType == "Aluminium")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Aluminium));
                    else if (mCoverMaterialType == "Graphite")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Graphite));
                    else if (mCoverMaterialType == "Quartz")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Quartz));
                    else if (mCoverMaterialType == "Azur")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Azur));
                    else if (mCoverMaterialType == "Ruby")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Ruby));
                    else if (mCoverMaterialType == "Gold")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Gold));
                    else if (mCoverMaterialType == "Bordeaux")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.bordeaux));
                    else if (mCoverMaterialType == "DarkGreen")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.darkgreen));
                    else if (mCoverMaterialType == "DarkBlue")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.darkblue));
                    else if (mCoverMaterialType == "Black")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Black));
                    else if (mCoverMaterialType == "PUCoatedMaterial")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.PUCoated));
                    else if (mCoverMaterialType == "Leather")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Leather));
                    else if (mCoverMaterialType == "Matt")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Matt));
                    else if (mCoverMaterialType == "OffsetSheet")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.OffsetSheet));
                    else if (mCoverMaterialType == "Custom")
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Aluminium));
                    else
                    {
                        // An unmatched material clears ApplicationProfile.isTexture and falls back
                        // to the Clear texture.
                        ApplicationProfile.isTexture = false;
                        brsh = new TextureBrush(new Bitmap(global::Formatic.UserInterface.Properties.Resources.Clear));
                    }
                }
                else
                    brsh = new SolidBrush(Color.FromArgb(222, 223, 225));
            }
            else if (trgt == PRINTING_TARGET.Print)
                brsh = new SolidBrush(Color.White);
            else
                brsh = Brushes.Black;


            // Print outlines panels in red; every other target outlines in black.
            Pen p;
            if (trgt == PRINTING_TARGET.Print)
                p = new Pen(Color.Red);
            else
                p = new Pen(Color.Black);

            if (tmpTemplate.mType == TEMPLATE_TYPE.type_1A)
            {
                Template1A tmpTempl = (Template1A)tmpTemplate;

                if (mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    // Vertical: front goes after back and spine, back at the cover's absolute
                    // origin, spine just right of back. All three span the full length.
                    height = (int)tmpTempl.mLength;
                    width = (int)tmpTempl.mFrontWidth;
                    xOffset = GetAbsXOffset() + (int)tmpTempl.mBackWidth + (int)tmpTempl.mSpineWidth;
                    yOffset = GetAbsYOffset();

                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);

                    height = (int)tmpTempl.mLength;
                    width = (int)tmpTempl.mBackWidth;
                    xOffset = GetAbsXOffset();
                    yOffset = GetAbsYOffset();
                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);

                    height = (int)tmpTempl.mLength;
                    width = (int)tmpTempl.mSpineWidth;
                    xOffset = GetAbsXOffset() + (int)tmpTempl.mBackWidth;
                    yOffset = GetAbsYOffset();
                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);

                }

                else
                {
                    // Any non-vertical orientation stacks panels down the page: front at the
                    // origin, spine below it, back below both. Each panel is as wide as the cover
                    // length.
                    height = (int)tmpTempl.mFrontWidth;
                    width = (int)tmpTempl.mLength;
                    xOffset = GetAbsXOffset();
                    yOffset = GetAbsYOffset();
                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);

                    height = (int)tmpTempl.mSpineWidth;
                    width = (int)tmpTempl.mLength;
                    xOffset = GetAbsXOffset();
                    yOffset = GetAbsYOffset() + (int)tmpTempl.mFrontWidth;
                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);
                    
                    height = (int)tmpTempl.mBackWidth;
                    width = (int)tmpTempl.mLength;
                    xOffset = GetAbsXOffset();
                    yOffset = GetAbsYOffset() + (int)tmpTempl.mSpineWidth + (int)tmpTempl.mFrontWidth;
                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);
                }
                // Side contents draw after the panel fills so they appear on top. The spine's
                // contents are drawn only when the orientation is not vertical spine.
                mFront.draw(g, dLevel, trgt);
                
                if (mParent.getOrientation() != ORIENTATION.OR_VERTICALSPINE)
                    mSpine.draw(g, dLevel, trgt);
                
                mBack.draw(g, dLevel, trgt);
            }

            // A separate if rather than else-if. type_1B repeats the 1A layout and then also draws
            // its windows.
            if (tmpTemplate.mType == TEMPLATE_TYPE.type_1B)
            {
                Template1B tmpTempl = (Template1B)tmpTemplate;

                if (mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    height = (int)tmpTempl.mLength;
                    width = (int)tmpTempl.mFrontWidth;
                    xOffset = GetAbsXOffset() + (int)tmpTempl.mBackWidth + (int)tmpTempl.mSpineWidth;
                    yOffset = GetAbsYOffset();

                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);

                    height = (int)tmpTempl.mLength;
                    width = (int)tmpTempl.mBackWidth;
                    xOffset = GetAbsXOffset();
                    yOffset = GetAbsYOffset();
                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);

                    height = (int)tmpTempl.mLength;
                    width = (int)tmpTempl.mSpineWidth;
                    xOffset = GetAbsXOffset() + (int)tmpTempl.mBackWidth;
                    yOffset = GetAbsYOffset();
                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);
                }

                else
                {
                    height = (int)tmpTempl.mFrontWidth;
                    width = (int)tmpTempl.mLength;
                    xOffset = GetAbsXOffset();
                    yOffset = GetAbsYOffset();
                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);

                    height = (int)tmpTempl.mSpineWidth;
                    width = (int)tmpTempl.mLength;
                    xOffset = GetAbsXOffset();
                    yOffset = GetAbsYOffset() + (int)tmpTempl.mFrontWidth;
                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);

                    height = (int)tmpTempl.mBackWidth;
                    width = (int)tmpTempl.mLength;
                    xOffset = GetAbsXOffset();
                    yOffset = GetAbsYOffset() + (int)tmpTempl.mSpineWidth + (int)tmpTempl.mFrontWidth;
                    g.FillRectangle(brsh, xOffset, yOffset, width, height); g.DrawRectangle(p, xOffset, yOffset, width, height);
                }
                mFront.draw(g, dLevel, trgt);

                if (mParent.getOrientation() != ORIENTATION.OR_VERTICALSPINE)
                    mSpine.draw(g, dLevel, trgt);

                mBack.draw(g, dLevel, trgt);

                // Windows are drawn after all sides, so they paint over side contents.
                DrawWindows(g);
            }
        }

        /// <summary>
        /// Draws every window of a Template1B template as a gray fill plus a dashed outline
        /// enlarged by the window's margins. Returns at once for any other template type.
        /// </summary>
        private void DrawWindows(Graphics g)
        {
            if (mParent.getTemplate().mType != TEMPLATE_TYPE.type_1B)
                return;

            int height, width, xOffset, yOffset;

            Template1B tmpTempl = (Template1B)mParent.getTemplate();

            foreach (var tmpItem in tmpTempl.mWindows)
            {
                if (mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    height = (int)tmpItem.mHeight;
                    width = (int)tmpItem.mWidth;
                    // Vertical layout uses the window coordinates as given, relative to the
                    // cover's absolute offset.
                    xOffset = (int)(GetAbsXOffset() + tmpItem.mXOffset);
                    yOffset = (int)(GetAbsYOffset() + tmpItem.mYOffset);

                    // Actual Window Outline
                    g.FillRectangle(Brushes.Gray, xOffset, yOffset, width, height);

                    // Margin Outline
                    xOffset -= (int)(tmpItem.mLeftMargin);
                    // Grows the rectangle outward: the left and top margins shift the origin, and
                    // each axis gains both of its margins. Example: a 50 by 30 window with all
                    // margins 5 becomes 60 by 40, starting 5 up and 5 left.
                    yOffset -= (int)(tmpItem.mTopMargin);
                    width += (int)(tmpItem.mLeftMargin + tmpItem.mRightMargin);
                    height += (int)(tmpItem.mTopMargin + tmpItem.mBottomMargin);
                    {
                        // The dashed light-gray outline marks the margin zone around the window.
                        Pen localPen = new Pen(Color.FromArgb(188, 189, 192));
                        localPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        g.DrawRectangle(localPen, xOffset, yOffset, width, height);
                    }
                }

                else
                {
                    // Horizontal layout rotates each window. Width and height swap, the window's y
                    // becomes x, and x is mirrored against the cover width. The cover's absolute y
                    // offset feeds the new x and its absolute x the new y. Example: mWidth 300,
                    // window x 40 and width 50 give 300 - 40 - 50 = 210.
                    width = (int)tmpItem.mHeight;
                    height = (int)tmpItem.mWidth;
                    xOffset = (int)(GetAbsYOffset() + tmpItem.mYOffset);
                    yOffset = (int)(GetAbsXOffset() + (mWidth - tmpItem.mXOffset - tmpItem.mWidth));

                    // Actual Window Outline
                    g.FillRectangle(Brushes.Gray, xOffset, yOffset, width, height);

                    // Margin Outline
                    xOffset -= (int)(tmpItem.mTopMargin);
                    // Margins rotate with the window: top and bottom widen the horizontal extent,
                    // and left and right widen the vertical one.
                    yOffset -= (int)(tmpItem.mLeftMargin);
                    width += (int)(tmpItem.mTopMargin + tmpItem.mBottomMargin);
                    height += (int)(tmpItem.mLeftMargin + tmpItem.mRightMargin);
                    {
                        Pen localPen = new Pen(Color.FromArgb(188, 189, 192));
                        localPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        g.DrawRectangle(localPen, xOffset, yOffset, width, height);
                    }
                }
            }
        }

        /// <summary>
        /// Shifts the point into cover-relative coordinates by subtracting the cover offsets, then
        /// asks front, spine and back in turn. Returns the first hit, or whatever the back returns
        /// when neither front nor spine has one.
        /// </summary>
        internal override PrintArea SelectPrintArea(int tmpX, int tmpY)
        {
            PrintArea PAreaItem = mFront.SelectPrintArea(tmpX - mXOffset, tmpY - mYOffset);
            if (PAreaItem != null)
                return PAreaItem;

            PAreaItem = mSpine.SelectPrintArea(tmpX - mXOffset, tmpY - mYOffset);
            if (PAreaItem != null)
                return PAreaItem;

            PAreaItem = mBack.SelectPrintArea(tmpX - mXOffset, tmpY - mYOffset);

            return PAreaItem;
        }

        /// <summary>
        /// Builds a new list on each call, always in front, spine, back order, which SelectSide and
        /// the layer lookups depend on. Entries are null if the template constructor assigned no
        /// sides.
        /// </summary>
        internal override List<CoverSide> GetAllSides()
        {
            return new List<CoverSide>()
            {
                mFront, mSpine, mBack
            };
        }

        /// <summary>
        /// Vertical spine places the sides next to each other, so their widths including margins
        /// add up. Otherwise they stack, and the back's width alone is returned.
        /// </summary>
        internal override int GetWidth(ORIENTATION argOrientation)
        {
            if (argOrientation == ORIENTATION.OR_VERTICALSPINE)
                return mBack.getWidthWithMargins() + mSpine.getWidthWithMargins() + mFront.getWidthWithMargins();

            else
                return mBack.getWidthWithMargins();
        }

        /// <summary>
        /// Mirror of GetWidth. Stacked sides under horizontal spine add their heights; vertical
        /// spine returns the back's height alone.
        /// </summary>
        internal override int GetHeight(ORIENTATION argOrientation)
        {
            if (argOrientation == ORIENTATION.OR_VERTICALSPINE)
                return mBack.getHeightWithMargins();

            else
                return mBack.getHeightWithMargins() + mSpine.getHeightWithMargins() + mFront.getHeightWithMargins();
        }

        /// <summary>
        /// Stores the name on the cover, where GetCSV writes it as the sixth field, and forwards it
        /// to all three sides.
        /// </summary>
        internal override void SelectLayer(string layerName)
        {
            mCoverLayerType = layerName;
            mFront.SelectLayer(layerName);
            mSpine.SelectLayer(layerName);
            mBack.SelectLayer(layerName);
        }

        /// <summary>
        /// The front is the side this cover treats as the default.
        /// </summary>
        internal override CoverSide GetDefaultSide()
        {
            return mFront;
        }

        /// <summary>
        /// Returns the lookup result from the first non-null side, which is the front whenever it
        /// exists, even if that result is null. Spine and back are only consulted when the sides
        /// before them are null.
        /// </summary>
        internal override Layer GetLayerByName(string layerName)
        {
            List<CoverSide> sidesList = GetAllSides();
            foreach (CoverSide item in sidesList)
            {
                if (item != null)
                    return item.getLayerByName(layerName);
            }
            return null;
        }
	
	/// <summary>
	/// Same first-non-null-side rule as GetLayerByName, with the index passed through to the side's
	/// lookup.
	/// </summary>
	internal override Layer GetLayerByNameandIndex(string layerName, int index)
        {
            List<CoverSide> sidesList = GetAllSides();
            foreach (CoverSide item in sidesList)
            {
                if (item != null)
                    return item.getLayerByNameandIndex(layerName, index);
            }
            return null;
        }

        /// <summary>
        /// Clears the selection on every print area in every layer of all three sides. Each side is
        /// dereferenced without a null check.
        /// </summary>
        internal override void unSelectAllPrintAreas()
        {
            List<CoverSide> sidesList = GetAllSides();
            foreach (CoverSide side in sidesList)
            {
                foreach (Layer layer in side.mLayersList)
                {
                    foreach (PrintArea pArea in layer.mPAreaList)
                    {
                        pArea.setSelected(false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first non-null side's own list object, not a copy, so changes made by the
        /// caller apply to that side. Because reading aligns the layer lists, the front's list
        /// usually stands for its paired side.
        /// </summary>
        internal override List<Layer> GetLayersList()
        {
            List<CoverSide> sidesList = GetAllSides();
            foreach (CoverSide item in sidesList)
            {
                if (item != null)
                    return item.mLayersList;
            }
            return null;
        }
        #endregion Methods
    }
} 
