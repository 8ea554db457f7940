/*
 * Hosts the editor of one design tab and turns its toolbar buttons, combo boxes, position boxes
 * and keys into calls on the design panel mPnlDesign, which holds the selection and the undo list.
 * navEnter takes the tab's cover from the navigator and docks the layer window into this control,
 * so it must run before the handlers rely on mApaObj; navExit returns the panel to normal mode.
 * Edits follow one order: record an undo action on the panel, change the elements, then call
 * ChangeMadeInDesign. Images come from picture files or a rendered PDF page and pass through a
 * threshold dialog before they are placed. Saving, preview, printing and the database are passed
 * on to the navigator, the main form or the background print renderer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;
using Veldetro.MessageSystem;

namespace Formatic.UserInterface
{
    /// <summary>
    /// The design editor of one design tab: the design panel with its toolbars, the layer window
    /// and the status bar that shows the progress of a print.
    /// </summary>
    public partial class DesignPrintUI : UserControl
    {
        /// <summary>
        /// The start screen that created this editor; it supplies the navigator and is handed on to
        /// the layer window and the print dialog.
        /// </summary>
        internal StartUpScreen mMainForm;
        /// <summary>
        /// The navigator of the tab this editor belongs to.
        /// </summary>
        internal Navigator mNavigator;
        /// <summary>
        /// The cover of the tab's job profile, set by navEnter on each entry; the handlers that use
        /// it assume navEnter has run.
        /// </summary>
        internal Cover mApaObj;

        public DesignPrintUI(StartUpScreen tmpMainForm)
        {
            mMainForm = tmpMainForm;
            mNavigator = tmpMainForm.navigatorObj;
            InitializeComponent();
            // The panel scrolls with this control's scroll bars, so they are handed to it before
            // it is shown.
            mPnlDesign.hbar = hScrollDesign;
            mPnlDesign.vbar = vScrollDesign;
            // The status bar's owner-drawn panels are painted by the progress panel, and its close
            // button stops the background print.
            statusBar.DrawItem += new StatusBarDrawItemEventHandler(progressPanel.ParentDrawItemHandler);
            progressPanel.CloseButton.Click += new EventHandler(btnStopPrinting_Click);
            // Marquee style: the bar shows that a print runs, not how far it has got.
            progressPanel.ProgressBar.Style = ProgressBarStyle.Marquee;
            // Nothing prints yet, so the progress controls start hidden and Print starts enabled.
            showControls(false);

            foreach (FontFamily family in FontFamily.Families)
            {
                // Creating a Font in the regular style throws ArgumentException for a family that
                // lacks that style, so such families are left out of the list.
                if (family.IsStyleAvailable(FontStyle.Regular))
                {
                    cbFontFamilies.Items.Add(new FontCbo(new Font(family, 10)));
                }
            }
            int arial = cbFontFamilies.FindStringExact("Arial");
            // Picks Arial, else the generic sans-serif family; FindStringExact gives -1 when
            // neither is listed, and Math.Max turns that -1 into the first entry.
            cbFontFamilies.SelectedIndex = arial >= 0 ? arial : Math.Max(0, cbFontFamilies.FindStringExact(FontFamily.GenericSansSerif.Name));
            cbFontSizes.Text = "36";
        }

        /// <summary>
        /// Shows the tab's design and hosts the layer window, which all designs share.
        /// </summary>
        internal void navEnter()
        {
            // Read on every entry, so the handlers below act on whatever cover the job profile
            // holds at that time.
            mApaObj = mNavigator.mTabData.mJobProfile.mApaObj;
            // A new cover has no layer selected yet: the first one is, as the layer window shows.
            if (mApaObj.GetDefaultSide().mSelectedLayer == null)
            {
                // The cover's layer type names the layer when it is set; otherwise the first layer
                // of the list is chosen, which then must hold at least one layer.
                mApaObj.SelectLayer(mApaObj.mCoverLayerType ?? mApaObj.GetLayersList()[0].getName());
            }
            // The job profile keeps the panel's zoom ratio; designView_Changed keeps it current
            // afterwards.
            mNavigator.mTabData.mJobProfile.mZoomRatio = mPnlDesign.getZoomRatio();
            LayerWindow layers = LayerWindow.getDefault();
            layers.Dock = DockStyle.Right;
            // A control has a single parent, so adding the window here takes it out of the tab it
            // was docked in before.
            pnlWork.Controls.Add(layers);
            layers.update(mMainForm, mPnlDesign, mApaObj);
            // Visibility follows the application-wide setting, and the menu check mirrors it so
            // editLayers_Click starts from the matching state.
            layers.Visible = ApplicationProfile.showHideLayerForm;
            editLayers.Checked = layers.Visible;
            // The unit labels show the application's unit name in lower case; the boxes take
            // values in these units and convert them to dots.
            lblXUnit.Text = lblYUnit.Text = lblWidthUnit.Text = lblHeightUnit.Text = ApplicationProfile.mUnits.ToString().ToLower();
            mPnlDesign.Refresh();
            mPnlDesign.Focus();
        }

        /// <summary>
        /// Leaving the design ends text editing.
        /// </summary>
        internal void navExit()
        {
            mPnlDesign.setMode(DESIGN_MODE.NORMAL);
        }

        internal void setMode(DESIGN_MODE mode)
        {
            mPnlDesign.setMode(mode);
        }

        /// <summary>
        /// Shows or hides the progress bar and the stop button of a running print.
        /// </summary>
        public void showControls(bool show)
        {
            progressPanel.ProgressBar.Visible = show;
            progressPanel.CloseButton.Visible = show;
            // Print is disabled while the progress controls show, so no second print can start
            // from this tab during a running one.
            btnPrint.Enabled = !show;
        }

        public void updateStatus(string status)
        {
            statusPanel.Text = status;
        }

        #region Tools

        internal void btnSelect_Click(object sender, EventArgs e)
        {
            setMode(DESIGN_MODE.NORMAL);
        }

        internal void btnAddText_Click(object sender, EventArgs e)
        {
            // Inserting text starts from an empty selection, so the new text is not mixed with
            // elements picked before.
            mPnlDesign.unselectAllElements();
            setMode(DESIGN_MODE.INSERT_TEXT);
        }

        internal void btnRotate_Click(object sender, EventArgs e)
        {
            setMode(DESIGN_MODE.ROTATE);
        }

        /// <summary>
        /// Loads a picture, or a page of a PDF file, lets the user threshold it and places it in
        /// the selected print area.
        /// </summary>
        private void btnAddImage_Click(object sender, EventArgs e)
        {
            // Images go into the selected print area, so without one the button is unchecked and
            // the user is told.
            PrintArea pArea = mPnlDesign.getSelectedPrintArea();
            if (pArea == null)
            {
                btnAddImage.Checked = false;
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.NO_PRINT_AREA_EXISTS);
                return;
            }
            // The mode is set before the file dialog; every path that adds no image sets it back
            // to NORMAL and unchecks the button.
            setMode(DESIGN_MODE.INSERT_IMAGE);
            Bitmap image = null;
            bool pdf = false;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Images and PDF files (*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff;*.pdf)|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff;*.pdf";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The extension alone decides between the PDF renderer and the picture loader.
                    pdf = dlg.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase);
                    image = pdf ? loadPdfPage(dlg.FileName) : loadPicture(dlg.FileName);
                }
            }
            if (image == null)
            {
                setMode(DESIGN_MODE.NORMAL);
                btnAddImage.Checked = false;
                return;
            }
            // The dialog works on the loaded image and its size together with the print area's
            // height; its results below give the size in the application's units and the processed
            // images.
            using (ImageThresholding dlg = new ImageThresholding(pArea.getHeight(), image, image.Height, image.Width, false, true, 127))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    setMode(DESIGN_MODE.NORMAL);
                    btnAddImage.Checked = false;
                    return;
                }
                // Sizes are turned into dots so they can be compared with the cover side's width
                // and height.
                float height = (float)TemplateUnitHelper.ConverttoDots(dlg.height);
                float width = (float)TemplateUnitHelper.ConverttoDots(dlg.width);
                CoverSide side = pArea.mParent.mParent;
                if (dlg.ifchkShrinkToCoverSide() && (width > side.getWidth() || height > side.getHeight()))
                {
                    // One factor for both axes keeps the aspect: 1600 by 900 dots on an 800 by 600
                    // side gives min(0.5, 0.667) = 0.5, so 800 by 450. Images that already fit are
                    // never enlarged.
                    float scale = Math.Min(side.getWidth() / width, side.getHeight() / height);
                    width *= scale;
                    height *= scale;
                }
                // A PDF page is added without the invert, dithering and threshold settings that a
                // picture passes on.
                if (pdf)
                {
                    mPnlDesign.addImageToDesign(dlg.getMonochromeImage(), dlg.getColorImage(), height, width,
                        dlg.getAspectRatio(), dlg.getAspectRatioW(), dlg.getAspectRatioH(), false, true);
                }
                else
                {
                    mPnlDesign.addImageToDesign(dlg.getMonochromeImage(), dlg.getColorImage(), height, width, dlg.bInvert, dlg.dithering,
                        dlg.threshold, dlg.getAspectRatio(), dlg.getAspectRatioW(), dlg.getAspectRatioH());
                }
            }
        }

        private static Bitmap loadPicture(string path)
        {
            using (Image file = Image.FromFile(path))
            {
                // Image.FromFile keeps the file locked until the image is disposed; copying into a
                // new Bitmap lets the using block release the file.
                return new Bitmap(file);
            }
        }

        /// <summary>
        /// The page of the PDF file that the user picks, drawn on white at the resolution picked;
        /// null when the user gives no page of the file.
        /// </summary>
        private static Bitmap loadPdfPage(string path)
        {
            int pages, page, dpi;
            // This first reader at scale 1 serves only to count the pages.
            using (IDocReader doc = DocLib.Instance.GetDocReader(path, new PageDimensions(1)))
            {
                pages = doc.GetPageCount();
            }
            // The answer is expected as the page and the resolution joined by "DPI:"; any other
            // text splits into a count other than two.
            string[] answer = Prompt.ShowDialog("Page to import:", "Resolution (dots per inch):", "Import PDF", pages).Split(new string[] { "DPI:" }, StringSplitOptions.None);
            // Pages are asked for from 1; unparsable text or a page outside 1..pages gives null,
            // which the caller treats as no image.
            if (answer.Length != 2 || !int.TryParse(answer[0], out page) || !int.TryParse(answer[1], out dpi) || page < 1 || page > pages)
            {
                return null;
            }
            // PDF sizes are in points, 72 to the inch, so the scale is dpi / 72.0: 144 dpi renders
            // at 2.0, 300 dpi at about 4.17. The division is done in double, so a dpi under 72
            // scales below 1 rather than to 0.
            using (IDocReader doc = DocLib.Instance.GetDocReader(path, new PageDimensions(dpi / 72.0)))
            using (IPageReader reader = doc.GetPageReader(page - 1))
            using (Bitmap drawn = new Bitmap(reader.GetPageWidth(), reader.GetPageHeight(), PixelFormat.Format32bppArgb))
            {
                // The rendered bytes are copied straight into the locked bitmap, stride times
                // height of them, which fits its 32-bit ARGB layout of four bytes per pixel.
                BitmapData data = drawn.LockBits(new Rectangle(0, 0, drawn.Width, drawn.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                Marshal.Copy(reader.GetImage(), 0, data.Scan0, data.Stride * drawn.Height);
                drawn.UnlockBits(data);
                // Drawing the page over a bitmap cleared to white turns its transparent pixels
                // white; this copy outlives the using blocks and is the one returned.
                Bitmap paper = new Bitmap(drawn.Width, drawn.Height);
                using (Graphics g = Graphics.FromImage(paper))
                {
                    g.Clear(Color.White);
                    g.DrawImage(drawn, 0, 0, drawn.Width, drawn.Height);
                }
                return paper;
            }
        }

        private void btnAddPrintArea_Click(object sender, EventArgs e)
        {
            // A new print area goes on the side selected in the panel, or on the cover's default
            // side when none is selected.
            CoverSide side = mPnlDesign.mSelectedSide ?? mApaObj.GetDefaultSide();
            // addPrintArea gets the current print area selection, which may be null; a null result
            // means no area was added and nothing else changes.
            PrintArea pArea = side.addPrintArea(mPnlDesign.getSelectedPrintArea());
            if (pArea != null)
            {
                mPnlDesign.unselectAllElements();
                // Elements and every print area are unselected first, so the new area ends up as
                // the only selection.
                mApaObj.unSelectAllPrintAreas();
                mPnlDesign.setSelectedPrintArea(pArea);
                mPnlDesign.ChangeMadeInDesign();
            }
        }

        private void alignMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == mnuAlignLeft) mPnlDesign.alignObjectLeft();
            else if (e.ClickedItem == mnuAlignCenter) mPnlDesign.alignObjectCenter();
            else if (e.ClickedItem == mnuAlignRight) mPnlDesign.alignObjectRight();
            else if (e.ClickedItem == mnuAlignTop) mPnlDesign.alignObjectTop();
            else if (e.ClickedItem == mnuAlignMiddle) mPnlDesign.alignObjectMiddle();
            else if (e.ClickedItem == mnuAlignBottom) mPnlDesign.alignObjectBottom();
            else if (e.ClickedItem == mnuAlignMiddleCenter) mPnlDesign.alignObjectMiddleCenter();
            // The panel is redrawn even when the clicked item matches no entry.
            mPnlDesign.Refresh();
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            mPnlDesign.undo();
            // Undo changes the design too, so it is marked changed like any edit.
            mPnlDesign.ChangeMadeInDesign();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Copying leaves the design as it is, so no change is marked.
            mPnlDesign.copyElement();
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            mPnlDesign.copyFromClipBoard();
            mPnlDesign.ChangeMadeInDesign();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            deleteSelection();
        }

        /// <summary>
        /// Deletes the selected elements, or the selected print area when no element is selected.
        /// </summary>
        private void deleteSelection()
        {
            PrintArea pArea = mPnlDesign.getSelectedPrintArea();
            if (mPnlDesign.mSelectedElements.Count > 0)
            {
                // The undo action is recorded before anything is removed, while the elements are
                // still in place.
                mPnlDesign.addAction(new DeleteAction(mPnlDesign.mSelectedElements));
                // The loop runs over a copy, so removing elements cannot disturb it if the
                // selection list changes underneath.
                foreach (DesignElement elem in mPnlDesign.mSelectedElements.ToArray())
                {
                    elem.mParent.removeDesignElement(elem);
                }
                mPnlDesign.unselectAllElements();
            }
            else if (pArea != null)
            {
                // With no element selected, the selected print area itself is deleted, again after
                // its undo action is recorded.
                mPnlDesign.addAction(new DeleteAction(pArea));
                pArea.mParent.removePrintArea(pArea);
                mPnlDesign.setSelectedPrintArea(null);
            }
            else
            {
                // Nothing was selected: return without marking a change.
                return;
            }
            mPnlDesign.ChangeMadeInDesign();
        }

        private void editLayers_Click(object sender, EventArgs e)
        {
            // The setting lives in the application profile, so each tab's navEnter shows or hides
            // the window the same way.
            ApplicationProfile.showHideLayerForm = editLayers.Checked;
            LayerWindow.getDefault().Visible = editLayers.Checked;
        }

        #endregion

        #region Text

        /// <summary>
        /// Changes the selected text elements after recording the undo action.
        /// </summary>
        private void changeSelectedText(DesignAction action, Action<TextDesignElement> change)
        {
            // Only text elements are changed, though the caller built the action from the whole
            // selection.
            List<DesignElement> texts = mPnlDesign.mSelectedElements.FindAll(elem => elem is TextDesignElement);
            if (texts.Count == 0)
            {
                // With no text selected the action is dropped, so no empty undo step is recorded
                // and the design is not marked changed.
                return;
            }
            mPnlDesign.addAction(action);
            foreach (DesignElement elem in texts)
            {
                change((TextDesignElement)elem);
            }
            mPnlDesign.ChangeMadeInDesign();
        }

        private void btnBold_Click(object sender, EventArgs e)
        {
            changeSelectedText(new FontAction(mPnlDesign.mSelectedElements), t => t.toggleBold());
        }

        private void btnItalic_Click(object sender, EventArgs e)
        {
            changeSelectedText(new FontAction(mPnlDesign.mSelectedElements), t => t.toggleItalic());
        }

        private void btnUnderline_Click(object sender, EventArgs e)
        {
            changeSelectedText(new FontAction(mPnlDesign.mSelectedElements), t => t.toggleUnderline());
        }

        private void btnAlign_Click(object sender, EventArgs e)
        {
            // The center and right buttons map to Center and Far; any other sender, the left
            // button, gives Near. The three buttons are then checked like radio buttons.
            StringAlignment align = sender == btnAlignCenter ? StringAlignment.Center : sender == btnAlignRight ? StringAlignment.Far : StringAlignment.Near;
            btnAlignLeft.Checked = align == StringAlignment.Near;
            btnAlignCenter.Checked = align == StringAlignment.Center;
            btnAlignRight.Checked = align == StringAlignment.Far;
            changeSelectedText(new VerticalAlignAction(mPnlDesign.mSelectedElements), t => t.setAlignment(align));
        }

        private void cbFontFamilies_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The family comes from the font of the chosen entry, built in the constructor at size
            // 10; only the family is applied, not the size.
            FontFamily family = ((FontCbo)cbFontFamilies.SelectedItem).FCFont.FontFamily;
            changeSelectedText(new FontAction(mPnlDesign.mSelectedElements), t => t.setFontFamily(family));
        }

        private void cbFontSizes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedItem is one of the listed sizes; typed sizes go through the KeyDown handler
            // instead.
            applyFontSize(cbFontSizes.SelectedItem.ToString());
        }

        private void cbFontSizes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                applyFontSize(cbFontSizes.Text);
                // Focus goes back to the design so further keys act on it rather than on the combo
                // box.
                mPnlDesign.Focus();
            }
        }

        private void applyFontSize(string text)
        {
            int size;
            // Text that is not a whole number, or a size outside 1 to 900, is refused with a
            // warning and changes nothing; "12.5", for example, fails int.TryParse.
            if (!int.TryParse(text, out size) || size < 1 || size > 900)
            {
                MessageBox.Show("Font size must be a number from 1 to 900.", "Invalid Font Size", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            changeSelectedText(new FontAction(mPnlDesign.mSelectedElements), t => t.setFontSize(size));
        }

        #endregion

        #region Position and size

        /// <summary>
        /// Enter in a position, size or angle box moves, scales or turns the single selected
        /// element; Y moves the selected print area when no element is selected.
        /// </summary>
        private void txtPosition_KeyDown(object sender, KeyEventArgs e)
        {
            double value;
            // Only Enter with a parsable number acts; other keys and bad text leave the box for
            // further editing.
            if (e.KeyCode != Keys.Enter || !double.TryParse(((TextBox)sender).Text, out value))
            {
                return;
            }
            // Suppressing the key press keeps Enter from also reaching the text box as a
            // character.
            e.SuppressKeyPress = true;
            // Every box but the angle box takes a value in the application's units, so the dots
            // are computed up front; the angle uses value unchanged.
            int dots = (int)TemplateUnitHelper.ConverttoDots(value);
            List<DesignElement> selected = mPnlDesign.mSelectedElements;
            PrintArea pArea = mPnlDesign.getSelectedPrintArea();
            // The boxes act on exactly one element; with several selected nothing happens.
            if (selected.Count == 1)
            {
                DesignElement elem = selected[0];
                if (sender == txtXCoordinate || sender == txtYCoordinate)
                {
                    mPnlDesign.addAction(new MoveAction(selected));
                    // The relative offset shifts by how far the absolute offset must move: rel 50,
                    // abs 150 and a typed 300 dots give 50 + 300 - 150 = 200, moving the element
                    // the 150 dots that separate it from the typed position.
                    if (sender == txtXCoordinate)
                        elem.setXbyUsingArrow(elem.getRelXOffset() + dots - elem.getAbsXOffset(), false, false);
                    else
                        elem.setYbyUsingArrow(elem.getRelYOffset() + dots - elem.getAbsYOffset(), false, false);
                }
                else if (sender == txtWidth || sender == txtHeight)
                {
                    // Width and height set the element's own size, and for an image element also
                    // call the setter on its own type.
                    mPnlDesign.addAction(new ScaleAction(selected));
                    if (sender == txtWidth)
                    {
                        elem.setWidth(dots);
                        if (elem is ImageDesignElement) ((ImageDesignElement)elem).setWidth(dots);
                    }
                    else
                    {
                        elem.setHeight(dots);
                        if (elem is ImageDesignElement) ((ImageDesignElement)elem).setHeight(dots);
                    }
                }
                else
                {
                    // Any other sender is the angle box; the angle is set as typed, without
                    // conversion to dots.
                    mPnlDesign.addAction(new RotateAction(selected));
                    elem.setAngle(value);
                }
                // The boxes are refilled from the element, so they show what was actually applied.
                mPnlDesign.UpdateXYCoordinates(elem.getAbsXOffset(), elem.getAbsYOffset());
                mPnlDesign.UpdateWidthHeight(elem.getWidth(), elem.getHeight());
            }
            else if (selected.Count == 0 && pArea != null && sender == txtYCoordinate)
            {
                // A print area moves only vertically here, with the same offset arithmetic as an
                // element's Y; the X and size boxes do nothing for it.
                mPnlDesign.addAction(new MoveAction(pArea));
                mPnlDesign.movePrintArea(pArea.getRelYOffset() + dots - pArea.getAbsYOffset(DEPTH_LEVEL.APA));
                mPnlDesign.UpdateXYCoordinates(-1, pArea.getAbsYOffset(DEPTH_LEVEL.APA));
            }
            else
            {
                // Any other case changes nothing and keeps the focus in the box.
                return;
            }
            mPnlDesign.ChangeMadeInDesign();
            // Focus returns to the design so arrow keys and shortcuts work on it again.
            mPnlDesign.Focus();
        }

        #endregion

        #region Keys

        /// <summary>
        /// The keys that the design panel's own key handlers leave: editing keys, arrows and the
        /// Ctrl shortcuts.
        /// </summary>
        internal void pnlDesign_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Text editing mode changes what the keys do: Shift with an arrow, Home or End extends
            // the text highlight, and Back, Return and Delete type into the text.
            bool editing = mPnlDesign.getMode() == DESIGN_MODE.EDIT_TEXT;
            List<DesignElement> selected = mPnlDesign.mSelectedElements;
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    // Arrows are navigation keys in Windows Forms; marking them as input keys
                    // sends them to the panel instead of moving focus.
                    e.IsInputKey = true;
                    if (e.Shift && editing) mPnlDesign.HighlightSelectedText(e.KeyCode);
                    else mPnlDesign.arrowKeyPressed(e.KeyCode);
                    break;
                case Keys.Home:
                case Keys.End:
                    if (e.Shift && editing) mPnlDesign.HighlightSelectedText(e.KeyCode);
                    else if (editing && selected.Count == 1 && selected[0] is TextDesignElement)
                    {
                        if (e.KeyCode == Keys.Home) ((TextDesignElement)selected[0]).moveCursorHome();
                        else ((TextDesignElement)selected[0]).moveCursorEnd();
                    }
                    break;
                case Keys.Back:
                case Keys.Return:
                case Keys.Delete:
                    if (editing)
                    {
                        // One undo step per key press, recorded before the characters go in.
                        mPnlDesign.addAction(new TextChangeAction(selected));
                        foreach (DesignElement elem in selected)
                        {
                            // Delete reaches the text as DEL (127).
                            if (elem is TextDesignElement) ((TextDesignElement)elem).addChar(e.KeyCode == Keys.Back ? '\b' : e.KeyCode == Keys.Delete ? (char)127 : '\r');
                        }
                        mPnlDesign.ChangeMadeInDesign();
                    }
                    else if (e.KeyCode == Keys.Delete) deleteSelection();
                    break;
                case Keys.Escape:
                    // Escape leaves any mode and drops the selection.
                    setMode(DESIGN_MODE.NORMAL);
                    mPnlDesign.unselectAllElements();
                    break;
                case Keys.Z:
                    // Ctrl+Z and Ctrl+V go through their button handlers, which also mark the
                    // design changed; Ctrl+C only copies.
                    if (e.Control) btnUndo_Click(sender, e);
                    break;
                case Keys.C:
                    if (e.Control) mPnlDesign.copyElement();
                    break;
                case Keys.V:
                    if (e.Control) btnPaste_Click(sender, e);
                    break;
                case Keys.A:
                    // Ctrl+A highlights all text while editing, and otherwise calls
                    // selectAllElementsInFoil.
                    if (e.Control && editing) mPnlDesign.HighlightSelectedText(Keys.A);
                    else if (e.Control) mPnlDesign.selectAllElementsInFoil();
                    break;
            }
            // The panel is redrawn after every key, handled or not.
            mPnlDesign.Refresh();
        }

        private void pnlDesign_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking the design gives it focus, so the keys go to its handlers.
            mPnlDesign.Focus();
        }

        /// <summary>
        /// Zoom or scroll: the design's elements draw their outlines at the zoom ratio.
        /// </summary>
        private void designView_Changed(object sender, EventArgs e)
        {
            // Keeps the job profile's zoom ratio in step with the panel, as navEnter first set it.
            mNavigator.mTabData.mJobProfile.mZoomRatio = mPnlDesign.getZoomRatio();
            mPnlDesign.Refresh();
        }

        #endregion

        #region File and printing

        private void btnSave_Click(object sender, EventArgs e)
        {
            mNavigator.saveFile(false);
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            mNavigator.saveFile(true);
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            mNavigator.showPrintPreviewUI();
        }

        /// <summary>
        /// The print dialog: copies of the design, or the rows of its database.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed when it closes.
            using (MultiPrintForm dlg = new MultiPrintForm(mMainForm))
            {
                dlg.ShowDialog(this);
            }
        }

        private void btnDatabase_Click(object sender, EventArgs e)
        {
            mMainForm.showDatabase();
        }

        private void btnStopPrinting_Click(object sender, EventArgs e)
        {
            // This handler is wired to the progress panel's close button in the constructor and
            // asks the shared background renderer to stop.
            BackGroundPrintJobRenderer.Instance.stopProcedure();
        }

        #endregion
    }
}
