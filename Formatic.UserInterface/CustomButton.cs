/*
 * A UserControl that works as a clickable button: a panel with a stretched background image holds
 * a bold label, and clicks on either one raise a single Clicked event. Checked switches the look
 * between a dark blue fill with white text and the background image with blue text. The
 * constructor and every resize place the label 10 pixels from the left and centered vertically.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    [DefaultEvent("Clicked")]
    public partial class CustomButton : UserControl
    {
        /// <summary>
        /// Holds the delegate for Clicked. It stays null until a handler is added, so both click
        /// handlers test it before calling it.
        /// </summary>
        private ClickEventHandler clickHandler;
        public event ClickEventHandler Clicked
        {
            add
            {
                clickHandler = (ClickEventHandler)Delegate.Combine(clickHandler, value);
            }
            remove
            {
                clickHandler = (ClickEventHandler)Delegate.Remove(clickHandler, value);
            }
        }


        private String _buttonText;
        public String ButtonText
        {
            get{return _buttonText;}
            // The getter returns only the field, so until the first set it returns null while the
            // label still shows its designer text.
            set{lblButtonText.Text = value; _buttonText = value;}
        }

        private bool _checked;
        public bool Checked
        {
            get { return _checked; }
            set 
            {
                _checked = value;

                if (_checked)
                {
                    pnlButton.BackColor = Color.DarkBlue;
                    lblButtonText.ForeColor = Color.White;

                    // Clearing the image lets the DarkBlue BackColor show. Unchecking restores the
                    // image but leaves BackColor dark blue behind it.
                    pnlButton.BackgroundImage = null;
                }
                else
                {
                    pnlButton.BackgroundImage = Formatic.UserInterface.Properties.Resources.SettingsButtonBackground;    
                    lblButtonText.ForeColor = Color.FromArgb(16, 64, 122);
                }
            }
        }
        
        public CustomButton()
        {
            InitializeComponent();

            int h = this.Height;

            // For example, a height of 40 and a label height of 13 give y = (40 - 13) / 2 = 13,
            // using integer division.
            lblButtonText.Location = new Point(10, (h - lblButtonText.Height) / 2);
        }

        private void pnlButton_Click(object sender, EventArgs e)
        {
            if (clickHandler != null)
            {
                // The click lands on the panel; this control is passed as sender so handlers
                // can cast it to CustomButton.
                clickHandler(this, e);
            }
        }

        private void lblButtonText_Click(object sender, EventArgs e)
        {
            if (clickHandler != null)
            {
                // Here the click lands on the label; this control is passed as sender.
                clickHandler(this, e);
            }
        }

        private void CustomButton_Resize(object sender, EventArgs e)
        {
            int h = this.Height;

            // Repeats the constructor's centering so the label stays in the middle whenever the
            // height changes.
            lblButtonText.Location = new Point(10, (h - lblButtonText.Height) / 2);
        }
    }
}
