/*
 * Owner-drawn status bar panel that shows a progress bar and a close button as controls of its
 * parent status bar. ParentDrawItemHandler, shaped as a handler for the parent's DrawItem event,
 * adds both controls to the parent on its first call and then, on each call for this panel,
 * right-aligns the button and places the progress bar to its left.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace Formatic.UserInterface.UserInterface.Printing
{
    public class StatusBarProgressPanel : StatusBarPanel
    {
        ProgressBar progressBar = new ProgressBar();
        Button closeButton = new Button();
        bool isAdded;//Added to true when contorls are added

        public StatusBarProgressPanel()
        {
            // OwnerDraw makes the parent status bar raise DrawItem for this panel.
            Style = StatusBarPanelStyle.OwnerDraw;
        }

        /// <summary>
        /// Gets the progress bar
        /// </summary>
        [Category("Progress")]
        public ProgressBar ProgressBar
        {
            get { return progressBar; }
        }

        /// <summary>
        /// Gets the close button
        /// </summary>
        [Category("Button")]
        public Button CloseButton
        {
            get { return closeButton; }
        }

        public void ParentDrawItemHandler(object sender,
              StatusBarDrawItemEventArgs sbdevent)
        {
            // isAdded limits adding controls to the first draw call.
            if (!isAdded)
            {
                Parent.Controls.Add(progressBar);
                Image image = Formatic.UserInterface.Properties.Resources.Delete;
                closeButton.BackgroundImage = image;
                closeButton.BackgroundImageLayout = ImageLayout.Stretch;
                closeButton.Width = 20;
                closeButton.Height = 20;
                Parent.Controls.AddRange(new System.Windows.Forms.Control[] { this.progressBar, this.closeButton });

                isAdded = true;
            }

            if (sbdevent.Panel == this)
            {
                // With panel X=100 and Width=200, the 20-wide button sits at X=280 and a 100-wide
                // progress bar at 280-10-100=170, leaving a 10-pixel gap.
                closeButton.Bounds = new Rectangle(
                      sbdevent.Bounds.X + sbdevent.Bounds.Width - closeButton.Width,
                      sbdevent.Bounds.Y, closeButton.Width, closeButton.Height);

                progressBar.Bounds = new Rectangle(
                   closeButton.Bounds.X - 10 - progressBar.Width,
                   sbdevent.Bounds.Y,
                   progressBar.Width,
                   progressBar.Height
                );
            }
        }
    }
}
