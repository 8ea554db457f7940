/*
 * Draws the Cover held in the DesignPrintUI's mApaObj onto a panel, scaled to fit inside a
 * 10-pixel margin. Back returns to the design screen through the main form's navigator, and Print
 * opens a MultiPrintForm. Nothing is cached: a resize or a navEnter call invalidates the panel,
 * and each paint reads mApaObj and its orientation afresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    /// <summary>
    /// The design of a tab as it will print, scaled to fit the screen.
    /// </summary>
    public partial class PrintPreviewUI : UserControl
    {
        private StartUpScreen mMainForm;
        private DesignPrintUI mFrmDesign;

        public PrintPreviewUI(StartUpScreen tmpMainForm, DesignPrintUI tmpFrmDesign)
        {
            mMainForm = tmpMainForm;
            mFrmDesign = tmpFrmDesign;
            InitializeComponent();
        }

        internal void navEnter()
        {
            pnlPreview.Invalidate();
        }

        private void pnlPreview_Paint(object sender, PaintEventArgs e)
        {
            Cover apa = mFrmDesign.mApaObj;
            e.Graphics.Clear(Color.White);
            if (apa == null)
            {
                return;
            }
            ORIENTATION orientation = apa.mParent.getOrientation();
            // Takes the smaller of the two fits. For example, a 520x420 panel and a 490x190 cover
            // give min(500/500, 400/200) = 1.0, so the width limits the scale.
            float scale = Math.Min((pnlPreview.ClientSize.Width - 20f) / (apa.GetWidth(orientation) + 10),
                (pnlPreview.ClientSize.Height - 20f) / (apa.GetHeight(orientation) + 10));
            // A panel 20 pixels or less across gives a scale of zero or below and stays blank.
            if (scale <= 0)
            {
                return;
            }
            e.Graphics.TranslateTransform(10, 10);
            e.Graphics.ScaleTransform(scale, scale);
            // Outlines are drawn at the profile's zoom ratio, the editor's one otherwise.
            float editorRatio = apa.mParent.mZoomRatio;
            // Draw reads the zoom from the profile, so it gets the preview scale for this one
            // call, and the editor's value is put back afterwards.
            apa.mParent.mZoomRatio = scale;
            apa.Draw(e.Graphics, DEPTH_LEVEL.APA, PRINTING_TARGET.Preview);
            apa.mParent.mZoomRatio = editorRatio;
        }

        private void pnlPreview_Resize(object sender, EventArgs e)
        {
            pnlPreview.Invalidate();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            mMainForm.navigatorObj.showDesignPrintUI();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            using (MultiPrintForm dlg = new MultiPrintForm(mMainForm))
            {
                dlg.ShowDialog(this);
            }
        }
    }
}
