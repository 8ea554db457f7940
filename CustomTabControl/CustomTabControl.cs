/*
 * Owner-draws a tab strip with a gradient header band, tabs with rounded top-left corners, a round
 * close button with a white cross and a trimmed caption on each tab. A mouse click is tested first
 * against each tab's rectangle and then against that tab's close circle. A hit goes through
 * closeTab, which raises TabClose and removes the page unless a handler sets Cancel. CreateTab
 * appends a page and raises TabOpened. Painting and hit testing both place the close circle with
 * getCircleRectangle, so the drawn button and its clickable area stay aligned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace CustomTabControl
{
    public class CustomTabControl : TabControl
    {
        private System.ComponentModel.IContainer components = null;
        public event TabCloseEventHandler TabClose;
        public event TabOpenedEventHandler TabOpened;
        public delegate void TabCloseEventHandler(object sender, ClosingTabEventArgs e);
        public delegate void TabOpenedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Cancel starts false, so the page is removed unless some TabClose handler sets it to
        /// true.
        /// </summary>
        public class ClosingTabEventArgs
        {
            public bool Cancel = false;
        }

        /// <summary>
        /// Returns the same collection as TabPages, under another name.
        /// </summary>
        public TabControl.TabPageCollection Tabs
        {
            get
            {
                return TabPages;
            }
        }
        public CustomTabControl()
        {
            InitializeComponent();
            // Together with UserPaint, this leaves all drawing, including the background, to
            // OnPaint.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Supress background painting. We will paint ourselves
            this.SetStyle(ControlStyles.UserPaint, true);

            // In Fixed mode every header takes the 120x22 ItemSize, and the pixel offsets used in
            // OnPaint and in hit testing assume headers of that size.
            this.SizeMode = TabSizeMode.Fixed;

            //// Set size of tab headers
            this.ItemSize = new System.Drawing.Size(120, 22);

            this.MouseClick += new MouseEventHandler (CustomTabControl_MouseClick);
        }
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

        /// <summary>
        /// Treats rect as a square of side Width, so Height is ignored. For the circle
        /// (10,4,12,12), r is 6 and the centre is (16,10); a click at (20,10) is 4 away and counts
        /// as inside.
        /// </summary>
        private bool inCircle(Rectangle rect, int x, int y)
        {
            int r = rect.Width / 2;
            int cx = rect.X + r;
            int cy = rect.Y + r;
            double d = Math.Sqrt(Math.Pow((cx - x), 2) + Math.Pow((cy - y), 2));
            return (d <= r);
        }
        private void CustomTabControl_MouseClick(object sender, MouseEventArgs e)
        {
            // A click closes a tab only if it falls inside both that tab's rectangle and its close
            // circle.
            for (int i = 0; i < this.TabCount; i++)
            {
                if (this.GetTabRect(i).Contains(e.Location))
                {
                    Rectangle rectangle = getCircleRectangle(this.GetTabRect(i));
                    if (inCircle(rectangle, e.X, e.Y))
                    {
                        this.closeTab(i);
                    }
                }
            }
        }
        /// <summary>
        /// With no subscriber the page is removed at once. Every handler receives the same args
        /// object, so the Cancel value left after the last handler decides the outcome.
        /// </summary>
        public void closeTab(int i)
        {
            ClosingTabEventArgs e = new ClosingTabEventArgs();
            //check if anyone subscribed to our event
            if (this.TabClose != null)
            {
                TabClose(this, e);
                if (!e.Cancel)
                {
                    this.TabPages.RemoveAt(i);
                }
            }
            else
            {
                this.TabPages.RemoveAt(i);
            }
        }
        /// <summary>
        /// Places a 12x12 circle 10 px right of and 4 px below the tab's top-left corner. A tab at
        /// (2,2) gives (12,6,12,12).
        /// </summary>
        private Rectangle getCircleRectangle(Rectangle rect)
        {
            return new Rectangle(rect.X + 10, rect.Y + 4, 12, 12);
        }
        /// <summary>
        /// Insets 3 px on each side, so a 12x12 circle yields a 6x6 square whose two diagonals form
        /// the cross.
        /// </summary>
        private Rectangle getCrossRectangle(Rectangle rect)
        {
            return new Rectangle()
            {
                X = rect.X + 3,
                Y = rect.Y + 3,
                Width = rect.Width - 6,
                Height = rect.Height - 6
            };
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            System.Drawing.Rectangle TabControlArea = this.ClientRectangle;
            // With the default ItemSize this band is 26 px high and is filled with a top-to-bottom
            // gradient.
            TabControlArea.Height = this.ItemSize.Height + 4;
            System.Drawing.Brush controlBackground = new System.Drawing.Drawing2D.LinearGradientBrush(TabControlArea, Color.FromArgb(198, 219, 250), Color.FromArgb(242, 247, 254), 90f);
            e.Graphics.FillRectangle(controlBackground, TabControlArea);
            TabControlArea.Y = TabControlArea.Y + this.ItemSize.Height + 4;
            TabControlArea.Height = this.ClientRectangle.Height - this.ItemSize.Height + 4;
            e.Graphics.FillRectangle(new System.Drawing.SolidBrush(Color.FromArgb(242, 247, 254)), TabControlArea);
            // One array is reused, and each tab overwrites all seven points.
            Point[] p = new Point[7];
            for (int i = 0; i < TabCount; i++)
            {
                System.Drawing.Rectangle TabArea = this.GetTabRect(i);
                // Every tab except the last reaches 8 px under the next tab. That tab is painted
                // later, so its slanted left corner shows this fill behind it rather than a gap.
                if (i != this.TabCount - 1)
                {
                    TabArea.Width = TabArea.Width + 8;
                }
                #region rounded corners

                // Traces a short curve up to the top edge at X+8, then runs along the top, down
                // the right side and across the bottom. Closing the polygon back to p[0] forms the
                // straight left edge.
                p[0] = new Point(TabArea.X + 4, TabArea.Y + 6);
                p[1] = new Point(TabArea.X + 5, TabArea.Y + 4);
                p[2] = new Point(TabArea.X + 6, TabArea.Y + 3);
                p[3] = new Point(TabArea.X + 8, TabArea.Y);
                p[4] = new Point(TabArea.X + TabArea.Width, TabArea.Y);
                p[5] = new Point(TabArea.X + TabArea.Width, TabArea.Y + TabArea.Height);
                p[6] = new Point(TabArea.X, TabArea.Y + TabArea.Height);

                #endregion
                // Unselected tabs get a lighter gradient and border, while the selected tab gets a
                // darker gradient and a different outline.
                if (this.SelectedIndex != i)
                {
                    System.Drawing.Brush bkBrush = new System.Drawing.Drawing2D.LinearGradientBrush(TabArea, Color.FromArgb(229, 239, 251), Color.FromArgb(193, 216, 246), 90f,true);
                    e.Graphics.FillPolygon(bkBrush, p);
                    e.Graphics.DrawPolygon(new Pen(Color.FromArgb(0,53,154)), p);
                }
                else
                {
                    System.Drawing.Brush bkBrush = new System.Drawing.Drawing2D.LinearGradientBrush(TabArea, Color.FromArgb(212, 229, 251), Color.FromArgb(142,179,231), 90f,true);
                    e.Graphics.FillPolygon(bkBrush, p);
                    e.Graphics.DrawPolygon(new Pen(Color.FromArgb(59,97,156)), p);
                }

                // The widening above changes only Width, so the circle lands where the click
                // handler tests for it.
                Rectangle cross = this.getCircleRectangle(TabArea);
                Brush b = new SolidBrush(Color.FromArgb(55, 97, 176));
                e.Graphics.FillEllipse(b, cross); //Draw close button background
                Rectangle rec = getCrossRectangle(cross);
                Pen p1 = new Pen(Brushes.White);
                p1.Width = 2f;
                e.Graphics.DrawLine(p1, rec.X, rec.Y, rec.X + rec.Width, rec.Y + rec.Height);
                e.Graphics.DrawLine(p1, rec.X + rec.Width, rec.Y, rec.X, rec.Y + rec.Height);

                // Draw string
                Rectangle r = TabArea;
                // The text starts 25 px in, clear of the circle, which ends at X+22.
                r.X += 25;
                r.Y += 4;

                r.Width -= 25;
                r.Height -= 4;
                StringFormat sf = new StringFormat();
                // Long titles are cut short with an ellipsis on a single line instead of wrapping
                // inside the fixed tab width.
                sf.Trimming = StringTrimming.EllipsisCharacter;
                sf.FormatFlags = StringFormatFlags.NoWrap;
                if (SelectedIndex == i)
                {
                    e.Graphics.DrawString(TabPages[i].Text, new Font(new FontFamily("Arial"), 8,FontStyle.Bold), Brushes.Black, r, sf);
                }
                else
                {
                    e.Graphics.DrawString(TabPages[i].Text, new Font(new FontFamily("Arial"), 8, FontStyle.Regular), Brushes.Gray, r, sf);
                }

            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomTabControl
            // 
            this.Name = "CustomTabControl";
            this.Size = new System.Drawing.Size(507, 296);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Appends the new page at the end and returns it for the caller to fill. TabOpened
        /// receives null EventArgs, so handlers must not dereference e.
        /// </summary>
        public TabPage CreateTab (string tmpTabName)
        {

            TabPage tab = new TabPage(tmpTabName);
            Tabs.Add(tab);
            //Rise tab opened event
            if (TabOpened != null) {
                TabOpened(this, null);
            }
            return tab;
        }


    }
}
