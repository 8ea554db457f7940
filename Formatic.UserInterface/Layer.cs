using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;

namespace Formatic.UserInterface
{
    internal class BitmapCustom
    {
        internal BitmapCustom(Bitmap img, Int32 val)
        {
            bmp = img;
            whiteOffset = val;
        }
        internal Bitmap bmp=null;
        internal int whiteOffset = 0;
    }
    /// <summary>
    /// This class shall contain all DesignElements from one Layer.
    /// This class is needed, to send a whole layer to the undoManager and to manage layer colour etc.
    /// </summary>
    class Layer
    {
        #region attributes
        /// <summary>
        /// List of DesignElements from this layer
        /// </summary>
        internal List<PrintArea> mPAreaList = new List<PrintArea>();
        /// <summary>
        /// Colour of the selected layer, this colour is used to paint all DesignElements from the layer
        /// </summary>
        public System.Drawing.Color mColour;
        /// <summary>
        /// Name of the layer
        /// </summary>
        public String mName;
        /// <summary>
        /// Type of the layer. This is needed, to distinguish all layers. 
        /// For e.g. the white ink layer must be treaed different than the other layers.
        /// </summary>
        public LAYER_TYPE mType;
        /// <summary>
        /// This is a Layer attribute
        /// </summary>
        public CoverSide mParent;
        private int lIndex = 0;
        /// <summary>
        /// This is a Layer attribute
        /// </summary>
        private bool lVisible = false;
        /// <summary>
        /// This is a Layer attribute
        /// </summary>
        private bool lPrinted = false;
        /// <summary>
        /// This is a Layer attribute
        /// </summary>
        private bool lSelected = false;
        private string material= null;
        #endregion
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="tmpParent">Parent is the CoverSide where the layer belongs to</param>
        /// <param name="tmpType">The type of the layer, can be one of LAYER_TYPE enumeration</param>
        /// <param name="tmpName">The name of the layer</param>
        /// <param name="tmpColour">The colour of the layer. This is needed to paint a layer in the layer specific colour.</param>
        public Layer(CoverSide tmpParent, LAYER_TYPE tmpType, String tmpName, Color tmpColour, int index)
        {
            mName = tmpName;
            mColour = tmpColour;
            mParent = tmpParent;
            mType = tmpType;            
            lIndex = index;
            lVisible = true;
            lPrinted = true;
        }
        /// <summary>
        /// returns the layer colour
        /// </summary>
        /// <returns>Type Colour(Drawing)</returns>
        public Color getColour()
        {
            return mColour;
        }
        /// <summary>
        /// Returns the layer name
        /// </summary>
        /// <returns>string</returns>
        public string getName()
        {
            return mName;
        }
        public bool isEmpty()
        {
            // A layer counts as empty when it has no print areas or when every one of its print
            // areas reports empty.
            if(mPAreaList.Count==0)
            {
                return true;
            }
            else
            {
                foreach(PrintArea p in mPAreaList)
                {
                    if(!p.isEmpty())
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Constructor must not be used, just to support serialisation
        /// This constructor must be public!
        /// </summary>
        /// <param name="tmpParent"></param>
        public Layer(CoverSide tmpParent)
        {
            mParent = tmpParent;
        }
        /// <summary>
        /// Constructor needed to support Layer serialisation.
        /// This constructor must be public and should be used to serialize objects.
        /// </summary>
        /// <param name="tmpParent">Parent CoverSide</param>
        /// <param name="reader">A string reader</param>
        /// <param name="counter">Iterator for the readers</param>
        public Layer(CoverSide tmpParent, StreamReader reader, int counter)
        {
            Exception loadException;
            mParent = tmpParent;
            // Leading tabs are the indentation getCSV writes, and they are stripped before
            // comparing. Every line read in this constructor bumps the shared line counter so it
            // stays in step with the reader.
            if ( reader.ReadLine().TrimStart('\t') != "Object:Layer")
            {
                loadException = new Exception("Missing Layer Definition Header");
                throw loadException;
            }
            else
            {
                mParent.mParent.mParent.mLineNumber++;
            }
            if ( reader.ReadLine().TrimStart('\t') != "{")
            {
                loadException = new Exception("Missing expected opening brace[" + this.GetType() + "]");
                throw loadException;
            }
            else
            {
                mParent.mParent.mParent.mLineNumber++;
            }

            string name_type = reader.ReadLine().TrimStart('\t');
            mParent.mParent.mParent.mLineNumber++;
            string[] cmp = name_type.Split(',');

            try
            {
                //If the name contains a minus sign, then it is an old name convention (starting from A-Metal...)
                if (cmp[0].Contains('-'))
                {
                    mName = cmp[0];
                    mType = (LAYER_TYPE)Enum.Parse(typeof(LAYER_TYPE), cmp[1]);
                }
                //For the beginning, to read BSD 1.0 Job profiles
                else if(cmp[0].StartsWith("Metallic"))
                {
                    // For example, "Metallic Gold" with type "MetallicGold" becomes "A-Metallic
                    // Gold" and AMetallicGold.
                    mName = "A-"+cmp[0];
                    mType = (LAYER_TYPE)Enum.Parse(typeof(LAYER_TYPE), "A" + cmp[1]);

                }
                //For the beginning, to read BSD 1.0 Job profiles
                else if(cmp[0].Contains("OffsetSheet"))
                {
                    // Takes the first word of the name, and the type minus its last 11 characters,
                    // the length of "OffsetSheet". For example, "Gold OffsetSheet" with type
                    // "GoldOffsetSheet" becomes "C-Metallic Gold" and CMetallicGold.
                    mName = "C-Metallic " + cmp[0].Split(' ')[0];
                    mType = (LAYER_TYPE)Enum.Parse(typeof(LAYER_TYPE), "CMetallic" + cmp[1].Remove(cmp[1].Length-11));
                }
                //For the beginning, to read BSD 1.0 Job profiles
                else if(cmp[0]=="Black")
                {
                    // For example, "Black" becomes "D-Black" and DBlack.
                    mName = "D-" + cmp[0];
                    mType = (LAYER_TYPE)Enum.Parse(typeof(LAYER_TYPE), "D" + cmp[1]);
                }
                //End beginning
                mColour = Color.FromArgb(Byte.Parse(cmp[2]), Byte.Parse(cmp[3]), Byte.Parse(cmp[4]), Byte.Parse(cmp[5]));
                // More than nine fields means index and the three flags were saved. Profiles with
                // fewer fields fall back to the defaults below.
                if(cmp.Length>9)
                {
                    lIndex = Int32.Parse(cmp[6]);
                    lVisible = Boolean.Parse(cmp[7]);
                    lPrinted = Boolean.Parse(cmp[8]);
                    lSelected = Boolean.Parse(cmp[9]);
                    if(cmp.Length>10)
                    {
                        // getCSV always writes an eleventh field, so a null material reloads as an
                        // empty string.
                        material = cmp[10];
                    }
                }
                else
                {
                    // Profiles without a saved index take their position from the caller's
                    // counter.
                    lIndex = counter;
                    lVisible = true;
                    // Old C-series gold and silver layers load as not printed. Every other old
                    // layer loads as printed.
                    if(this.mName=="C-Metallic Gold" || this.mName=="C-Metallic Silver")
                    {
                        lPrinted = false;
                    }
                    else
                    {
                        lPrinted = true;
                    }
                    // Only the layer built while the parent's layer list is still empty starts
                    // selected.
                    if(mParent.mLayersList.Count>0)
                    {
                        lSelected = false;
                    }
                    else
                    {
                        lSelected = true;
                    }
                }

            }
            catch (Exception)
            {
                // If any step in the try fails, name, type and colour are re-read verbatim from
                // the first six fields. The index and flags keep whatever was set before the
                // failure, and an exception here propagates to the caller.
                mName = cmp[0];
                mType = (LAYER_TYPE)Enum.Parse(typeof(LAYER_TYPE), cmp[1]);
                mColour = Color.FromArgb(Byte.Parse(cmp[2]), Byte.Parse(cmp[3]), Byte.Parse(cmp[4]), Byte.Parse(cmp[5]));
            }
            // This count decides how many PrintArea blocks are read before the closing brace is
            // expected.
            int tmpPAreaCount = Int32.Parse(reader.ReadLine().TrimStart('\t'));
            mParent.mParent.mParent.mLineNumber++;
            
            for(int i = 0; i < tmpPAreaCount;i++)
            {
                PrintArea tmpPArea = new PrintArea(this, reader);
                mPAreaList.Add(tmpPArea);
            }
            if (reader.ReadLine().TrimStart('\t') != "}")
            {
                loadException = new Exception("Missing expected closing brace[" + this.GetType() + "]");
                throw loadException;
            }
            else
            {
                mParent.mParent.mParent.mLineNumber++;
            }
        }
        /// <summary>
        /// Appends at the end, so a restored print area does not regain its earlier position in the
        /// list.
        /// </summary>
        internal void addPrintAreaToUndoDelete(PrintArea tmpPArea)
        {
            mPAreaList.Add(tmpPArea);
        }
        internal static LAYER_TYPE getLayerTypeFromName(String name)
        {
            // The array position is cast directly, so LayerNames must stay in the same order as
            // the LAYER_TYPE values.
            int i = Array.IndexOf<string>(LayerNames, name);
            return (LAYER_TYPE)i;
        }
        public LAYER_TYPE getType()
        {
            return mType;
        }
        /// <summary>
        /// Returns the first print area in the layer.
        /// Needed to get an default print area for individual design elements, that`s needed for the printing equipment to separate the different layers. 
        /// </summary>
        /// <returns></returns>
        public PrintArea getDefaultPrintArea()
        {
            // Callers must handle null when the layer has no print areas.
            if(mPAreaList.Count>=1)
            {
                return mPAreaList[0];
            }
            else
            {
                return null;
            }
        }
        
        public PrintArea addPrintArea(Int32 tmpWidth, Int32 tmpHeight, Int32 tmpXOffset, Int32 tmpYOffset)
        {
            PrintArea tmp = new PrintArea(this, tmpWidth, tmpHeight, tmpXOffset, tmpYOffset);
            mPAreaList.Add(tmp);
            return tmp;
        }
        public void removePrintArea(PrintArea tmpPrintArea)
        {
            mPAreaList.Remove(tmpPrintArea);
        }
        #region Original serialization
        public String getCSV(StreamWriter file)
        {
            String outStr = "";
            outStr = "\t\t\tObject:Layer\r\n";
            outStr += "\t\t\t{\r\n";
            // Writes 11 comma-separated fields in the order the loader parses them, for example
            // "A-Metallic Gold,AMetallicGold,255,255,215,0,0,True,True,False,". Enum and bool
            // ToString produce text that Enum.Parse and Boolean.Parse read back. A comma inside
            // the name or material would shift every later field.
            outStr += "\t\t\t\t"+mName + "," + mType + ","
                                + mColour.A + ","
                                + mColour.R + ","
                                + mColour.G + ","
                                + mColour.B + ","
                                + lIndex.ToString() + ","
                                + lVisible.ToString() + ","
                                + lPrinted.ToString() + ","
                                + lSelected.ToString() + ","
                                + material
                                + "\r\n";
            if (mPAreaList != null)
            {
                outStr += "\t\t\t\t" + mPAreaList.Count + "\r\n";
                // The header is flushed before the print areas write their own blocks, so the file
                // order matches the read order. When a writer is given, the method returns an
                // empty string.
                if (file != null)
                {
                    file.Write(outStr);
                    file.Flush();
                    outStr = string.Empty;
                }
                foreach (PrintArea tmpPArea in mPAreaList)
                {
                    outStr += tmpPArea.getCSV(file);
                }
            }
            else
            {
                outStr += "\t\t\t\t0\r\n";
            }
            outStr += "\t\t\t}\r\n";
            if (file != null)
            {
                file.Write(outStr);
                file.Flush();
                outStr = string.Empty;
            }
            return outStr;
        }
        #endregion
        internal DesignElement SelectDesignElement(Int32 tmpX, Int32 tmpY)
        {
            DesignElement tmpDElement;
            // The first print area in list order that reports a hit wins.
            foreach(PrintArea tmpPArea in mPAreaList)
            {
                tmpDElement = tmpPArea.SelectDesignElement(tmpX, tmpY);
                if(tmpDElement!=null)
                {
                    return tmpDElement;
                }
            }
            return null;
        }

        internal PrintArea SelectPrintArea(Int32 tmpX, Int32 tmpY)
        {
            PrintArea tmpPArea = null;
            foreach (PrintArea tmpPA in mPAreaList)
            {
                tmpPArea = tmpPA.SelectPrintArea(tmpX, tmpY);
                if (tmpPArea != null)
                {
                    return tmpPArea;
                }
            }
            return null;
        }

        public void drawBackground(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt)
        {            
            // The global showLayer switch suppresses background drawing for every layer at once.
            if (mPAreaList != null && ApplicationProfile.showLayer)
            {
                foreach (PrintArea tmpPArea in mPAreaList)
                {
                    tmpPArea.drawBackground(g, dLevel, trgt);
                }
            }
        }
        /// <summary>
        /// Kind of a recursive method which calls all drawing all methods of all contained print areas and later of all design elements to 
        /// draw the complete layer.
        /// </summary>
        /// <param name="g">Graphics context</param>
        public void draw(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt)
        {
            if (mPAreaList != null && ApplicationProfile.showLayer)
            {

                // Print areas paint in list order, so later ones draw over earlier ones.
                foreach (PrintArea tmpPArea in mPAreaList)
                {
                    tmpPArea.draw(g, dLevel, trgt);
                }
            }
        }

        /// <summary>
        /// Gives the default colour per type. The C series has only gold and silver, and any type
        /// not listed gets Color.Empty.
        /// </summary>
        public static Color getColor(LAYER_TYPE tmpType)
        {
            switch (tmpType)
            {
                case LAYER_TYPE.AMetallicGold:
                case LAYER_TYPE.BMetallicGold:
                case LAYER_TYPE.CMetallicGold:
                    return Color.Gold;
                case LAYER_TYPE.AMetallicSilver:
                case LAYER_TYPE.BMetallicSilver:
                case LAYER_TYPE.CMetallicSilver:
                    return Color.Silver;
                case LAYER_TYPE.AMetallicBlue:
                case LAYER_TYPE.BMetallicBlue:
                    return Color.FromArgb(97, 147, 242);
                case LAYER_TYPE.AMetallicRed:
                case LAYER_TYPE.BMetallicRed:
                    return Color.FromArgb(254, 125, 120);
                case LAYER_TYPE.DBlack:
                	return System.Drawing.Color.Black;
                case LAYER_TYPE.EWhite:
                    return System.Drawing.Color.White;
            }
            return Color.Empty;
        }

        public bool Visible
        {
            get { return lVisible; }
            set { lVisible = value; }
        }

        public bool Print
        {
            get { return lPrinted; }
            set { lPrinted = value; }
        }

        public bool selected
        {
            get { return lSelected; }
            set { lSelected = value; }
        }

        public int layerIndex
        {
            get { return lIndex; }
            set { lIndex = value; }
        }

        public void setMaterial(string tmpMaterial)
        {
            material = tmpMaterial;
        }
        public string getMaterial()
        {
            return material;
        }

        public static String[] LayerNames = new String[]
                                                {
                                                    "A-Metallic Gold",//0
                                                    "A-Metallic Silver",//1
                                                    "A-Metallic Blue",//2
                                                    "A-Metallic Red",//3
                                                    "B-Metallic Gold",//4
                                                    "B-Metallic Silver",//5
                                                    "B-Metallic Blue",//6
                                                    "B-Metallic Red",//7
                                                    "C-Metallic Gold",//8
                                                    "C-Metallic Silver",//9
                                                    "D-Black",//10
                                                    "E-White"//11
                                              };
    }
}
