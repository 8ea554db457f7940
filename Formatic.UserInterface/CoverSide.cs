/*
 * Models one rectangular side of a book cover, whose name is compared against "Front", "Back" and
 * "Spine", as an ordered list of Layer objects that each hold PrintAreas. A side is built either
 * in code, which creates one default layer with a centred full-width print area, or from a
 * brace-delimited text block that getCSV writes back in the same shape. Its offsets are relative
 * to the parent Cover, so methods that take window coordinates subtract the side offset plus the
 * cover's absolute offset before passing them to the Layer or PrintArea. mSelectedLayer is shared
 * state: several methods set it, while addPrintArea, picking and draw read it, and draw paints the
 * selected layer last so it sits above the others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Formatic.UserInterface.Properties;
using Veldetro.Utility.UnitConverter;

namespace Formatic.UserInterface
{
    /*
     * -> Side Of the Book. Front/Back/Spine
     * -> Each Side can have any number of Layers.
     * -> Each layer can have anuumber of PrintAreas.
     * -> Each PrintArea is predifined with the Layout Template.
     * 
     */

    public class CoverSide
    {
        /// <summary>
        /// Height, width and position of the side, all in dots; the loader and the constructors
        /// pass them to the unit converter to compare them with millimetre limits.
        /// </summary>
        int mHeight;
        int mWidth;
        string mName;      //Shall be 'Front', 'Back' or 'Spine'
        int mXOffset;
        int mYOffset;
        /*
         * Offset are relative to the Parent.
         * All coordinates to specify the position are in the Coordinate System of Parent.
         */
        internal Cover mParent;
        /// <summary>
        /// Order of this list is the drawing and saving order. Each layer also carries its own
        /// layerIndex, and the lookups below match on that field rather than on list position, so
        /// swapLayers and addLayerToUndoDelete rewrite it to keep the two consistent.
        /// </summary>
        internal List <Layer> mLayersList = new List <Layer>();
        /// <summary>
        /// Layer the editor works on. It may be null, for example when the constructor returns
        /// early. addPrintArea and the picking methods return null in that case, and draw paints
        /// this layer after all the others.
        /// </summary>
        internal Layer mSelectedLayer;
        /// <summary>
        /// Layer count read from the file by the stream constructor; it is not updated when layers
        /// are added later.
        /// </summary>
        public int tmpNumberOfLayers;
        /// <summary>
        /// Single-layer printing state, always set together by setLayerToDraw and read only when
        /// draw targets Print.
        /// </summary>
        Layer mLayerToDraw;
        bool mSingleLayerDrawing;
        bool foilFlag = true;
        internal string getName()
        {
            return mName;
        }

        /// <summary>
        /// Returns the first layer named "Metallic Gold", or null when the list is empty or holds
        /// no layer with that name.
        /// </summary>
        internal Layer getDefaultLayer()
        {
            if (mLayersList.Count != 0)
            {
                foreach (Layer layer in mLayersList)
                {
                    if (layer.getName() == "Metallic Gold")
                    {
                        return layer;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Adds a print area that spans the full side width at X 0 to the selected layer and
        /// returns it, or returns null when no layer is selected. The height starts from the
        /// profile value and is clamped to the side height. Its vertical place depends on the area
        /// passed in: 20 mm above that area when this stays at or below the top edge, otherwise
        /// near the middle. With no area passed in, the new area is centred on its own margined
        /// height.
        /// </summary>
        internal PrintArea addPrintArea(PrintArea tmpSelectedPrintArea)
        {
            //Get the dfault layer
            int selectedPrintAreaHeight = ApplicationProfile.mPrintAreaHeight;
            int PrintAreaY;
            PrintArea tmpPrintArea;

            if (mSelectedLayer != null)
            {
                // When the profile height does not fit, the area fills the whole side. For
                // example, profile 1200 and side 1000 give an area 1000 high at Y 0.
                if (selectedPrintAreaHeight > mHeight)
                {
                    selectedPrintAreaHeight = mHeight;
                    PrintAreaY = 0;
                    tmpPrintArea = mSelectedLayer.addPrintArea(mWidth, selectedPrintAreaHeight, 0, PrintAreaY);
                }
                else if (tmpSelectedPrintArea != null)
                {
                    // Both sides of the comparison are in dots, so the 20 mm gap is converted
                    // before it is subtracted from the selected area's relative Y.
                    if (tmpSelectedPrintArea.getRelYOffset() - (int)UnitConverterAPI.mmToDots(20) >= 0)
                    {
                        PrintAreaY = tmpSelectedPrintArea.getRelYOffset() - (int)UnitConverterAPI.mmToDots(20);
                        tmpPrintArea = mSelectedLayer.addPrintArea(mWidth, selectedPrintAreaHeight, 0, PrintAreaY);
                    }
                    else
                    {
                        // This fallback centres on the passed-in area's height with margins, not
                        // the new area's. For side height 1000 and a margined height of 300, Y =
                        // 500 - 150 = 350.
                        PrintAreaY = (mHeight / 2) - (tmpSelectedPrintArea.getHeightWithMargins()) / 2;
                        tmpPrintArea = mSelectedLayer.addPrintArea(mWidth, selectedPrintAreaHeight, 0, PrintAreaY);
                        tmpPrintArea.alignObjectMiddle();
                    }
                }
                else
                {
                    // The area is created at Y 0 first because its height with margins is only
                    // known once it exists. setRelYOffset then moves it: side 1000 and margined
                    // height 200 give Y 400.
                    tmpPrintArea = mSelectedLayer.addPrintArea(mWidth, selectedPrintAreaHeight, 0, 0);
                    tmpPrintArea.setRelYOffset((mHeight / 2) - tmpPrintArea.getHeightWithMargins() / 2);
                    tmpPrintArea.alignObjectMiddle();
                }

                return tmpPrintArea;
            }

            return null;
        }
        /// <summary>
        /// Creates a full-width area on the selected layer with the same height and relative Y as
        /// the given area. It returns null when no area is given.
        /// </summary>
        internal PrintArea addSamePrintArea(PrintArea tmpSelectedPrintArea)
        {
            if (tmpSelectedPrintArea == null)
            {
                return null;
            }
            // The value kept here is the source area's relative Y offset, which becomes the new
            // area's Y.
            int selectedPrintAreaHeight = tmpSelectedPrintArea.getRelYOffset();
            PrintArea tmpPrintArea = mSelectedLayer.addPrintArea(mWidth,tmpSelectedPrintArea.getHeight(), 0, selectedPrintAreaHeight);
            return tmpPrintArea;
        }

        /*
         * Constructors to read Object from given file
         */
        internal CoverSide(Cover tmpParent)
        {
            mParent = tmpParent;
            int layerListCount = tmpParent.GetLayersList().Count;
        }

        /* This constructor is used to load the object from given file stream */
        internal CoverSide(Cover tmpParent, StreamReader reader)
        {
            /*
             * Verify if next line is valid definition.
             */
            mParent = tmpParent;

            if (reader.ReadLine().TrimStart('\t') != "Object:AvailablePrintAreaSide")
            {
                System.Exception e = new System.Exception("Missing AvailablePrintAreaSide Definition Header");
                throw e;
            }
            // Each consumed line advances the line counter kept on the cover's own parent, which
            // the Layer reader shares, so the counter stays in step with the stream.
            mParent.mParent.mLineNumber++;

            //Opening Brace
            if (reader.ReadLine().TrimStart('\t') != "{")
            {
                System.Exception e = new System.Exception("Missing expected opening brace[" + this.GetType() + "]");
                throw e;
            }
            mParent.mParent.mLineNumber++;

            //An entry in file for PrintAreaCSVFile
            string[] words = reader.ReadLine().TrimStart('\t').Split(',');
            mParent.mParent.mLineNumber++;
            int selectedPrintAreaHeight;
            mHeight = int.Parse(words[0]);
            mWidth = int.Parse(words[1]);
            mName = words[2];
            mXOffset = int.Parse(words[3]);
            mYOffset = int.Parse(words[4]);

            // The width is trimmed so the right edge ends at 440 mm. For example, an edge at 450
            // mm reduces mWidth by the dot equivalent of 10 mm, truncated to an int by the cast.
            if (UnitConverterAPI.DotsToMM(mXOffset + mWidth) > 440)
            {
                mWidth -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(mXOffset + mWidth) - 440);
            }

            // Same trim for the bottom edge against 280 mm; the offsets themselves are never
            // changed.
            if (UnitConverterAPI.DotsToMM(mYOffset + mHeight) > 280)
            {
                mHeight -= (int)UnitConverterAPI.mmToDots(UnitConverterAPI.DotsToMM(mYOffset + mHeight) - 280);
            }

            tmpNumberOfLayers = Int32.Parse(reader.ReadLine().TrimStart('\t'));
            mParent.mParent.mLineNumber++;

            // Each Layer constructor reads its own block from the same reader and gets its
            // position i, so the file order becomes the list order.
            for (int i = 0; i < tmpNumberOfLayers; i++)
            {
                Layer tmpLayer = new Layer(this, reader, i);
                mLayersList.Add(tmpLayer);
            }

            bool exist;
            foreach (string str in Layer.LayerNames)
            {
                exist = false;
                for (int j = 0; j < mLayersList.Count; j++)
                {
                    if(mLayersList[j].getName()==str)
                    {
                        exist=true;
                    }
                }
                if (exist == false)
                {
                        selectedPrintAreaHeight = ApplicationProfile.mPrintAreaHeight;
                        int PrintAreaY = mHeight / 2;
                        int tmpPrintAreaX = selectedPrintAreaHeight / 2;

                        if (selectedPrintAreaHeight > mHeight)
                        {
                            selectedPrintAreaHeight = mHeight;
                            PrintAreaY = 0;
                        }

                }
            }

            // Closing Brace
            if (reader.ReadLine().TrimStart('\t') != "}")
            {
                System.Exception e = new System.Exception("Missing expected closing brace[" + this.GetType() + "]");
                throw e;
            }
            mParent.mParent.mLineNumber++;
        }

        /// <summary>
        /// Matches on the layer's stored layerIndex, not its list position, and returns the first
        /// match or null.
        /// </summary>
        internal Layer getLayerByIndex(int index)
        {
            foreach (Layer layer in mLayersList)
            {
                if (layer.layerIndex == index)
                {
                    return layer;
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the first layer with an exactly equal name (ordinal, case-sensitive string
        /// equality), or null.
        /// </summary>
        internal Layer getLayerByName(string layerName)
        {
            foreach (Layer layer in mLayersList)
            {
                if (layer.getName() == layerName)
                {
                    return layer;
                }
            }

            return null;
        }
        /// <summary>
        /// Requires both the name and the stored layerIndex to match; returns null otherwise.
        /// </summary>
        internal Layer getLayerByNameandIndex(string layerName, int index)
        {
            foreach (Layer layer in mLayersList)
            {
                if (layer.getName() == layerName && layer.layerIndex == index)
                {
                    return layer;
                }
            }

            return null;
        }
        /// <summary>
        /// Makes the first layer with this name the selected one. When no layer matches, it returns
        /// null and leaves the previous selection in place.
        /// </summary>
        internal Layer SelectLayer(string layerName)
        {
            if (mLayersList == null)
            {
                return null;
            }

            foreach (Layer layer in mLayersList)
            {
                if (layer.getName() == layerName)
                {
                    mSelectedLayer = layer;
                    return layer;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the side height plus two template margins, each truncated to int before adding.
        /// For type_1A and type_1B the template is cast to Template1A, so the object must be a
        /// Template1A or derive from it, or the cast throws InvalidCastException. The result is -1
        /// when the template type or the side name matches no branch.
        /// </summary>
        internal int getHeightWithMargins()
        {
            TEMPLATE_TYPE templatetype = mParent.mParent.getTemplate().mType;

            if (templatetype == TEMPLATE_TYPE.type_1A ||
                templatetype == TEMPLATE_TYPE.type_1B)
            {
                Template1A t = (Template1A)mParent.mParent.getTemplate();

                // With a vertical spine the top and bottom margins are added. For height 1000 with
                // margins 50.7 and 30.2, the result is 1000 + 50 + 30 = 1080.
                if (mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (this.mName == "Front")
                    {
                        return this.getHeight() + (int)t.mFrontTopMargin + (int)t.mFrontBottomMargin;
                    }
                    else if (this.mName == "Back")
                    {
                        return this.getHeight() + (int)t.mBackTopMargin + (int)t.mBackBottomMargin;
                    }
                    else if (this.mName == "Spine")
                    {
                        return this.getHeight() + (int)t.mSpineTopMargin + (int)t.mSpineBottomMargin;
                    }
                }
                else
                {
                    // In any other orientation the left and right margins are added to the height
                    // instead, the mirror of getWidthWithMargins.
                    if (this.mName == "Front")
                    {
                        return this.getHeight() + (int)t.mFrontLeftMargin + (int)t.mFrontRightMargin;
                    }
                    else if (this.mName == "Back")
                    {
                        return this.getHeight() + (int)t.mBackLeftMargin + (int)t.mBackRightMargin;
                    }
                    else if (this.mName == "Spine")
                    {
                        return this.getHeight() + (int)t.mSpineLeftMargin + (int)t.mSpineRightMargin;
                    }
                }

            }
            else if (templatetype == TEMPLATE_TYPE.type_2A)
            {
                // Type 2A templates only give a value for "Front"; Back and Spine fall through to
                // -1.
                Template2A t = (Template2A)mParent.mParent.getTemplate();

                if (mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (this.mName == "Front")
                    {
                        return this.getHeight() + (int)t.mFrontTopMargin + (int)t.mFrontBottomMargin;
                    }

                }
                else
                {
                    if (this.mName == "Front")
                    {
                        return this.getHeight() + (int)t.mFrontLeftMargin + (int)t.mFrontRightMargin;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Mirror of getHeightWithMargins for the width. A vertical spine adds the left and right
        /// margins, other orientations add the top and bottom margins, and -1 comes back for
        /// unmatched types or names.
        /// </summary>
        internal int getWidthWithMargins()
        {
            Template template = mParent.mParent.getTemplate();
            if (template.mType == TEMPLATE_TYPE.type_1A ||
                template.mType == TEMPLATE_TYPE.type_1B)
            {

                Template1A t = (Template1A)template;

                if (mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (this.mName == "Front")
                    {
                        return this.getWidth() + (int)t.mFrontLeftMargin + (int)t.mFrontRightMargin;
                    }
                    else if (this.mName == "Back")
                    {
                        return this.getWidth() + (int)t.mBackLeftMargin + (int)t.mBackRightMargin;
                    }
                    else if (this.mName == "Spine")
                    {
                        return this.getWidth() + (int)t.mSpineLeftMargin + (int)t.mSpineRightMargin;
                    }
                }
                else
                {
                    if (this.mName == "Front")
                    {
                        return this.getWidth() + (int)t.mFrontTopMargin + (int)t.mFrontBottomMargin;
                    }
                    else if (this.mName == "Back")
                    {
                        return this.getWidth() + (int)t.mBackTopMargin + (int)t.mBackBottomMargin;
                    }
                    else if (this.mName == "Spine")
                    {
                        return this.getWidth() + (int)t.mSpineTopMargin + (int)t.mSpineBottomMargin;
                    }
                }

            }
            else if (template.mType == TEMPLATE_TYPE.type_1B)
            {
                Template1B t = (Template1B)template;

                if (mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (this.mName == "Front")
                    {
                        return this.getWidth() + (int)t.mFrontLeftMargin + (int)t.mFrontRightMargin;
                    }
                    else if (this.mName == "Back")
                    {
                        return this.getWidth() + (int)t.mBackLeftMargin + (int)t.mBackRightMargin;
                    }
                    else if (this.mName == "Spine")
                    {
                        return this.getWidth() + (int)t.mSpineLeftMargin + (int)t.mSpineRightMargin;
                    }
                }
                else
                {
                    if (this.mName == "Front")
                    {
                        return this.getWidth() + (int)t.mFrontTopMargin + (int)t.mFrontBottomMargin;
                    }
                    else if (this.mName == "Back")
                    {
                        return this.getWidth() + (int)t.mBackTopMargin + (int)t.mBackBottomMargin;
                    }
                    else if (this.mName == "Spine")
                    {
                        return this.getWidth() + (int)t.mSpineTopMargin + (int)t.mSpineBottomMargin;
                    }
                }
            }

            else if (template.mType == TEMPLATE_TYPE.type_2A)
            {
                // As with the height, type 2A only handles "Front".
                Template2A t = (Template2A)template;

                if (mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
                {
                    if (this.mName == "Front")
                    {
                        return this.getWidth() + (int)t.mFrontLeftMargin + (int)t.mFrontRightMargin;
                    }
                }
                else
                {
                    if (this.mName == "Front")
                    {
                        return this.getWidth() + (int)t.mFrontTopMargin + (int)t.mFrontBottomMargin;
                    }
                }
            }

            return -1;
        }
        internal int getHeight()
        {
            return mHeight;
        }

        internal int getWidth()
        {
            return mWidth;
        }

        /// <summary>
        /// Writes the side in the exact layout the stream constructor reads: tab indentation, CRLF
        /// line endings, the CSV line, the current layer count, then each layer's own block via
        /// Layer.getCSV. For height 1200, width 800, name Front and offsets 10 and 20, the data
        /// line is "\t\t1200,800,Front,10,20".
        /// </summary>
        internal string getCSV(StreamWriter file)
        {
            string temp = "\tObject:AvailablePrintAreaSide\r\n";
            temp += "\t{\r\n";
            temp += "\t\t" + mHeight + "," + mWidth + "," + mName + "," + mXOffset + "," + mYOffset + "\r\n";
            // The count comes from the live list, not from tmpNumberOfLayers, so layers added
            // since loading are counted.
            temp += "\t\t" + mLayersList.Count + "\r\n";
            // With a writer, the text is flushed in pieces and the return value ends up empty.
            // Without one, the whole text is gathered in the returned string.
            if (file != null)
            {
                file.Write(temp);
                file.Flush();
                temp = String.Empty;
            }

            foreach (Layer l in mLayersList)
            {
                temp += l.getCSV(file);
            }

            temp += "\t}\r\n";
            if (file != null)
            {
                file.Write(temp);
                file.Flush();
                temp = String.Empty;
            }

            return temp;
        }

        /// <summary>
        /// Overwrites the side's own offsets and passes the same values on to the given print area,
        /// so both share one display offset.
        /// </summary>
        internal void setDisplayOffset(PrintArea pArea, int tmpXOffset, int tmpYOffset)
        {
            mXOffset = tmpXOffset;
            mYOffset = tmpYOffset;
            pArea.setDisplayOffset(mXOffset, mYOffset);
        }

        /// <summary>
        /// Rectangle is a struct, so these adjustments change only this method's copy, not the
        /// caller's. For rect.X 500, a cover absolute X of 100 and mXOffset 40, the print area
        /// receives X 360.
        /// </summary>
        internal bool addDesignElement(PrintArea pArea, DesignElement element, Rectangle rect, bool increasePrintAreaSize)
        {
            /*
             * Convert the selection rectangle from relative to print area to relative to cover side.
             * If Side is parent of cover then conversion will be needed.
             */
            rect.X -= mXOffset + mParent.GetAbsXOffset();
            rect.Y -= mYOffset + mParent.GetAbsYOffset();
            return pArea.addDesignElement(element, rect, increasePrintAreaSize);

        }

        /// <summary>
        /// Same as the four-argument overload, with the print area never enlarged to fit.
        /// </summary>
        internal bool addDesignElement(PrintArea pArea, DesignElement element, Rectangle rect)
        {
            return this.addDesignElement(pArea, element, rect, false);
        }
        /// <summary>
        /// Builds a side from explicit geometry. It returns early with no layers, and so no
        /// selection, for the spine when the spine is vertical, and when the side reaches past 600
        /// mm across or 300 mm down. Otherwise it creates one layer from the first entry in
        /// Layer.LayerNames, holding a full-width print area centred vertically.
        /// </summary>
        internal CoverSide(Cover tmpParent, string tmpName, int tmpHeight, int tmpWidth, int tmpXOffset, int tmpYOffset)
        {
            mName = tmpName;
            mParent = tmpParent;
            mHeight = tmpHeight;
            mWidth = tmpWidth;
            mXOffset = tmpXOffset;
            mYOffset = tmpYOffset;

            if (mName == "Spine" &&
                mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
            {
                return;
            }
            if (mXOffset + mWidth > UnitConverterAPI.mmToDots(600))
            {
                return;
            }
            //Ignore the States when height exceeds the cover dimensions.
            if (mYOffset + mHeight > UnitConverterAPI.mmToDots(300))
            {
                return;
            }

            //Get the dfault layer
            int selectedPrintAreaHeight = ApplicationProfile.mPrintAreaHeight;
            // Centre the profile height on the side: side 1000 and profile 300 give Y 350; a
            // profile taller than the side is clamped below to the side height at Y 0.
            int PrintAreaY = mHeight / 2 - selectedPrintAreaHeight / 2;

            if (selectedPrintAreaHeight > mHeight)
            {
                selectedPrintAreaHeight = mHeight;
                PrintAreaY = 0;
            }
            // The loop runs once, so only LayerNames[0] is created, with position 0, and its type
            // and colour are derived from that name.
            for (int i = 0; i < 1; i++)
            {
                Layer tmpLayer;

                string layerName = Layer.LayerNames[i];
                LAYER_TYPE layerType = Layer.getLayerTypeFromName(layerName);
                Color layerColour = Layer.getColor(layerType);

                tmpLayer = new Layer(this, layerType, layerName, layerColour, i);
                PrintArea tmpPrintArea = tmpLayer.addPrintArea(mWidth, selectedPrintAreaHeight, 0, PrintAreaY);
                tmpPrintArea.alignObjectMiddle();
                mLayersList.Add(tmpLayer);
            }
            // The selection is set only when a layer with this name exists; otherwise
            // mSelectedLayer stays null.
            this.SelectLayer("Metallic Gold");
        }


        /// <summary>
        /// A null name turns single-layer printing off. A name that matches no layer leaves the
        /// previous setting unchanged rather than clearing it.
        /// </summary>
        internal void setLayerToDraw(string tmpName)
        {
            if (tmpName == null)
            {
                mLayerToDraw = null;
                mSingleLayerDrawing = false;
                return;
            }

            foreach (Layer layer in mLayersList)
            {
                if (layer.getName() == tmpName)
                {
                    mLayerToDraw = layer;
                    mSingleLayerDrawing = true;
                    break;
                }
            }
        }
        /// <summary>
        /// Paints the side in four passes: background fill, an editor-only dashed outline and
        /// label, every non-selected layer, then the selected layer on top. The target chooses the
        /// fill: Print uses white; Editor uses the cover material texture when the profile's foil
        /// flag is on and light grey when it is off. Other targets use black when the side has no
        /// layers and is not a Preview, and grey otherwise.
        /// </summary>
        internal void draw(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt)
        {
            Brush brush = null;
            TextureBrush texturebrush=null;
            if (trgt == PRINTING_TARGET.Print)
            {
                brush = new SolidBrush(Color.White);
            }
            else if (trgt == PRINTING_TARGET.Editor)
            {
                // Each known material name maps to its bitmap resource, and "Custom" reuses the
                // Aluminium texture. An unknown name also clears ApplicationProfile.isTexture, a
                // shared flag that other code may read, and uses the Clear texture.
                if (ApplicationProfile.variableFoilFlag == true)
                {

                    if (mParent.mCoverMaterialType == "Aluminium")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.Aluminium));
                    }
                    else if (mParent.mCoverMaterialType == "Graphite")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.Graphite));
                    }
                    else if (mParent.mCoverMaterialType == "Quartz")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.Quartz));
                    }
                    else if (mParent.mCoverMaterialType == "Azur")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.Azur));
                    }
                    else if (mParent.mCoverMaterialType == "Ruby")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.Ruby));
                    }
                    else if (mParent.mCoverMaterialType == "Gold")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.Gold));
                    }
                    else if (mParent.mCoverMaterialType == "Bordeaux")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.bordeaux));
                    }
                    else if (mParent.mCoverMaterialType == "DarkGreen")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.darkgreen));
                    }
                    else if (mParent.mCoverMaterialType == "DarkBlue")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.darkblue));
                    }
                    else if (mParent.mCoverMaterialType == "Black")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.Black));
                    }
                    else if (mParent.mCoverMaterialType == "PUCoatedMaterial")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.PUCoated));
                    }
                    else if (mParent.mCoverMaterialType == "Leather")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.Leather));
                    }
                    else if (mParent.mCoverMaterialType == "Matt")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.Matt));
                    }
                    else if (mParent.mCoverMaterialType == "Custom")
                    {
                        texturebrush = new TextureBrush(new Bitmap(Resources.Aluminium));
                    }
                    else
                    {
                        ApplicationProfile.isTexture = false;
                        texturebrush = new TextureBrush(new Bitmap(Resources.Clear));
                    }
                   
                }
                else
                    brush = new SolidBrush(Color.FromArgb(222, 223, 225));
            }
            else
            {
                if (mLayersList.Count == 0 && trgt != PRINTING_TARGET.Preview)
                {
                    brush = new SolidBrush(Color.Black);
                }
                else
                {
                    brush = new SolidBrush(Color.FromArgb(220, 221, 223));
                }
            }

            // At SIDE depth the graphics origin is the side itself, so the fill starts at 0,0; at
            // other depths it is placed at the cover's absolute offset plus the side offset.
            if (dLevel == DEPTH_LEVEL.SIDE)
            {
                if (texturebrush != null)
                {
                    g.FillRectangle(texturebrush, 0, 0, mWidth, mHeight);
                }
                else
                    g.FillRectangle(brush, 0, 0, mWidth, mHeight);
            }
            else
            {
                if (texturebrush != null)
                {
                    g.FillRectangle(texturebrush, mParent.GetAbsXOffset() + mXOffset,
                       mParent.GetAbsYOffset() + mYOffset,
                       mWidth, mHeight);
                }
                else
                    g.FillRectangle(brush, mParent.GetAbsXOffset() + mXOffset,
                            mParent.GetAbsYOffset() + mYOffset,
                            mWidth, mHeight);
            }

            Pen pen = new Pen(Color.FromArgb(188, 189, 192));
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            //Draw No Box and Titles when Preview or Printing
            if (trgt == PRINTING_TARGET.Editor)
            {
                if (dLevel == DEPTH_LEVEL.SIDE)
                {
                    g.DrawRectangle(pen, 0, 0, mWidth, mHeight);
                }
                else
                {
                    g.DrawRectangle(pen, mParent.GetAbsXOffset() + mXOffset, mParent.GetAbsYOffset() + mYOffset, mWidth, mHeight);
                }
            }

            /*
             * Draw Name of each Cover Side 
             */
            Font font;
            int fontsize = 1000;
            int stringWidth;
            int stringHeight;

            // Font size search: it drops by 100 points while above 100, then by 10, until the
            // measured word "Front" fits in a third of the side width. Below 12 points it stops
            // anyway, so the smallest size reached is 10. For width 900 the text must measure 300
            // or less.
            while (true)
            {
                font = new Font("Arial", fontsize);
                SizeF stringSize = g.MeasureString("Front", font);
                stringWidth = (int)stringSize.Width;
                stringHeight = (int)g.MeasureString("Front", font).Height;

                if (stringWidth <= (mWidth / 3))
                    break;

                if (fontsize > 100)
                {
                    fontsize -= 100;
                    continue;
                }
                else
                {
                    if (fontsize < 12)
                        break;
                    fontsize -= 10;
                    continue;
                }

            }


            // Only Front and Back get a label. Both use the size measured for "Front", centred
            // horizontally and raised by three quarters of the text height above the side's top
            // edge. The APA depth is passed so that the absolute offsets are always used here,
            // whatever dLevel is.
            if (trgt == PRINTING_TARGET.Editor)
            {
                Brush textBrush = new SolidBrush(Color.FromArgb(230, 230, 230));
                if (mName == "Back")
                {
                    g.DrawString("Back", font, textBrush,
                            getAbsXOffset(DEPTH_LEVEL.APA) + mWidth / 2 - stringWidth / 2,
                            getAbsYOffset(DEPTH_LEVEL.APA) - stringHeight * 3 / 4,
                          StringFormat.GenericTypographic);
                }
                else if (mName == "Front")
                {
                    g.DrawString("Front", font, textBrush,
                          getAbsXOffset(DEPTH_LEVEL.APA) + mWidth / 2 - stringWidth / 2,
                          getAbsYOffset(DEPTH_LEVEL.APA) - stringHeight * 3 / 4,
                          StringFormat.GenericTypographic);
                }
            }

            //draw template printareas
            if (trgt == PRINTING_TARGET.Editor && mSelectedLayer !=null)
            {
                mSelectedLayer.drawBackground(g, dLevel, trgt);

            }

            foreach (Layer layer in mLayersList)
            {
                if (layer != null)
                {
                    // For Print every layer, including the selected one, goes through the Print
                    // branch; for Editor and Preview the selected layer is skipped here and drawn
                    // last below.
                    if (layer != mSelectedLayer || trgt == PRINTING_TARGET.Print)
                    {

                        if (trgt == PRINTING_TARGET.Print)
                        {

                            // In single-layer mode only mLayerToDraw prints, and hidden layers
                            // never print.
                            if (!mSingleLayerDrawing || layer == mLayerToDraw)
                            {
                                if (layer.Visible == false)
                                    continue;
                                layer.draw(g, dLevel, PRINTING_TARGET.Print);
                            }

                        }

                        // Non-selected layers are always drawn with the Preview target in the
                        // editor, so only the selected layer gets the editor target.
                        if ((trgt == PRINTING_TARGET.Editor || trgt == PRINTING_TARGET.Preview))
                        {
                            if (layer.Visible == true)
                                layer.draw(g, dLevel, PRINTING_TARGET.Preview);
                        }
                    }
                }
            }


            /*
             * Draw Selection related stuff comes at the end.
             */
            if (mSelectedLayer != null &&
                trgt != PRINTING_TARGET.Print &&
                mSelectedLayer.Visible == true)
            {
                mSelectedLayer.draw(g, dLevel, trgt);
            }
        }

        /// <summary>
        /// At SIDE depth the side's own corner is the origin, hence 0. Otherwise the side offset is
        /// added to the cover's absolute offset: cover at 100 and side at 40 give 140.
        /// </summary>
        internal int getAbsXOffset(DEPTH_LEVEL dLevel)
        {
            //Is this Coord System is Window.
            if (dLevel == DEPTH_LEVEL.SIDE)
            {
                return 0;
            }

            return mXOffset + mParent.GetAbsXOffset();
        }

        internal int getAbsYOffset(DEPTH_LEVEL dLevel)
        {
            //Is this Coord System is Window.
            if (dLevel == DEPTH_LEVEL.SIDE)
            {
                return 0;
            }

            return mYOffset + mParent.GetAbsYOffset();
        }

        /// <summary>
        /// Moves an element within its owning print area and returns that area's result, or false
        /// when the element has no parent area. Window coordinates have the side offset and the
        /// cover's absolute offset removed first: xPos 500, cover 100 and side 40 give 360.
        /// </summary>
        internal bool setPositionOfElement(DesignElement element, int xPos, int yPos,
            bool tmpApplySnapping, bool tmpOnlyCheckLimits)
        {
            PrintArea pArea = element.mParent;

            //Convert Window(Cover Side) Cordinates to Print Area Coordinates
            if (pArea != null)
            {
                return pArea.setPositionOfElement(element,
                    xPos - mXOffset - mParent.GetAbsXOffset(),
                    yPos - mYOffset - mParent.GetAbsYOffset(),
                    tmpApplySnapping, tmpOnlyCheckLimits);
            }

            return false;
        }

        /// <summary>
        /// Only the side's own offset is subtracted here, not the cover's absolute offset that the
        /// element-picking methods also remove. Null is returned when no layer is selected.
        /// </summary>
        internal PrintArea SelectPrintArea(int tmpX, int tmpY)
        {
            if (mSelectedLayer != null)
            {

                return mSelectedLayer.SelectPrintArea(tmpX - mXOffset,
                                            tmpY - mYOffset);
            }
            return null;
        }

        /// <summary>
        /// Hit-tests every layer in list order and collects each hit element. Each layer with a hit
        /// becomes the selected layer in turn, so the last such layer in the list ends up selected.
        /// With no hits the list is empty and the selection is unchanged.
        /// </summary>
        internal List<DesignElement> searchElementInLayers(int tmpX, int tmpY)
        {
            List<DesignElement> tmpDesignElement = new List<DesignElement>() ;
            foreach (Layer l in mLayersList)
            {
                DesignElement TmpDesignElement = l.SelectDesignElement(tmpX - mXOffset - mParent.GetAbsXOffset(),
                                                   tmpY - mYOffset - mParent.GetAbsYOffset());
                if (TmpDesignElement != null)
                {
                    mSelectedLayer = l;
                    tmpDesignElement.Add(TmpDesignElement);
                }

            }
            return tmpDesignElement;
        }

        /// <summary>
        /// The opposite test: it returns the layers that have no element at the point, in list
        /// order, and does not touch the selection.
        /// </summary>
        internal List<Layer> getOtherElementInLayers(int tmpX, int tmpY)
        {
            List<Layer> tmpLayer = new List<Layer>();
            foreach (Layer l in mLayersList)
            {
                DesignElement TmpDesignElement = l.SelectDesignElement(tmpX - mXOffset - mParent.GetAbsXOffset(),
                                                   tmpY - mYOffset - mParent.GetAbsYOffset());
                if (TmpDesignElement == null)
                {
                    tmpLayer.Add(l);
                }

            }
            return tmpLayer;
        }
        /// <summary>
        /// Only the selected layer is searched; returns null when none is selected or nothing is
        /// hit there.
        /// </summary>
        internal DesignElement SelectDesignElement(int tmpX, int tmpY)
        {
            if (mSelectedLayer == null)
            {
                return null;
            }

            return mSelectedLayer.SelectDesignElement(tmpX - mXOffset - mParent.GetAbsXOffset(),
                                                tmpY - mYOffset - mParent.GetAbsYOffset());
        }

        /// <summary>
        /// Adds a layer named after the given foil, with the same guards, clamping and centring as
        /// the geometry constructor. The layer is appended to the end of the list whatever index is
        /// given, so list position and layerIndex can differ. All print areas on the cover are
        /// deselected first so that only the new area ends up selected. mSelectedLayer is not
        /// changed.
        /// </summary>
        internal void addLayer(string FoilName, int index)
        {
            if (mName == "Spine" &&
                mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
            {
                return;
            }
            if (mXOffset + mWidth > UnitConverterAPI.mmToDots(600))
            {
                return;
            }
            //Ignore the States when height exceeds the cover dimensions.
            if (mYOffset + mHeight > UnitConverterAPI.mmToDots(300))
            {
                return;
            }

            //Get the dfault layer
            int selectedPrintAreaHeight = ApplicationProfile.mPrintAreaHeight;
            int PrintAreaY = mHeight / 2 - selectedPrintAreaHeight / 2;

            if (selectedPrintAreaHeight > mHeight)
            {
                selectedPrintAreaHeight = mHeight;
                PrintAreaY = 0;
            }
            Layer tmpLayer;

            string layerName = FoilName;
            LAYER_TYPE layerType = Layer.getLayerTypeFromName(layerName);
            Color layerColour = Layer.getColor(layerType);

            tmpLayer = new Layer(this, layerType, layerName, layerColour, index);
            PrintArea tmpPrintArea = tmpLayer.addPrintArea(mWidth, selectedPrintAreaHeight, 0, PrintAreaY);
            tmpPrintArea.alignObjectMiddle();
            mLayersList.Add(tmpLayer);
            mParent.unSelectAllPrintAreas();
            tmpPrintArea.setSelected(true);
        }

        /// <summary>
        /// Renames the layer whose layerIndex matches, re-deriving its type and colour from the new
        /// name. It selects that layer and records its name on the cover as mCoverLayerType. Every
        /// other layer's selected flag is cleared. With a null name nothing happens. With no match
        /// all flags are cleared, but mSelectedLayer keeps its old value.
        /// </summary>
        internal void updateLayer(string FoilName, int index)
        {
            if (mName == "Spine" &&
                mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
            {
                return;
            }

            if (FoilName != null)
            {
                foreach (Layer layer in mLayersList)
                {

                    if (layer.layerIndex == index)
                    {
                        LAYER_TYPE layerType1 = Layer.getLayerTypeFromName(FoilName);
                        Color layerColour1 = Layer.getColor(layerType1);
                        mSelectedLayer = layer;
                        mSelectedLayer.selected = true;
                        mSelectedLayer.mName = FoilName;
                        mSelectedLayer.mType = layerType1;
                        mSelectedLayer.mColour = layerColour1;
                        mParent.mCoverLayerType = mSelectedLayer.getName();
                    }
                    else
                    {
                        layer.selected = false;
                    }
                }
            }
        }
        /// <summary>
        /// Same selection logic as updateLayer, but the layer keeps its name, type and colour; the
        /// name argument only has to be non-null.
        /// </summary>
        internal void updateLayerIndex(string FoilName, int index)
        {
            if (mName == "Spine" &&
                mParent.mParent.getOrientation() == ORIENTATION.OR_VERTICALSPINE)
            {
                return;
            }

            if (FoilName != null)
            {
                foreach (Layer layer in mLayersList)
                {

                    if (layer.layerIndex == index)
                    {
                        mSelectedLayer = layer;
                        mSelectedLayer.selected = true;
                        mParent.mCoverLayerType = layer.getName();
                    }
                    else
                    {
                        layer.selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Puts a layer back into the list at pos when pos is inside the list, or appends it
        /// otherwise, then makes it the selected, visible layer. The restored layer keeps its own
        /// layerIndex and is selected only when that index equals pos.
        /// </summary>
        internal void addLayerToUndoDelete(Layer layer,int pos)
        {
            if (mLayersList.Count > pos)
            {
                // In the insert branch every other layer with layerIndex at or above pos moves up
                // by one. For indices 0,1,2 and a layer restored at 1, the old 1 and 2 become 2
                // and 3.
                mLayersList.Insert(pos, layer);
                foreach (Layer layer1 in mLayersList)
                {
                    if (layer1.layerIndex == pos && layer1 == layer)
                    {
                        // Type and colour are re-derived from the layer's own name.
                        LAYER_TYPE layerType1 = Layer.getLayerTypeFromName(layer.mName);
                        Color layerColour1 = Layer.getColor(layerType1);
                        mSelectedLayer = layer1;
                        mSelectedLayer.selected = true;
                        mSelectedLayer.mName = layer.mName;
                        mSelectedLayer.mType = layerType1;
                        mSelectedLayer.mColour = layerColour1;
                        layer1.Visible = true;
                    }
                    else
                    {
                        layer1.selected = false;
                        if (layer1.layerIndex >= pos)
                        {
                            layer1.layerIndex += 1;
                        }
                    }

                }
            }
            else
            {
                // When appending, no other indices are shifted.
                mLayersList.Add(layer);
                foreach (Layer layer1 in mLayersList)
                {
                    if (layer1.layerIndex == pos && layer1 == layer)
                    {
                        LAYER_TYPE layerType1 = Layer.getLayerTypeFromName(layer.mName);
                        Color layerColour1 = Layer.getColor(layerType1);
                        mSelectedLayer = layer1;
                        mSelectedLayer.selected = true;
                        mSelectedLayer.mName = layer.mName;
                        mSelectedLayer.mType = layerType1;
                        mSelectedLayer.mColour = layerColour1;
                        layer1.Visible = true;
                    }
                    else
                    {
                        layer1.selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the list entries at p and layerPos and rewrites both layerIndex values to match
        /// their new list positions. It then selects the layer that moved and clears the selected
        /// flag on the rest. Either index out of range throws ArgumentOutOfRangeException.
        /// </summary>
        internal void swapLayers(int p, int layerPos,bool isUp)
        {
            if (isUp)
            {
                // Moving up selects the layer that started at p. For [A,B,C] with p 1 and layerPos
                // 0, the list becomes [B,A,C] and B, now at index 0, is selected.
                Layer tmpLayer = mLayersList[p];
                mLayersList[p] = mLayersList[layerPos];
                mLayersList[layerPos] = tmpLayer;
                mLayersList[p].layerIndex = p;
                mLayersList[layerPos].layerIndex = layerPos;
                foreach (Layer layer in mLayersList)
                {

                    if (layer.layerIndex == layerPos)
                    {
                        LAYER_TYPE layerType1 = Layer.getLayerTypeFromName(tmpLayer.mName);
                        Color layerColour1 = Layer.getColor(layerType1);
                        mSelectedLayer = layer;
                        mSelectedLayer.selected = true;
                        mSelectedLayer.mName = tmpLayer.mName;
                        mSelectedLayer.mType = layerType1;
                        mSelectedLayer.mColour = layerColour1;
                    }
                    else
                    {
                        layer.selected = false;
                    }
                }
            }
            else
            {
                // Moving down performs the same swap but selects the layer that started at
                // layerPos, now at p. For [A,B,C] with p 1 and layerPos 0, the list becomes
                // [B,A,C] and A is selected.
                Layer tmpLayer = mLayersList[layerPos];
                mLayersList[layerPos] = mLayersList[p];
                mLayersList[p] = tmpLayer;
                mLayersList[p].layerIndex = p;
                mLayersList[layerPos].layerIndex = layerPos;
                foreach (Layer layer in mLayersList)
                {

                    if (layer.layerIndex == p)
                    {
                        LAYER_TYPE layerType1 = Layer.getLayerTypeFromName(tmpLayer.mName);
                        Color layerColour1 = Layer.getColor(layerType1);
                        mSelectedLayer = layer;
                        mSelectedLayer.selected = true;
                        mSelectedLayer.mName = tmpLayer.mName;
                        mSelectedLayer.mType = layerType1;
                        mSelectedLayer.mColour = layerColour1;
                    }
                    else
                    {
                        layer.selected = false;
                    }
                }
            }
        }
    }
}
