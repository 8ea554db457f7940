using System.IO;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
namespace Formatic.UserInterface
{
    /// <summary>
    /// Represents an ImageDesignElement object
    /// </summary>
    class ImageDesignElement : DesignElement
    {
        private const int mSelectionBoxSize = 6;
        /// <summary>
        /// Only this bitmap is saved and drawn. mColorImage is merely held and returned.
        /// </summary>
        private Image mMonochromeImage;
        private Image mColorImage;
        internal bool pdfImport = false;//flag set to true if PDF is parsed 
        internal bool invertColor = false;
        /// <summary>
        /// imgHeight and imgWidth are the sizes shown in the properties window. The setters below
        /// change only these values, not mLayoutRectangle.
        /// </summary>
        internal float imgHeight;//The height of the image
        internal float imgWidth;//The width of the image        
        internal short imgThresholdValue;
        internal bool aspectRatio = false;
        internal int aspectRatioWidth;
        internal int aspectRatioHeight;

        /// <summary>
        /// count lines
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        private int countLines(char[] tmp)
        {
            // Each '\r' and each '\n' counts as one line, so "\r\n" adds 2. An empty array returns
            // 0.
            int lines = 0;
            int currentCharCount = 0;

            for (int currentIndex = 0; currentIndex < tmp.Length; currentIndex++)
            {
                // A new line occured, or the max number of chars on a line occured
                if (tmp[currentIndex] == '\n' || tmp[currentIndex] == '\r' || currentCharCount == 1024)
                {
                    currentCharCount = 0;
                    lines++;
                }
            }

            return lines;
        }
        internal bool isDithering = true;                        // Flag to indicate if the image item should be dithered.
        /// <summary>
        /// Only the stream-reading constructor clears this flag. Elements built from an Image keep
        /// it true.
        /// </summary>
        internal bool isEmptyImageDesign = true;                // Flag to indicate if an image has been loaded or if the image design element is empty.
        internal ImageDesignElement(PrintArea tmpParent, StreamReader reader)
        {
            mParent = tmpParent;
            string dataLine;
            string[] tokenisedDataLine;
            int imageLength;
            char[] headerLine;

            if (reader.ReadLine().TrimStart('\t') != "{")
            {
                Exception x = new Exception("Missing expected opening brace [" + GetType() + "]");
                throw x;
            }
            // The line counter lives five parents up and is bumped once for every line this
            // constructor consumes.
            mParent.mParent.mParent.mParent.mParent.mLineNumber++;

            dataLine = reader.ReadLine();
            mParent.mParent.mParent.mParent.mParent.mLineNumber++;
            tokenisedDataLine = dataLine.TrimStart('\t').Split(',');
            mLayoutRectangle.X = int.Parse(tokenisedDataLine[0]);
            mLayoutRectangle.Y = int.Parse(tokenisedDataLine[1]);
            mLayoutRectangle.Width = int.Parse(tokenisedDataLine[2]);
            // Used to show the correct width in the properties window
            imgWidth = mLayoutRectangle.Width;
            mLayoutRectangle.Height = int.Parse(tokenisedDataLine[3]);
            // Used to show the correct height in the properties window
            imgHeight = mLayoutRectangle.Height;
            // Selected state
            mSelected = false;
            // Angle
            mAngle = double.Parse(tokenisedDataLine[5], System.Globalization.CultureInfo.InvariantCulture);
            // Check if its the new file format with AspectRatio properties
            if (tokenisedDataLine.Length > 8)
            {
                aspectRatio = bool.Parse(tokenisedDataLine[6]);
                aspectRatioWidth = int.Parse(tokenisedDataLine[7]);
                aspectRatioHeight = int.Parse(tokenisedDataLine[8]);
            }

            headerLine = reader.ReadLine().TrimStart('\t').ToCharArray();
            // The header has the form Object:Image:<length>, and the third colon-separated field
            // is the base64 character count.
            imageLength = int.Parse(new string(headerLine).Split(':')[2]);
            mParent.mParent.mParent.mParent.mParent.mLineNumber++;

            if (reader.ReadLine().TrimStart('\t') != "{")
            {
                Exception x = new Exception("Missing expected opening brace[" + GetType() + "]");
                throw x;
            }
            mParent.mParent.mParent.mParent.mParent.mLineNumber++;

            headerLine = new char[imageLength];
            // Reads exactly imageLength characters, the base64 length written into the header by
            // getCSV. The two counts must match, or decoding fails or the braces are read from the
            // wrong place.
            reader.ReadBlock(headerLine, 0, imageLength);
            byte[] buffer = Convert.FromBase64String(new string(headerLine));
            MemoryStream mem = new MemoryStream(buffer, 0, buffer.Length);
            mem.Write(buffer, 0, buffer.Length);
            // Image.FromStream needs its stream to stay open for as long as the image is used, so
            // mem is not disposed here.
            mMonochromeImage = Image.FromStream(mem, true);

            // Count imported lines
            mParent.mParent.mParent.mParent.mParent.mLineNumber += countLines(headerLine);

            // Consumes the line break that getCSV writes straight after the base64 text, so the
            // next line read is the image's closing brace.
            reader.ReadLine();
            if (reader.ReadLine().TrimStart('\t') != "}")
            {
                Exception x = new Exception("Missing expected closing brace");
                throw x;
            }
            mParent.mParent.mParent.mParent.mParent.mLineNumber++;

            if (reader.ReadLine().TrimStart('\t') != "}")
            {
                Exception x = new Exception("Missing expected closing brace");
                throw x;
            }
            // This is reached only after every brace has been checked and the image decoded. A
            // thrown exception leaves the flag true.
            isEmptyImageDesign = false;
            mParent.mParent.mParent.mParent.mParent.mLineNumber++;
        }
        /// <summary>
        /// Convert the Image Design Element to X,Y Coordinate and store in CSV file format
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        internal override String getCSV(StreamWriter file)
        {
            string data = "\t\t\t\t\tObject:ImageDesignElement\r\n";
            data += "\t\t\t\t\t{\r\n";
            // Field order must match the reader: X, Y, Width, Height, selected, angle,
            // aspectRatio, aspectRatioWidth, aspectRatioHeight. Booleans are written as True or
            // False, which bool.Parse accepts.
            data += "\t\t\t\t\t\t" + mLayoutRectangle.X + "," + mLayoutRectangle.Y + "," + mLayoutRectangle.Width + "," + mLayoutRectangle.Height + "," + mSelected + "," + mAngle.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + aspectRatio + "," + aspectRatioWidth + "," + aspectRatioHeight + "\r\n";
            // With a file, each part is written and flushed as it is built and an empty string is
            // returned. With null, the whole text is returned instead.
            if (file != null)
            {
                file.Write(data);
                file.Flush();
                data = string.Empty;
            }
            // Get the Base64 encoding of the image
            MemoryStream ms = new MemoryStream();
            mMonochromeImage.Save(ms, ImageFormat.Bmp);
            string result = Convert.ToBase64String(ms.ToArray());
            // The length in this header must be result.Length, because the reader uses it to size
            // a single ReadBlock call.
            data += "\t\t\t\t\t\tObject:Image:" + result.Length + "\r\n";
            data += "\t\t\t\t\t\t{\r\n";
            if (file != null)
            {
                file.Write(data);
                file.Flush();
                data = string.Empty;
                file.Write(result);
                file.Flush();
            }
            else
            {
                data += result;
            }
            data += "\r\n\t\t\t\t\t\t}\r\n";
            data += "\t\t\t\t\t}\r\n";
            if (file != null)
            {
                file.Write(data);
                file.Flush();
                data = string.Empty;
            }
            return data;
        }

        #region DesignElementOperations
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tmpParent">PrintArea object that contains the Graphics object</param>
        /// <param name="i">image to be loaded</param>
        internal ImageDesignElement(PrintArea tmpParent, Image i, Image colorImage)
        {
            mMonochromeImage = i;
            mColorImage = colorImage;
            mParent = tmpParent;
            // Used to show the correct width in the properties window
            imgWidth = mMonochromeImage.Width;
            // The layout size starts at the bitmap's pixel size. X and Y keep their default
            // values.
            mLayoutRectangle.Width = mMonochromeImage.Width;
            // Used to show the correct height in the properties window
            imgHeight = mMonochromeImage.Height;
            mLayoutRectangle.Height = mMonochromeImage.Height;
        }

        /// <summary>
        /// Prints the element to the graphic object associated to the printarea object
        /// </summary>
        /// <param name="g">Graphics object</param>
        internal override void draw(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt)
        {
            //Saving the transformation matrix
            Matrix mOrigMatrix = g.Transform;
            //doing the rotation

            rotate(g, dLevel);

            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // The remap matches only pure black and pure white. Grey or coloured pixels are drawn
            // unchanged.
            ColorMap[] colorMap = new ColorMap[2];
            colorMap[0] = new ColorMap();
            colorMap[0].OldColor = Color.FromArgb(0, 0, 0);
            if (trgt == PRINTING_TARGET.Print)
            {
                // Printing keeps black, while designer and preview targets draw black in the
                // colour returned by the grandparent's getColour.
                colorMap[0].NewColor = Color.Black;
            }
            else
            {
                colorMap[0].NewColor = mParent.mParent.getColour();
            }
            colorMap[1] = new ColorMap();
            colorMap[1].OldColor = Color.FromArgb(255, 255, 255);
            // White becomes transparent, so only the dark parts of the bitmap cover what lies
            // underneath.
            colorMap[1].NewColor = Color.Transparent;

            ImageAttributes imgAttrib = new ImageAttributes();
            imgAttrib.SetRemapTable(colorMap);

            //using the ImageAttributes to remap the colours of the original vectorImage according to the colour mapping.
            Rectangle rt = new Rectangle(mLayoutRectangle.X + mParent.getAbsXOffset(dLevel), mLayoutRectangle.Y + mParent.getAbsYOffset(dLevel), mLayoutRectangle.Width, mLayoutRectangle.Height);
            //copying image to printarea
            g.DrawImage(mMonochromeImage, rt, 0, 0, mMonochromeImage.Width, mMonochromeImage.Height, GraphicsUnit.Pixel, imgAttrib);
            mParent.getAbsXOffset(dLevel);
            mParent.getAbsYOffset(dLevel);
            if (mSelected == true && trgt == PRINTING_TARGET.Designer)
            {
                drawSelectionRectangle(g);
            }
            // Unrotate
            g.Transform = mOrigMatrix;
        }
        /// <summary>
        /// Set an image
        /// </summary>
        /// <param name="image"></param>
        internal void setImage(Image image)
        {
            mMonochromeImage = image;
            // The layout is resized to the new bitmap, but imgWidth and imgHeight are not updated
            // here.
            mLayoutRectangle.Width = mMonochromeImage.Width;
            mLayoutRectangle.Height = mMonochromeImage.Height;
        }
        /// <summary>
        /// Set a color image
        /// </summary>
        /// <param name="image"></param>
        internal void setColorImage(Image image)
        {
            mColorImage = image;
        }
        /// <summary>
        /// Get an image
        /// </summary>
        /// <returns></returns>
        internal Image getMonochromeImage()
        {
            return mMonochromeImage;
        }
        /// <summary>
        /// Get the color image
        /// </summary>
        /// <returns></returns>
        internal Image getColorImage()
        {
            return mColorImage;
        }
        /// <summary>
        /// get the invert value
        /// </summary>
        /// <returns></returns>
        internal Boolean getInvertedColor()
        {
            return invertColor;
        }
        /// <summary>
        /// set the invert value
        /// </summary>
        /// <param name="iColor"></param>
        internal void setInvertedColor(bool iColor)
        {
            invertColor = iColor;
        }
        /// <summary>
        /// get the isDithering
        /// </summary>
        /// <returns></returns>
        internal Boolean getisDithering()
        {
            return isDithering;
        }
        /// <summary>
        /// set the isDithering
        /// </summary>
        /// <param name="isDither"></param>
        internal void setIsDithering(bool isDither)
        {
            isDithering = isDither;
        }
        /// <summary>
        /// This will return the image height.
        /// </summary>
        internal float getImgHeight()
        {
            return imgHeight;
        }
        /// <summary>
        /// This will set the new heigh to the image.
        /// </summary>
        /// <param name="height">height to set the image.</param>
        internal void setHeight(float height)
        {
            imgHeight = height;
        }
        /// <summary>
        /// This will return the image width.
        /// </summary>
        internal float getImgWidth()
        {
            return imgWidth;
        }
        /// <summary>
        /// This sets the width of the image
        /// </summary>
        /// <param name="width">width to set the image.</param>
        internal void setWidth(float width)
        {
            imgWidth = width;
        }
        /// <summary>
        /// this will return the image threshold value.
        /// </summary>
        /// <returns>Threshold value of the image.</returns>
        internal short getThreshold()
        {
            return imgThresholdValue;
        }
        /// <summary>
        /// This will set the threshold value of an image.
        /// </summary>
        /// <param name="thresh">the threshold value of an image.</param>
        internal void setThreshold(short thresh)
        {
            imgThresholdValue = thresh;
        }
        /// <summary>
        /// This will set image as aspect ratio.
        /// </summary>
        /// <param name="isAspectRatio">sets as aspect ratio</param>
        internal void setisAspectRatio(bool isAspectRatio)
        {
            aspectRatio = isAspectRatio;
        }
        /// <summary>
        /// This will return Aspect Ratio value.
        /// </summary>
        /// <returns>returns AspectRatio value.</returns>
        internal bool getIsAspectRatio()
        {
            return aspectRatio;
        }
        /// <summary>
        /// This will set the width of the aspect ratio.
        /// </summary>
        /// <param name="aspRatioWidth">width of the aspect ratio.</param>
        internal void setAspectRatioW(int aspRatioWidth)
        {
            aspectRatioWidth = aspRatioWidth;
        }
        internal void setAspectRatioH(int aspRatioHeight)
        {
            aspectRatioHeight = aspRatioHeight;
        }
        /// <summary>
        /// This will return width value of the Aspect Ratio Image.
        /// </summary>
        /// <returns>returns width of the Aspect Ratio image.</returns>
        internal int getAspectRatioW()
        {
            return aspectRatioWidth;
        }

        internal int getAspectRatioH()
        {
            return aspectRatioHeight;
        }

        #endregion
    }
}
