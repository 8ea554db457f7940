/*
 * A dialog that turns a color bitmap into a black-and-white one, using either Floyd–Steinberg
 * error diffusion or a fixed luminance cut, optionally inverted. It shows the result in a custom
 * drawing panel and the source in a small preview. The panel holds both bitmaps, and both
 * conversion methods write into the panel's buffered bitmap under one lock and return it. Pixel
 * counts become physical sizes at 300 pixels per unit, in inches or millimetres. The width and
 * height text handlers keep those sizes proportional and detach each other's TextChanged while
 * writing. Cropping is a small state machine driven by the Select Region button, mouse events on
 * the panel and the Crop button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;



namespace Formatic.UserInterface
{
	public class ImageThresholding : Form
	{
		/// <summary>
		/// Set from the slider and from the constructors, but thresholdImage compares against the
		/// slider's Value directly, not against this field.
		/// </summary>
		internal short threshold = 127;
		/// <summary>
		/// Chooses which conversion Load runs and which preview box the width/height handlers
		/// resize: true means error diffusion, false means fixed threshold.
		/// </summary>
		internal bool dithering = true;
		/// <summary>
		/// When true, both conversions swap the black and white outputs.
		/// </summary>
		internal bool bInvert = false;
		/// <summary>
		/// Height and width are kept in display units (inch or mm), not pixels, and are kept in
		/// proportion by the width/height text handlers.
		/// </summary>
		internal float height = 0;
		internal float width = 0;
		internal Bitmap bufferedImage;
		/// <summary>
		/// Aspect-ratio state is set by the third constructor or by txtAspectRatio_Leave, and is
		/// read back through the getters further down.
		/// </summary>
		internal bool aspectRatio = false;
		internal int aspectRatioW = 0;
		internal int aspectRatioH = 0;
		/// <summary>
		/// Only the print-area constructor sets these; unchecking the print-area shrink box
		/// restores the height from originalHeight.
		/// </summary>
		internal float originalHeight=0;
		internal float originalWidth=0;
		/// <summary>
		/// Converted to the same unit as height, so that the print-area shrink box can write it
		/// straight into txtHeight.
		/// </summary>
		internal float parentPrintAreaHeight=0;
		/// <summary>
		/// Only the print-area constructor sets this; Load then shows both shrink checkboxes, and
		/// closing with either button clears it.
		/// </summary>
		internal bool isFromAddImage=false;
		/// <summary>
		/// NONE goes to SELECTREGION on the button, then to MOUSEDOWN on a press over the panel,
		/// then to REGIONEDIT on release with a non-empty rectangle, and back to NONE after a crop
		/// or a cancel.
		/// </summary>
		private enum CropMode
		{
			NONE,
			SELECTREGION,
			MOUSEDOWN,
			REGIONEDIT
		}
		private CropMode mCropMode = CropMode.NONE;
		private Point mCropStartPoint;
		/// <summary>
		/// Guards the panel's buffered bitmap while its bits are locked by either conversion
		/// method.
		/// </summary>
		private object mLockBufferedImage = new object();
		/// <summary>
		/// Box sizes captured in Load; later proportional resizes always start from these, not from
		/// the current sizes.
		/// </summary>
		private Size mOriginalImageBoxSize;
		private Size mThresholdedImageBoxSize;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tablePanelImageThresholding;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private Veldetro.CustomUIControls.CustomTrackbar sliderAdjustThreshold;
		private System.Windows.Forms.PictureBox pbOriginalImage;
		private System.Windows.Forms.RadioButton rbThreshold;
		private System.Windows.Forms.RadioButton rbDithering;
		private ThresholdingDrawPanel pbThresholdedImage;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkInvertColor;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.MaskedTextBox txtAspectRatio;
		private System.Windows.Forms.Button btnCrop;
		private System.Windows.Forms.Button btnSelectRegion;
		private System.Windows.Forms.CheckBox chkAspectRatio;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox txtWidth;
		public System.Windows.Forms.TextBox txtHeight;
		private System.Windows.Forms.CheckBox chkShrinkToPArea;
		private System.Windows.Forms.CheckBox chkShrinkToCoverSide;

		/// <summary>
		/// Used when adding an image that must fit a print area: the image and print-area heights
		/// arrive in pixels and are converted to the display unit. The mode, inversion and
		/// threshold are restored from the arguments, and the preview is rendered.
		/// </summary>
		public ImageThresholding(float printAreaHeight, Image tmpImg, int imgHeight, int imgWidth, bool colorInverted, bool dither, short thresh)
		{
			parentPrintAreaHeight = printAreaHeight;
			isFromAddImage = true;
			InitializeComponent();
			float _imgHeight = imgHeight;
			float _imgWidth = imgWidth;

			// Any unit other than "INCH" is treated as millimetres. For example, 600 pixels gives
			// 600/300 = 2 inch, or 2 × 25.4 = 50.8 mm.
			if (ApplicationProfile.mUnits.ToString() == "INCH") // 300 dpi is used
			{
				_imgHeight /= 300;
				_imgWidth /= 300;
				parentPrintAreaHeight = printAreaHeight / 300;
				label4.Text = "inch";
				label5.Text = "inch";
			}
			else
			{
				_imgHeight = _imgHeight / 300 * 25.4F;
				_imgWidth = _imgWidth / 300 * 25.4F;
				parentPrintAreaHeight = printAreaHeight / 300 * 25.4F;
				label4.Text = "mm";
				label5.Text = "mm";
			}
			originalHeight = _imgHeight;
			originalWidth = _imgWidth;
			height = _imgHeight;
			

            // Done to prevent re-rendering of image.
            this.txtHeight.TextChanged -= new System.EventHandler(this.txtHeight_TextChanged);
            this.txtHeight.Text = _imgHeight.ToString();
            this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);

			width = _imgWidth;
			// Detached for the same reason as height: writing the text would otherwise rescale
			// height against a width that is not yet final.
			this.txtWidth.TextChanged -= new System.EventHandler(this.txtWidth_TextChanged);
			this.txtWidth.Text = _imgWidth.ToString();
			this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);

			// The Image must really be a Bitmap, or this cast throws.
			pbThresholdedImage.mOriginalImage = (Bitmap)tmpImg;
			Bitmap originalImage = pbThresholdedImage.mOriginalImage;
			// This first render runs before bInvert is assigned, so it is uninverted; Load renders
			// again with the final mode and inversion.
			pbThresholdedImage.mBufferedImage = halftoneImage(originalImage);
			this.bInvert = colorInverted;
			chkInvertColor.Checked = colorInverted;

			if (dither)//dithering or halftone
			{
				dithering = dither;
				this.rbDithering.Checked = true;
				this.rbThreshold.Checked = false;
				this.sliderAdjustThreshold.Minimum = 0;
				this.sliderAdjustThreshold.Maximum = 255;
				this.sliderAdjustThreshold.Value = 127;
				this.sliderAdjustThreshold.Visible = false;
			}
			else
			{
				dithering = dither;
				this.rbDithering.Checked = false;
				this.sliderAdjustThreshold.Minimum = 0;
				this.sliderAdjustThreshold.Maximum = 255;
				// A value above 255 shows 127 on the slider, yet threshold is still set to the raw
				// thresh below.
				if (thresh <= 255)
					this.sliderAdjustThreshold.Value = thresh;
				else
					this.sliderAdjustThreshold.Value = 127;
				threshold = thresh;
				this.rbThreshold.Checked = true;
				this.sliderAdjustThreshold.Visible = true;
			}
			pbThresholdedImage.Refresh();
		}

		/// <summary>
		/// Same setup as the print-area constructor but without a print area, so isFromAddImage
		/// stays false, the shrink checkboxes stay hidden and originalHeight stays 0.
		/// </summary>
		public ImageThresholding(Image tmpImg, int imgHeight, int imgWidth, bool colorInverted, bool dither, short thresh)
		{
			InitializeComponent();
			float _imgHeight = imgHeight;
			float _imgWidth = imgWidth;

			if (ApplicationProfile.mUnits.ToString() == "INCH") // 300 dpi is used
			{
				_imgHeight /= 300;
				_imgWidth /= 300;
				label4.Text = "inch";
				label5.Text = "inch";
			}
			else
			{
				_imgHeight = _imgHeight / 300 * 25.4F;
				_imgWidth = _imgWidth / 300 * 25.4F;
				label4.Text = "mm";
				label5.Text = "mm";
			}
			height = _imgHeight;
			this.txtHeight.TextChanged -= new System.EventHandler(this.txtHeight_TextChanged);
			this.txtHeight.Text = _imgHeight.ToString();
			this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
			width = _imgWidth;
			this.txtWidth.TextChanged -= new System.EventHandler(this.txtWidth_TextChanged);
			this.txtWidth.Text = _imgWidth.ToString();
			this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
			pbThresholdedImage.mOriginalImage = (Bitmap)tmpImg;
			Bitmap originalImage = pbThresholdedImage.mOriginalImage;
			pbThresholdedImage.mBufferedImage = halftoneImage(originalImage);
			this.bInvert = colorInverted;
			chkInvertColor.Checked = colorInverted;

			if (dither)//dithering or halftone
			{
				dithering = dither;
				this.rbDithering.Checked = true;
				this.rbThreshold.Checked = false;
				this.sliderAdjustThreshold.Minimum = 0;
				this.sliderAdjustThreshold.Maximum = 255;
				this.sliderAdjustThreshold.Value = 127;
				this.sliderAdjustThreshold.Visible = false;
			}
			else
			{
				dithering = dither;
				this.rbDithering.Checked = false;
				this.sliderAdjustThreshold.Minimum = 0;
				this.sliderAdjustThreshold.Maximum = 255;
				if (thresh <= 255)
					this.sliderAdjustThreshold.Value = thresh;
				else
					this.sliderAdjustThreshold.Value = 127;
				threshold = thresh;
				this.rbThreshold.Checked = true;
				this.sliderAdjustThreshold.Visible = true;
			}
			pbThresholdedImage.Refresh();
		}

		/// <summary>
		/// Same as the plain constructor, and also restores a saved aspect ratio into the checkbox
		/// and the masked text box.
		/// </summary>
		public ImageThresholding(Image tmpImg, int imgHeight, int imgWidth, bool colorInverted, bool dither, short thresh, bool aspctRatio, int aspRatW, int aspRatH)
		{
			InitializeComponent();
			float _imgHeight = imgHeight;
			float _imgWidth = imgWidth;

			if (ApplicationProfile.mUnits.ToString() == "INCH") // 300 dpi is used
			{
				_imgHeight /= 300;
				_imgWidth /= 300;
				label4.Text = "inch";
				label5.Text = "inch";
			}
			else
			{
				_imgHeight = _imgHeight / 300 * 25.4F;
				_imgWidth = _imgWidth / 300 * 25.4F;
				label4.Text = "mm";
				label5.Text = "mm";
			}
			if (aspctRatio)
			{
				aspectRatio = aspctRatio;
				this.chkAspectRatio.Checked = true;
				aspectRatioW = aspRatW;
				aspectRatioH = aspRatH;
				this.txtAspectRatio.Enabled = true;
				this.txtAspectRatio.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.txtAspectRatio_KeyUp);
				// Each side is padded to two digits to fill the "00:00" mask; for example, 4 and 3
				// become "04:03".
				if (aspectRatioW < 10)
				{
					this.txtAspectRatio.Text = "0" + aspectRatioW.ToString() + ":";
				}
				else
				{
					this.txtAspectRatio.Text = aspectRatioW.ToString() + ":";
				}
				if (aspectRatioH < 10)
				{
					this.txtAspectRatio.Text = this.txtAspectRatio.Text + "0" + aspectRatioH.ToString();
				}
				else
				{
					this.txtAspectRatio.Text = this.txtAspectRatio.Text + aspectRatioH.ToString();
				}
				this.txtAspectRatio.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAspectRatio_KeyUp);
			}
			height = _imgHeight;
			this.txtHeight.TextChanged -= new System.EventHandler(this.txtHeight_TextChanged);
			this.txtHeight.Text = _imgHeight.ToString();
			this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
			width = _imgWidth;
			this.txtWidth.TextChanged -= new System.EventHandler(this.txtWidth_TextChanged);
			this.txtWidth.Text = _imgWidth.ToString();
			this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
			pbThresholdedImage.mOriginalImage = (Bitmap)tmpImg;
			Bitmap originalImage = pbThresholdedImage.mOriginalImage;
			pbThresholdedImage.mBufferedImage = halftoneImage(originalImage);
			this.bInvert = colorInverted;
			chkInvertColor.Checked = colorInverted;

			if (dither)//dithering or halftone
			{
				dithering = dither;
				this.rbDithering.Checked = true;
				this.rbThreshold.Checked = false;
				this.sliderAdjustThreshold.Minimum = 0;
				this.sliderAdjustThreshold.Maximum = 255;
				this.sliderAdjustThreshold.Value = 127;
				this.sliderAdjustThreshold.Visible = false;
			}
			else
			{
				dithering = dither;
				this.rbDithering.Checked = false;
				this.sliderAdjustThreshold.Minimum = 0;
				this.sliderAdjustThreshold.Maximum = 255;
				if (thresh <= 255)
					this.sliderAdjustThreshold.Value = thresh;
				else
					this.sliderAdjustThreshold.Value = 127;
				threshold = thresh;
				this.rbThreshold.Checked = true;
				this.sliderAdjustThreshold.Visible = true;
			}
			pbThresholdedImage.Refresh();
		}

		/// <summary>
		/// Runs once the form is built. It shows the source in the preview, records both box sizes
		/// and renders the buffered image again in the active mode with the final inversion.
		/// </summary>
		public void ImageThresholding_Load(System.Object sender,
			System.EventArgs e)
		{
			pbOriginalImage.Image = pbThresholdedImage.mOriginalImage;
			mOriginalImageBoxSize = pbOriginalImage.Size;
			mThresholdedImageBoxSize = pbThresholdedImage.Size;

			if (dithering) // halftone
			{
				// added for resize image in Halftone mode
				if (height > width)
				{
					pbOriginalImage.Width = (int)(mOriginalImageBoxSize.Width * (width / height));
				}
				else if (width > height)
				{
					pbOriginalImage.Height = (int)(mOriginalImageBoxSize.Height * (height / width));
				}
				pbThresholdedImage.mBufferedImage = halftoneImage(pbThresholdedImage.mOriginalImage);
			}
			else
			{
				pbThresholdedImage.mBufferedImage = thresholdImage(pbThresholdedImage.mOriginalImage);
			}
			if (isFromAddImage)
			{
				this.chkShrinkToPArea.Visible = true;
				this.chkShrinkToCoverSide.Visible = true;
			}
			pbThresholdedImage.Refresh();
		}


		/// <summary>
		/// Loads an image without a constructor: the controls are built if needed, the slider is
		/// reset to 127 and the image is dithered into the buffer. The panel's mOriginalImage is
		/// not set here.
		/// </summary>
		public void ImageThresholding_CustomLoad(Image img)
		{
			if (tablePanelImageThresholding == null)
				InitializeComponent();

			this.sliderAdjustThreshold.Minimum = 0;
			this.sliderAdjustThreshold.Maximum = 255;
			this.sliderAdjustThreshold.Value = 127;

			pbOriginalImage.Image = img;
			pbThresholdedImage.mBufferedImage = halftoneImage((Bitmap)img);
			pbThresholdedImage.Refresh();
		}

		/// <summary>
		/// Reads the source from the preview box, not from the panel's original. thresholdImage
		/// reads the slider itself, so updating the threshold field after the render does not
		/// change the output.
		/// </summary>
		private void sliderAdjustThreshold_ValueChanged(System.Object sender, System.EventArgs e)
		{
			Bitmap originalImage = (Bitmap)pbOriginalImage.Image;
			pbThresholdedImage.mBufferedImage = thresholdImage(originalImage);
			threshold = (short)sliderAdjustThreshold.Value;
			pbThresholdedImage.Refresh();
		}

		/// <summary>
		/// Clones the input into the panel's buffer so that the input itself is never changed, then
		/// dithers in place. The pixel loops step 4 bytes at a time, reading bytes 0, 1, 2 and 3 as
		/// blue, green, red and alpha, so the bitmap must use a 32-bit, four-byte layout.
		/// </summary>
		private Bitmap halftoneImage(Bitmap inputImg)
		{
			lock (mLockBufferedImage)
			{
				pbThresholdedImage.mBufferedImage = (Bitmap)inputImg.Clone();
				// dither matrix 
				float[,] intensityArray = new float[pbThresholdedImage.mBufferedImage.Width, pbThresholdedImage.mBufferedImage.Height];
				// get a bitmapdata from the original image
				BitmapData srcData = pbThresholdedImage.mBufferedImage.LockBits(
					new System.Drawing.Rectangle(0, 0, pbThresholdedImage.mBufferedImage.Width, pbThresholdedImage.mBufferedImage.Height),
					ImageLockMode.ReadWrite,
					pbThresholdedImage.mBufferedImage.PixelFormat);

				unsafe
				{
					byte* sourceImg = (byte*)srcData.Scan0.ToPointer();
					for (int y = 0; y < srcData.Height; y++)
					{
						byte* pSourceImg = sourceImg + y * srcData.Stride;

						for (int x = 0; x < srcData.Width; x++)
						{
							// Luminance is scaled to 0..1; for example, pure white gives (0.11 +
							// 0.59 + 0.3) × 255 / 255 = 1.0.
							intensityArray[x, y] = (0.11f * pSourceImg[0] + 0.59f * pSourceImg[1] + 0.3f * pSourceImg[2]) / 255;
							pSourceImg += 4;
						}
					}
				}
				// unlock the bits on the images
				pbThresholdedImage.mBufferedImage.UnlockBits(srcData);

				//now to halftone using floyd and steinberg
				for (int i = 0; i < intensityArray.GetLength(1); i++)
				{
					// Row by row, left to right: error is only ever pushed to pixels not yet
					// visited, which this order needs.
					for (int j = 0; j < intensityArray.GetLength(0); j++)
					{
						float currentPixel = intensityArray[j, i];
						float currentPixelRounded;

						// Exactly 0.5 rounds down to black. For example, 0.3 becomes 0 with an
						// error of 0.3, so the right neighbour gains 0.3 × 7/16 ≈ 0.131.
						if (currentPixel > 0.5)
							currentPixelRounded = 1.0F;
						else
							currentPixelRounded = 0.0F;
						// Every visited cell is overwritten with 0 or 1, so after this pass the
						// array holds only those two values.
						intensityArray[j, i] = currentPixelRounded;
						// now to get the error
						float pixelError = currentPixel - currentPixelRounded;

						// now propagate the error
						if (j + 1 < intensityArray.GetLength(0)) intensityArray[j + 1, i] += (7F / 16F) * pixelError;
						// The remaining error goes 3/16 down-left, 5/16 straight down and 1/16
						// down-right, and each push is bounds-checked at the edges.
						if ((j - 1 >= 0) && (i + 1 < intensityArray.GetLength(1))) intensityArray[j - 1, i + 1] += (3F / 16F) * pixelError;
						if (i + 1 < intensityArray.GetLength(1)) intensityArray[j, i + 1] += (5F / 16F) * pixelError;
						if ((j + 1 < intensityArray.GetLength(0)) && (i + 1 < intensityArray.GetLength(1))) intensityArray[j + 1, i + 1] += (1F / 16F) * pixelError;
					}
				}
				// need to set the img pixels accordingly
				// resort to unsafe code again
				srcData = pbThresholdedImage.mBufferedImage.LockBits(
						new System.Drawing.Rectangle(0, 0, pbThresholdedImage.mBufferedImage.Width, pbThresholdedImage.mBufferedImage.Height),
						 ImageLockMode.ReadWrite,
						pbThresholdedImage.mBufferedImage.PixelFormat);
				unsafe
				{
					// This second pass writes the gray channels from the 0/1 array and snaps alpha
					// to fully opaque above 127 and fully transparent otherwise.
					byte* sourceImg = (byte*)srcData.Scan0.ToPointer();
					for (int y = 0; y < srcData.Height; y++)
					{
						byte* pSourceImg = sourceImg + y * srcData.Stride;
						for (int x = 0; x < srcData.Width; x++)
						{
							// thresholded enough
							if (intensityArray[x, y] == 0)
							{
								// A 0 cell is black, or white when inverted.
								if (bInvert)
								{
									pSourceImg[0] = pSourceImg[1] = pSourceImg[2] = 255;
								}
								else
								{
									pSourceImg[0] = pSourceImg[1] = pSourceImg[2] = 0;
								}
							}
							else
							{
								if (intensityArray[x, y] == 1)
								{
									if (bInvert)
										pSourceImg[0] = pSourceImg[1] = pSourceImg[2] = 0;
									else
										pSourceImg[0] = pSourceImg[1] = pSourceImg[2] = 255;
								}
								else
								{
									if (pSourceImg[3] == 0)// alpha can be 0 for color PNG images
										pSourceImg[0] = pSourceImg[1] = pSourceImg[2] = 255;
									else
										pSourceImg[0] = pSourceImg[1] = pSourceImg[2] = 0;
								}
							}
							// For proper saving of PNG Image.
							if (pSourceImg[3] > 127)// pSourceImg[3] is the transparency component
								pSourceImg[3] = 255;
							else
								pSourceImg[3] = 0;

							pSourceImg += 4;
						}
					}
				}
				pbThresholdedImage.mBufferedImage.UnlockBits(srcData);
			}//lock (mLockBufferedImage)
			// Returns the same bitmap object the panel holds; callers assign it back to
			// mBufferedImage.
			return pbThresholdedImage.mBufferedImage;
		}

		/// <summary>
		/// Writes into the existing buffered bitmap rather than a new one, so the buffer must
		/// already exist and be at least as large as img. Each pixel's luminance on a 0..255 scale
		/// is compared with the slider; for example, gray (100,100,100) gives 100, which is below
		/// 127, so the output is black.
		/// </summary>
		private Bitmap thresholdImage(Bitmap img)
		{
			lock (mLockBufferedImage)
			{
				BitmapData dstData = pbThresholdedImage.mBufferedImage.LockBits(
				new System.Drawing.Rectangle(0, 0, pbThresholdedImage.mBufferedImage.Width, pbThresholdedImage.mBufferedImage.Height),
				ImageLockMode.ReadWrite,
				pbThresholdedImage.mBufferedImage.PixelFormat);

				// convert their values being > bright  || > grey || > dark
				BitmapData srcData = img.LockBits(
					new System.Drawing.Rectangle(0, 0, img.Width, img.Height),
					ImageLockMode.ReadWrite,
					img.PixelFormat);

				unsafe
				{
					byte* sourceImg = (byte*)srcData.Scan0.ToPointer();
					byte* targetImg = (byte*)dstData.Scan0.ToPointer();

					for (int y = 0; y < srcData.Height; y++)
					{
						byte* pSourceImg = sourceImg + y * srcData.Stride;
						byte* pTargetMap = targetImg + y * dstData.Stride;

						for (int x = 0; x < srcData.Width; x++)
						{
							// Unlike halftoneImage, the cut here is on the 0..255 scale, not 0..1.
							if (0.11f * pSourceImg[0] + 0.59f * pSourceImg[1] + 0.3f * pSourceImg[2] < this.sliderAdjustThreshold.Value)
							{
								if (bInvert)
								{
									pTargetMap[0] = pTargetMap[1] = pTargetMap[2] = 255;
								}
								else
								{
									pTargetMap[0] = pTargetMap[1] = pTargetMap[2] = 0;
								}
							}
							else //is white
							{
								if (bInvert)
									pTargetMap[0] = pTargetMap[1] = pTargetMap[2] = 0;
								else
									pTargetMap[0] = pTargetMap[1] = pTargetMap[2] = 255;
							}
							//below line is added for PNG file format
							if (pSourceImg[3] > 127)
								pTargetMap[3] = 255;
							else
								pTargetMap[3] = 0;
							// Source and target step together at 4 bytes per pixel, with each row
							// starting from its own stride.
							pSourceImg += 4;
							pTargetMap += 4;
						}
					}
				}
				img.UnlockBits(srcData);
				pbThresholdedImage.mBufferedImage.UnlockBits(dstData);
			}//lock (mLockBufferedImage)
			return pbThresholdedImage.mBufferedImage;
		}


		/// <summary>
		/// The DialogResult comes from the button's own property; this handler only hides the
		/// print-area box, clears the flag and closes.
		/// </summary>
		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			this.chkShrinkToPArea.Visible = false;
			isFromAddImage = false;
			Close();
		}


		/// <summary>
		/// Returns the panel's buffered bitmap, the most recent conversion result.
		/// </summary>
		public Image getMonochromeImage()
		{
			return pbThresholdedImage.mBufferedImage;
		}

		public Image getColorImage()
		{
			return pbThresholdedImage.mOriginalImage;
		}

		/// <summary>
		/// Same teardown as Cancel; the button's DialogResult is OK.
		/// </summary>
		private void btnOk_Click(System.Object sender, System.EventArgs e)
		{
			this.chkShrinkToPArea.Visible = false;
			isFromAddImage = false;
			Close();
		}

		/// <summary>
		/// Both radio buttons share a group box, so checking one unchecks the other and fires both
		/// handlers; each handler sets dithering to its own mode in either branch.
		/// </summary>
		private void rbDithering_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (rbDithering.Checked)
			{
				Bitmap orgImg = pbThresholdedImage.mOriginalImage;
				pbThresholdedImage.mBufferedImage = halftoneImage(orgImg);
				pbThresholdedImage.Refresh();
				this.sliderAdjustThreshold.Visible = false;
				this.dithering = true;
			}
			else
			{
				dithering = false;
			}
		}

		/// <summary>
		/// Showing the slider only in this mode matches the fact that only thresholdImage reads it.
		/// </summary>
		private void rbThreshold_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (rbThreshold.Checked)
			{
				Bitmap orgImg = pbThresholdedImage.mOriginalImage;
				pbThresholdedImage.mBufferedImage = thresholdImage(orgImg);
				pbThresholdedImage.Refresh();
				this.sliderAdjustThreshold.Visible = true;
				this.dithering = false;
			}
			else
			{
				this.dithering = true;
			}
		}

		/// <summary>
		/// A drag only starts after Select Region was pressed and while a buffered image exists.
		/// </summary>
		private void pbThresholdedImage_MouseDown(object sender, MouseEventArgs e)
		{
			if ((pbThresholdedImage.mBufferedImage != null) && (mCropMode == CropMode.SELECTREGION))
			{
				mCropMode = CropMode.MOUSEDOWN;
				mCropStartPoint = e.Location;
			}
		}

		/// <summary>
		/// The release fixes the rectangle. A non-empty rectangle enables Crop; an empty one, such
		/// as a click without a drag, returns to NONE.
		/// </summary>
		private void pbThresholdedImage_MouseUp(object sender, MouseEventArgs e)
		{
			if (mCropMode == CropMode.MOUSEDOWN)
			{
				pbThresholdedImage.drawSelectionBox(mCropStartPoint, e.Location);
				if (this.chkAspectRatio.Checked == true)
				{
					System.Console.WriteLine(this.txtAspectRatio.Text);
				}
				pbThresholdedImage.Refresh();
				Rectangle cr = pbThresholdedImage.mCropRectangle;
				if (!cr.IsEmpty)
				{
					mCropMode = CropMode.REGIONEDIT;
					btnCrop.Enabled = true;
				}
				else
				{
					mCropMode = CropMode.NONE;
				}
			}
		}

		/// <summary>
		/// Calls the radio handlers directly to render again in the current mode; they ignore
		/// sender and e, so null is fine.
		/// </summary>
		private void chkInvertColor_CheckStateChanged(System.Object sender, System.EventArgs e)
		{
			bInvert = chkInvertColor.Checked;
			if (rbDithering.Checked)
				rbDithering_CheckedChanged(null, null);
			else
				rbThreshold_CheckedChanged(null, null);
		}


		/// <summary>
		/// Redraws the selection rubber band on each move while the button is held.
		/// </summary>
		private void pbThresholdedImage_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (mCropMode == CropMode.MOUSEDOWN)
			{
				pbThresholdedImage.drawSelectionBox(mCropStartPoint, e.Location);
				pbThresholdedImage.Refresh();
			}
		}

		/// <summary>
		/// Toggles between starting a selection and cancelling one. In MOUSEDOWN state none of the
		/// branches match, so only the refresh runs.
		/// </summary>
		private void btnSelectRegion_Click(object sender, EventArgs e)
		{
			if (mCropMode == CropMode.NONE)
			{
				mCropMode = CropMode.SELECTREGION;
				btnSelectRegion.Text = "Cancel Selection";
				btnCrop.Enabled = false;
			}
			else if (mCropMode == CropMode.SELECTREGION)
			{
				mCropMode = CropMode.NONE;
				btnSelectRegion.Text = "Select Region";
				pbThresholdedImage.mCropRectangle = Rectangle.Empty;
				btnCrop.Enabled = false;
			}
			else if (mCropMode == CropMode.REGIONEDIT)
			{
				mCropMode = CropMode.NONE;
				btnSelectRegion.Text = "Select Region";
				pbThresholdedImage.mCropRectangle = Rectangle.Empty;
				btnCrop.Enabled = false;
			}
		 
			this.Refresh();
		}

		/// <summary>
		/// After cropping, the physical size is recomputed from the new pixel dimensions with the
		/// same 300-per-unit rule the constructors use, and the crop state is reset.
		/// </summary>
		private void btnCrop_Click(object sender, EventArgs e)
		{
			if (mCropMode == CropMode.REGIONEDIT)
			{
				pbThresholdedImage.crop();
				pbOriginalImage.Image = pbThresholdedImage.mOriginalImage;
				float _imgHeight = pbOriginalImage.Image.Height;
				float _imgWidth = pbOriginalImage.Image.Width;

				if (ApplicationProfile.mUnits.ToString() == "INCH") // 300 dpi is used
				{
					_imgHeight /= 300;
					_imgWidth /= 300;
					label4.Text = "inch";
					label5.Text = "inch";
				}
				else
				{
					_imgHeight = _imgHeight / 300 * 25.4F;
					_imgWidth = _imgWidth / 300 * 25.4F;
					label4.Text = "mm";
					label5.Text = "mm";
				} 
				height = _imgHeight;
				this.txtHeight.TextChanged -= new System.EventHandler(this.txtHeight_TextChanged);
				this.txtHeight.Text = _imgHeight.ToString();
				this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
				width = _imgWidth;
				this.txtWidth.TextChanged -= new System.EventHandler(this.txtWidth_TextChanged);
				this.txtWidth.Text = _imgWidth.ToString();
				this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
				pbThresholdedImage.Refresh();

				btnCrop.Enabled = false;
				mCropMode = CropMode.NONE;
				btnSelectRegion.Text = "Select Region";
			}
		}

		/// <summary>
		/// Only enables the ratio box and records the flag; the sizes change when the box loses
		/// focus.
		/// </summary>
		private void chkAspectRatio_CheckedChanged(object sender, EventArgs e)
		{
			if (chkAspectRatio.Checked)
			{
				txtAspectRatio.Enabled = true;
				aspectRatio = true;
			}
			else
			{
				txtAspectRatio.Enabled = false;
				aspectRatio = false;
			}
		}

		/// <summary>
		/// A valid, non-zero height scales width by the same factor; for example, height 2 and
		/// width 3 with 4 typed makes width 3 × 4/2 = 6. Empty, unparsable or zero text skips the
		/// scaling, but the preview is still resized.
		/// </summary>
		private void txtHeight_TextChanged(object sender, EventArgs e)
		{
			double parsedHeight;
			if (!string.IsNullOrEmpty(txtHeight.Text) && double.TryParse(txtHeight.Text, out parsedHeight) && parsedHeight != 0)
			{
				float _height = (float)parsedHeight;
				width *= _height / height;
				this.txtWidth.TextChanged -= new System.EventHandler(this.txtWidth_TextChanged);
				this.txtWidth.Text = width.ToString();
				this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
				height = _height;
			}
			// In dithering mode only the small preview box is reshaped; in threshold mode the main
			// panel is reshaped and the image is thresholded again. Equal sides skip both.
			if (height > width)
			{
				if (dithering)
				{
					pbOriginalImage.Size = new Size((int)(mOriginalImageBoxSize.Width * (width / height)), mOriginalImageBoxSize.Height);
				}
				else
				{
					pbThresholdedImage.Size = new Size((int)(mThresholdedImageBoxSize.Width * (width / height)), mThresholdedImageBoxSize.Height);
					Bitmap originalImage = pbThresholdedImage.mOriginalImage;
					pbThresholdedImage.mBufferedImage = thresholdImage(originalImage);
					pbThresholdedImage.Refresh();
					this.sliderAdjustThreshold.Visible = true;
				}
			}
			else if (width > height)
			{
				if (dithering)
				{
					pbOriginalImage.Size = new Size(mOriginalImageBoxSize.Width, (int)(mOriginalImageBoxSize.Height * (height / width)));
				}
				else
				{
					pbThresholdedImage.Size = new Size(mThresholdedImageBoxSize.Width, (int)(mThresholdedImageBoxSize.Height * (height / width)));
					Bitmap originalImage = pbThresholdedImage.mOriginalImage;
					pbThresholdedImage.mBufferedImage = thresholdImage(originalImage);
					pbThresholdedImage.Refresh();
					this.sliderAdjustThreshold.Visible = true;
				}
			}
			pbThresholdedImage.Refresh();
		}
		/// <summary>
		/// Mirror of the height handler: a valid, non-zero width scales height by the same factor,
		/// and the opposite box is written with its handler detached.
		/// </summary>
		private void txtWidth_TextChanged(object sender, EventArgs e)
		{
			double parsedWidth;
			if (!String.IsNullOrEmpty(txtWidth.Text) && double.TryParse(txtWidth.Text, out parsedWidth) && parsedWidth != 0)
			{
				float _width = (float)parsedWidth;
				height *= _width / width;
				this.txtHeight.TextChanged -= new System.EventHandler(this.txtHeight_TextChanged);
				this.txtHeight.Text = height.ToString();
				this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
				width = _width;
			}
			if (height > width)
			{
				if (dithering)
				{
					pbOriginalImage.Size = new Size((int)(mOriginalImageBoxSize.Width * (width / height)), mOriginalImageBoxSize.Height);
				}
				else
				{
					pbThresholdedImage.Size = new Size((int)(mThresholdedImageBoxSize.Width * (width / height)), mThresholdedImageBoxSize.Height);
					Bitmap originalImage = pbThresholdedImage.mOriginalImage;
					pbThresholdedImage.mBufferedImage = thresholdImage(originalImage);
					pbThresholdedImage.Refresh();
					this.sliderAdjustThreshold.Visible = true;
				}
			}
			else if (width > height)
			{
				if (dithering)
				{
					pbOriginalImage.Size = new Size(mOriginalImageBoxSize.Width, (int)(mOriginalImageBoxSize.Height * (height / width)));
				}
				else
				{
					pbThresholdedImage.Size = new Size(mThresholdedImageBoxSize.Width, (int)(mThresholdedImageBoxSize.Height * (height / width)));
					Bitmap originalImage = pbThresholdedImage.mOriginalImage;
					pbThresholdedImage.mBufferedImage = thresholdImage(originalImage);
					pbThresholdedImage.Refresh();
					this.sliderAdjustThreshold.Visible = true;
				}
			}
			pbThresholdedImage.Refresh();
		}

		private void txtHeight_Leave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Acts only on complete "WW:HH" text of 5 characters. Each side's text is written with its
		/// handler detached, so the other side is not rescaled back.
		/// </summary>
		private void txtAspectRatio_Leave(object sender, EventArgs e)
		{
			if (this.txtAspectRatio.Text.Length == 5)
			{
				int _aspectRatioW = Convert.ToInt32(this.txtAspectRatio.Text.Substring(0, 2));
				int _aspectRatioH = Convert.ToInt32(this.txtAspectRatio.Text.Substring(3, 2));
				aspectRatioW = _aspectRatioW;
				aspectRatioH = _aspectRatioH;


				float _height = height;
				// Only one side changes, and it is taken from the other side. For example, with
				// 16:09 the factor is about 1.778 and width 20 gives height 11.25. With 03:04 the
				// factor is 0.75 and height 8 gives width 6.
				float multiplicationFactor = _aspectRatioW / (float)_aspectRatioH;


				// Ratios of 1 or more keep width and derive height; taller ratios keep height and
				// derive width.
				if (multiplicationFactor >= 1)
				{
					height = width / multiplicationFactor;
					this.txtHeight.TextChanged -= new System.EventHandler(this.txtHeight_TextChanged);
					this.txtHeight.Text = height.ToString();
					this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
				}
				else
				{
					width = _height * multiplicationFactor;
					this.txtWidth.TextChanged -= new System.EventHandler(this.txtWidth_TextChanged);
					this.txtWidth.Text = width.ToString();
					this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
				}
				pbThresholdedImage.Refresh();
			}
		}
		private void txtAspectRatio_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}
		/// <summary>
		/// Getters for the aspect-ratio state, as last set by a constructor or by
		/// txtAspectRatio_Leave.
		/// </summary>
		internal bool getAspectRatio()
		{
			return aspectRatio;
		}

		internal int getAspectRatioW()
		{
			return aspectRatioW;
		}

		internal int getAspectRatioH()
		{
			return aspectRatioH;
		}
		/// <summary>
		/// Keeps the two shrink boxes mutually exclusive. Setting txtHeight.Text already fires
		/// txtHeight_TextChanged; the explicit call runs it again, and by then the height matches
		/// the text, so width is scaled by 1 and only the layout repeats.
		/// </summary>
		private void chkShrinkToPArea_CheckedChanged(object sender, EventArgs e)
		{
			if (chkShrinkToCoverSide.Checked == true)
			{
				chkShrinkToCoverSide.Checked = false;
			}
			if (chkShrinkToPArea.Checked == true)
			{
				txtHeight.Text = this.parentPrintAreaHeight.ToString();
				txtHeight_TextChanged(sender, e);
			}
			else
			{
				// Unchecking restores the height captured by the print-area constructor.
				txtHeight.Text = this.originalHeight.ToString();
				txtHeight_TextChanged(sender, e);
			}
		}

		/// <summary>
		/// Only enforces exclusivity with the print-area box; this option changes no sizes here.
		/// </summary>
		private void chkShrinkToCoverSide_CheckedChanged(object sender, EventArgs e)
		{
			if (chkShrinkToPArea.Checked == true)
			{
				chkShrinkToPArea.Checked = false;
			}
		}

		/// <summary>
		/// Exposes the shrink checkbox states.
		/// </summary>
		internal bool ifchkShrinkToPArea()
		{
			return chkShrinkToPArea.Checked;
		}

		internal bool ifchkShrinkToCoverSide()
		{
			return chkShrinkToCoverSide.Checked;
		}

		/// <summary>
		/// Disposes the designer container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the control tree and wires every event handler, including Load. Defaults:
		/// dithering checked, slider hidden, Crop disabled, ratio box masked to "00:00", and Insert
		/// and Cancel bound to OK and Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.tablePanelImageThresholding = new System.Windows.Forms.TableLayoutPanel();
			this.pbThresholdedImage = new ThresholdingDrawPanel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.chkShrinkToPArea = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtWidth = new System.Windows.Forms.TextBox();
			this.txtHeight = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.pbOriginalImage = new System.Windows.Forms.PictureBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnCrop = new System.Windows.Forms.Button();
			this.btnSelectRegion = new System.Windows.Forms.Button();
			this.chkAspectRatio = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtAspectRatio = new System.Windows.Forms.MaskedTextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbDithering = new System.Windows.Forms.RadioButton();
			this.sliderAdjustThreshold = new Veldetro.CustomUIControls.CustomTrackbar();
			this.rbThreshold = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkInvertColor = new System.Windows.Forms.CheckBox();
			this.chkShrinkToCoverSide = new System.Windows.Forms.CheckBox();
			this.tablePanelImageThresholding.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbOriginalImage)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tablePanelImageThresholding
			// 
			this.tablePanelImageThresholding.ColumnCount = 2;
			this.tablePanelImageThresholding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tablePanelImageThresholding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tablePanelImageThresholding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tablePanelImageThresholding.Controls.Add(this.pbThresholdedImage, 0, 0);
			this.tablePanelImageThresholding.Controls.Add(this.panel3, 1, 0);
			this.tablePanelImageThresholding.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanelImageThresholding.Location = new System.Drawing.Point(0, 0);
			this.tablePanelImageThresholding.Name = "tablePanelImageThresholding";
			this.tablePanelImageThresholding.RowCount = 1;
			this.tablePanelImageThresholding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tablePanelImageThresholding.Size = new System.Drawing.Size(826, 601);
			this.tablePanelImageThresholding.TabIndex = 1;
			// 
			// pbThresholdedImage
			// 
			this.pbThresholdedImage.BackColor = System.Drawing.Color.LightGray;
			this.pbThresholdedImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbThresholdedImage.Dock = System.Windows.Forms.DockStyle.Top;
			this.pbThresholdedImage.Location = new System.Drawing.Point(3, 3);
			this.pbThresholdedImage.Name = "pbThresholdedImage";
			this.pbThresholdedImage.Size = new System.Drawing.Size(620, 580);
			this.pbThresholdedImage.TabIndex = 8;
			this.pbThresholdedImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbThresholdedImage_MouseMove);
			this.pbThresholdedImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbThresholdedImage_MouseDown);
			this.pbThresholdedImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbThresholdedImage_MouseUp);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.chkShrinkToCoverSide);
			this.panel3.Controls.Add(this.chkShrinkToPArea);
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.label3);
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.txtWidth);
			this.panel3.Controls.Add(this.txtHeight);
			this.panel3.Controls.Add(this.groupBox4);
			this.panel3.Controls.Add(this.groupBox3);
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnOk);
			this.panel3.Controls.Add(this.groupBox2);
			this.panel3.Controls.Add(this.groupBox1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(629, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(194, 595);
			this.panel3.TabIndex = 9;
			// 
			// chkShrinkToPArea
			// 
			this.chkShrinkToPArea.AutoSize = true;
			this.chkShrinkToPArea.Location = new System.Drawing.Point(38, 300);
			this.chkShrinkToPArea.Name = "chkShrinkToPArea";
			this.chkShrinkToPArea.Size = new System.Drawing.Size(115, 17);
			this.chkShrinkToPArea.TabIndex = 22;
			this.chkShrinkToPArea.Text = "Shrink to print area";
			this.chkShrinkToPArea.UseVisualStyleBackColor = true;
			this.chkShrinkToPArea.Visible = false;
			this.chkShrinkToPArea.CheckedChanged += new System.EventHandler(this.chkShrinkToPArea_CheckedChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(137, 380);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(33, 13);
			this.label5.TabIndex = 21;
			this.label5.Text = "INCH";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(136, 355);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(33, 13);
			this.label4.TabIndex = 20;
			this.label4.Text = "INCH";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(26, 384);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(35, 13);
			this.label3.TabIndex = 19;
			this.label3.Text = "Width";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(25, 358);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 18;
			this.label2.Text = "Height";
			// 
			// txtWidth
			// 
			this.txtWidth.Location = new System.Drawing.Point(84, 378);
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.Size = new System.Drawing.Size(52, 20);
			this.txtWidth.TabIndex = 17;
			// 
			// txtHeight
			// 
			this.txtHeight.Location = new System.Drawing.Point(84, 352);
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.Size = new System.Drawing.Size(52, 20);
			this.txtHeight.TabIndex = 16;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.pbOriginalImage);
			this.groupBox4.Location = new System.Drawing.Point(12, 405);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(173, 152);
			this.groupBox4.TabIndex = 15;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Original Image";
			// 
			// pbOriginalImage
			// 
			this.pbOriginalImage.Location = new System.Drawing.Point(6, 17);
			this.pbOriginalImage.Margin = new System.Windows.Forms.Padding(0);
			this.pbOriginalImage.Name = "pbOriginalImage";
			this.pbOriginalImage.Size = new System.Drawing.Size(160, 132);
			this.pbOriginalImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbOriginalImage.TabIndex = 0;
			this.pbOriginalImage.TabStop = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnCrop);
			this.groupBox3.Controls.Add(this.btnSelectRegion);
			this.groupBox3.Controls.Add(this.chkAspectRatio);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.txtAspectRatio);
			this.groupBox3.Location = new System.Drawing.Point(11, 151);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(173, 134);
			this.groupBox3.TabIndex = 14;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Cropping";
			// 
			// btnCrop
			// 
			this.btnCrop.Enabled = false;
			this.btnCrop.Location = new System.Drawing.Point(26, 105);
			this.btnCrop.Name = "btnCrop";
			this.btnCrop.Size = new System.Drawing.Size(132, 22);
			this.btnCrop.TabIndex = 4;
			this.btnCrop.Text = "Crop";
			this.btnCrop.UseVisualStyleBackColor = true;
			this.btnCrop.Click += new System.EventHandler(this.btnCrop_Click);
			// 
			// btnSelectRegion
			// 
			this.btnSelectRegion.Location = new System.Drawing.Point(26, 79);
			this.btnSelectRegion.Name = "btnSelectRegion";
			this.btnSelectRegion.Size = new System.Drawing.Size(132, 22);
			this.btnSelectRegion.TabIndex = 3;
			this.btnSelectRegion.Text = "Select Region";
			this.btnSelectRegion.UseVisualStyleBackColor = true;
			this.btnSelectRegion.Click += new System.EventHandler(this.btnSelectRegion_Click);
			// 
			// chkAspectRatio
			// 
			this.chkAspectRatio.AutoSize = true;
			this.chkAspectRatio.Location = new System.Drawing.Point(27, 56);
			this.chkAspectRatio.Name = "chkAspectRatio";
			this.chkAspectRatio.Size = new System.Drawing.Size(103, 17);
			this.chkAspectRatio.TabIndex = 2;
			this.chkAspectRatio.Text = "Use aspect ratio";
			this.chkAspectRatio.UseVisualStyleBackColor = true;
			this.chkAspectRatio.CheckedChanged += new System.EventHandler(this.chkAspectRatio_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(71, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Aspect Ratio:";
			// 
			// txtAspectRatio
			// 
			this.txtAspectRatio.Enabled = false;
			this.txtAspectRatio.Location = new System.Drawing.Point(101, 24);
			this.txtAspectRatio.Mask = "00:00";
			this.txtAspectRatio.Name = "txtAspectRatio";
			this.txtAspectRatio.Size = new System.Drawing.Size(57, 20);
			this.txtAspectRatio.TabIndex = 0;
			this.txtAspectRatio.Leave += new System.EventHandler(this.txtAspectRatio_Leave);
			this.txtAspectRatio.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAspectRatio_KeyUp);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(104, 568);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.SystemColors.Control;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(12, 568);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(86, 24);
			this.btnOk.TabIndex = 13;
			this.btnOk.Text = "Insert";
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rbDithering);
			this.groupBox2.Controls.Add(this.sliderAdjustThreshold);
			this.groupBox2.Controls.Add(this.rbThreshold);
			this.groupBox2.Location = new System.Drawing.Point(11, 55);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(173, 91);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Color Conversion";
			// 
			// rbDithering
			// 
			this.rbDithering.AutoSize = true;
			this.rbDithering.Checked = true;
			this.rbDithering.Location = new System.Drawing.Point(27, 19);
			this.rbDithering.Name = "rbDithering";
			this.rbDithering.Size = new System.Drawing.Size(67, 17);
			this.rbDithering.TabIndex = 17;
			this.rbDithering.TabStop = true;
			this.rbDithering.Text = "Dithering";
			this.rbDithering.UseVisualStyleBackColor = true;
			this.rbDithering.CheckedChanged += new System.EventHandler(this.rbDithering_CheckedChanged);
			// 
			// sliderAdjustThreshold
			// 
			this.sliderAdjustThreshold.Location = new System.Drawing.Point(27, 62);
			this.sliderAdjustThreshold.Name = "sliderAdjustThreshold";
			this.sliderAdjustThreshold.Size = new System.Drawing.Size(110, 26);
			this.sliderAdjustThreshold.TabIndex = 14;
			this.sliderAdjustThreshold.Visible = false;
			this.sliderAdjustThreshold.ValueChanged += new Veldetro.CustomUIControls.CustomTrackbar.ValueChangedEventHandler(this.sliderAdjustThreshold_ValueChanged);
			// 
			// rbThreshold
			// 
			this.rbThreshold.AutoSize = true;
			this.rbThreshold.Location = new System.Drawing.Point(27, 42);
			this.rbThreshold.Name = "rbThreshold";
			this.rbThreshold.Size = new System.Drawing.Size(72, 17);
			this.rbThreshold.TabIndex = 16;
			this.rbThreshold.Text = "Threshold";
			this.rbThreshold.UseVisualStyleBackColor = true;
			this.rbThreshold.CheckedChanged += new System.EventHandler(this.rbThreshold_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkInvertColor);
			this.groupBox1.Location = new System.Drawing.Point(11, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(173, 45);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Color";
			// 
			// chkInvertColor
			// 
			this.chkInvertColor.AutoSize = true;
			this.chkInvertColor.Location = new System.Drawing.Point(27, 20);
			this.chkInvertColor.Name = "chkInvertColor";
			this.chkInvertColor.Size = new System.Drawing.Size(80, 17);
			this.chkInvertColor.TabIndex = 0;
			this.chkInvertColor.Text = "Invert Color";
			this.chkInvertColor.UseVisualStyleBackColor = true;
			this.chkInvertColor.CheckStateChanged += new System.EventHandler(this.chkInvertColor_CheckStateChanged);
			// 
			// chkShrinkToCoverSide
			// 
			this.chkShrinkToCoverSide.AutoSize = true;
			this.chkShrinkToCoverSide.Location = new System.Drawing.Point(37, 324);
			this.chkShrinkToCoverSide.Name = "chkShrinkToCoverSide";
			this.chkShrinkToCoverSide.Size = new System.Drawing.Size(120, 17);
			this.chkShrinkToCoverSide.TabIndex = 23;
			this.chkShrinkToCoverSide.Text = "Shrink to cover side";
			this.chkShrinkToCoverSide.UseVisualStyleBackColor = true;
			this.chkShrinkToCoverSide.Visible = false;
			this.chkShrinkToCoverSide.CheckedChanged += new System.EventHandler(this.chkShrinkToCoverSide_CheckedChanged);
			// 
			// ImageThresholding
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(826, 601);
			this.Controls.Add(this.tablePanelImageThresholding);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImageThresholding";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Image Thresholding";
			this.Load += new System.EventHandler(this.ImageThresholding_Load);
			this.tablePanelImageThresholding.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbOriginalImage)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
