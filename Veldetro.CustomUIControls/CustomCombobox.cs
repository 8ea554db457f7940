/*
 * Sets a default size of 222x21 on a ComboBox and attaches a MouseClick handler that does nothing,
 * so apart from that size it behaves like the base ComboBox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Veldetro.CustomUIControls
{
    public class CustomCombobox : ComboBox
    {
        private IContainer components = null;

        public CustomCombobox()
            : base()
        {
            InitializeComponent();
        }

        private void CustomCombobox_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 
            // CustomCombobox
            // 

            this.Size = new System.Drawing.Size(222, 21);
            this.MouseClick += new MouseEventHandler(this.CustomCombobox_MouseClick);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The body is empty, so clicks keep the base ComboBox behaviour.
        /// </summary>
        void CustomCombobox_MouseClick(object sender, MouseEventArgs e)
        {
        }



    }
}
