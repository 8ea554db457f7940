/*
 * A message dialog built entirely in code. A warning icon sits at the left, and a top-down panel
 * holds the title, detail, flow image, links, checkbox and a row of three buttons. The caller sets
 * its content through the Show methods and ButtonLabels before showing it, then reads the
 * DialogResult and IsRepeatOptionChecked once it closes. The form sizes itself to whatever is
 * visible, so hiding a control shrinks the window. mShowServiceRequest is written by
 * ShowMoreOptions and read by the More details toggle, which makes the service link depend on
 * both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Veldetro.MessageSystem
{
    /// <summary>
    /// The message dialog that MessageSystemAPI fills from a table entry. Button 1 closes it with
    /// Cancel, button 2 with OK and button 3 with Ignore. The user guide link that ends the more
    /// details of a message with ShowServiceRequest closes it with Abort, which DisplayMessage
    /// returns as USERGUIDE.
    /// </summary>
    class MessageForm1 : Form
    {
        /// <summary>
        /// The icon is placed outside the text panel. The panel's position is fixed, so hiding the
        /// icon leaves its column empty rather than moving the text left.
        /// </summary>
        private PictureBox picWarning = new PictureBox();
        private Label lblTitle = new Label();
        private Label lblDetail = new Label();
        private PictureBox picFlow = new PictureBox();
        private LinkLabel lnkMore = new LinkLabel();
        private Label lblMoreDetail = new Label();
        private LinkLabel lnkServiceRequest = new LinkLabel();
        private CheckBox chkRepeat = new CheckBox();
        private Button btnButton1 = new Button();
        private Button btnButton2 = new Button();
        private Button btnButton3 = new Button();
        /// <summary>
        /// Stored here rather than applied at once, because the service link may only appear while
        /// the more details text is open.
        /// </summary>
        private bool mShowServiceRequest;

        public MessageForm1()
        {
            // A top-down FlowLayoutPanel leaves out invisible controls when it lays out, so hiding
            // a label closes the gap it would have taken.
            FlowLayoutPanel pnlText = new FlowLayoutPanel();
            // The default left-to-right flow puts the visible buttons in one row, in the order 1,
            // 2, 3.
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
            pnlText.FlowDirection = FlowDirection.TopDown;
            pnlText.AutoSize = true;
            // The panel starts at x 60, to the right of the icon, which sits at 12, 12.
            pnlText.Location = new Point(60, 12);
            pnlButtons.AutoSize = true;

            picWarning.Location = new Point(12, 12);
            picWarning.SizeMode = PictureBoxSizeMode.AutoSize;
            picWarning.Image = SystemIcons.Warning.ToBitmap();
            // The bold font is derived from the form's own font, so it keeps the same family and
            // size.
            lblTitle.Font = new Font(Font, FontStyle.Bold);
            picFlow.SizeMode = PictureBoxSizeMode.AutoSize;
            lnkMore.Text = "More details";
            lnkMore.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkMore_LinkClicked);
            lnkServiceRequest.Text = "user guide";
            lnkServiceRequest.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkServiceRequest_LinkClicked);
            // Both start hidden, and only lnkMore_LinkClicked makes them visible.
            lblMoreDetail.Visible = false;
            lnkServiceRequest.Visible = false;
            chkRepeat.Text = "Don't show this message again";
            // A button with a DialogResult closes a modal form with that result when clicked, so
            // these buttons need no click handlers.
            btnButton1.DialogResult = DialogResult.Cancel;
            btnButton2.DialogResult = DialogResult.OK;
            btnButton3.DialogResult = DialogResult.Ignore;

            // AutoSize lets each label fit the text that the Show methods set later.
            foreach (Control ctl in new Control[] { lblTitle, lblDetail, lnkMore, lblMoreDetail, lnkServiceRequest, chkRepeat })
                ctl.AutoSize = true;
            foreach (Button btn in new Button[] { btnButton1, btnButton2, btnButton3 })
            {
                btn.AutoSize = true;
                pnlButtons.Controls.Add(btn);
            }
            // The order added is the top-to-bottom order shown, with the button row last.
            pnlText.Controls.AddRange(new Control[] { lblTitle, lblDetail, picFlow, lnkMore, lblMoreDetail, lnkServiceRequest, chkRepeat, pnlButtons });
            Controls.Add(picWarning);
            Controls.Add(pnlText);

            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // GrowAndShrink lets the window both grow and shrink with its content. For example,
            // opening the more details text enlarges it, and closing it again shrinks it back.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Right and bottom padding of 12 match the 12-pixel margin at the top left.
            Padding = new Padding(0, 0, 12, 12);
        }

        public void ShowWarningIcon(bool show)
        {
            picWarning.Visible = show;
        }

        /// <summary>
        /// The "More details" link opens moreDetail, followed by the user guide link when
        /// showServiceRequest is set.
        /// </summary>
        public void ShowMoreOptions(bool show, string moreDetail, bool showServiceRequest)
        {
            // The detail text is set even when the link is hidden. It is only seen after the link
            // is clicked.
            lnkMore.Visible = show;
            lblMoreDetail.Text = moreDetail;
            mShowServiceRequest = showServiceRequest;
        }

        public void ShowFlowImage(Image flowImage)
        {
            picFlow.Image = flowImage;
            // A null image hides the picture box, so it takes no space in the panel.
            picFlow.Visible = flowImage != null;
        }

        public void ShowMessage(string title, string detail)
        {
            lblTitle.Text = title;
            // An empty or null title hides its label, so the detail moves up into its place.
            lblTitle.Visible = !String.IsNullOrEmpty(title);
            lblDetail.Text = detail;
            lblDetail.Visible = !String.IsNullOrEmpty(detail);
        }

        public void ShowRepeatOption(bool show)
        {
            chkRepeat.Visible = show;
        }

        /// <summary>
        /// A button with an empty label is hidden.
        /// </summary>
        public void ButtonLabels(string button1, string button2, string button3)
        {
            btnButton1.Text = button1;
            btnButton2.Text = button2;
            btnButton3.Text = button3;
            // Each button's visibility follows its own label alone. For example, labels ("", "OK",
            // "") show only the middle button, which closes the dialog with OK.
            btnButton1.Visible = !String.IsNullOrEmpty(button1);
            btnButton2.Visible = !String.IsNullOrEmpty(button2);
            btnButton3.Visible = !String.IsNullOrEmpty(button3);
        }

        public bool IsRepeatOptionChecked()
        {
            // Read after the dialog has closed. The checkbox keeps its state until the form is
            // disposed.
            return chkRepeat.Checked;
        }

        private void lnkMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each click flips the detail. The service link is shown only while the detail is open
            // and mShowServiceRequest is set. For example, the first click shows both, and a
            // second click hides both again.
            lblMoreDetail.Visible = !lblMoreDetail.Visible;
            lnkServiceRequest.Visible = lblMoreDetail.Visible && mShowServiceRequest;
        }

        private void lnkServiceRequest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Setting DialogResult on a modal form closes it. Abort is a result that none of the
            // three buttons produce.
            DialogResult = DialogResult.Abort;
        }
    }
}
