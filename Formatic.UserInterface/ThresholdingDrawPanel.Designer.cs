namespace Formatic.UserInterface
{
    internal class ThresholdingDrawPanel : System.Windows.Forms.Panel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal System.Drawing.Bitmap mOriginalImage;
        internal System.Drawing.Bitmap mBufferedImage;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ThresholdingDrawPanel
            // 
            this.BackColor = System.Drawing.Color.LightGray;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ResumeLayout(false);

        }

        #endregion
        internal System.Drawing.Rectangle mCropRectangle = System.Drawing.Rectangle.Empty;
        public ThresholdingDrawPanel()
        {
            InitializeComponent();
            this.Paint += new System.Windows.Forms.PaintEventHandler(ThresholdingDrawPanel_Paint);
        }

        internal System.Drawing.Point GetXYCanvasToImage(System.Drawing.Point p)
        {
            System.Drawing.Point p_Image = new System.Drawing.Point();
            
            // This will hold the scaled Canvas width and height
            float width = mBufferedImage.Width;
            float height = mBufferedImage.Height;
            // Calculate aspect ratio for canvas and an image
            float aspectRatioCanvas = (float)width / height;
            // If image is too big for canvas, shrink it
            if (this.Width < mBufferedImage.Width)
            {
                width = (float)(this.Width);
                height = width / aspectRatioCanvas;
            }
            if (this.Height < height)
            {
                height = (float)(this.Height);
                width = aspectRatioCanvas * height;
            }
            float scale_X = mBufferedImage.Width / width;
            float scale_Y = mBufferedImage.Height / height;

            p_Image.X = (int)(p.X * scale_X);
            p_Image.Y = (int)(p.Y * scale_Y);

            return p_Image;
        }
        internal System.Drawing.Rectangle GetRectCanvasToImage(System.Drawing.Rectangle rect)
        {
            System.Drawing.Rectangle r_Image = new System.Drawing.Rectangle();

            // This will hold the scaled Canvas width and height
            float width = mBufferedImage.Width;
            float height = mBufferedImage.Height;
            // Calculate aspect ratio for canvas and an image
            float aspectRatioCanvas = (float)width / height;
            // If image is too big for canvas, shrink it
            if (this.Width < mBufferedImage.Width)
            {
                width = (float)(this.Width);
                height = width / aspectRatioCanvas;
            }
            if (this.Height < height)
            {
                height = (float)(this.Height);
                width = aspectRatioCanvas * height;
            }
            float scale_X = mBufferedImage.Width / width;
            float scale_Y = mBufferedImage.Height / height;

            r_Image.X = (int)(rect.X * scale_X);
            r_Image.Y = (int)(rect.Y * scale_Y);
            r_Image.Width = (int)(rect.Width * scale_X);
            r_Image.Height = (int)(rect.Height * scale_Y);

            return r_Image;
        }

        internal System.Drawing.Rectangle AspectRatioToImage(System.Drawing.Rectangle rect, float width, float height)
        {
            System.Drawing.Rectangle r_Image = new System.Drawing.Rectangle();
            // The requested ratio, taken before width and height hold the canvas size below
            float requestedRatio = width / height;

            // This will hold the scaled Canvas width and height
            width = mBufferedImage.Width;
            height = mBufferedImage.Height;
            // Calculate aspect ratio for canvas and an image
            float aspectRatioCanvas = (float)width / height;
            // If image is too big for canvas, shrink it
            if (this.Width < mBufferedImage.Width)
            {
                width = (float)(this.Width);
                height = width / aspectRatioCanvas;
            }
            if (this.Height < height)
            {
                height = (float)(this.Height);
                width = aspectRatioCanvas * height;
            }
            float scale_X = mBufferedImage.Width / width;
            float scale_Y = mBufferedImage.Height / height;

            r_Image.X = (int)(rect.X * scale_X);
            r_Image.Y = (int)(rect.Y * scale_Y);
            r_Image.Width = (int)(rect.Width * scale_X);
            r_Image.Height = (int)(rect.Height * scale_Y);

            // One side of the region shrinks so that it has the requested ratio
            if (r_Image.Width > r_Image.Height * requestedRatio)
            {
                r_Image.Width = (int)(r_Image.Height * requestedRatio);
            }
            else
            {
                r_Image.Height = (int)(r_Image.Width / requestedRatio);
            }

            return r_Image;
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
        }
        // Function crop 
        // Input : Nothing
        internal void crop()
        {
            if (!mCropRectangle.IsEmpty)
            {
                System.Drawing.Rectangle rect = GetRectCanvasToImage(mCropRectangle);

                // Crop the Image as per the rect
                // Text bitmap to just more than Image Size
                System.Drawing.Bitmap newBitmap = new System.Drawing.Bitmap(rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(newBitmap);
                gr.DrawImage(mBufferedImage, 0, 0, rect, System.Drawing.GraphicsUnit.Pixel);
                gr.Flush();

                mBufferedImage = newBitmap;

                newBitmap = new System.Drawing.Bitmap(rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                
                gr = System.Drawing.Graphics.FromImage(newBitmap);
                gr.DrawImage(mOriginalImage, 0, 0, rect, System.Drawing.GraphicsUnit.Pixel);
                gr.Flush();

                mOriginalImage = newBitmap;

                mCropRectangle = System.Drawing.Rectangle.Empty;                
            }
        }
        // Function applyAspectRatio
        // Input  : width and height that define an aspect ratio
        internal void applyAspectRatio(float width, float height)
        {
            System.Drawing.Rectangle rect = AspectRatioToImage(mCropRectangle, width, height);

            // Crop the Image as per the rect
            // Text bitmap to just more than Image Size
            System.Drawing.Bitmap newBitmap = new System.Drawing.Bitmap(rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(newBitmap);
            gr.DrawImage(mBufferedImage, 0, 0, rect, System.Drawing.GraphicsUnit.Pixel);
            gr.Flush();

            mBufferedImage = newBitmap;

            newBitmap = new System.Drawing.Bitmap(rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                
            gr = System.Drawing.Graphics.FromImage(newBitmap);
            gr.DrawImage(mOriginalImage, 0, 0, rect, System.Drawing.GraphicsUnit.Pixel);
            gr.Flush();

            mOriginalImage = newBitmap;

            // Don't reset...can chain aspectRatios on next iteration
        }
        // Function drawSelectionBox
        // Input  : p1 and p2 are two points on the Canvas that define the box, 
        //          one is upper left corner and the other is lower right corner
        internal void drawSelectionBox(System.Drawing.Point p1, System.Drawing.Point p2)
        {
            int left;
            int top;
            int width;
 
            if (p1.X <= p2.X)
            {
                left = p1.X;
                width = p2.X - p1.X;
            }
            else
            {
                left = p2.X;
                width = p1.X - p2.X;
            }
            int height;
            if (p1.Y <= p2.Y)
            {
                top = p1.Y;
                height = p2.Y - p1.Y;
            }
            else
            { 
                top = p2.Y;
                height = p1.Y - p2.Y;
            }
            mCropRectangle.X = left;
            mCropRectangle.Y = top;
            mCropRectangle.Width = width;
            mCropRectangle.Height = height;
        }
        private void ThresholdingDrawPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

            System.Drawing.Size size = this.ClientSize;
            // Step #1: Buffer object for all our drawing
            System.Drawing.Bitmap bufferBitmap = new System.Drawing.Bitmap(size.Width, this.ClientSize.Height);
            System.Drawing.Graphics bufferGraphics = System.Drawing.Graphics.FromImage(bufferBitmap);
            if (mBufferedImage != null)
            {
                //Step #2: Decide how we will be resizing the image
                // This will hold the scaled Canvas width and height
                    float width = mBufferedImage.Width;
                    float height = mBufferedImage.Height;

                    {
                        // Calculate aspect ratio for canvas and an image
                        float aspectRatioCanvas = (float)width / height;

                        // If image is too big for canvas, shrink it
                        if (this.Width < mBufferedImage.Width)
                        {
                            width = (float)(this.Width);
                            height = width / aspectRatioCanvas;
                        }
                        if (this.Height < height)
                        {
                            height = (float)(this.Height);
                            width = aspectRatioCanvas * height;
                        }
                        

                        //Step #3: Draw the Image
                        bufferGraphics.Clear(System.Drawing.Color.LightGray);
                        System.Drawing.Bitmap originalImage = new System.Drawing.Bitmap((int)width, (int)height);
                        using (System.Drawing.Graphics originalGraphics = System.Drawing.Graphics.FromImage(originalImage))
                            originalGraphics.DrawImage(mBufferedImage, 0, 0, (int)width, (int)height);
                        if (mCropRectangle.IsEmpty)
                            bufferGraphics.DrawImage(originalImage,
                                0, 0);
                        else
                        {
                            // Adjust Bufferbitmap's image grayingout
                            System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
                            System.Drawing.Point[] s = new System.Drawing.Point[3];
                            s[0] = new System.Drawing.Point(0, 0);
                            s[1] = new System.Drawing.Point(originalImage.Width, 0);
                            s[2] = new System.Drawing.Point(0, originalImage.Height);
                            imageAttributes.SetGamma(3.0f);
                            bufferGraphics.DrawImage(originalImage,
                                s,
                                 new System.Drawing.Rectangle(0, 0, originalImage.Width, originalImage.Height),
                                System.Drawing.GraphicsUnit.Pixel,
                                imageAttributes);
                            // Adjust Bufferbitmap's image NO grayingout in Crop Rectangle
                            s[0] = new System.Drawing.Point(mCropRectangle.X, mCropRectangle.Y);
                            s[1] = new System.Drawing.Point(mCropRectangle.X + mCropRectangle.Width, mCropRectangle.Y);
                            s[2] = new System.Drawing.Point(mCropRectangle.X, mCropRectangle.Y + mCropRectangle.Height);
                            bufferGraphics.DrawImage(originalImage,
                                s,
                                 mCropRectangle,
                                System.Drawing.GraphicsUnit.Pixel
                                );
                            // Buffergraphis rectangle around Cropping Rectangle
                            System.Drawing.Pen myPen = new System.Drawing.Pen(System.Drawing.Color.Blue);
                            myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                            bufferGraphics.DrawRectangle(myPen,
                                mCropRectangle);
                        }
                        e.Graphics.DrawImageUnscaled(bufferBitmap, 0, 0);
                        originalImage.Dispose();
                    }
            }// end of buffer image is not null...if it is, nothing will be drawn
            bufferGraphics.Dispose();
            bufferBitmap.Dispose();
        }
        
    }// end of Thresholding Drawpanel
}
