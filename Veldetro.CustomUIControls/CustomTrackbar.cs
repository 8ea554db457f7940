/*
 * Draws and runs a zoom-style slider: a minus circle, a two-tone track with a centre tick, a
 * pentagon thumb and a plus circle, all placed from fixed pixel offsets that OnPaint and the mouse
 * handlers each compute again. Pressing a circle changes Value at once and starts a 500 ms timer
 * that keeps stepping in that direction with a growing step until MouseUp clears the press flags
 * and stops it. Pressing or dragging on the track sets Value from the pointer's position along the
 * track. Value is clamped between Minimum and Maximum, and ValueChanged is raised after changes so
 * host code can read the new Value.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Veldetro.CustomUIControls
{
    public partial class CustomTrackbar : UserControl
    {
        public CustomTrackbar()
        {
            InitializeComponent();
            // Half a second between repeated steps while a circle is held down.
            timerObj.Interval = 500;
            timerObj.Tick += new EventHandler(timerObj_Tick);
        }
        /// <summary>
        /// Both circles are 17 px squares. The plus circle sits 77 + 2 * thumbWidth = 85 px right
        /// of the minus circle.
        /// </summary>
        private const int diameter = 17;
        /// <summary>
        /// The track spans lineLength + 2 * thumbWidth = 68 px, starting at the minus circle's
        /// right edge and ending where the plus circle begins.
        /// </summary>
        private const int lineLength = 60;
        /// <summary>
        /// Public fields, so code that assigns them directly gets no clamping, repaint or
        /// ValueChanged.
        /// </summary>
        public int Value=100;
        public int Minimum = 50;
        public int Maximum = 400;

        private int thumbWidth = 4;
        private int xStartOffset;//This is distance between left boder of form and first button

        Timer timerObj = new Timer();
        /// <summary>
        /// Amount added or removed per timer tick. From 1 the steps go 1, 2, ... 10, 11, and then
        /// alternate between 10 and 11.
        /// </summary>
        public int zoomSpeed=1;

        /// <summary>
        /// Lets MouseMove keep updating Value for as long as the press that started on the track
        /// lasts.
        /// </summary>
        private bool mouseDownFlag;//This is for thumb drag

        /// <summary>
        /// These three record which part is pressed. OnPaint uses them to pick the pushed colours,
        /// and the tick handler uses them to pick the direction.
        /// </summary>
        private bool mouseDownOnPlus;
        private bool mouseDownOnMinus;
        private bool mouseDownOnThumb;

        /// <summary>
        /// Repeats the held circle's step. With Value 395, Maximum 400 and zoomSpeed 5, the sum
        /// reaches the limit, so Value becomes exactly 400 and the speed is left unchanged.
        /// </summary>
        void timerObj_Tick(object sender, EventArgs e)
        {
            if (mouseDownOnPlus)
            {
                if (Value < Maximum)
                {
                    if (Value + zoomSpeed >= Maximum)
                        Value = Maximum;
                    else
                    {
                        Value += zoomSpeed;

                        if (zoomSpeed <= 10) zoomSpeed++;
                        else zoomSpeed = 10;
                    }
                    Refresh();
                    if (ValueChanged != null) ValueChanged(this, e);
                }
            }
            else if (mouseDownOnMinus)
            {
                if (Value > Minimum)
                {
                    if (Value - zoomSpeed <= Minimum)
                        Value = Minimum;
                    else
                    {
                        Value -= zoomSpeed;

                        if (zoomSpeed <= 10) zoomSpeed++;
                        else zoomSpeed = 10;
                    }
                    Refresh();
                    if (ValueChanged != null) ValueChanged(this, e);
                }
            }
        }

        /// <summary>
        /// Treats rect as a square and hit-tests by Euclidean distance from its centre. For a 17 px
        /// rect at (0, 12), the radius is 8 and the centre is (8, 20).
        /// </summary>
        bool inCircle(Rectangle rect, int x, int y)
        {
            int radius = rect.Width / 2;
            int xCenter = rect.X + radius;
            int yCenter = rect.Y + radius;

            double distance = Math.Sqrt(Math.Pow(xCenter - x, 2) + Math.Pow(yCenter - y, 2));
            return distance <= radius;
        }
        private void CustomTrackbar_MouseDown(object sender, MouseEventArgs e)
        {
            // A second button press made while one part is already held is ignored.
            if (mouseDownOnMinus || mouseDownOnPlus || mouseDownOnThumb) return;//It can be single+, - or ThumpDown, couldn't be more

            Rectangle rectCircle = DisplayRectangle;
            rectCircle.Width = diameter;
            rectCircle.Height = diameter;
            rectCircle.X = rectCircle.X + xStartOffset;
            // With the default height of 41 this gives Y = 20 - 8 = 12. OnPaint computes the same
            // value, so the hit areas match the drawn circles.
            rectCircle.Y = rectCircle.Y + (DisplayRectangle.Height / 2 - rectCircle.Height / 2);//Centering

            if (inCircle(rectCircle, e.X, e.Y)) //for - circle
            {
                if (Value > Minimum)
                {
                    mouseDownOnMinus = true;
                    timerObj.Start();
                    // One step happens immediately on the press; the timer supplies the repeats
                    // after that.
                    Value--;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, e);
                        Refresh();
                        return;
                    }
                }
            }

            // Moves the same rect 85 px right, onto the plus circle.
            rectCircle.X = rectCircle.X + 77 + 2 * thumbWidth;
            
            if (inCircle(rectCircle, e.X, e.Y))//for + circle
            {
                if (Value < Maximum)
                {
                    mouseDownOnPlus=true;
                    timerObj.Start();
                    Value++;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, e);
                        Refresh();
                        return;
                    }
                }
            }


            int lineStartPointX = DisplayRectangle.X + xStartOffset + diameter;
            int lineEndPoint = lineStartPointX + lineLength + 2 * thumbWidth;
            if (e.X >= lineStartPointX && e.X <= lineEndPoint)//Click on the thumb
            {
                mouseDownFlag = true;
                mouseDownOnThumb = true;
                // Maps the pointer's fraction of the 68 px track onto 0..Maximum and then clamps
                // it. A click 34 px in gives 0.5 * 400 = 200. A click 4 px in gives 23, which is
                // raised to Minimum, 50.
                Value = (int)(((e.X - lineStartPointX) / (float)(lineLength + 2 * thumbWidth)) * Maximum);
                if (Value < Minimum) Value = Minimum;
                else if (Value > Maximum) Value = Maximum;

                if (ValueChanged != null) ValueChanged(this, e);
                Refresh();
            }
        }
        /// <summary>
        /// Leaves background painting to the base class; OnPaint draws over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }
        protected override void OnPaint(PaintEventArgs ev)
        {
            Rectangle rectSize = DisplayRectangle;
            Size size = rectSize.Size;
            // Everything is drawn first into a transparent bitmap the size of the control, which
            // is then copied to the screen in a single call.
            Image image = new Bitmap(size.Width, DisplayRectangle.Size.Height);
            Graphics g = Graphics.FromImage(image);
            g.Clear(Color.Transparent);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rectCircle = DisplayRectangle;

            rectCircle.Width = diameter;
            rectCircle.Height = diameter;
            rectCircle.X = rectCircle.X + xStartOffset;
            rectCircle.Y = rectCircle.Y + (DisplayRectangle.Height / 2 - rectCircle.Height / 2);//Centering


            Brush brush, brushPushed;
            // A vertical gradient (angle 90) fills the resting state; brushPushed holds the orange
            // colours for a pressed part.
            brush = new LinearGradientBrush(rectCircle, Color.FromArgb(189, 206, 251), Color.FromArgb(243, 247, 254), 90);
            brushPushed = new LinearGradientBrush(rectCircle, Color.FromArgb(252, 236, 224), Color.FromArgb(239, 165, 109), 90);


            if (mouseDownOnMinus)
                g.FillEllipse(brushPushed, rectCircle);
            else
                g.FillEllipse(brush, rectCircle);

            g.DrawEllipse(new Pen(Color.FromArgb(79, 115, 162)), rectCircle);
            Point pointText = rectCircle.Location;
            // Nudges the glyph so it sits inside the circle.
            pointText.Y -= 7;
            pointText.X += 1;
            Font font = new Font(new FontFamily("Arial"), 18, FontStyle.Regular);
            g.DrawString("-", font, Brushes.Black, pointText);

            rectCircle.X = rectCircle.X + 77 + 2 * thumbWidth;

            if (mouseDownOnPlus)
                g.FillEllipse(brushPushed, rectCircle);
            else
                g.FillEllipse(brush, rectCircle);

            g.DrawEllipse(new Pen(Color.FromArgb(79, 115, 162)), rectCircle);
            pointText = rectCircle.Location;
            pointText.X += 2;
            font = new Font(new FontFamily("Arial"), 12, FontStyle.Bold);
            g.DrawString("+", font, Brushes.Black, pointText);

            // Adding 8 (the circle radius) puts the track on the circles' centre row.
            Point lineStartPoint = new Point(DisplayRectangle.X + xStartOffset + diameter, rectCircle.Y + 8);
            Point lineEndPoint = lineStartPoint;
            lineEndPoint.X += lineLength + thumbWidth * 2;
            g.DrawLine(new Pen(Color.FromArgb(116, 150, 194)), lineStartPoint, lineEndPoint);

            // A light line drawn one pixel below the dark one gives the track an etched look.
            lineStartPoint.Y += 1;
            lineEndPoint.Y += 1;
            g.DrawLine(new Pen(Color.FromArgb(222, 226, 236)), lineStartPoint, lineEndPoint);

            // This equals start + 34, the middle of the 68 px track. A thumb at Value = Maximum /
            // 2 (offset 30, thumb 8 px wide) is centred on this tick.
            int lineMiddlePointX = (lineStartPoint.X + lineStartPoint.X + lineLength) / 2 + thumbWidth;
            Point lineMiddlePoint = lineStartPoint;
            lineMiddlePoint.Y -= 4;
            lineMiddlePoint.X = lineMiddlePointX;

            Point lineMiddlePointEnd = lineMiddlePoint;
            lineMiddlePointEnd.Y += 7;
            g.DrawLine(new Pen(Color.FromArgb(116, 150, 194)), lineMiddlePoint, lineMiddlePointEnd);

            lineMiddlePoint.X += 1;
            lineMiddlePointEnd.X += 1;

            g.DrawLine(new Pen(Color.FromArgb(222, 226, 236)), lineMiddlePoint, lineMiddlePointEnd);
            // The thumb position scales Value over 60 px, so Value 100 with Maximum 400 puts the
            // thumb's left edge 15 px along the track.
            int offset = (int)((Value / (float)(Maximum)) * lineLength);

            Point thumbBasePoint = lineStartPoint;
            thumbBasePoint.X += offset;
            thumbBasePoint.Y -= 5;
            Point thumbHorizontalBase = thumbBasePoint;
            thumbHorizontalBase.Y += 10;
            // A pentagon 8 px wide: a flat top 7 px above the track, straight sides, and a point
            // 12 px below the top.
            Point[] thumb = new Point[5];
            thumb[0] = thumbBasePoint; thumb[0].Y -= 2;
            thumb[1] = thumbBasePoint; thumb[1].X += 2 * thumbWidth; thumb[1].Y -= 2;
            thumb[2] = thumbBasePoint; thumb[2].X += thumbWidth * 2; thumb[2].Y += 9;
            thumb[3] = thumbBasePoint; thumb[3].X += thumbWidth; thumb[3].Y += 12;
            thumb[4] = thumbBasePoint; thumb[4].Y += 9;

            g.DrawPolygon(new Pen(Color.FromArgb(116, 150, 194)), thumb);

            if (mouseDownOnThumb)
                g.FillPolygon(brushPushed, thumb);
            else
                g.FillPolygon(brush, thumb);

            g.Flush();
            ev.Graphics.DrawImageUnscaled(image, 0, 0);

            g.Dispose();
            image.Dispose();
        }


        /// <summary>
        /// Only handles moves during a press that started on the track. Positions outside the track
        /// leave Value as it was.
        /// </summary>
        private void CustomTrackbar_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDownFlag)
            {
                int lineStartPointX = DisplayRectangle.X + xStartOffset + diameter;
                int lineEndPoint = lineStartPointX + lineLength + 2 * thumbWidth;
                if (e.X >= lineStartPointX && e.X <= lineEndPoint)
                {
                    mouseDownFlag = true;
                    
                    Value = (int)(((e.X - lineStartPointX) / (float)(lineLength + 2 * thumbWidth)) * Maximum);
                    if (Value < Minimum) Value = Minimum;
                    else if (Value > Maximum) Value = Maximum;


                    

                    Refresh();
                    if (ValueChanged != null) ValueChanged(this, e);

                    
                }
            }
        }
        /// <summary>
        /// Public handler. The designer code attaches only MouseDown, MouseMove and MouseUp, so the
        /// host has to attach this one. Each wheel event moves Value by 3 in the direction of
        /// Delta's sign, whatever its size.
        /// </summary>
        public void CustomTrackbar_MouseWheelMove(object sender, MouseEventArgs e)
        {
            int lineStartPointX = DisplayRectangle.X + xStartOffset + diameter;
            if (e.Delta > 0)
            {
                Value += 3;
            }
            else
            {
                Value -= 3;
            }
            if (Value < Minimum) Value = Minimum;
            else if (Value > Maximum) Value = Maximum;

            Refresh();
            if (ValueChanged != null) ValueChanged(this, e);
        }
        /// <summary>
        /// Ending any press clears all the press flags and stops the repeat timer. The repaint
        /// returns the pressed part to its resting colours.
        /// </summary>
        private void CustomTrackbar_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDownFlag = false;
            mouseDownOnMinus = false;
            mouseDownOnPlus = false;
            mouseDownOnThumb = false;
            timerObj.Stop();
            Refresh();
        }

        public delegate void ValueChangedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised from the timer, the button press, the drag and the wheel. Handlers receive either
        /// plain EventArgs or MouseEventArgs, so they should read Value from the control rather
        /// than from the event arguments.
        /// </summary>
        public event ValueChangedEventHandler ValueChanged;

    }
}
