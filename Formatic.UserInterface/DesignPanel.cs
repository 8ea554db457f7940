/*
 * Implements the interactive design surface: a double-buffered panel that paints the cover with
 * its print areas and text and image elements, plus rulers, guidelines and grid, and turns mouse
 * and keyboard input into selecting, inserting, moving, scaling, rotating and text editing. Mouse
 * handlers map pixels to design coordinates with getZoomedX/getZoomedY and branch on mCurrentMode:
 * MouseDown starts an operation and records its pending undo action, MouseMove advances it, and
 * MouseUp ends it, usually in NORMAL. Finished edits go onto a 50-entry undo list through
 * addAction, and ChangeMadeInDesign marks the job unsaved and repaints.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Formatic.UserInterface.JobProfileClasses;
using Formatic.UserInterface.JobProfileClasses.Design_Elements;
using Formatic.UserInterface.UserInterface.Printing;
using Veldetro.MessageSystem;
using BraleZa;
using Veldetro.Utility.UnitConverter;
using Veldetro.Utility;
using Veldetro.HelpSystem;

namespace Formatic.UserInterface
{
    /// <summary>
    /// Holds no document data of its own: it reads and edits the cover reached through the owning
    /// DesignPrintUI form (mFrmDesign.mApaObj), and writes status back into that form's toolbar
    /// buttons, combo boxes and position and size boxes.
    /// </summary>
    public class DesignPanel : Panel
    {
        /// <summary>
        /// Grab offsets for a drag, index-matched with mSelectedElements. Entry i is the cursor
        /// position minus element i's absolute offset at mouse-down, so MouseMove can place element
        /// i at the cursor minus that offset. Example: an element at X 100 grabbed at X 130 stores
        /// 30; with the cursor at 200 the element goes to 170.
        /// </summary>
        private List<int> mElementXOffsetForMove = new List<int>();
        private List<int> mElementYOffsetForMove = new List<int>();

        /// <summary>
        /// Undo history, oldest first; addAction caps it at 50 entries by dropping the front, and
        /// undo takes from the end.
        /// </summary>
        private List<DesignAction> mActionsList = new List<DesignAction>();

        /// <summary>
        /// Thickness in pixels of the ruler strips along the top and left edges. Mouse positions
        /// and drawing are shifted by it when rulers are shown, and it also pads the scroll range.
        /// </summary>
        internal int mRulersWidth = 15;
        DesignPrintUI mFrmDesign;
        /// <summary>
        /// Current interaction state that every mouse and key handler branches on. Most changes go
        /// through setMode, which also syncs toolbar buttons and cursor, but a few paths assign it
        /// directly and so leave the toolbar as it was.
        /// </summary>
        DESIGN_MODE mCurrentMode;
        /// <summary>
        /// Cached selection; read it through getSelectedPrintArea, which rescans the cover when the
        /// cache is empty or no longer flagged selected.
        /// </summary>
        private PrintArea mSelectedPrintArea;
        internal Layer mSelectedLayer;
        internal List<DesignElement> mSelectedElements = new List<DesignElement>();

        private GuideLine mSelectedGuideLine;
        /// <summary>
        /// Elements under the cursor gathered by addFoilNamesToContextMenu when the right-click
        /// menu is built; selectLayerMenu_DropDownItemClicked walks this same list, so it reflects
        /// the last menu built.
        /// </summary>
        private List<DesignElement> mElementsList;
        /// <summary>
        /// Side captured when an element drag starts; MouseMove positions the dragged elements
        /// through it and does nothing while it is null, and MouseUp clears it.
        /// </summary>
        CoverSide mSideSavedForMoveOperation;
        /// <summary>
        /// For a print area drag: the cursor Y minus the area's relative Y at mouse-down, so the
        /// area keeps its grab point while following the cursor vertically.
        /// </summary>
        int mPnlYOffsetForMove;
        /// <summary>
        /// Set once a drag really moves something; MouseUp pushes the pending move action only when
        /// this is true, so a plain click leaves no undo entry.
        /// </summary>
        bool mElementActuallyMoved;
        /// <summary>
        /// Same role as mElementActuallyMoved, for print area drags.
        /// </summary>
        bool mPanelActuallyMoved;
        /// <summary>
        /// Rubber-band rectangle of a text box being drawn, kept normalised so Width and Height are
        /// never negative; MouseUp hands it to addTextToDesign and then resets it to empty.
        /// </summary>
        public Rectangle mTempLayoutRectangle = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Starting angle of each selected element relative to the cursor, filled at a ROTATE
        /// mouse-down and index-matched with mSelectedElements in MouseMove.
        /// </summary>
        private List<double> mInitialAngle = new List<double>();
        /// <summary>
        /// Snapped anchor corner of a text box drag; the opposite corner follows the cursor.
        /// </summary>
        public Point mTextBoxInitialPosition;
        /// <summary>
        /// Remembers that holding Ctrl dropped ROTATE to NORMAL, so releasing Ctrl returns to
        /// ROTATE.
        /// </summary>
        private bool mChangedFromRotate;
        /// <summary>
        /// Off-screen bitmap the whole scene is painted into before one copy to the screen;
        /// recreated whenever the client size changes.
        /// </summary>
        Bitmap mBackBuffer;
        /// <summary>
        /// Absolute bounds of the print area in which a text box is being drawn; MouseMove clamps
        /// the rubber band to it.
        /// </summary>
        public Rectangle mTextBoxSizeLimits;
        /// <summary>
        /// Undo action built at the start of an operation, before anything changes, and pushed by
        /// addAction once the operation completes.
        /// </summary>
        internal DesignAction mCurrentDesignAction;
        /// <summary>
        /// True between a ROTATE mouse-down that had a selection and the next mouse-up; MouseMove
        /// rotates only while it is set.
        /// </summary>
        internal bool mRotationFlag;
        /// <summary>
        /// Holds the element selection while a print area is being resized. The list is emptied
        /// during the resize so MouseMove's SCALE branch sizes the area rather than a lone element,
        /// and MouseUp restores it.
        /// </summary>
        internal DesignElement[] mTempSelectedElements;

        /// <summary>
        /// Time of the mouse-down that began a drag. Drags ignore motion until
        /// mouseMovementDelayInMilliseconds (250 ms) have passed, so a quick click does not nudge
        /// what was clicked.
        /// </summary>
        private DateTime mouseDownStartTime = DateTime.Now;
        private int mouseMovementDelayInMilliseconds = 250;

        /// <summary>
        /// Side that paste and layer moves act on; set by the selection, insertion and drag paths.
        /// </summary>
        internal CoverSide mSelectedSide;

        /// <summary>
        /// Its Value is the horizontal scroll offset in pixels, and setManualScrollMinSize sets its
        /// Maximum on every paint.
        /// </summary>
        internal HScrollBar hbar;        //used for manual scrolling
        internal VScrollBar vbar;        //used for manual scrolling

        /// <summary>
        /// Resets the zoom slider to 100 percent and wires every input and paint handler;
        /// PreviewKeyDown goes to a handler on the form rather than to this class. hbar and vbar
        /// are not created here, so they must be assigned before the first paint or mouse event,
        /// since both read them.
        /// </summary>
        public DesignPanel(DesignPrintUI tmpFrmDesign)
        {
            mFrmDesign = tmpFrmDesign;
            // getZoomRatio reads this slider on every paint and every coordinate conversion.
            mFrmDesign.sliderZoom.Value = 100;

            this.MouseDoubleClick += new MouseEventHandler(Event_MouseDoubleClick);
            this.MouseDown += new MouseEventHandler(Event_MouseDown);
            this.MouseUp += new MouseEventHandler(Event_MouseUp);
            this.MouseMove += new MouseEventHandler(Event_MouseMove);
            this.Paint += new PaintEventHandler(Event_Paint);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(mFrmDesign.pnlDesign_PreviewKeyDown);
            this.KeyPress += new KeyPressEventHandler(DesignPanel_KeyPress);
            this.KeyDown += new KeyEventHandler(DesignPanel_KeyDown);
            this.KeyUp += new KeyEventHandler(DesignPanel_KeyUp);
            this.MouseClick += new MouseEventHandler(Event_MouseClick);

            this.CreateGraphics().TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        }

        /// <summary>
        /// Ends a temporary Ctrl override: if DesignPanel_KeyDown left ROTATE because Ctrl went
        /// down, releasing Ctrl goes back to ROTATE and clears the flag.
        /// </summary>
        private void DesignPanel_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey && mChangedFromRotate)
            {
                setMode(DESIGN_MODE.ROTATE);
                mChangedFromRotate = false;
            }
        }

        /// <summary>
        /// Left click in EDIT_TEXT or DRAG_ELEMENT repeats selection at the point and, when exactly
        /// one text element results, puts it into edit mode. Right click selects under the cursor
        /// and builds a new context menu every time, adding only the submenus that end up with
        /// entries.
        /// </summary>
        private void Event_MouseClick(object sender, MouseEventArgs e)
        {
            ToolStripMenuItem toolsMenu, selectLayerMenu, moveLayerMenu, guidelinesMenu, variableMenu;
            ContextMenuStrip contextMenu;
            // Design coordinates of the click, used for every hit test below.
            int xPos = getZoomedX(e.X);
            int yPos = getZoomedY(e.Y);

            if (e.Button == MouseButtons.Left)
            {
                if (mCurrentMode == DESIGN_MODE.EDIT_TEXT || mCurrentMode == DESIGN_MODE.DRAG_ELEMENT)
                {
                    selectElementFromDesign(xPos, yPos);

                    if (mSelectedElements.Count == 1 && mSelectedElements[0] is TextDesignElement)
                    {
                        ((TextDesignElement)mSelectedElements[0]).setEditMode(true);
                        setMode(DESIGN_MODE.EDIT_TEXT);
                    }
                }
                this.Refresh();
            }

            if (e.Button == MouseButtons.Right)
            {
                // Selection runs first so the menus below can depend on what was hit.
                selectElementFromDesign(xPos, yPos);

                contextMenu = new ContextMenuStrip();
                toolsMenu = new ToolStripMenuItem("Tools");
                selectLayerMenu = new ToolStripMenuItem("Select Layer");
                moveLayerMenu = new ToolStripMenuItem("Move To Layer");
                guidelinesMenu = new ToolStripMenuItem("Guidelines");
                variableMenu = new ToolStripMenuItem("Variable");

                xPos = getZoomedX(e.X);
                yPos = getZoomedY(e.Y);
                selectElementFromDesign(xPos, yPos);

                // The item handler compares these captions as text, so
                // toolsMenu_DropDownItemClicked must use the very same strings.
                toolsMenu.DropDownItems.Add("Select tool");
                toolsMenu.DropDownItems.Add("Text tool");
                toolsMenu.DropDownItems.Add("Rotate tool");
                // Multiple jobs reads its text from the selected print area, so it is offered only
                // when one is selected.
                if (getSelectedPrintArea() != null)
                {
                    toolsMenu.DropDownItems.Add("Multiple jobs");
                }

                // Both helpers return null when the point lies on no side, which the null checks
                // below cover.
                selectLayerMenu = addFoilNamesToContextMenu(xPos, yPos, selectLayerMenu);
                moveLayerMenu = addOtherFoilNamesToContextMenu(xPos, yPos, moveLayerMenu);

                // The hit guideline is kept in mSelectedGuideLine so the Delete Guideline handler
                // knows which one to remove.
                if ((mSelectedGuideLine = selectGuideLine(xPos, yPos)) != null)
                {
                    guidelinesMenu.DropDown.Items.Add("Delete Guideline");
                }

                if (toolsMenu != null && toolsMenu.DropDownItems.Count != 0)
                {
                    contextMenu.Items.Add(toolsMenu);
                    toolsMenu.DropDownItemClicked += new ToolStripItemClickedEventHandler(toolsMenu_DropDownItemClicked);
                }

                if (selectLayerMenu != null && selectLayerMenu.DropDownItems.Count != 0)
                {
                    contextMenu.Items.Add(selectLayerMenu);
                    selectLayerMenu.DropDownItemClicked += new ToolStripItemClickedEventHandler(selectLayerMenu_DropDownItemClicked);
                }

                // Move To Layer also needs a selection, since its handler moves mSelectedElements.
                if (moveLayerMenu != null && moveLayerMenu.DropDownItems.Count != 0 && mSelectedElements.Count != 0)
                {
                    contextMenu.Items.Add(moveLayerMenu);
                    moveLayerMenu.DropDownItemClicked += new ToolStripItemClickedEventHandler(moveLayerMenu_DropDownItemClicked);
                }

                // Variable toggles only the first selected element, so it is offered only when
                // that element is text.
                if (variableMenu != null && mSelectedElements.Count != 0 && mSelectedElements[0] is TextDesignElement)
                {
                    contextMenu.Items.Add(variableMenu);
                    variableMenu.Click += new EventHandler(variableMenu_Click);
                }

                if (guidelinesMenu != null && guidelinesMenu.DropDownItems.Count != 0)
                {
                    contextMenu.Items.Add(guidelinesMenu);
                    guidelinesMenu.DropDownItemClicked += new ToolStripItemClickedEventHandler(guidelinesMenu_DropDownItemClicked);
                }

                // Shown at the screen cursor position rather than at the event's client
                // coordinates.
                contextMenu.Show(MousePosition.X, MousePosition.Y);
            }
        }

        /// <summary>
        /// Moves the selected flag from the previous area to pArea (either may be null) and shows
        /// the new area's Y and height; X and width are passed as -1, which blanks and disables
        /// those boxes.
        /// </summary>
        internal void setSelectedPrintArea(PrintArea pArea)
        {
            if (mSelectedPrintArea != null)
            {
                mSelectedPrintArea.setSelected(false);
            }
            mSelectedPrintArea = pArea;

            if (mSelectedPrintArea != null)
            {
                mSelectedPrintArea.setSelected(true);
                UpdateXYCoordinates(-1, mSelectedPrintArea.getAbsYOffset(DEPTH_LEVEL.APA));
                UpdateWidthHeight(-1, mSelectedPrintArea.getHeight());
            }
        }

        /// <summary>
        /// Returns the cached area while it is still flagged selected; otherwise searches every
        /// side, layer and area for one with the flag set, updating mSelectedLayer and
        /// mSelectedSide as it goes. The break only leaves the innermost loop, so the scan
        /// continues through the remaining layers and sides and the last flagged area found is
        /// kept. Returns null when none is flagged.
        /// </summary>
        internal PrintArea getSelectedPrintArea()
        {
            if(mSelectedPrintArea == null || !mSelectedPrintArea.isSelected())
            {
                mSelectedPrintArea = null;
                foreach (CoverSide side in mFrmDesign.mApaObj.GetAllSides())
                {
                    foreach (Layer layer in side.mLayersList)
                    {
                        foreach (PrintArea pArea in layer.mPAreaList)
                        {
                            if ( pArea.isSelected() )
                            {
                                mSelectedPrintArea = pArea;
                                mSelectedLayer = layer;
                                mSelectedSide = side;
                                break;
                            }
                        }
                    }
                }
            }
            return mSelectedPrintArea;
        }

        /// <summary>
        /// Creates an empty text element in rect, given in absolute design coordinates, using the
        /// font, size, style and alignment set on the toolbar, and switches to EDIT_TEXT on it.
        /// Returns with no change when no side or print area lies under rect's top-left corner, or
        /// when the font size is unusable.
        /// </summary>
        internal void addTextToDesign(Rectangle rect)
        {
            int fontSize;
            int textXPos, textYPos;
	    CoverSide side = null;

            textXPos = rect.X;
            textYPos = rect.Y;

            VeldetroLogger.Instance.AddMessageToLog(LogType.SYSTEM_EVENT, "Adding text to design");

            side = mFrmDesign.mApaObj.SelectSide(textXPos, textYPos); //textXPos and textYPos are assumed to be absolute not relative

            // Assigned before the null check, so a miss also clears the selected side.
            mSelectedSide = side;

            if (side == null)
            {
                return;
            }

            setSelectedPrintArea( mFrmDesign.mApaObj.SelectPrintArea(textXPos, textYPos) ); //textXPos and textYPos are assumed to be absolute not relative

            // The print area is looked up by the same top-left point as the side.
            if (getSelectedPrintArea() == null)
            {
                return;
            }

            // Keeps the box inside the area's right edge: the room left is the area width minus
            // rect.X plus the area's absolute X. Example: area at X 100 with width 800 and rect.X
            // 700 leaves 200, so a 400-wide box is cut to 200. Height is limited against the
            // bottom edge the same way.
            if (rect.Width > getSelectedPrintArea().getWidth() - rect.X + getSelectedPrintArea().getAbsXOffset(DEPTH_LEVEL.APA))
            {
                rect.Width = getSelectedPrintArea().getWidth() - rect.X + getSelectedPrintArea().getAbsXOffset(DEPTH_LEVEL.APA);
            }

            if (rect.Height > getSelectedPrintArea().getHeight() - rect.Y + getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA))
            {
                rect.Height = getSelectedPrintArea().getHeight() - rect.Y + getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA);
            }

            try
            {
                // With no sizes in the combo box the size is 36; otherwise the typed text must
                // parse as an integer, and any parse failure shows a warning and abandons the
                // insert.
                if (mFrmDesign.cbFontSizes.Items.Count > 0)
                {
                    fontSize = Int32.Parse(mFrmDesign.cbFontSizes.Text);
                }
                else
                {
                    fontSize = 36;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid font size. Font size must be numeric.", "Invalid Font Size", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Sizes above 900 are refused; this check lets zero and negative values through.
            if (fontSize > 900)
            {
                MessageBox.Show("Font size can not be larger than 900.", "Invalid Font Size", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Style flags are OR-ed together, so bold, italic and underline combine.
            FontStyle defaultStyle = FontStyle.Regular;

            if (mFrmDesign.btnBold.Checked)
            {
                defaultStyle = defaultStyle | FontStyle.Bold;
            }

            if (mFrmDesign.btnItalic.Checked)
            {
                defaultStyle = defaultStyle | FontStyle.Italic;
            }

            if (mFrmDesign.btnUnderline.Checked)
            {
                defaultStyle = defaultStyle | FontStyle.Underline;
            }

            // Left alignment (Near) is used when no alignment button is checked, and left wins if
            // several are.
            StringAlignment defaultAlign = StringAlignment.Near;
            if (mFrmDesign.btnAlignLeft.Checked)
            {
                defaultAlign = StringAlignment.Near;
            }
            else if (mFrmDesign.btnAlignRight.Checked)
            {
                defaultAlign = StringAlignment.Far;
            }
            else if (mFrmDesign.btnAlignCenter.Checked)
            {
                defaultAlign = StringAlignment.Center;
            }

            // The font family is built from the combo box text as it stands.
            TextDesignElement textObj = new TextDesignElement(getSelectedPrintArea(), "", defaultStyle, new FontFamily(mFrmDesign.cbFontFamilies.Text), fontSize, defaultAlign, mSelectedLayer, false);

            // The side decides whether the element fits. On success the insert is recorded for
            // undo and the new element becomes the only selection, in EDIT_TEXT mode, with the
            // font toolbar shown and the angle, position and size boxes filled from it.
            if ( side.addDesignElement(getSelectedPrintArea(), textObj, rect) )
            {
                addAction(new InsertAction(textObj));

                unselectAllElements();
                mSelectedElements.Add(textObj);
                textObj.setSelected(true);
                setMode(DESIGN_MODE.EDIT_TEXT);

                mFrmDesign.barToolbarTextFont.Visible = true;
                mFrmDesign.txtAngle.Text = string.Format("{0:0}", textObj.getAngle());
                UpdateXYCoordinates(textObj.getAbsXOffset(), textObj.getAbsYOffset());
                UpdateWidthHeight(textObj.getWidth(), textObj.getHeight());
            }
            else
            {
                // A refused insert returns the tool to NORMAL with the arrow cursor before the
                // message.
                setMode(DESIGN_MODE.NORMAL);
                this.Cursor = Cursors.Arrow;
                MessageBox.Show("Cannot add text here.", "Inserting Text");
            }
        }

        /// <summary>
        /// Clears the selection and repaints; see the overload with the refresh flag.
        /// </summary>
        internal void unselectAllElements()
        {
            unselectAllElements(true);
        }

        /// <summary>
        /// Places an image element at the given absolute position and size in the selected print
        /// area and makes it the only selection. All three overloads end in NORMAL mode with the
        /// add-image button released, whether or not the insert succeeded; with no print area
        /// selected a message is shown instead.
        /// </summary>
        internal void addImageToDesign(Image tmpImage, Image tmpColorImage, int height, int width,int xPos, int yPos)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.SYSTEM_EVENT, "Adding Image to design");
           
            if (getSelectedPrintArea() != null)
            {
                ImageDesignElement imgElem = new ImageDesignElement(getSelectedPrintArea(), tmpImage, tmpColorImage);
                imgElem.setHeight(height);
                imgElem.setWidth(width);

                Rectangle r = new Rectangle(xPos, yPos, width, height);
                // The print area's parent's parent is its side, which performs the insert and
                // reports whether it succeeded.
                if ( getSelectedPrintArea().mParent.mParent.addDesignElement(getSelectedPrintArea(), imgElem, r) )
                {
                    mCurrentDesignAction = new InsertAction(imgElem);
                    addAction(mCurrentDesignAction);

                    if (mSelectedElements.Count != 0)
                    {
                        unselectAllElements();
                    }
                    mSelectedElements.Add(imgElem);
                    imgElem.setSelected(true);

                    UpdateXYCoordinates(imgElem.getAbsXOffset(), imgElem.getAbsYOffset());
                    UpdateWidthHeight(imgElem.getWidth(), imgElem.getHeight());
                    mFrmDesign.txtAngle.Text = string.Format("{0:0}", imgElem.getAngle());
                    ChangeMadeInDesign();
                }
            }
            else
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.NO_PRINT_AREA_EXISTS);
            }

            // Runs on every path, including the no-print-area message.
            setMode(DESIGN_MODE.NORMAL);
            mFrmDesign.btnAddImage.Checked = false;
        }

        /// <summary>
        /// Variant that also applies the thresholding settings (inversion, dithering, threshold and
        /// aspect ratio) and places the image at the print area's top-left corner; the float sizes
        /// are cut to int for the target rectangle.
        /// </summary>
        internal void addImageToDesign(Image tmpImage, Image tmpColorImage, float height, float width, bool iColor, bool dither, Int16 thresh,
            bool aspectRatio, int aspectRatioW, int aspectRatioH)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.SYSTEM_EVENT, "Adding Image to design");

            if (getSelectedPrintArea() != null)
            {
                ImageDesignElement imgElem = new ImageDesignElement(getSelectedPrintArea(), tmpImage, tmpColorImage);
                imgElem.setHeight(height);
                imgElem.setWidth(width);
                imgElem.setInvertedColor(iColor);
                imgElem.setIsDithering(dither);
                imgElem.setThreshold(thresh);
                imgElem.setisAspectRatio(aspectRatio);
                imgElem.setAspectRatioW(aspectRatioW);
                imgElem.setAspectRatioH(aspectRatioH);

                int xPos, yPos;
                xPos = getSelectedPrintArea().getAbsXOffset(DEPTH_LEVEL.APA);
                yPos = getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA);

                Rectangle r = new Rectangle(xPos, yPos, (int)width, (int)height);
                if (getSelectedPrintArea().mParent.mParent.addDesignElement(getSelectedPrintArea(), imgElem,r))
                {
                    mCurrentDesignAction = new InsertAction(imgElem);
                    addAction(mCurrentDesignAction);

                    if (mSelectedElements.Count != 0)
                    {
                        unselectAllElements();
                    }
                    mSelectedElements.Add(imgElem);
                    imgElem.setSelected(true);

                    UpdateXYCoordinates(imgElem.getAbsXOffset(), imgElem.getAbsYOffset());
                    UpdateWidthHeight(imgElem.getWidth(), imgElem.getHeight());
                    mFrmDesign.txtAngle.Text = string.Format("{0:0}", imgElem.getAngle());
                    ChangeMadeInDesign();
                }
            }
            else
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.NO_PRINT_AREA_EXISTS);
            }

            setMode(DESIGN_MODE.NORMAL);
            mFrmDesign.btnAddImage.Checked = false;
        }

        /// <summary>
        /// Variant whose placement depends on the flags: when imgOrPdf is false the image is
        /// centred horizontally in the print area and, if centerCenter is set, vertically as well;
        /// when imgOrPdf is true it goes to the area's top-left corner.
        /// </summary>
        internal void addImageToDesign(Image tmpImage, Image tmpColorImage, 
            float height, float width, bool aspectRatio, int aspectRatioW, int aspectRatioH,
            bool centerCenter, bool imgOrPdf)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.SYSTEM_EVENT, "Adding Image to design");

            if (getSelectedPrintArea() != null)
            {
                ImageDesignElement imgElem = new ImageDesignElement(getSelectedPrintArea(), tmpImage, tmpColorImage);
                imgElem.setHeight(height);
                imgElem.setWidth(width);
                imgElem.setisAspectRatio(aspectRatio);
                imgElem.setAspectRatioW(aspectRatioW);
                imgElem.setAspectRatioH(aspectRatioH);

                int xPos, yPos;
                if (!imgOrPdf)
                {
                    // Centres by adding half the free width. Example: an area at X 0 with width
                    // 1000 and an image 400 wide gives 500 - 200 = 300. Integer division drops odd
                    // halves.
                    xPos = getSelectedPrintArea().getAbsXOffset(DEPTH_LEVEL.APA) + (getSelectedPrintArea().getWidth() / 2 - imgElem.getWidth() / 2);
                    if (centerCenter)
                    {
                        yPos = getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA) + (getSelectedPrintArea().getHeight() / 2 - imgElem.getHeight() / 2);
                    }
                    else
                    {
                        yPos = getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA);
                    }
                }
                else
                {
                    xPos = getSelectedPrintArea().getAbsXOffset(DEPTH_LEVEL.APA);
                    yPos = getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA);
                }
                Rectangle r = new Rectangle(xPos, yPos, (int)width, (int)height);

                if (getSelectedPrintArea().mParent.mParent.addDesignElement(getSelectedPrintArea(), imgElem, r))
                {
                    mCurrentDesignAction = new InsertAction(imgElem);
                    addAction(mCurrentDesignAction);

                    if (mSelectedElements.Count != 0)
                    {
                        unselectAllElements();
                    }
                    mSelectedElements.Add(imgElem);
                    imgElem.setSelected(true);

                    UpdateXYCoordinates(imgElem.getAbsXOffset(), imgElem.getAbsYOffset());
                    UpdateWidthHeight(imgElem.getWidth(), imgElem.getHeight());
                    mFrmDesign.txtAngle.Text = string.Format("{0:0}", imgElem.getAngle());
                    ChangeMadeInDesign();
                }
            }
            else
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.NO_PRINT_AREA_EXISTS);
            }

            setMode(DESIGN_MODE.NORMAL);
            mFrmDesign.btnAddImage.Checked = false;
        }

        /// <summary>
        /// Records a move for undo before changing anything. One selected element is aligned within
        /// its print area (null reference); with several, the first selected is the reference and
        /// stays put while the others line up with it. The first element's position is then shown
        /// and the design marked changed.
        /// </summary>
        internal void alignObjectLeft()
        {
            if (mSelectedElements.Count == 0)
            {
                return;
            }

            mCurrentDesignAction = new MoveAction(mSelectedElements);
            addAction(mCurrentDesignAction);

            // A null reference means align within the print area.
            if (mSelectedElements.Count == 1)
            {
                mSelectedElements[0].alignObjectLeft(null);
            }
            else
            {
                foreach (DesignElement elem in mSelectedElements)
                {
                    if (elem != mSelectedElements[0])
                    {
                        elem.alignObjectLeft(mSelectedElements[0]);
                    }
                }
            }
            UpdateXYCoordinates(mSelectedElements[0].getAbsXOffset(), mSelectedElements[0].getAbsYOffset());
            ChangeMadeInDesign();
        }

        /// <summary>
        /// Same pattern as alignObjectLeft, except that without Shift the first element is also
        /// passed itself as reference; with Shift held it is skipped, as the other aligners always
        /// do.
        /// </summary>
        internal void alignObjectCenter()
        {
            if (mSelectedElements.Count == 0)
            {
                return;
            }

            mCurrentDesignAction = new MoveAction(mSelectedElements);
            addAction(mCurrentDesignAction);

            if (mSelectedElements.Count == 1)
            {
                mSelectedElements[0].alignObjectCenter(null);
            }
            else
            {
                foreach (DesignElement elem in mSelectedElements)
                {
                    if (elem != mSelectedElements[0] || (ModifierKeys & Keys.Shift) != Keys.Shift)
                    {
                        elem.alignObjectCenter(mSelectedElements[0]);
                    }
                }
            }
            UpdateXYCoordinates(mSelectedElements[0].getAbsXOffset(), mSelectedElements[0].getAbsYOffset());
            ChangeMadeInDesign();
        }

        /// <summary>
        /// Centres both horizontally and vertically; the Shift rule for the first element is the
        /// same as in alignObjectCenter.
        /// </summary>
        internal void alignObjectMiddleCenter()
        {
            if (mSelectedElements.Count == 0)
            {
                return;
            }

            mCurrentDesignAction = new MoveAction(mSelectedElements);
            addAction(mCurrentDesignAction);

            if (mSelectedElements.Count == 1)
            {
                mSelectedElements[0].alignObjectMiddleCenter(null);
            }
            else
            {
                foreach (DesignElement elem in mSelectedElements)
                {
                    if (elem != mSelectedElements[0] || (ModifierKeys & Keys.Shift) != Keys.Shift)
                    {
                        elem.alignObjectMiddleCenter(mSelectedElements[0]);
                    }
                }
            }

            UpdateXYCoordinates(mSelectedElements[0].getAbsXOffset(), mSelectedElements[0].getAbsYOffset());
            ChangeMadeInDesign();
        }


        /// <summary>
        /// Right-edge counterpart of alignObjectLeft.
        /// </summary>
        internal void alignObjectRight()
        {
            if (mSelectedElements.Count == 0)
            {
                return;
            }

            mCurrentDesignAction = new MoveAction(mSelectedElements);
            addAction(mCurrentDesignAction);

            if (mSelectedElements.Count == 1)
            {
                mSelectedElements[0].alignObjectRight(null);
            }
            else
            {
                foreach (DesignElement elem in mSelectedElements)
                {
                    if (elem != mSelectedElements[0])
                    {
                        elem.alignObjectRight(mSelectedElements[0]);
                    }
                }
            }
            UpdateXYCoordinates(mSelectedElements[0].getAbsXOffset(), mSelectedElements[0].getAbsYOffset());
            ChangeMadeInDesign();
        }

        /// <summary>
        /// With no element selected this acts on the selected print area instead, recording the
        /// move and showing only its Y; with neither, it does nothing. Otherwise it follows the
        /// alignObjectLeft pattern against the top edge.
        /// </summary>
        internal void alignObjectTop()
        {
            if (mSelectedElements.Count == 0)
            {
                if (getSelectedPrintArea() != null)
                {
                    mCurrentDesignAction = new MoveAction(getSelectedPrintArea());
                    addAction(mCurrentDesignAction);

                    getSelectedPrintArea().alignObjectTop();
                    UpdateXYCoordinates(-1, getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA));
                    ChangeMadeInDesign();
                }
                return;
            }

            mCurrentDesignAction = new MoveAction(mSelectedElements);
            addAction(mCurrentDesignAction);

            if (mSelectedElements.Count == 1)
            {
                mSelectedElements[0].alignObjectTop(null);
            }
            else
            {
                foreach (DesignElement elem in mSelectedElements)
                {
                    if (elem != mSelectedElements[0])
                    {
                        elem.alignObjectTop(mSelectedElements[0]);
                    }
                }
            }
            UpdateXYCoordinates(mSelectedElements[0].getAbsXOffset(), mSelectedElements[0].getAbsYOffset());
            ChangeMadeInDesign();
        }

        /// <summary>
        /// Vertical-centre version. With no element selected it moves the print area and then
        /// returns, because the element count is still zero at the second check.
        /// </summary>
        internal void alignObjectMiddle()
        {
            if (mSelectedElements.Count == 0)
            {
                if (getSelectedPrintArea() != null)
                {
                    mCurrentDesignAction = new MoveAction(getSelectedPrintArea());
                    addAction(mCurrentDesignAction);

                    getSelectedPrintArea().alignObjectMiddle();
                    UpdateXYCoordinates(-1, getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA));
                    ChangeMadeInDesign();
                }
                if (mSelectedElements.Count != 1)
                {
                    return;
                }
            }

            mCurrentDesignAction = new MoveAction(mSelectedElements);
            addAction(mCurrentDesignAction);

            if (mSelectedElements.Count == 1)
            {
                mSelectedElements[0].alignObjectMiddle(null);
            }
            else
            {
                foreach (DesignElement elem in mSelectedElements)
                {
                    if (elem != mSelectedElements[0])
                    {
                        elem.alignObjectMiddle(mSelectedElements[0]);
                    }
                }
            }
            UpdateXYCoordinates(mSelectedElements[0].getAbsXOffset(), mSelectedElements[0].getAbsYOffset());
            ChangeMadeInDesign();
        }

        /// <summary>
        /// Bottom-edge version with the same print-area fallback as alignObjectTop.
        /// </summary>
        internal void alignObjectBottom()
        {
            if (mSelectedElements.Count == 0)
            {
                if (getSelectedPrintArea() != null)
                {
                    mCurrentDesignAction = new MoveAction(getSelectedPrintArea());
                    addAction(mCurrentDesignAction);

                    getSelectedPrintArea().alignObjectBottom();
                    UpdateXYCoordinates(-1, getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA));
                    ChangeMadeInDesign();
                }
                return;
            }

            mCurrentDesignAction = new MoveAction(mSelectedElements);
            addAction(mCurrentDesignAction);

            if (mSelectedElements.Count == 1)
            {
                mSelectedElements[0].alignObjectBottom(null);
            }
            else
            {
                foreach (DesignElement elem in mSelectedElements)
                {
                    if (elem != mSelectedElements[0])
                    {
                        elem.alignObjectBottom(mSelectedElements[0]);
                    }
                }
            }
            UpdateXYCoordinates(mSelectedElements[0].getAbsXOffset(), mSelectedElements[0].getAbsYOffset());
            ChangeMadeInDesign();
        }

        /// <summary>
        /// Replaces the selection with every element in every print area of each side's currently
        /// selected layer, across all sides of the cover. The local mSelectedLayer hides the field
        /// of the same name, so the field is left unchanged.
        /// </summary>
        internal void selectAllElementsInFoil()
        {
            unselectAllElements();

            Cover Apalette = mFrmDesign.mMainForm.navigatorObj.mTabData.mJobProfile.mApaObj;

            List<CoverSide> sidesList = Apalette.GetAllSides();

            Layer mSelectedLayer;
            foreach (CoverSide side in sidesList)
            {
                // Each side keeps its own selected layer; sides with none contribute nothing.
                mSelectedLayer = side.mSelectedLayer;

                if (mSelectedLayer != null)
                {
                    foreach (PrintArea pArea in mSelectedLayer.mPAreaList)
                    {
                        foreach (DesignElement elem in pArea.designElements)
                        {
                            mSelectedElements.Add(elem);
                            elem.setSelected(true);
                        }
                    }
                }
            }

            this.Refresh();
        } 

        /// <summary>
        /// Changing mode also drives what the user sees: leaving EDIT_TEXT switches text editing
        /// off on the selected text elements, NORMAL, the text modes and ROTATE set the matching
        /// toolbar buttons, and each listed mode sets its cursor. Modes not listed here, such as
        /// the drags, SCALE and DRAW_TEXTBOX, only change the stored value.
        /// </summary>
        internal void setMode(DESIGN_MODE tmpMode)
        {
            // Edit mode is switched off before the mode changes, so no text element keeps a caret
            // outside EDIT_TEXT.
            if (mCurrentMode == DESIGN_MODE.EDIT_TEXT && tmpMode != DESIGN_MODE.EDIT_TEXT)
            {
                foreach (DesignElement elem in mSelectedElements)
                {
                    if (elem is TextDesignElement)
                    {
                        ((TextDesignElement)elem).setEditMode(false);
                    }
                }
            }

            mCurrentMode = tmpMode;

            if (mCurrentMode == DESIGN_MODE.NORMAL)
            {
                mFrmDesign.btnAddText.Checked = false;
                mFrmDesign.btnRotate.Checked = false;
                mFrmDesign.btnSelect.Checked = true;
                this.Cursor = Cursors.Arrow;
            }
            else if (mCurrentMode == DESIGN_MODE.INSERT_TEXT || mCurrentMode == DESIGN_MODE.EDIT_TEXT)
            {
                mFrmDesign.btnRotate.Checked = false;
                mFrmDesign.btnSelect.Checked = false;
                mFrmDesign.btnAddText.Checked = true;
                this.Cursor = Cursors.IBeam;

                if (mCurrentMode == DESIGN_MODE.EDIT_TEXT)
                {
                    foreach (DesignElement elem in mSelectedElements)
                    {
                        if (elem is TextDesignElement)
                        {
                            ((TextDesignElement)elem).setEditMode(true);
                        }
                    }
                }
            }
            else if (mCurrentMode == DESIGN_MODE.INSERT_IMAGE)
            {
                this.Cursor = Cursors.UpArrow;
            }
            else if (mCurrentMode == DESIGN_MODE.ROTATE)
            {
                mFrmDesign.btnSelect.Checked = false;
                mFrmDesign.btnAddText.Checked = false;
                mFrmDesign.btnRotate.Checked = true;
                this.Cursor = Cursors.PanSouth;
            }
        }

        private void propertiesMenu_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Toggles the variable flag of the first selected text element and repaints.
        /// </summary>
        private void variableMenu_Click(object sender, EventArgs e)
        {
            if (mSelectedElements[0] !=null && mSelectedElements[0] is TextDesignElement)
            {
                TextDesignElement textElem = (TextDesignElement)mSelectedElements[0];
                textElem.ToggleVariable();
                this.Refresh();
            }
        }

        /// <summary>
        /// Dispatches on the caption text. Multiple jobs is posted with BeginInvoke, so
        /// domultipleJobs runs from the message queue after this click handler has returned.
        /// </summary>
        private void toolsMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Action act = null;
            if (e.ClickedItem.Text == "Select tool")
            {
                mFrmDesign.btnSelect_Click(null, null);
            }
            else if (e.ClickedItem.Text == "Text tool")
            {
                mFrmDesign.btnAddText_Click(null, null);
            }
            else if (e.ClickedItem.Text == "Rotate tool")
            {
                mFrmDesign.btnRotate_Click(null, null);
            }

            else if (e.ClickedItem.Text == "Multiple jobs")
            {
                if (act == null)
                {
                    act = () =>
                    {
                        domultipleJobs();

                    };
                }
                BeginInvoke(act);
            }
        }

        /// <summary>
        /// Prints one job per line of a chosen CSV or text file. For each line, every text element
        /// in the selected print area that already holds text gets the line as its content, the
        /// area is rendered to a bitmap with its print position, a job is queued, and the element's
        /// original text is put back. All jobs go to the main form's startPrinting in one call.
        /// Does nothing while printing is in progress.
        /// </summary>
        public void domultipleJobs()
        {
            if (ApplicationProfile.mPrintingInProgress)
            {
                return;
            }

            bool flag = false;
            if (getSelectedPrintArea() == null)
            {
                MessageBox.Show("Please select a print area that has one text element", "Multiple Prints");
                return;
            }
            // Only text elements that already hold some text take part; the same test picks the
            // elements to fill for each line below.
            foreach (DesignElement currentElement in getSelectedPrintArea().designElements)
            {
                if (currentElement is TextDesignElement && !string.IsNullOrEmpty(((TextDesignElement)currentElement).getText()))
                {
                    flag = true;
                }
            }
            if (!flag)
            {
                MessageBox.Show("Please add some sample text", "Multiple Prints");
                return;
            }
            int counter=0;
            string text;
            Bitmap imageToPrint;
            List<JobProfileClasses.PrintingJob> jobsList = new List<JobProfileClasses.PrintingJob>();
            int absYPosition;
            Point absPosition;
            OpenFileDialog f = new OpenFileDialog();
            f.Filter = "CSV files (*.csv)|*.csv|text files (*.txt)|*.txt";

            
            if (f.ShowDialog() == DialogResult.OK)
            {
                // counter ends as the number of jobs queued, which is lines times qualifying text
                // elements. Example: a 3-line file with 2 such elements gives 6 jobs.
                counter = 0;

                jobsList = new List<JobProfileClasses.PrintingJob>();

                using (System.IO.StreamReader reader = new System.IO.StreamReader(f.FileName))
                {
                    // Every line, an empty one included, is used as one record.
                    string line = reader.ReadLine();
                    while (line != null)
                    {
                        foreach (DesignElement currentElement in getSelectedPrintArea().designElements)
                        {
                            if (currentElement is TextDesignElement && !string.IsNullOrEmpty(((TextDesignElement)currentElement).getText()))
                            {
                                text = ((TextDesignElement)currentElement).getText();
                                ((TextDesignElement)currentElement).replaceAllText(line);
                                // The substituted text is what gets rendered; the original is
                                // restored only after the job has been added.
                                imageToPrint = getSelectedPrintArea().getPrintAreaImageForPrinting();

                                // The side's absolute Y, name and height travel with each job
                                // together with the area's own print location.
                                absYPosition = getSelectedPrintArea().mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA);

                                absPosition = getSelectedPrintArea().getPrintAreaLocationForPrinting();

                                jobsList.Add(new JobProfileClasses.PrintingJob(imageToPrint, absPosition,
                                    getSelectedPrintArea().mParent.mParent.getName(),
                                    getSelectedPrintArea().mParent.mParent.getHeight(), absYPosition));

                                counter++;
                                ((TextDesignElement)currentElement).replaceAllText(text);
                            }
                        }
                        line = reader.ReadLine();
                    }
                    reader.Close();
                    // A file that produced no jobs skips printing altogether.
                    if (counter > 0)
                    {
                        VeldetroLogger.Instance.AddMessageToLog(LogType.SYSTEM_EVENT, "sending data to startPrinting method total: + " + counter);
                        // The name of the print area's parent is passed along with the job list;
                        // the outcome is only logged.
                        if (!mFrmDesign.mMainForm.startPrinting(jobsList, getSelectedPrintArea().mParent.getName()))
                        {
                            VeldetroLogger.Instance.AddMessageToLog(LogType.SYSTEM_EVENT, "fail");
                            return;
                        }
                        VeldetroLogger.Instance.AddMessageToLog(LogType.SYSTEM_EVENT, "success");
                    }

                }

            }

        }
        /// <summary>
        /// Removes the guideline that was under the cursor when the context menu was built.
        /// </summary>
        private void guidelinesMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Text == "Delete Guideline")
            {
                if (mSelectedGuideLine != null)
                {
                    mFrmDesign.mApaObj.mGuides.Remove(mSelectedGuideLine);
                }
            }
        }

        /// <summary>
        /// Walks the elements found under the right-click point, pointing the layer window at each
        /// element's layer (layerIndex + 1) and refreshing it, and stops at the first whose layer
        /// name matches the clicked caption. The window is left on that match, or on the last
        /// element's layer when none matches.
        /// </summary>
        private void selectLayerMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            foreach (DesignElement currentElement in mElementsList)
            {
               Formatic.UserInterface.UserInterface.Printing.LayerWindow.getDefault().selectedLayerIndex = currentElement.mParent.mParent.layerIndex + 1;

                Formatic.UserInterface.UserInterface.Printing.LayerWindow.getDefault().Refresh();

                if (e.ClickedItem.Text == currentElement.mParent.mParent.getName())
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Pressing Ctrl in ROTATE drops to NORMAL for as long as Ctrl is held; DesignPanel_KeyUp
        /// returns to ROTATE.
        /// </summary>
        private void DesignPanel_KeyDown(object sender, KeyEventArgs e)
        {
            Console.WriteLine("DesignPanel_KeyDown" + e.KeyValue);
            if (e.KeyCode == Keys.ControlKey && getMode() == DESIGN_MODE.ROTATE)
            {
                mChangedFromRotate = true;
                setMode(DESIGN_MODE.NORMAL);
            }

            // Suppressing these keys stops the KeyPress event for them, so DesignPanel_KeyPress
            // never inserts a backspace, carriage return or escape character.
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
            }

            // Alt+period enters EDIT_TEXT when any selected element is text.
            if ((ModifierKeys & Keys.Alt) == Keys.Alt)
            {
                if (e.KeyCode == Keys.OemPeriod)
                {
                    if (mSelectedElements.Count != 0)
                    {
                        foreach (DesignElement elem in mSelectedElements)
                        {
                            if (elem is TextDesignElement)
                            {
                                if (getMode() != DESIGN_MODE.EDIT_TEXT)
                                {
                                    setMode(DESIGN_MODE.EDIT_TEXT);
                                }
                            }
                        }
                    }
                }
            }
        }

        //this keypress event gets called for only printable characters.
        private void DesignPanel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key is marked handled. Characters typed with Ctrl held are only logged, never
            // inserted.
            e.Handled = true;
            Console.WriteLine("DesignPanel_KeyPress" + e);
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                Console.WriteLine("DesignPanel_KeyPress" + e.KeyChar);
                return;
            }
            // With the Korean layout, characters other than space and carriage return are dropped
            // while the main form reports an empty composition string.
            if (InputLanguage.CurrentInputLanguage.LayoutName == "Korean" && (mFrmDesign.mMainForm.GetComposition() == string.Empty &&
                e.KeyChar != 32 && e.KeyChar != '\r'))
            {
                return;
            }

            // One TextChangeAction covers the whole selection but is pushed once for each text
            // element that receives the character; non-text elements are skipped.
            if (mSelectedElements.Count != 0)
            {
                mCurrentDesignAction = new TextChangeAction(mSelectedElements);
                foreach (DesignElement textElem in mSelectedElements)
                {
                    if (textElem is TextDesignElement)
                    {
                        // The first text element reached switches the panel into EDIT_TEXT.
                        if (getMode() != DESIGN_MODE.EDIT_TEXT)
                        {
                            setMode(DESIGN_MODE.EDIT_TEXT);
                        }
                        ((TextDesignElement)textElem).addChar(e.KeyChar);
                        addAction(mCurrentDesignAction);
                        ChangeMadeInDesign();
                    }
                }
            }
        }

        /// <summary>
        /// Left empty so the background is not erased before Event_Paint copies the back buffer
        /// over the whole client area.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Left double click only. In NORMAL or DRAG_ELEMENT it selects under the cursor; a single
        /// text element then enters EDIT_TEXT with all its text selected, and a single image opens
        /// the thresholding dialog. In the text modes it selects all text of the one selected text
        /// element. Always refocuses and repaints.
        /// </summary>
        private void Event_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            int xPos = getZoomedX(e.X);
            int yPos = getZoomedY(e.Y);

            switch (mCurrentMode)
            {
                case DESIGN_MODE.NORMAL:
                case DESIGN_MODE.DRAG_ELEMENT:
                    selectElementFromDesign(xPos, yPos);

                    if (mSelectedElements.Count == 1 && mSelectedElements[0] is TextDesignElement)
                    {
                        setMode(DESIGN_MODE.EDIT_TEXT);
                        ((TextDesignElement)this.mSelectedElements[0]).SelectAllText(xPos, yPos);
                    }

                    else  if (mSelectedElements.Count == 1 && mSelectedElements[0] is ImageDesignElement)
                    {
                        // The dialog starts from the element's colour image and current settings;
                        // only OK writes results back, so Cancel leaves the element as it was.
                        ImageThresholding imgThreshdlg = new ImageThresholding(((ImageDesignElement)mSelectedElements[0]).getColorImage(),
                            (int)((ImageDesignElement)mSelectedElements[0]).getImgHeight(), (int)((ImageDesignElement)mSelectedElements[0]).getImgWidth(), 
                            ((ImageDesignElement)mSelectedElements[0]).getInvertedColor(),
                            ((ImageDesignElement)mSelectedElements[0]).getisDithering(), ((ImageDesignElement)mSelectedElements[0]).getThreshold(),
                            ((ImageDesignElement)mSelectedElements[0]).aspectRatio, ((ImageDesignElement)mSelectedElements[0]).aspectRatioWidth, 
                            ((ImageDesignElement)mSelectedElements[0]).aspectRatioHeight);

                        if (imgThreshdlg.ShowDialog() == DialogResult.OK)
                        {
                            ((ImageDesignElement)mSelectedElements[0]).setImage(imgThreshdlg.getMonochromeImage());
                            ((ImageDesignElement)mSelectedElements[0]).setColorImage(imgThreshdlg.getColorImage());

                            ((ImageDesignElement)mSelectedElements[0]).setInvertedColor(imgThreshdlg.bInvert);
                            ((ImageDesignElement)mSelectedElements[0]).setIsDithering(imgThreshdlg.dithering);

                            // The dialog reports size in the user's unit; it is converted to dots,
                            // from inches when the unit setting prints as INCH and from
                            // millimetres otherwise.
                            float Height = imgThreshdlg.height;
                            float Width = imgThreshdlg.width;

                            if((ApplicationProfile.mUnits).ToString() == "INCH")
                            {
                                Height = (float)UnitConverterAPI.inchesToDots(Height);
                                Width = (float)UnitConverterAPI.inchesToDots(Width);
                            }
                            else
                            {
                                Height = (float)UnitConverterAPI.mmToDots(Height);
                                Width = (float)UnitConverterAPI.mmToDots(Width);
                            }

                            // The size is set through both the base int setters and the image
                            // element's float setters.
                            mSelectedElements[0].setWidth((int)Width);
                            mSelectedElements[0].setHeight((int)Height);

                            ((ImageDesignElement)mSelectedElements[0]).setHeight(Height);
                            ((ImageDesignElement)mSelectedElements[0]).setWidth(Width);
                            ((ImageDesignElement)mSelectedElements[0]).setThreshold(imgThreshdlg.threshold);

                            ((ImageDesignElement)mSelectedElements[0]).setisAspectRatio(imgThreshdlg.getAspectRatio());
                            ((ImageDesignElement)mSelectedElements[0]).setAspectRatioW(imgThreshdlg.getAspectRatioW());
                            ((ImageDesignElement)mSelectedElements[0]).setAspectRatioH(imgThreshdlg.getAspectRatioH());
                        }
                    }
                    break;

                case DESIGN_MODE.INSERT_TEXT:
                case DESIGN_MODE.EDIT_TEXT:
                    if (mSelectedElements.Count == 1 && mSelectedElements[0] is TextDesignElement)
                    {
                        setMode(DESIGN_MODE.EDIT_TEXT);
                        ((TextDesignElement)this.mSelectedElements[0]).SelectAllText(xPos, yPos);
                    }
                    break;
            }
            this.Focus();
            this.Refresh();
        }

        /// <summary>
        /// Maps a client X pixel to design coordinates: add the horizontal scroll value, remove the
        /// ruler strip if rulers are shown, then divide by the zoom ratio and truncate. Example:
        /// e.X 115, scroll 200, rulers on and zoom 2 give (315 - 15) / 2 = 150.
        /// </summary>
        private int getZoomedX(int x)
        {
            int xPos = x + -1 * getManualScrollPositionX();

            if (ApplicationProfile.mRuler)
            {
                xPos = (int)((xPos - mRulersWidth) / getZoomRatio());
            }
            else
            {
                xPos = (int)(xPos / getZoomRatio());
            }
            return xPos;
        }

        /// <summary>
        /// Vertical counterpart of getZoomedX, using the vertical scroll value.
        /// </summary>
        private int getZoomedY(int y)
        {
            int yPos = y + -1 * getManualScrollPositionY();

            if (ApplicationProfile.mRuler)
            {
                yPos = (int)((yPos - mRulersWidth) / getZoomRatio());
            }
            else
            {
                yPos = (int)(yPos / getZoomRatio());
            }

            return yPos;
        }

        /// <summary>
        /// Makes element the only selection, ending text editing on the previous ones, shows the
        /// font toolbar only for text, and fills the position and size boxes from it; null leaves
        /// everything as it was.
        /// </summary>
        private void setSelectedDesignElement(DesignElement element)
        {
            if (element == null)
            {
                return;
            }

            foreach (DesignElement elem in mSelectedElements)
            {
                elem.setSelected(false);
                if (elem is TextDesignElement)
                {
                    ((TextDesignElement)elem).setEditMode(false);
                }
            }

            mSelectedElements.Clear();
            mSelectedElements.Add(element);
            element.setSelected(true);

            if( element is TextDesignElement)
            {
                mFrmDesign.barToolbarTextFont.Visible = true;
            }
            else
            {
                mFrmDesign.barToolbarTextFont.Visible = false;
            }

            UpdateXYCoordinates(element.getAbsXOffset(), element.getAbsYOffset());
            UpdateWidthHeight(element.getWidth(), element.getHeight());
        }

        /// <summary>
        /// Negative of the scroll bar value, which is the translation that scrolls the drawing;
        /// callers that need a content offset negate it again.
        /// </summary>
        public int getManualScrollPositionX()
        {
            return   (-hbar.Value);
        }

        public int getManualScrollPositionY()
        {
            return (- vbar.Value);
        }


        /// <summary>
        /// Puts the CSV text of all selected elements on the clipboard, or of the selected print
        /// area when no element is selected; with neither, an empty string. SetDataObject tries 10
        /// times, 10 ms apart, before throwing ExternalException, which is reported as a busy
        /// clipboard.
        /// </summary>
        public void copyElement()
        {
            string textData = "";
            if (mSelectedElements.Count != 0)
            {
                foreach (DesignElement elem in mSelectedElements)
                {
                    textData += elem.getCSV(null);
                }
            }
            else if (getSelectedPrintArea() != null)
            {
                textData += getSelectedPrintArea().getCSV(null);
            }

            try
            {
                Clipboard.SetDataObject(textData, true, 10, 10);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                MessageBox.Show("Cannot copy. Another application has held the clipboard.", "Clipboard busy");
                return;
            }
        }

        /// <summary>
        /// Rebuilds design elements from clipboard text written by copyElement and adds them to the
        /// selected print area through mSelectedSide, selecting them. Lines are read in turn: a
        /// marker line starts an element whose constructor reads its fields from the same reader,
        /// and the first line that is not a marker ends the loop. Everything pasted together forms
        /// one InsertAction. Needs both a selected side and print area.
        /// </summary>
        public void pasteElement()
        {
            if (mSelectedSide == null || getSelectedPrintArea() == null)
            {
                return;
            }

            // The clipboard text goes into a memory stream so element constructors can consume it
            // through a StreamReader; the 100 KB capacity is only the starting size.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(102400);
            System.IO.StreamWriter tmpStream = new System.IO.StreamWriter(ms);
            tmpStream.Write(Clipboard.GetText());
            tmpStream.Flush();
            ms.Seek(0, System.IO.SeekOrigin.Begin);

            string line;
            DesignElement elem;
            bool pasted = false;
            System.IO.StreamReader sr = new System.IO.StreamReader(ms);
            List<DesignElement> elementsList = new List<DesignElement>();
            unselectAllElements();
            Rectangle destRect;
            for (; !sr.EndOfStream; )
            {
                // Leading tabs are removed before the line is compared with the marker strings.
                line = sr.ReadLine().TrimStart(new char[] { '\t' });

                if (line == "Object:TextDesignElement")
                {
                    elem = new TextDesignElement(getSelectedPrintArea(), sr);

                    // Without Shift the element keeps its copied offset inside the print area;
                    // with Shift its bounding box is centred in the area. Example: area at X 100
                    // with width 800 and a bounding width of 200 gives 100 + 400 - 100 = 400.
                    if ((ModifierKeys & Keys.Shift) != Keys.Shift)
                    {
                        destRect = new Rectangle(getSelectedPrintArea().getAbsXOffset(DEPTH_LEVEL.APA) + elem.getRelXOffset(), 
                            getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA) + elem.getRelYOffset(), elem.getWidth(), elem.getHeight());
                    }
                    else
                    {
                        int xPos = getSelectedPrintArea().getAbsXOffset(DEPTH_LEVEL.APA) + getSelectedPrintArea().getWidth() / 2 - elem.getBoundingBoxWidth() / 2;
                        int yPos = getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA) + getSelectedPrintArea().getHeight() / 2 - elem.getBoundingBoxHeight() / 2;
                        destRect = new Rectangle(xPos, yPos, elem.getWidth(), elem.getHeight());
                    }
                    elementsList.Add(elem);
                    // Added through the side with the final argument true, unlike the interactive
                    // insert paths.
                    mSelectedSide.addDesignElement(getSelectedPrintArea(), elem, destRect, true);
                    mSelectedElements.Add(elem);
                    elem.setSelected(true);
                    UpdateXYCoordinates(elem.getAbsXOffset(), elem.getAbsYOffset());
                    UpdateWidthHeight(elem.getWidth(), elem.getHeight());
                    pasted = true;
                }
                else if (line == "Object:ImageDesignElement")
                {
                    elem = new ImageDesignElement(getSelectedPrintArea(), sr);

                    if ((ModifierKeys & Keys.Shift) != Keys.Shift)
                    {
                        destRect = new Rectangle(getSelectedPrintArea().getAbsXOffset(DEPTH_LEVEL.APA) + elem.getRelXOffset(),
                            getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA) + elem.getRelYOffset(), elem.getWidth(), elem.getHeight());
                    }
                    else
                    {
                        int xPos = getSelectedPrintArea().getAbsXOffset(DEPTH_LEVEL.APA) + getSelectedPrintArea().getWidth() / 2 - elem.getBoundingBoxWidth() / 2;
                        int yPos = getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA) + getSelectedPrintArea().getHeight() / 2 - elem.getBoundingBoxHeight() / 2;
                        destRect = new Rectangle(xPos, yPos, elem.getWidth(), elem.getHeight());
                    }
                    elementsList.Add(elem);
                    mSelectedSide.addDesignElement(getSelectedPrintArea(), elem, destRect, true);
                    mSelectedElements.Add(elem);
                    elem.setSelected(true);
                    UpdateXYCoordinates(elem.getAbsXOffset(), elem.getAbsYOffset());
                    UpdateWidthHeight(elem.getWidth(), elem.getHeight());
                    pasted = true;
                }
                else if (line == "Object:PrintArea")
                {
                    // A print area is read from the start of the text, so the stream is rewound
                    // and a new reader created before the PrintArea constructor reads it.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    sr = new System.IO.StreamReader(ms);

                    PrintArea pArea = new PrintArea(mSelectedSide.mSelectedLayer, sr);
                    // The area is added to the selected layer only when its width equals the
                    // side's width; its position is shown either way.
                    if (pArea.getWidth() == mSelectedSide.getWidth())
                    {
                        mSelectedSide.mSelectedLayer.mPAreaList.Add(pArea);
                    }

                    UpdateXYCoordinates(-1, pArea.getAbsYOffset(DEPTH_LEVEL.APA));
                    UpdateWidthHeight(-1, pArea.getHeight());
                    pasted = true;
                }
                else
                {
                    break;
                }
            }

            if (pasted)
            {
                mCurrentDesignAction = new InsertAction(elementsList);
                addAction(mCurrentDesignAction);
                ChangeMadeInDesign();
            }
            sr.Close();
        }

        /// <summary>
        /// Starts a new guideline from a ruler click, using raw client coordinates: a click in the
        /// top strip makes a horizontal line at yPos, otherwise a click in the left strip makes a
        /// vertical line at xPos. The new line replaces any previous guideline selection and the
        /// mode becomes mode.
        /// </summary>
        private void GuideLine_MouseDown(int xPos, int yPos, DESIGN_MODE mode)
        {
            if (mFrmDesign.mApaObj == null) { return; }

            GuideLine guideLine;

            if (yPos < mRulersWidth)
            {
                guideLine = new GuideLine(mFrmDesign.mApaObj, GUIDE_LINE_TYPE.HORIZONTAL, yPos, mRulersWidth);

                mFrmDesign.mApaObj.mGuides.Add(guideLine);
                if (mSelectedGuideLine != null)
                {
                    mSelectedGuideLine.setSelected(false);
                }

                mSelectedGuideLine = guideLine;
                mSelectedGuideLine.setSelected(true);
                setMode(mode);
                Cursor = Cursors.HSplit;
            }
            else if (xPos < mRulersWidth)
            {
                guideLine = new GuideLine(mFrmDesign.mApaObj, GUIDE_LINE_TYPE.VERTICAL, xPos, mRulersWidth);

                mFrmDesign.mApaObj.mGuides.Add(guideLine);

                if (mSelectedGuideLine != null)
                {
                    mSelectedGuideLine.setSelected(false);
                }

                mSelectedGuideLine = guideLine;
                mSelectedGuideLine.setSelected(true);
                setMode(mode);
                Cursor = Cursors.VSplit;
            }
        }

        /// <summary>
        /// Sets the unsaved-changes flag and refreshes the window title only on the first change
        /// after a save, then always repaints.
        /// </summary>
        public void ChangeMadeInDesign()
        {
            if (!mFrmDesign.mMainForm.navigatorObj.mTabData.mChangesAfterSave)
            {
                mFrmDesign.mMainForm.navigatorObj.mTabData.mChangesAfterSave = true;
                mFrmDesign.mMainForm.RefreshProgramTitle();
            }
            this.Refresh();
        }

        /// <summary>
        /// Left button only. Starts an operation from the mode and what lies under the cursor:
        /// guideline drag, new guideline from a ruler, caret placement or text box drawing, element
        /// or print area scaling, rotation, element drag or print area drag. Each start builds the
        /// undo action that MouseUp will push, and drag starts stamp mouseDownStartTime for the
        /// move delay.
        /// </summary>
        public void Event_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            int xPos = getZoomedX(e.X);
            int yPos = getZoomedY(e.Y);

            // Guideline hits take precedence over everything else.
            mSelectedGuideLine = selectGuideLine(xPos, yPos);

            if (mSelectedGuideLine != null)
            {
                setMode(DESIGN_MODE.DRAG_GUIDELINE);
                return;
            }

            // Exactly one coordinate must lie inside a ruler strip, so the corner square where
            // both rulers meet creates nothing.
            if ((e.X < mRulersWidth) ^ (e.Y < mRulersWidth))
            {
                GuideLine_MouseDown(e.X, e.Y, DESIGN_MODE.DRAG_GUIDELINE);
            }

            // Everything below needs a loaded cover.
            if (mFrmDesign.mMainForm.navigatorObj.mTabData.mJobProfile.mApaObj == null) { return; }

            if (mCurrentMode == DESIGN_MODE.EDIT_TEXT)
            {
                foreach (DesignElement elem in mSelectedElements)
                {
                    if (elem is TextDesignElement)
                    {
                        ((TextDesignElement)elem).setEditMode(false);
                    }
                }
            }

            // In the text modes a click on a text element either starts a drag or places the
            // caret; a click on empty print area starts a new text box in INSERT_TEXT, or drops
            // back to NORMAL in EDIT_TEXT.
            if (mCurrentMode == DESIGN_MODE.INSERT_TEXT || mCurrentMode == DESIGN_MODE.EDIT_TEXT)
            {
                PrintArea pArea = null;
                DesignElement elem = null;
                HANDLE_TYPE areaHandle = HANDLE_TYPE.NONE;

                // Off every side nothing happens.
                CoverSide selectedSide = mFrmDesign.mApaObj.SelectSide(xPos, yPos);

                if (selectedSide == null) { return; }

                elem = selectedSide.SelectDesignElement(xPos, yPos);

                if (elem != null && (elem is TextDesignElement))
                {
                    unselectAllElements();
                    elem.setSelected(true);
                    mSelectedElements.Add(elem);

                    // A hit on the element's border band or outside its text starts a drag; a hit
                    // on the text itself places the caret.
                    if (showBoundaryArrows(xPos, yPos) || ((TextDesignElement)elem).isOutsideText(xPos,yPos))
                    {
                        mSelectedSide = elem.mParent.mParent.mParent;

                        setSelectedPrintArea(elem.mParent); // select the PrintArea to draw its boundary
                        // The drag side is looked up again at the point, and MouseMove positions
                        // elements through it.
                        mSideSavedForMoveOperation = mFrmDesign.mApaObj.SelectSide(xPos, yPos);

                        setMode(DESIGN_MODE.DRAG_ELEMENT);
                        mCurrentDesignAction = new MoveAction(mSelectedElements);
                        mElementActuallyMoved = false;

                        mElementXOffsetForMove.Clear();
                        mElementYOffsetForMove.Clear();

                        // Only one grab offset is stored, matching the single element just
                        // selected.
                        mElementXOffsetForMove.Add(xPos - elem.getAbsXOffset());
                        mElementYOffsetForMove.Add(yPos - elem.getAbsYOffset());

                        this.Cursor = Cursors.Hand;
                        mouseDownStartTime = DateTime.Now;
                    }

                    else
                    {
                        setMode(DESIGN_MODE.EDIT_TEXT);
                        ((TextDesignElement)elem).selectCharacterAt(xPos, yPos);
                    }

                    UpdateXYCoordinates(elem.getAbsXOffset(), elem.getAbsYOffset());
                    UpdateWidthHeight(elem.getWidth(), elem.getHeight());
                }

                else if ((pArea = mFrmDesign.mApaObj.SelectPrintArea(xPos, yPos)) != null)// if not selected text element then create a new textbox
                {
                    // Here elem is null or not text; the selection is cleared only when nothing
                    // was hit.
                    if (elem == null)
                    {
                        unselectAllElements();
                    }

                    UpdateXYCoordinates(-1, pArea.getAbsYOffset(DEPTH_LEVEL.APA));

                    // Assigned directly, so setMode's toolbar and cursor updates are skipped for
                    // DRAW_TEXTBOX; the EDIT_TEXT case tells the form about NORMAL instead.
                    if (mCurrentMode != DESIGN_MODE.EDIT_TEXT)
                    {
                        mCurrentMode = DESIGN_MODE.DRAW_TEXTBOX;
                    }
                    else
                    {
                        mCurrentMode = DESIGN_MODE.NORMAL;
                        mFrmDesign.setMode(mCurrentMode);
                    }
                    // The anchor is snapped so a drawn box starts on the grid when snapping is on;
                    // the limits are the print area's absolute bounds.
                    SnapToGrid(ref xPos, ref yPos);
                    mTextBoxInitialPosition = new Point(xPos, yPos);
                    mTextBoxSizeLimits = new Rectangle(pArea.getAbsXOffset(DEPTH_LEVEL.APA), pArea.getAbsYOffset(DEPTH_LEVEL.APA),
                                                        pArea.getWidth(), pArea.getHeight());
                }

                // A handle hit on the single selected element switches to scaling, after any of
                // the branches above.
                if (mSelectedElements.Count == 1 && (areaHandle = mSelectedElements[0].getSelectedHandle(xPos, yPos)) != HANDLE_TYPE.NONE)
                {
                    mSelectedElements[0].setInitialScaleData(new Point(xPos, yPos), areaHandle);
                    setMode(DESIGN_MODE.SCALE);
                    mCurrentDesignAction = new ScaleAction(mSelectedElements);
                    // For angles from 45 to 135 or from 225 to 315 degrees the element is turned
                    // about a quarter turn, so horizontal and vertical resize cursors are swapped.
                    // Example: at 90 degrees the top-middle handle shows a left-right cursor.
                    if ((mSelectedElements[0].getAngle() >= 225 && mSelectedElements[0].getAngle() <= 315)
                        || (mSelectedElements[0].getAngle() >= 45 && mSelectedElements[0].getAngle() <= 135))
                    {
                        //changing cursor weil rotieren
                        switch (areaHandle)
                        {
                            case HANDLE_TYPE.TOP_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.RIGHT_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.TOP_RIGHT: this.Cursor = Cursors.SizeNWSE; break;
                            case HANDLE_TYPE.TOP_LEFT: this.Cursor = Cursors.SizeNESW; break;
                            case HANDLE_TYPE.BOTTOM_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.LEFT_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.BOTTOM_LEFT: this.Cursor = Cursors.SizeNWSE; break;
                            case HANDLE_TYPE.BOTTOM_RIGHT: this.Cursor = Cursors.SizeNESW; break;
                        }
                    }
                    else
                    {
                        //changing cursor weil nix rotieren
                        switch (areaHandle)
                        {
                            case HANDLE_TYPE.TOP_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.RIGHT_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.TOP_RIGHT: this.Cursor = Cursors.SizeNESW; break;
                            case HANDLE_TYPE.TOP_LEFT: this.Cursor = Cursors.SizeNWSE; break;
                            case HANDLE_TYPE.BOTTOM_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.LEFT_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.BOTTOM_LEFT: this.Cursor = Cursors.SizeNESW; break;
                            case HANDLE_TYPE.BOTTOM_RIGHT: this.Cursor = Cursors.SizeNWSE; break;
                        }
                    }
                    return;
                }
            }
            else if (mCurrentMode == DESIGN_MODE.ROTATE)
            {
                // Rotation needs a selection. Each element's starting angle against the cursor is
                // stored in selection order, and text editing is switched off.
                if (mSelectedElements.Count != 0)
                {
                    mInitialAngle.Clear();
                    mCurrentDesignAction = new RotateAction(mSelectedElements);
                    foreach (DesignElement elem in mSelectedElements)
                    {
                        mInitialAngle.Add(elem.getInitialAngle(xPos, yPos));

                        if (elem is TextDesignElement)
                        {
                            ((TextDesignElement)elem).setEditMode(false);
                        }
                    }
                    mRotationFlag = true;
                }
            }

            else if (mCurrentMode == DESIGN_MODE.NORMAL)
            {
                // Print area handles are checked before element handles.
                HANDLE_TYPE areaHandle = HANDLE_TYPE.NONE;
                //first, check to see if a print area has been selected.
                //if it has then begin a scale mode operation
                if (getSelectedPrintArea() != null && ((areaHandle = getSelectedPrintArea().getSelectedHandle(xPos, yPos)) != HANDLE_TYPE.NONE))
                {
                    getSelectedPrintArea().setInitialScaleData(new Point(xPos, yPos), areaHandle);
                    setMode(DESIGN_MODE.SCALE);
                    // Print areas are resized vertically, hence the north-south cursor.
                    this.Cursor = Cursors.SizeNS;
                    // The selection is stashed and cleared so MouseMove's SCALE case, which
                    // resizes a lone selected element first, resizes the print area instead;
                    // MouseUp puts the selection back.
                    mTempSelectedElements = mSelectedElements.ToArray();
                    mSelectedElements.Clear();
                    mCurrentDesignAction = new ScaleAction(getSelectedPrintArea());
                    // Focus is taken so key events reach the panel during the scale.
                    this.Focus();
                }
                //checks to see if one design element has been previously selected
                //if it has then it checks to see if the element was selected
                else if (mSelectedElements.Count == 1 && ((areaHandle = mSelectedElements[0].getSelectedHandle(xPos, yPos)) != HANDLE_TYPE.NONE))
                {
                    mSelectedElements[0].setInitialScaleData(new Point(xPos, yPos), areaHandle);
                    setMode(DESIGN_MODE.SCALE);
                    mCurrentDesignAction = new ScaleAction(mSelectedElements);

                    // Same cursor swap for turned elements as in the text-mode branch above.
                    if ((mSelectedElements[0].getAngle() >= 225 && mSelectedElements[0].getAngle() <= 315)
                        || (mSelectedElements[0].getAngle() >= 45 && mSelectedElements[0].getAngle() <= 135))
                    {
                        //changing cursor weil rotieren
                        switch (areaHandle)
                        {
                            case HANDLE_TYPE.TOP_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.RIGHT_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.TOP_RIGHT: this.Cursor = Cursors.SizeNWSE; break;
                            case HANDLE_TYPE.TOP_LEFT: this.Cursor = Cursors.SizeNESW; break;
                            case HANDLE_TYPE.BOTTOM_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.LEFT_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.BOTTOM_LEFT: this.Cursor = Cursors.SizeNWSE; break;
                            case HANDLE_TYPE.BOTTOM_RIGHT: this.Cursor = Cursors.SizeNESW; break;
                        }
                    }
                    else
                    {
                        //changing cursor weil nix rotieren
                        switch (areaHandle)
                        {
                            case HANDLE_TYPE.TOP_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.RIGHT_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.TOP_RIGHT: this.Cursor = Cursors.SizeNESW; break;
                            case HANDLE_TYPE.TOP_LEFT: this.Cursor = Cursors.SizeNWSE; break;
                            case HANDLE_TYPE.BOTTOM_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.LEFT_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.BOTTOM_LEFT: this.Cursor = Cursors.SizeNESW; break;
                            case HANDLE_TYPE.BOTTOM_RIGHT: this.Cursor = Cursors.SizeNWSE; break;
                        }
                    }
                    return;
                }
                else
                {
                    //from the mouseDown x and y, check to see if there is a text element within that point
                    selectElementFromDesign(xPos, yPos);

                    if (mSelectedElements.Count != 0)
                    {
                        // The side is three parent steps up from the element: print area, then its
                        // parent, then the side.
                        mSelectedSide = mSelectedElements[0].mParent.mParent.mParent;

                        setSelectedPrintArea(mSelectedElements[0].mParent); // select the PrintArea to draw its boundary
                        mSideSavedForMoveOperation = mFrmDesign.mApaObj.SelectSide(xPos, yPos);

                        setMode(DESIGN_MODE.DRAG_ELEMENT);
                        mCurrentDesignAction = new MoveAction(mSelectedElements);
                        mElementActuallyMoved = false;

                        mElementXOffsetForMove.Clear();
                        mElementYOffsetForMove.Clear();

                        // Offsets are stored in selection order; MouseMove relies on both lists
                        // matching mSelectedElements index for index.
                        foreach (DesignElement elem in mSelectedElements)
                        {
                            mElementXOffsetForMove.Add(xPos - elem.getAbsXOffset());
                            mElementYOffsetForMove.Add(yPos - elem.getAbsYOffset());
                            double absXOffset = elem.getAbsXOffset();
                            double absYOffset = elem.getAbsYOffset();
                            // With several elements the boxes end up showing the last one.
                            UpdateXYCoordinates(absXOffset, absYOffset);
                            UpdateWidthHeight(elem.getWidth(), elem.getHeight());
                        }

                        this.Cursor = Cursors.Hand;
                        mouseDownStartTime = DateTime.Now;
                    }

                    //if no text element is found then it checks to see if a print area exists
                    //if one does then the print area is selected
                    if (mSelectedElements.Count == 0)
                    {
                        // No element was hit: select the print area under the cursor and prepare a
                        // vertical drag of it, or, with no area there either, just select the side
                        // and blank the position boxes.
                        setSelectedPrintArea(mFrmDesign.mApaObj.SelectPrintArea(xPos, yPos));

                        if (getSelectedPrintArea() != null)
                        {
                            double pAreaYAbsOffset = getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA);

                            UpdateXYCoordinates(-1, pAreaYAbsOffset);
                            UpdateWidthHeight(-1, getSelectedPrintArea().getHeight());

                            mSelectedSide = getSelectedPrintArea().mParent.mParent;
                            setMode(DESIGN_MODE.DRAG_PANEL);
                            mPanelActuallyMoved = false;
                            mCurrentDesignAction = new MoveAction(getSelectedPrintArea());
                            this.Cursor = Cursors.Hand;
                            // Only Y is tracked because print areas are dragged vertically.
                            mPnlYOffsetForMove = yPos - getSelectedPrintArea().getRelYOffset();
                            //if mouse does not move within this time, then move operation is performed
                            mouseDownStartTime = DateTime.Now;
                        }
                        //if no print area exists then the side is selected and
                        //any previously selected elements are unselected.
                        else
                        {
                            mSelectedSide = mFrmDesign.mApaObj.SelectSide(xPos, yPos);

                            UpdateXYCoordinates(-1, -1);
                            UpdateWidthHeight(-1, -1);
                        }
                    }
                }
            }
            // Focus is taken so arrow and text keys go to this panel.
            this.Focus();
        }

        /// <summary>
        /// Appends to the undo history and drops the oldest entry once there are more than 50, so
        /// at most 50 steps can be undone.
        /// </summary>
        internal void addAction(DesignAction mCurrentDesignAction)
        {
            mActionsList.Add(mCurrentDesignAction);
            if (mActionsList.Count > 50)
            {
                mActionsList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Returns the first guideline of the cover at the point and sets the split cursor for its
        /// direction; with none, a split cursor left from an earlier hover goes back to the arrow.
        /// Called on every mouse move in the idle and text modes for that cursor feedback.
        /// </summary>
        internal GuideLine selectGuideLine(int xPos, int yPos)
        {
            // Null when there is no cover or guide list.
            if (mFrmDesign.mApaObj == null || mFrmDesign.mApaObj.mGuides == null) { return null; }

            foreach (GuideLine guideline in mFrmDesign.mApaObj.mGuides)
            {
                if (guideline.presentAt(xPos, yPos))
                {
                    if (guideline.getType() == GUIDE_LINE_TYPE.VERTICAL)
                    {
                        this.Cursor = Cursors.VSplit;
                        return guideline;
                    }
                    else
                    {
                        this.Cursor = Cursors.HSplit;
                        return guideline;
                    }
                }
            }
            if (this.Cursor == Cursors.VSplit || this.Cursor == Cursors.HSplit)
            {
                this.Cursor = Cursors.Arrow;
            }
            return null;
        }

        /// <summary>
        /// Same hit test as selectGuideLine, against the grid lines stored on the cover.
        /// </summary>
        internal GridLine selectGridLine(int xPos, int yPos)
        {
            if (mFrmDesign.mApaObj.mGrids == null) { return null; }

            foreach (GridLine gridline in mFrmDesign.mApaObj.mGrids)
            {
                if (gridline.presentAt(xPos, yPos))
                {
                    if (gridline.getType() == GUIDE_LINE_TYPE.VERTICAL)
                    {
                        this.Cursor = Cursors.VSplit;
                        return gridline;
                    }
                    else
                    {
                        this.Cursor = Cursors.HSplit;
                        return gridline;
                    }
                }
            }

            //ensures that cursor only changes when move occurs inside print area where gridline exists.
            if (this.Cursor == Cursors.VSplit || this.Cursor == Cursors.HSplit)
            {
                this.Cursor = Cursors.Arrow;
            }

            return null;
        }

        /// <summary>
        /// For a single selected element, reports whether the point lies in a thin band around its
        /// left or right edge (within its vertical span) or its top or bottom edge (within its
        /// horizontal span), showing a cross cursor when it does. The band is 3 divided by the
        /// root's zoom ratio, so it stays about the same on screen: at zoom 2 it is 1.5 design
        /// units each side. Edges come from the unrotated offsets and size.
        /// </summary>
        private bool showBoundaryArrows(int xPos, int yPos)
        {
            bool moveCursor = false;
            if (mSelectedElements.Count == 1)
            {
                //when zoom in the cursor will not get displayed when it reaches the boundary
                float desig = 3f / mSelectedElements[0].mParent.mParent.mParent.mParent.mParent.mZoomRatio;

                int xPosLeft = mSelectedElements[0].getAbsXOffset();
                int xPosRight = mSelectedElements[0].getAbsXOffset() + mSelectedElements[0].getWidth();
                int yPosTop = mSelectedElements[0].getAbsYOffset();
                int yPosBottom = mSelectedElements[0].getAbsYOffset() + mSelectedElements[0].getHeight();

                if((xPos >= xPosLeft - desig && xPos <= xPosLeft + desig) ||
                    (xPos >= xPosRight - desig && xPos <= xPosRight + desig))
                {
                    if (yPos >= yPosTop && yPos <= yPosBottom)
                    {
                        moveCursor = true;
                            this.Cursor = Cursors.Cross;
                    }
                }
                else if ((yPos >= yPosTop - desig && yPos <= yPosTop + desig) ||
                    (yPos >= yPosBottom - desig && yPos <= yPosBottom + desig))
                {
                    if (xPos >= xPosLeft && xPos <= xPosRight)
                    {
                        moveCursor = true;
                        this.Cursor = Cursors.Cross;
                    } 
                }
                else if (this.Cursor == Cursors.Cross)
                {
                    this.Cursor = Cursors.Arrow;
                }
            }
            return moveCursor;
        }

        /// <summary>
        /// Chooses the hover cursor: a resize cursor over a handle of the single selected element
        /// (swapped for turned elements), otherwise a north-south cursor over the selected print
        /// area's corner or bottom handles, otherwise the arrow followed by showBoundaryArrows.
        /// With no print area selected and no element handle hit, the cursor stays as it was.
        /// </summary>
        private void showResizeArrows(int xPos, int yPos)
        {
            HANDLE_TYPE tmpHandleType;
            if (mSelectedElements.Count == 1)
            {
                if ((tmpHandleType = mSelectedElements[0].getSelectedHandle(xPos, yPos)) != HANDLE_TYPE.NONE)
                {
                    if ((mSelectedElements[0].getAngle() >= 225 && mSelectedElements[0].getAngle() <= 315)
                        || (mSelectedElements[0].getAngle() >= 45 && mSelectedElements[0].getAngle() <= 135))
                    {
                        //changing cursor weil rotieren
                        switch (tmpHandleType)
                        {
                            case HANDLE_TYPE.TOP_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.RIGHT_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.TOP_RIGHT: this.Cursor = Cursors.SizeNWSE; break;
                            case HANDLE_TYPE.TOP_LEFT: this.Cursor = Cursors.SizeNESW; break;
                            case HANDLE_TYPE.BOTTOM_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.LEFT_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.BOTTOM_LEFT: this.Cursor = Cursors.SizeNWSE; break;
                            case HANDLE_TYPE.BOTTOM_RIGHT: this.Cursor = Cursors.SizeNESW; break;
                        }
                    }
                    else
                    {
                        //changing cursor weil nix rotieren
                        switch (tmpHandleType)
                        {
                            case HANDLE_TYPE.TOP_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.RIGHT_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.TOP_RIGHT: this.Cursor = Cursors.SizeNESW; break;
                            case HANDLE_TYPE.TOP_LEFT: this.Cursor = Cursors.SizeNWSE; break;
                            case HANDLE_TYPE.BOTTOM_MIDDLE: this.Cursor = Cursors.SizeNS; break;
                            case HANDLE_TYPE.LEFT_MIDDLE: this.Cursor = Cursors.SizeWE; break;
                            case HANDLE_TYPE.BOTTOM_LEFT: this.Cursor = Cursors.SizeNESW; break;
                            case HANDLE_TYPE.BOTTOM_RIGHT: this.Cursor = Cursors.SizeNWSE; break;
                        }
                    }
                    return;
                }
            }

            if (getSelectedPrintArea() != null)
            {
                tmpHandleType = getSelectedPrintArea().getSelectedHandle(xPos, yPos);

                switch (tmpHandleType)
                {
                    case HANDLE_TYPE.BOTTOM_MIDDLE:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case HANDLE_TYPE.BOTTOM_LEFT:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case HANDLE_TYPE.BOTTOM_RIGHT:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case HANDLE_TYPE.TOP_LEFT:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case HANDLE_TYPE.TOP_RIGHT:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    default:
                        this.Cursor = Cursors.Arrow;
                        showBoundaryArrows(xPos, yPos);
                        break;
                }
            }
        }

        /// <summary>
        /// Converts and snaps the cursor, shows it in the status label, then advances the operation
        /// that MouseDown started, according to the mode. The hover modes only update cursors.
        /// </summary>
        private void Event_MouseMove(object sender, MouseEventArgs e)
        {
            int xPos = getZoomedX(e.X);
            int yPos = getZoomedY(e.Y);

            // Snapping happens here, so every operation below sees grid-aligned coordinates when
            // snapping is on.
            SnapToGrid(ref xPos, ref yPos);
            UpdateMouseCoordinates(xPos, yPos);

            // With auto-hide on, every mouse move over the design narrows the layer window to 40
            // pixels.
            if (ApplicationProfile.AutoHideLayerWindow)
            {
                Formatic.UserInterface.UserInterface.Printing.LayerWindow.getDefault().Width = 40;
            }

            switch (mCurrentMode)
            {
                case DESIGN_MODE.SCALE:
                    //can resize only one element at a time
                    if (mSelectedElements.Count == 1)
                    {
                        // A lone element is sized against a rectangle the size of its print area
                        // at the origin, so its limits are relative to the area; a print area is
                        // limited by its side's height plus offset, with width left at zero.
                        Rectangle side = new Rectangle();
                        side.X = 0;
                        side.Y = 0;
                        side.Width = mSelectedElements[0].mParent.getWidth();
                        side.Height = mSelectedElements[0].mParent.getHeight();

                        mSelectedElements[0].resizeToPoint(xPos, yPos, side, mSelectedElements[0].mParent.mParent.mParent.getName());
                    }
                    else if (getSelectedPrintArea() != null)
                    {
                        Rectangle side = new Rectangle();
                        side.X = 0;
                        side.Y = 0;
                        side.Height = getSelectedPrintArea().mParent.mParent.getHeight() + getSelectedPrintArea().mParent.mParent.getAbsYOffset(DEPTH_LEVEL.DESIGNELEMENT);
                        getSelectedPrintArea().resizeToPoint(xPos, yPos, side);
                    }
                    this.Refresh();
                    break;

                case DESIGN_MODE.EDIT_TEXT:
                    selectGuideLine(xPos, yPos);
                    showResizeArrows(xPos, yPos);
                    Console.WriteLine("points" + xPos + yPos);
                    break;

                case DESIGN_MODE.NORMAL:
                    selectGuideLine(xPos, yPos);
                    showResizeArrows(xPos, yPos);
                    break;

                case DESIGN_MODE.INSERT_TEXT:
                    selectGuideLine(xPos, yPos);
                    showResizeArrows(xPos, yPos);
                    break;

                case DESIGN_MODE.DRAG_GUIDELINE:
                    if (mSelectedGuideLine != null)
                    {
                        // The guideline follows the snapped cursor; whether it ends up outside is
                        // checked on mouse-up.
                        mSelectedGuideLine.setPos(xPos, yPos);
                        this.Refresh();
                    }
                    break;

                case DESIGN_MODE.DRAG_ELEMENT:
                    {
                        Console.WriteLine("element move"); 
                        DateTime now = DateTime.Now;
                        TimeSpan result = now.Subtract(mouseDownStartTime);
                        // Motion within 250 ms of mouse-down is ignored, and a cleared saved side
                        // ends the drag.
                        if (result.TotalMilliseconds < mouseMovementDelayInMilliseconds)
                            break;
                        if (mSideSavedForMoveOperation == null)
                            break;
                        // From here on the drag counts as a real move for the undo record.
                        mElementActuallyMoved = true;

                        bool positionElement = true;

                        // With several elements, each is first passed with the last argument true;
                        // if any of those calls returns false, the positioning pass below is
                        // skipped for all of them, so the group moves together or not at all. A
                        // single element skips this check.
                        if (mSelectedElements.Count != 1)  
                        {
                            for (int i = 0; i < mSelectedElements.Count; i++)
                            {
                                if (!mSideSavedForMoveOperation.setPositionOfElement(mSelectedElements[i], xPos - mElementXOffsetForMove[i],
                                    yPos - mElementYOffsetForMove[i], (mSelectedElements.Count == 1), true))
                                {
                                    positionElement = false;
                                }
                            }
                        }

                        if (positionElement)
                        {

                            for (int i = 0; i < mSelectedElements.Count; i++)
                            {
                                // Skips positioning when no grab offsets were recorded.
                                if (mElementXOffsetForMove.Count > 0)
                                {
                                    mSideSavedForMoveOperation.setPositionOfElement(mSelectedElements[i], xPos - mElementXOffsetForMove[i],
                                        yPos - mElementYOffsetForMove[i], (mSelectedElements.Count == 1), false);

                                    UpdateXYCoordinates(mSelectedElements[i].getAbsXOffset(), mSelectedElements[i].getAbsYOffset());
                                }
                            }
                        }
                    }
                    break;
                case DESIGN_MODE.DRAG_PANEL:
                    // Same 250 ms delay as element drags; after it the area's relative Y follows
                    // the cursor minus the grab offset.
                    if ((DateTime.Now.Subtract(mouseDownStartTime)).TotalMilliseconds < mouseMovementDelayInMilliseconds)
                        break;

                    mPanelActuallyMoved = true;

                    getSelectedPrintArea().setRelYOffset(yPos - mPnlYOffsetForMove);

                    // The position box follows the area only when no element is selected.
                    if (mSelectedElements.Count == 0 && getSelectedPrintArea() != null)
                    {
                        double pAreaYAbsOffset = getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA);
                        UpdateXYCoordinates(-1, pAreaYAbsOffset);
                        mSelectedSide = getSelectedPrintArea().mParent.mParent;
                    }
                    Console.WriteLine("panel move");
                    break;
                case DESIGN_MODE.ROTATE:
                    // Rotates only between a ROTATE mouse-down that had a selection and the next
                    // mouse-up.
                    if (mSelectedElements.Count == 0 || !mRotationFlag)
                    {
                        break;
                    }

                    int index;
                    for (index = 0; index < mSelectedElements.Count; index++)
                    {
                        // Shift alone, with ModifierKeys exactly Shift, is passed as the constrain
                        // flag, so Shift together with another modifier does not count.
                        mSelectedElements[index].adjustAngleWithMouse(new Point(xPos, yPos), mInitialAngle[index], (ModifierKeys == Keys.Shift));
                    }

                    // The angle box is updated only when a single element is rotated.
                    if (mSelectedElements.Count == 1 && index == 1)
                    {
                        mFrmDesign.txtAngle.Text = string.Format("{0:0}", mSelectedElements[0].getAngle());
                    }
                    break;
                case DESIGN_MODE.DRAW_TEXTBOX:
                    // The free corner is clamped into the print area bounds taken at mouse-down.
                    if (xPos < mTextBoxSizeLimits.X || xPos > (mTextBoxSizeLimits.X + mTextBoxSizeLimits.Width))
                    {
                        if (xPos < mTextBoxSizeLimits.X)
                        {
                            xPos = mTextBoxSizeLimits.X;
                        }
                        else if (xPos > (mTextBoxSizeLimits.X + mTextBoxSizeLimits.Width))
                        {
                            xPos = (mTextBoxSizeLimits.X + mTextBoxSizeLimits.Width);
                        }
                    }
                    if (yPos < mTextBoxSizeLimits.Y || yPos > (mTextBoxSizeLimits.Y + mTextBoxSizeLimits.Height))
                    {
                        if (yPos < mTextBoxSizeLimits.Y)
                        {
                            yPos = mTextBoxSizeLimits.Y;
                        }
                        else if (yPos > (mTextBoxSizeLimits.Y + mTextBoxSizeLimits.Height))
                        {
                            yPos = (mTextBoxSizeLimits.Y + mTextBoxSizeLimits.Height);
                        }
                    }

                    // Normalises against the anchor so the rectangle has a non-negative size
                    // whichever way the mouse goes. Example: anchor X 200 and cursor X 150 give X
                    // 150 and width 50.
                    if (mTextBoxInitialPosition.X <= xPos)
                    {
                        mTempLayoutRectangle.X = mTextBoxInitialPosition.X;
                        mTempLayoutRectangle.Width = xPos - mTextBoxInitialPosition.X;
                    }
                    else
                    {
                        mTempLayoutRectangle.X = xPos;
                        mTempLayoutRectangle.Width = mTextBoxInitialPosition.X - xPos;
                    }

                    if (mTextBoxInitialPosition.Y <= yPos)
                    {
                        mTempLayoutRectangle.Y = mTextBoxInitialPosition.Y;
                        mTempLayoutRectangle.Height = yPos - mTextBoxInitialPosition.Y;
                    }
                    else
                    {
                        mTempLayoutRectangle.Y = yPos;
                        mTempLayoutRectangle.Height = mTextBoxInitialPosition.Y - yPos;
                    }

                    UpdateXYCoordinates(mTempLayoutRectangle.X, mTempLayoutRectangle.Y);
                    // With snapping on, a box under 100 in either dimension becomes 800 by 300,
                    // then both sizes are cut down to a multiple of the grid size. Example with
                    // grid 25: width 130 becomes 125.
                    if (ApplicationProfile.mSnapping)
                    {
                        if (mTempLayoutRectangle.Width < 100 || mTempLayoutRectangle.Height < 100)
                        {
                            mTempLayoutRectangle.Width = 800;
                            mTempLayoutRectangle.Height = 300;
                        }
                        mTempLayoutRectangle.Width = mTempLayoutRectangle.Width - mTempLayoutRectangle.Width % ApplicationProfile.getGridSize();
                        mTempLayoutRectangle.Height = mTempLayoutRectangle.Height - mTempLayoutRectangle.Height % ApplicationProfile.getGridSize();
                    }
                    UpdateWidthHeight(mTempLayoutRectangle.Width, mTempLayoutRectangle.Height);

                    // The preview rectangle is stored on the print area with textInCreation set,
                    // so the area draws it in the repaint that ChangeMadeInDesign triggers.
                    selectElementFromDesign(xPos, yPos);
                    if (getSelectedPrintArea() != null)
                    {
                        getSelectedPrintArea().tmpTextBoxDraw = mTempLayoutRectangle;
                        getSelectedPrintArea().textInCreation = true;
                        ChangeMadeInDesign();
                    }
                    break;
            }
            return;
        }

        /// <summary>
        /// Finishes what MouseDown started: restores a selection stashed for print area scaling,
        /// pushes the pending undo action for finished scales, moves and rotations, turns a drawn
        /// rectangle into a text element, and drops guidelines dragged off the cover. Ends by
        /// filling the position and size boxes from the first selected element, else the print
        /// area, else blanking them.
        /// </summary>
        private void Event_MouseUp(object sender, MouseEventArgs e)
        {
            if (mTempSelectedElements != null && mTempSelectedElements.Length > 0)    //if element is being resized while print area is selected
            {
                mSelectedElements = new List<DesignElement>(mTempSelectedElements);
                mTempSelectedElements = null;
            }

            if (mCurrentMode == DESIGN_MODE.SCALE)
            {
                // SCALE ends here for both elements and print areas.
                addAction(mCurrentDesignAction);
                ChangeMadeInDesign();
                setMode(DESIGN_MODE.NORMAL);
            }

            if (mCurrentMode == DESIGN_MODE.DRAW_TEXTBOX)
            {
                // A rectangle under 15 in both dimensions counts as a click: the box is placed at
                // the snapped click point with the default size of 800 by 300. Measuring a sample
                // string with the chosen font surfaces an unusable family or size as a message,
                // and an empty size list is first set to 36.
                if (mTempLayoutRectangle.Width < 15 && mTempLayoutRectangle.Height < 15)
                {
                    int xPos = getZoomedX(e.X);
                    int yPos = getZoomedY(e.Y);
                    SnapToGrid(ref xPos, ref yPos);
                    mTempLayoutRectangle.X = xPos;
                    mTempLayoutRectangle.Y = yPos;

                    Graphics g = this.CreateGraphics();
                    try
                    {
                        if (mFrmDesign.cbFontSizes.Items.Count > 0)
                        {
                            g.MeasureString("abcd", new Font(mFrmDesign.cbFontFamilies.Text, float.Parse(mFrmDesign.cbFontSizes.Text)));
                        }
                        else
                        {
                            mFrmDesign.cbFontSizes.Text = "36";
                            g.MeasureString("abcd", new Font(mFrmDesign.cbFontFamilies.Text, float.Parse(mFrmDesign.cbFontSizes.Text)));
                        }
                    }
                    catch (Exception tmpEx)
                    {
                        g.MeasureString("abcd", new Font("Arial", 36f));
                        MessageBox.Show(tmpEx.Message, "Font Problem", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    mTempLayoutRectangle.Width = 800;
                    mTempLayoutRectangle.Height = 300;
                }
                // textInCreation is cleared so the print area stops drawing the preview rectangle.
                if (getSelectedPrintArea() != null)
                {
                    getSelectedPrintArea().textInCreation = false;
                }
                // The rectangle is in absolute design coordinates, as addTextToDesign expects.
                addTextToDesign(mTempLayoutRectangle);
                ChangeMadeInDesign();
                setMode(DESIGN_MODE.EDIT_TEXT);
                mTempLayoutRectangle = Rectangle.Empty;
            }

            if (mCurrentMode == DESIGN_MODE.DRAG_GUIDELINE)
            {
                Cursor = Cursors.Arrow;
                setMode(DESIGN_MODE.NORMAL);

                mSelectedGuideLine.setSelected(false);

                // A guideline dropped outside is removed from the cover and forgotten, and the
                // method returns before the position boxes are refreshed.
                if (mSelectedGuideLine != null && mSelectedGuideLine.isOutside())
                {
                    mFrmDesign.mApaObj.mGuides.Remove(mSelectedGuideLine);
                    mSelectedGuideLine.setSelected(false);
                    mSelectedGuideLine = null;
                    ChangeMadeInDesign();
                    return;
                }
            }
            else if (mCurrentMode == DESIGN_MODE.DRAG_ELEMENT)
            {
                // Direct assignment ends the drag without setMode's toolbar updates; the undo
                // entry is added only when the element really moved.
                mCurrentMode = DESIGN_MODE.NORMAL;

                mSideSavedForMoveOperation = null;
                if (mElementActuallyMoved)
                {
                    addAction(mCurrentDesignAction);
                    ChangeMadeInDesign();
                    mElementActuallyMoved = false;
                }
                this.Cursor = Cursors.Arrow;
            }
            else if (mCurrentMode == DESIGN_MODE.DRAG_PANEL)
            {
                mCurrentMode = DESIGN_MODE.NORMAL;
                if (mPanelActuallyMoved)
                {
                    addAction(mCurrentDesignAction);
                    ChangeMadeInDesign();
                    mPanelActuallyMoved = false;
                }
                this.Cursor = Cursors.Arrow;
            }

            // The flag is read and cleared on every mouse-up, so a rotation is recorded at most
            // once.
            bool rotationStarted = mRotationFlag;
            mRotationFlag = false;

            if (mCurrentMode == DESIGN_MODE.ROTATE && rotationStarted)
            {
                addAction(mCurrentDesignAction);
                ChangeMadeInDesign();
            }

            if (mSelectedElements.Count > 0)
            {
                UpdateXYCoordinates(mSelectedElements[0].getAbsXOffset(), mSelectedElements[0].getAbsYOffset());
                UpdateWidthHeight(mSelectedElements[0].getWidth(), mSelectedElements[0].getHeight());
            }
            else if (getSelectedPrintArea() != null)
            {
                UpdateXYCoordinates(-1, getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA));
                UpdateWidthHeight(-1, getSelectedPrintArea().getHeight());
            }
            else
            {
                UpdateXYCoordinates(-1, -1);
                UpdateWidthHeight(-1, -1);
            }
        }

        internal DESIGN_MODE getMode()
        {
            return mCurrentMode;
        }

        /// <summary>
        /// Draws both rulers, each following the scroll on its own axis only: the vertical ruler
        /// the vertical scroll and the horizontal ruler the horizontal scroll. When the form chain
        /// is fully loaded, the cover's width and height for the job orientation set the gray
        /// ranges. The transform and clip are saved and restored between the two rulers.
        /// </summary>
        private void drawRulers(Graphics DrawingArea)
        {
            rulers mRulers = new rulers(mRulersWidth, mFrmDesign);
            int unscaledXMax;
            int unscaledYMax;

            if (mFrmDesign != null && mFrmDesign.mApaObj != null &&
                mFrmDesign.mMainForm != null &&
                mFrmDesign.mMainForm.navigatorObj != null && mFrmDesign.mMainForm.navigatorObj.mFrmDesign != null
                && mFrmDesign.mMainForm.navigatorObj.mTabData.mJobProfile != null)
            {
                Cover Apalette = mFrmDesign.mApaObj;

                // Gray ranges use the cover size in the job's orientation.
                unscaledXMax = Apalette.GetWidth(mFrmDesign.mMainForm.navigatorObj.mTabData.mJobProfile.getOrientation());
                unscaledYMax = Apalette.GetHeight(mFrmDesign.mMainForm.navigatorObj.mTabData.mJobProfile.getOrientation());

                mRulers.addHorizontalGray(mRulersWidth, unscaledXMax);
                mRulers.addVerticalGray(mRulersWidth, unscaledYMax);
            }

            DrawingArea.Clip.MakeInfinite();
            System.Drawing.Drawing2D.Matrix tempTransform = DrawingArea.Transform.Clone();
            Region tempRegion = DrawingArea.Clip.Clone();

            DrawingArea.TranslateTransform(0, getManualScrollPositionY());
            DrawingArea.TranslateClip(0, mRulersWidth);
            // The length passed is the scroll range plus the visible size, covering the whole
            // scrollable extent.
            mRulers.show(DrawingArea, vbar.Maximum + ClientRectangle.Height, false);

            DrawingArea.Clip = tempRegion.Clone();
            DrawingArea.Transform = tempTransform.Clone();
            DrawingArea.TranslateTransform(getManualScrollPositionX(), 0);
            DrawingArea.TranslateClip(mRulersWidth, 0);
            mRulers.show(DrawingArea, hbar.Maximum + ClientRectangle.Width, true);
        }

        /// <summary>
        /// Clamps the slider into its range, turns its percentage into a ratio and converts that
        /// with the unit converter's screen-to-image DPI function. Example: a slider at 150 gives
        /// 1.5 before that conversion.
        /// </summary>
        public float getZoomRatio()
        {
            if (mFrmDesign.sliderZoom.Value < mFrmDesign.sliderZoom.Minimum)
            {
                mFrmDesign.sliderZoom.Value = mFrmDesign.sliderZoom.Minimum;
            }
            if (mFrmDesign.sliderZoom.Value > mFrmDesign.sliderZoom.Maximum)
            {
                mFrmDesign.sliderZoom.Value = mFrmDesign.sliderZoom.Maximum;
            }

            float zoomRatio = mFrmDesign.sliderZoom.Value / 100.0f;
            zoomRatio = UnitConverterAPI.screenToImageDPI(zoomRatio);
            return zoomRatio;
        }

        /// <summary>
        /// Paints into mBackBuffer and copies it to the screen in one step. Order: clear to white,
        /// rulers in screen space, then scroll, ruler offset, clip and zoom transforms, a
        /// background block with black edge strips, the cover itself, the scroll range update, and
        /// last guidelines and grid lines in screen scale. An exception is logged and that frame is
        /// not copied.
        /// </summary>
        private void Event_Paint(object sender, PaintEventArgs e)
        {
            lock (this)
            {
                try
                {
                    // Recreated only when the client size changes, so the bitmap is reused across
                    // paints.
                    if (mBackBuffer == null   || mBackBuffer.Width != this.ClientSize.Width   || mBackBuffer.Height != this.ClientSize.Height)
                    {
                        mBackBuffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
                    }

                    Graphics g = Graphics.FromImage(mBackBuffer);
                    // White is what shows outside the cover and background block.
                    g.Clear(Color.White);

                    if (ApplicationProfile.mRuler)
                    {
                        // The rulers change the transform, so it is saved and restored around
                        // them.
                        System.Drawing.Drawing2D.Matrix backupMatrix = g.Transform.Clone();
                        drawRulers(g);
                        g.Transform = backupMatrix.Clone();
                    }

                    float zoomRatio = getZoomRatio();

                    // The scroll translation and ruler offset are applied before the scale, so
                    // they stay in pixels while the scene is scaled.
                    g.TranslateTransform(-hbar.Value, -vbar.Value);

                    if (ApplicationProfile.mRuler)
                    {
                        g.TranslateTransform(mRulersWidth, mRulersWidth);
                    }

                    // The clip is the client rectangle moved by the scroll offset into the
                    // translated space.
                    g.Clip = new Region(this.ClientRectangle);
                    g.TranslateClip(-getManualScrollPositionX(), -getManualScrollPositionY());

                    // Scaling is skipped when the ratio is zero.
                    if (zoomRatio != 0)
                    {
                        g.ScaleTransform(zoomRatio, zoomRatio);
                    }

                    // this block is used for displaying the client area according the size of the pannel
                    g.FillRectangle(Brushes.SkyBlue, 0, 0, (int)UnitConverterAPI.mmToDots(600), (int)UnitConverterAPI.mmToDots(300));

                    Rectangle VisibleRectangle = this.ClientRectangle;
                    // Black strips 10 dots thick along the top and left edges of the 600 by 300 mm
                    // block.
                    g.FillRectangle(Brushes.Black, 0, 0, (float)UnitConverterAPI.mmToDots(600), 10);

                    g.FillRectangle(Brushes.Black, 0, 0, 10, (float)UnitConverterAPI.mmToDots(300));

                    if (mFrmDesign != null && mFrmDesign.mApaObj != null)
                    {
                        ORIENTATION orientation = mFrmDesign.mMainForm.navigatorObj.mTabData.mJobProfile.getOrientation();

                        // Scroll extent in pixels: the cover size plus 10, zoomed, plus the ruler
                        // width and another 10. Example: width 2000 at zoom 0.5 gives 1005 + 15 +
                        // 10 = 1030.
                        int xMax = (int)((mFrmDesign.mApaObj.GetWidth(orientation) + 10) * zoomRatio + mRulersWidth) + 10;
                        int yMax = (int)((mFrmDesign.mApaObj.GetHeight(orientation) + 10) * zoomRatio + mRulersWidth) + 10;
                        // The cover draws its sides, layers, print areas and elements for the
                        // design target.
                        mFrmDesign.mMainForm.navigatorObj.mTabData.mJobProfile.mApaObj.Draw(g, DEPTH_LEVEL.APA, PRINTING_TARGET.Design);
                        // Scroll ranges are recomputed on every paint from the zoomed cover size.
                        setManualScrollMinSize(new Size(xMax, yMax));
                        // Guidelines and grid lines reset the transform themselves, so the scene
                        // transform is saved and restored around them.
                        System.Drawing.Drawing2D.Matrix backup = g.Transform.Clone();
                        drawGuidelines(g);
                        drawGridlines(g);
                        g.Transform = backup.Clone();
                    }

                    // DrawImageUnscaled copies the buffer pixel for pixel at the client origin.
                    e.Graphics.DrawImageUnscaled(mBackBuffer, 0, 0);
                }
                catch (Exception ex)
                {
                    VeldetroLogger.Instance.AddMessageToLog(LogType.DEBUG, "Exception in DesignPanel paint event " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Draws each guideline of the cover with a fresh transform: the ruler offset plus the
        /// scroll on the line's own axis and no zoom, leaving the guideline to place itself and
        /// span the client size.
        /// </summary>
        private void drawGuidelines(Graphics g)
        {
            g.Clip.MakeInfinite();

            System.Drawing.Drawing2D.Matrix tempTransform = g.Transform.Clone();
            Region tempRegion = g.Clip.Clone();

            float zoomRatio = getZoomRatio();

            foreach (GuideLine guideLine in mFrmDesign.mApaObj.mGuides)
            {
            	// Each line starts from an identity transform and an unclipped area, so the
            	// scene's zoom does not apply.
            	g.ResetTransform();
                g.ResetClip();
                g.TranslateTransform(mRulersWidth, mRulersWidth);

                if (guideLine.getType() == GUIDE_LINE_TYPE.VERTICAL)
                {
                    g.TranslateTransform(getManualScrollPositionX(), 0);
                }
                else
                {
                    g.TranslateTransform(0, getManualScrollPositionY());
                }
                guideLine.draw(g, ClientRectangle.Size);
            }
        }
        /// <summary>
        /// When grid drawing is on, creates horizontal lines every grid step down the cover's
        /// height and vertical lines every step across its width, drawn like guidelines. Each new
        /// GridLine is also appended to the cover's grid list, which selectGridLine searches.
        /// Example: height 300 with grid 50 gives lines at 0, 50 and so on to 250, six in all.
        /// </summary>
        private void drawGridlines(Graphics g)
        {
            if (!ApplicationProfile.mGridDraw)
                return;

            g.Clip.MakeInfinite();

            System.Drawing.Drawing2D.Matrix tempTransform = g.Transform.Clone();
            Region tempRegion = g.Clip.Clone();

            float zoomRatio = getZoomRatio();

            int height = mFrmDesign.mApaObj.GetHeight(ORIENTATION.OR_NONE);
            // getGridSize must be above zero for this loop to advance.
            for (int i = 0; i < height; i = i + ApplicationProfile.getGridSize())
            {
                GridLine gridLine = new GridLine(mFrmDesign.mApaObj, GUIDE_LINE_TYPE.HORIZONTAL, i, mRulersWidth);

                mFrmDesign.mApaObj.mGrids.Add(gridLine);

                gridLine.setSelected(false);

                g.ResetTransform();
                g.ResetClip();
                g.TranslateTransform(mRulersWidth, mRulersWidth);

                if (gridLine.getType() == GUIDE_LINE_TYPE.VERTICAL)
                {
                    g.TranslateTransform(getManualScrollPositionX(), 0);
                }
                else
                {
                    g.TranslateTransform(0, getManualScrollPositionY());
                }
                gridLine.draw(g, ClientRectangle.Size);
            }

            // Width comes from the vertical-spine orientation, while the height above comes from
            // no orientation.
            int width = mFrmDesign.mApaObj.GetWidth(ORIENTATION.OR_VERTICALSPINE);
            for (int i = 0; i < width; i = i + ApplicationProfile.getGridSize())
            {
                GridLine gridLine = new GridLine(mFrmDesign.mApaObj, GUIDE_LINE_TYPE.VERTICAL, i, mRulersWidth);

                mFrmDesign.mApaObj.mGrids.Add(gridLine);

                gridLine.setSelected(false);

                g.ResetTransform();
                g.ResetClip();
                g.TranslateTransform(mRulersWidth, mRulersWidth);

                if (gridLine.getType() == GUIDE_LINE_TYPE.VERTICAL)
                {
                    g.TranslateTransform(getManualScrollPositionX(), 0);
                }
                else
                {
                    g.TranslateTransform(0, getManualScrollPositionY());
                }
                gridLine.draw(g, ClientRectangle.Size);
            }
        }

        /// <summary>
        /// Sets each scroll bar's Maximum to how far the content s exceeds the client area, plus
        /// the ruler width; when the content fits, the bar is disabled and its Maximum set to zero.
        /// Example: content 1200 wide in an 800 pixel client with 15 pixel rulers gives 415.
        /// </summary>
        private void setManualScrollMinSize(Size s)
        {
            int xMax = 0;

            xMax = (s.Width - ClientRectangle.Width + mRulersWidth);
            if (xMax < 0)
            {
                hbar.Enabled = false;
                xMax = 0;
            }
            else
            {
                hbar.Enabled = true;
            }
            hbar.Maximum = xMax;

            int yMax = (s.Height - ClientRectangle.Height + mRulersWidth);
            if (yMax < 0)
            {
                vbar.Enabled = false;
                yMax = 0;
            }
            else
            {
                vbar.Enabled = true;
            }
            vbar.Maximum = yMax;
        }

        /// <summary>
        /// Hit-tests the side under the point. A hit without Shift replaces the selection and with
        /// Shift adds to it; a miss clears the selection. For a single text element the font
        /// toolbar is shown and loaded from its bold, italic, underline, size, family and
        /// alignment; otherwise it stays hidden.
        /// </summary>
        public void selectElementFromDesign(int xPos, int yPos)
        {
            CoverSide selectedSide = null;
            // Hidden first and shown again only for a single text selection.
            mFrmDesign.barToolbarTextFont.Visible = false;

            if (mFrmDesign.mApaObj == null) { return; }

            selectedSide = mFrmDesign.mApaObj.SelectSide(xPos, yPos);

            if (selectedSide == null)
            {
                return;
            }

            DesignElement selectedElement = selectedSide.SelectDesignElement(xPos, yPos);

            if (selectedElement != null)
            {
                if ((ModifierKeys & Keys.Shift) != Keys.Shift && mSelectedElements.Count != 0)
                {
                    unselectAllElements();
                }

                selectedElement.setSelected(true);
                mSelectedElements.Add(selectedElement);

                UpdateXYCoordinates(selectedElement.getAbsXOffset(), selectedElement.getAbsYOffset());
                UpdateWidthHeight(selectedElement.getWidth(), selectedElement.getHeight());

                if (mSelectedElements.Count == 1)
                {
                    // The angle box shows the angle only when one element is selected.
                    mFrmDesign.txtAngle.Text = string.Format("{0:0}", selectedElement.getAngle());
                }

                if (selectedElement is TextDesignElement && mSelectedElements.Count == 1)
                {
                    TextDesignElement txtElement = ((TextDesignElement)selectedElement);
                    mFrmDesign.barToolbarTextFont.Visible = true;
                    mFrmDesign.btnBold.Checked = txtElement.isBold();
                    mFrmDesign.btnItalic.Checked = txtElement.isItalic();
                    mFrmDesign.btnUnderline.Checked = txtElement.isUnderline();
                    mFrmDesign.cbFontSizes.Text = txtElement.getFontSize().ToString();

                    string fontName = txtElement.getFontFamilyName();
                    int i = 0;
                    // Finds the family's index in the combo; when it is absent, i ends equal to
                    // the item count and the guard below leaves the selection unchanged.
                    foreach (FontCbo obj in mFrmDesign.cbFontFamilies.Items)
                    {
                        if (obj.FCFont.Name == fontName)
                        {
                            break;
                        }
                        i++;
                    }
                    if (i < mFrmDesign.cbFontFamilies.Items.Count)
                    {
                        mFrmDesign.cbFontFamilies.SelectedIndex = i;
                    }
                    // All three alignment buttons are cleared first so exactly one ends up checked
                    // for a known alignment.
                    mFrmDesign.btnAlignCenter.Checked = false;
                    mFrmDesign.btnAlignLeft.Checked = false;
                    mFrmDesign.btnAlignRight.Checked = false;
                    StringAlignment align = txtElement.getAlignment();
                    if (align == StringAlignment.Center)
                    {
                        mFrmDesign.btnAlignCenter.Checked = true;
                    }
                    else if (align == StringAlignment.Far)
                    {
                        mFrmDesign.btnAlignRight.Checked = true;
                    }
                    else if(align == StringAlignment.Near)
                    {
                        mFrmDesign.btnAlignLeft.Checked = true;
                    }
                }
            }
            else if (mSelectedElements.Count != 0)
            {
                unselectAllElements();
            }
        }
        /// <summary>
        /// Same selection rules as selectElementFromDesign, except that the element is added while
        /// its own selected flag is cleared, the position boxes are not updated, and the panel is
        /// repainted at the end.
        /// </summary>
        public void selectElementVariableFromDesign(int xPos, int yPos)
        {
            CoverSide selectedSide = null;
            mFrmDesign.barToolbarTextFont.Visible = false;

            if (mFrmDesign.mApaObj == null) { return; }

            selectedSide = mFrmDesign.mApaObj.SelectSide(xPos, yPos);

            if (selectedSide == null)
            {
                return;
            }

            DesignElement selectedElement = selectedSide.SelectDesignElement(xPos, yPos);

            if (selectedElement != null)
            {
                if ((ModifierKeys & Keys.Shift) != Keys.Shift && mSelectedElements.Count != 0)
                {
                    unselectAllElements();
                }

                selectedElement.setSelected(false);
                mSelectedElements.Add(selectedElement);

                if (mSelectedElements.Count == 1)
                {
                    mFrmDesign.txtAngle.Text = string.Format("{0:0}", selectedElement.getAngle());
                }

                if (selectedElement is TextDesignElement && mSelectedElements.Count == 1)
                {
                    TextDesignElement txtElement = ((TextDesignElement)selectedElement);
                    mFrmDesign.barToolbarTextFont.Visible = true;
                    mFrmDesign.btnBold.Checked = txtElement.isBold();
                    mFrmDesign.btnItalic.Checked = txtElement.isItalic();
                    mFrmDesign.btnUnderline.Checked = txtElement.isUnderline();
                    mFrmDesign.cbFontSizes.Text = txtElement.getFontSize().ToString();

                    string fontName = txtElement.getFontFamilyName();
                    int i = 0;
                    foreach (FontCbo obj in mFrmDesign.cbFontFamilies.Items)
                    {
                        if (obj.FCFont.Name == fontName)
                        {
                            break;
                        }
                        i++;
                    }
                    mFrmDesign.cbFontFamilies.SelectedIndex = i;
                    mFrmDesign.btnAlignCenter.Checked = false;
                    mFrmDesign.btnAlignLeft.Checked = false;
                    mFrmDesign.btnAlignRight.Checked = false;
                    StringAlignment align = txtElement.getAlignment();
                    if (align == StringAlignment.Center)
                    {
                        mFrmDesign.btnAlignCenter.Checked = true;
                    }
                    else if (align == StringAlignment.Far)
                    {
                        mFrmDesign.btnAlignRight.Checked = true;
                    }
                    else if (align == StringAlignment.Near)
                    {
                        mFrmDesign.btnAlignLeft.Checked = true;
                    }
                }
            }
            else if (mSelectedElements.Count != 0)
            {
                unselectAllElements();
            }

            this.Refresh();
        }

        /// <summary>
        /// Fills menuStrip with the distinct layer names of all elements under the point on the hit
        /// side and keeps those elements in mElementsList for the layer menu handler. Returns null
        /// when there is no cover or no side at the point.
        /// </summary>
        public ToolStripMenuItem addFoilNamesToContextMenu(int xPos, int yPos, ToolStripMenuItem menuStrip)
        {
            CoverSide selectedSide = null;

            if (mFrmDesign.mApaObj == null) { return null; }

            selectedSide = mFrmDesign.mApaObj.SelectSide(xPos, yPos);

            if (selectedSide == null)
            {
                return null;
            }

            mElementsList = selectedSide.searchElementInLayers(xPos, yPos);

            bool elementFound;

            foreach (DesignElement currentElemet in mElementsList)
            {
                elementFound = false;
                // Linear check against captions already added, so each layer name appears once.
                foreach (ToolStripItem ItemToBtnLayer in menuStrip.DropDown.Items)
                {
                    if (ItemToBtnLayer.Text == currentElemet.mParent.mParent.getName())
                    {
                        elementFound = true;
                        break;
                    }
                }
                if (elementFound == false)
                {
                    menuStrip.DropDown.Items.Add(currentElemet.mParent.mParent.getName());
                }
            }

            return menuStrip;
        }
        /// <summary>
        /// Adds one item per layer returned by the side's getOtherElementInLayers for the point,
        /// without removing duplicates; null when there is no cover or side there.
        /// </summary>
        public ToolStripMenuItem addOtherFoilNamesToContextMenu(int xPos, int yPos, ToolStripMenuItem menuStrip)
        {
            CoverSide selectedSide = null;

            if (mFrmDesign.mApaObj == null) { return null; }

            selectedSide = mFrmDesign.mApaObj.SelectSide(xPos, yPos);

            if (selectedSide == null)
            {
                return null;
            }

            List<Layer> mOtherLayersList = selectedSide.getOtherElementInLayers(xPos, yPos);

            foreach (Layer currentLayer in mOtherLayersList)
            {
                    menuStrip.DropDown.Items.Add(currentLayer.getName());
            }

            return menuStrip;
        }

        /// <summary>
        /// In EDIT_TEXT with one text element selected, turns TextHighlight on before moving the
        /// caret, so the movement keys (and A, which selects all) act with highlighting on; other
        /// keys only set the flag and repaint.
        /// </summary>
        public void HighlightSelectedText(Keys keycode)
        {
            if (getMode() == DESIGN_MODE.EDIT_TEXT && mSelectedElements.Count == 1 && mSelectedElements[0] is TextDesignElement)
            {
                ((TextDesignElement)mSelectedElements[0]).TextHighlight = true;
                switch (keycode)
                {
                    case Keys.Left:
                        ((TextDesignElement)mSelectedElements[0]).moveCursorLeft();
                        break;
                    case Keys.Right:
                        ((TextDesignElement)mSelectedElements[0]).moveCursorRight();
                        break;
                    case Keys.Up:
                        ((TextDesignElement)mSelectedElements[0]).moveCursorUp();
                        break;
                    case Keys.Down:
                        ((TextDesignElement)mSelectedElements[0]).moveCursorDown();
                        break;
                    case Keys.Home:
                        ((TextDesignElement)mSelectedElements[0]).moveCursorHome();
                        break;
                    case Keys.End:
                        ((TextDesignElement)mSelectedElements[0]).moveCursorEnd();
                        break;
                    case Keys.A:
                        ((TextDesignElement)mSelectedElements[0]).SelectAllText(-1, -1);
                        break;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// With no element selected but a print area selected, Up and Down move the area by 0.5 mm
        /// converted to dots; other keys only refresh its position. Otherwise, in EDIT_TEXT the
        /// caret moves inside each text element and the font toolbar follows it, and in NORMAL each
        /// selected element moves 0.5 mm in the arrow's direction.
        /// </summary>
        public void arrowKeyPressed(Keys keycode)
        {
            //if no text element is selected then check print area nudging
            if (mSelectedElements.Count == 0 && getSelectedPrintArea() != null)
            {
                switch (keycode)
                {
                    case Keys.Up:
                        mCurrentDesignAction = new MoveAction(getSelectedPrintArea());
                        addAction(mCurrentDesignAction);
                        // The converted step is added before the cast to int, so the fraction of
                        // the result is dropped.
                        getSelectedPrintArea().setRelYOffset((int)(getSelectedPrintArea().getRelYOffset() - UnitConverterAPI.mmToDots(0.5)));
                        ChangeMadeInDesign();
                        break;
                    case Keys.Down:
                        mCurrentDesignAction = new MoveAction(getSelectedPrintArea());
                        addAction(mCurrentDesignAction);
                        getSelectedPrintArea().setRelYOffset((int)(getSelectedPrintArea().getRelYOffset() + UnitConverterAPI.mmToDots(0.5)));
                        ChangeMadeInDesign();
                        break;
                }

                UpdateXYCoordinates(-1, getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA));
                return;
            }

            // One MoveAction is built before the loop and pushed again for each element moved.
            mCurrentDesignAction = new MoveAction(mSelectedElements);

            foreach (DesignElement currentElement in mSelectedElements)
            {
                if (mCurrentMode == DESIGN_MODE.EDIT_TEXT && currentElement != null && currentElement is TextDesignElement)
                {
                    if (keycode == Keys.Up)
                    {
                        ((TextDesignElement)currentElement).moveCursorUp();
                    }
                    else if (keycode == Keys.Down)
                    {
                        ((TextDesignElement)currentElement).moveCursorDown();
                    }
                    else if (keycode == Keys.Right)
                    {
                        ((TextDesignElement)currentElement).moveCursorRight();
                    }
                    else if (keycode == Keys.Left)
                    {
                        ((TextDesignElement)currentElement).moveCursorLeft();
                    }
                    mFrmDesign.btnBold.Checked = ((TextDesignElement)currentElement).isBold();
                    mFrmDesign.btnItalic.Checked = ((TextDesignElement)currentElement).isItalic();
                    mFrmDesign.btnUnderline.Checked = ((TextDesignElement)currentElement).isUnderline();
                    mFrmDesign.cbFontSizes.Text = ((TextDesignElement)currentElement).getFontSize().ToString();

                    string fontName = ((TextDesignElement)currentElement).getFontFamilyName();
                    int fontCount = 0;
                    foreach (FontCbo FontCombo in mFrmDesign.cbFontFamilies.Items)
                    {
                        if (FontCombo.FCFont.Name == fontName)
                        {
                            break;
                        }
                        fontCount++;
                    }
                    // SelectedIndex is set to the loop count, which equals the item count when the
                    // family is not listed.
                    mFrmDesign.cbFontFamilies.SelectedIndex = fontCount;
                    StringAlignment align = ((TextDesignElement)currentElement).getAlignment();
                    switch (align)
                    {
                        // Exactly one alignment button ends up checked.
                        case StringAlignment.Near: mFrmDesign.btnAlignLeft.Checked = true;
                            mFrmDesign.btnAlignCenter.Checked = false;
                            mFrmDesign.btnAlignRight.Checked = false;
                            break;
                        case StringAlignment.Center: mFrmDesign.btnAlignLeft.Checked = false;
                            mFrmDesign.btnAlignCenter.Checked = true;
                            mFrmDesign.btnAlignRight.Checked = false;
                            break;
                        case StringAlignment.Far: mFrmDesign.btnAlignLeft.Checked = false;
                            mFrmDesign.btnAlignCenter.Checked = false;
                            mFrmDesign.btnAlignRight.Checked = true;
                            break;
                    }
                    this.Refresh();
                }
                else if (mCurrentMode == DESIGN_MODE.NORMAL && currentElement != null)
                {
                    if (keycode == Keys.Up)
                    {

                        addAction(mCurrentDesignAction);
                        // The two false flags are passed through to the element's arrow setter.
                        currentElement.setYbyUsingArrow((int)(currentElement.getRelYOffset() - UnitConverterAPI.mmToDots(0.5)), false, false);
                        ChangeMadeInDesign();
                    }
                    else if (keycode == Keys.Down)
                    {
                        addAction(mCurrentDesignAction);
                        currentElement.setYbyUsingArrow((int)(currentElement.getRelYOffset() + UnitConverterAPI.mmToDots(0.5)), false, false);
                        ChangeMadeInDesign();
                    }
                    else if (keycode == Keys.Right)
                    {
                        addAction(mCurrentDesignAction);
                        currentElement.setXbyUsingArrow((int)(currentElement.getRelXOffset() + UnitConverterAPI.mmToDots(0.5)), false, false);
                        ChangeMadeInDesign();
                    }
                    else if (keycode == Keys.Left)
                    {
                        addAction(mCurrentDesignAction);
                        currentElement.setXbyUsingArrow((int)(currentElement.getRelXOffset() - UnitConverterAPI.mmToDots(0.5)), false, false);
                        ChangeMadeInDesign();
                    }
                }
            }
        }

        /// <summary>
        /// Tries to paste clipboard text into each selected text element in the text or NORMAL
        /// modes, switching to EDIT_TEXT and syncing the font toolbar on success. Only when no
        /// element took text does it fall back to pasting whole elements through pasteElement.
        /// </summary>
        public void copyFromClipBoard()
        {
            bool pastedText = false;

            foreach (DesignElement currentElement in mSelectedElements)
            {
                // Outside these modes no text is pasted, but each element's position is still
                // shown.
                if (mCurrentMode == DESIGN_MODE.EDIT_TEXT || mCurrentMode == DESIGN_MODE.INSERT_TEXT || mCurrentMode == DESIGN_MODE.NORMAL)
                {
                    if (currentElement != null && currentElement is TextDesignElement)
                    {
                        TextDesignElement textElem = (TextDesignElement)currentElement;

                        // The helper's result decides whether the element-paste fallback below
                        // runs.
                        if (UIUtility.PasteClipBoardText(textElem))
                        { 
                            setMode(DESIGN_MODE.EDIT_TEXT);

                            mFrmDesign.btnBold.Checked = textElem.isBold();
                            mFrmDesign.btnItalic.Checked = textElem.isItalic();
                            mFrmDesign.btnUnderline.Checked = textElem.isUnderline();
                            mFrmDesign.cbFontSizes.Text = textElem.getFontSize().ToString();

                            string fontName = textElem.getFontFamilyName();
                            int j = 0;
                            foreach (FontCbo obj in mFrmDesign.cbFontFamilies.Items)
                            {
                                if (obj.FCFont.Name == fontName)
                                {
                                    break;
                                }
                                j++;
                            }
                            mFrmDesign.cbFontFamilies.SelectedIndex = j;
                            pastedText=true;
                        }
                    }
                }
                UpdateXYCoordinates(currentElement.getAbsXOffset(), currentElement.getAbsYOffset());
                UpdateWidthHeight(currentElement.getWidth(), currentElement.getHeight());
            }

            if (!pastedText)
            {
                pasteElement();
            }
        }

        /// <summary>
        /// Reverses the newest action and removes it from the history, then shows the position of
        /// the first selected element, else of the print area, else blanks the boxes. An empty
        /// history does nothing.
        /// </summary>
        internal void undo()
        {
            if (mActionsList.Count != 0)
            {
                mActionsList[mActionsList.Count - 1].Undo();
                mActionsList.RemoveAt(mActionsList.Count - 1);

                if (mSelectedElements.Count == 0 && getSelectedPrintArea() != null)
                {
                    UpdateXYCoordinates(-1, getSelectedPrintArea().getAbsYOffset(DEPTH_LEVEL.APA));
                    UpdateWidthHeight(-1, getSelectedPrintArea().getHeight());
                }
                else if (mSelectedElements.Count > 0)
                {
                    UpdateXYCoordinates(mSelectedElements[0].getAbsXOffset(), mSelectedElements[0].getAbsYOffset());
                    UpdateWidthHeight(mSelectedElements[0].getWidth(), mSelectedElements[0].getHeight());
                }
                else
                {
                    UpdateXYCoordinates(-1, -1);
                    UpdateWidthHeight(-1, -1);
                }
            }
        }

        internal string getFirstNonEmptyLayerName()
        {
            List<CoverSide> sidesList = mFrmDesign.mApaObj.GetAllSides();

            return "";
        }

        /// <summary>
        /// Peeks at the action undo would reverse next, or null when the history is empty.
        /// </summary>
        internal DesignAction getNextActionToUndo()
        {
            if (mActionsList.Count > 0)
            {
                return mActionsList[mActionsList.Count - 1];
            }
            return null;
        }

        /// <summary>
        /// With snapping on, rounds both coordinates down to a multiple of the grid size through
        /// integer division. Example with grid 10: 37 becomes 30. Negative values truncate toward
        /// zero, so -7 becomes 0.
        /// </summary>
        internal void SnapToGrid(ref int X, ref int Y)
        {
            if (!ApplicationProfile.mSnapping)
            {
                return;
            }

            X = ApplicationProfile.getGridSize() * (X / ApplicationProfile.getGridSize());
            Y = ApplicationProfile.getGridSize() * (Y / ApplicationProfile.getGridSize());
        }

        /// <summary>
        /// Moves the whole selection to the named layer on the first element's side by copy, delete
        /// and paste: the selection goes to the clipboard, a DeleteAction is recorded and the
        /// elements removed, then the target layer's default print area is selected (or a copy of
        /// the source area created) at the source area's Y, and pasteElement puts the elements
        /// back. The final break makes the loop body run once.
        /// </summary>
        public void moveLayer(string layerName)
        {
            foreach (DesignElement currentElement in mSelectedElements)
            {
                CoverSide elemSide = currentElement.mParent.mParent.mParent;
                PrintArea elemPrintarea = currentElement.mParent;
                Layer elemLayer = elemSide.getLayerByName(layerName);
                // The clipboard is the transfer channel, so whatever it held before is replaced.
                copyElement();

                mCurrentDesignAction = new DeleteAction(mSelectedElements);
                addAction(mCurrentDesignAction);

                foreach (DesignElement elem in mSelectedElements)
                {
                    PrintArea tmpParea = elem.mParent;
                    tmpParea.removeDesignElement(elem);
                }
                mSelectedLayer = elemLayer ;
                elemSide.mSelectedLayer = elemLayer;

                setSelectedPrintArea(elemSide.mSelectedLayer.getDefaultPrintArea());

                if (getSelectedPrintArea() == null)
                {
                    setSelectedPrintArea(elemSide.addSamePrintArea(elemPrintarea));
                }
                else
                {
                    // An existing default area is moved to the source area's Y so pasted offsets
                    // land at the same height.
                    getSelectedPrintArea().setRelYOffset(elemPrintarea.getRelYOffset());
                }

                // pasteElement reads back the text copyElement has just written.
                pasteElement();
                ChangeMadeInDesign();
                break;
            }
        }

        /// <summary>
        /// Menu version of moveLayer that also points the layer window at the target layer, marks
        /// that layer selected and refreshes the window.
        /// </summary>
        private void moveLayerMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            foreach (DesignElement currentElement in mSelectedElements)
            {
                CoverSide elemSide = currentElement.mParent.mParent.mParent;
                PrintArea elemPrintarea = currentElement.mParent;
                Layer elemLayer = elemSide.getLayerByName(e.ClickedItem.Text);
                copyElement();

                mCurrentDesignAction = new DeleteAction(mSelectedElements);
                addAction(mCurrentDesignAction);

                foreach (DesignElement elem in mSelectedElements)
                {
                    PrintArea tmpParea = elem.mParent;
                    tmpParea.removeDesignElement(elem);
                }

                // The layer window index is layerIndex + 1, as in the select-layer handler.
                Formatic.UserInterface.UserInterface.Printing.LayerWindow.getDefault().selectedLayerIndex = elemLayer.layerIndex + 1;

                elemLayer.selected = true;
                mSelectedLayer = elemLayer;
                elemSide.mSelectedLayer  = elemLayer;

                setSelectedPrintArea(elemSide.mSelectedLayer.getDefaultPrintArea());

                if (getSelectedPrintArea() == null)
                {
                    setSelectedPrintArea(elemSide.addSamePrintArea(elemPrintarea));
                }
                else
                {
                    getSelectedPrintArea().setRelYOffset(elemPrintarea.getRelYOffset());
                }

                pasteElement();

                if (currentElement is TextDesignElement)
                {
                    ((TextDesignElement)currentElement).setEditMode(true);
                }

                Formatic.UserInterface.UserInterface.Printing.LayerWindow.getDefault().Refresh();
                ChangeMadeInDesign();
                break;
            }
        }

        /// <summary>
        /// Clears the selected and edit flags on every selected element, empties the list and
        /// resets the bold, italic and underline buttons; refresh decides whether to repaint.
        /// </summary>
        internal void unselectAllElements(bool refresh)
        {
            foreach (DesignElement elem in mSelectedElements)
            {
                elem.setSelected(false);
                if (elem is TextDesignElement)
                {
                    ((TextDesignElement)elem).setEditMode(false);
                }
            }
            mSelectedElements.Clear();

            mFrmDesign.btnBold.Checked = false;
            mFrmDesign.btnItalic.Checked = false;
            mFrmDesign.btnUnderline.Checked = false;
            if (refresh)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Relative Y of the selected print area at cover level, or 0 when none is selected.
        /// </summary>
        public int getPrintAreaYOffset()
        {
            if (getSelectedPrintArea() == null)
            {
                return 0;
            }
            return getSelectedPrintArea().getRelYOffset(DEPTH_LEVEL.APA);
        }

        /// <summary>
        /// Sets the selected area's relative Y directly, with no undo entry.
        /// </summary>
        public void movePrintArea( int yPos)
        {
            if (getSelectedPrintArea() == null)
            {
                return;
            }
            getSelectedPrintArea().setRelYOffset(yPos);
            ChangeMadeInDesign();
        }

        /// <summary>
        /// Centres the selected print area vertically, with no undo entry and no repaint.
        /// </summary>
        internal void MovePrintAreatoMiddle()
        {
            if (getSelectedPrintArea() == null)
            {
                return;
            }

            getSelectedPrintArea().alignObjectMiddle();
        }

        /// <summary>
        /// Shows a position, given in dots, in the form's X and Y boxes in the current unit,
        /// floored to the nearest half unit, and stores the same values in the application profile.
        /// -1 means not applicable, and that box is blanked and disabled. Example in millimetres:
        /// 12.74 mm gives floor(25.48) / 2 = 12.5.
        /// </summary>
        internal void UpdateXYCoordinates(double x, double y)
        {
            double tmpX = x;
            double tmpY = y;

            // Unit labels show the lowercase name of the unit setting.
            mFrmDesign.lblXUnit.Text = (ApplicationProfile.mUnits).ToString().ToLower();
            mFrmDesign.lblYUnit.Text = (ApplicationProfile.mUnits).ToString().ToLower();

            if ((ApplicationProfile.mUnits).ToString() == "INCH")
            {
                ApplicationProfile.setxCord(Math.Floor(UnitConverterAPI.DotsToinches(tmpX) * 2) / 2);
                ApplicationProfile.setyCord(Math.Floor(UnitConverterAPI.DotsToinches(tmpY) * 2) / 2);

                // -1 is compared against the original argument, not the converted value.
                if (x == -1)
                {
                    mFrmDesign.txtXCoordinate.Text = "";
                    mFrmDesign.txtXCoordinate.Enabled = false;
                }
                else
                {
                    mFrmDesign.txtXCoordinate.Text = (Math.Floor(UnitConverterAPI.DotsToinches(tmpX) * 2) / 2).ToString();
                    mFrmDesign.txtXCoordinate.Enabled = true;
                }

                if (y == -1)
                {
                    mFrmDesign.txtYCoordinate.Text = "";
                    mFrmDesign.txtYCoordinate.Enabled = false;
                }
                else
                {
                    mFrmDesign.txtYCoordinate.Text = (Math.Floor(UnitConverterAPI.DotsToinches(tmpY) * 2) / 2).ToString();
                    mFrmDesign.txtYCoordinate.Enabled = true;
                }
            }
            else
            {
                ApplicationProfile.setxCord(Math.Floor(UnitConverterAPI.DotsToMM(tmpX) * 2) / 2);
                ApplicationProfile.setyCord(Math.Floor(UnitConverterAPI.DotsToMM(tmpY) * 2) / 2);
                if (x == -1)
                {
                    mFrmDesign.txtXCoordinate.Text = "";
                    mFrmDesign.txtXCoordinate.Enabled = false;
                }
                else
                {
                    mFrmDesign.txtXCoordinate.Text = (Math.Floor(UnitConverterAPI.DotsToMM(tmpX) * 2) / 2).ToString();
                    mFrmDesign.txtXCoordinate.Enabled = true;
                }

                if (y == -1)
                {
                    mFrmDesign.txtYCoordinate.Text = "";
                    mFrmDesign.txtYCoordinate.Enabled = false;
                }
                else
                {
                    mFrmDesign.txtYCoordinate.Text = (Math.Floor(UnitConverterAPI.DotsToMM(tmpY) * 2) / 2).ToString();
                    mFrmDesign.txtYCoordinate.Enabled = true;
                }
            }
            // Controls are invalidated and the form refreshed so the new values appear at once.
            mFrmDesign.txtXCoordinate.Invalidate();
            mFrmDesign.txtYCoordinate.Invalidate();
            mFrmDesign.lblXUnit.Invalidate();
            mFrmDesign.lblYUnit.Invalidate();
            mFrmDesign.Refresh();
        }

        /// <summary>
        /// Like UpdateXYCoordinates, but sizes are rounded to whole units with Math.Round, whose
        /// default mode sends halves to the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        internal void UpdateWidthHeight(double width, double height)
        {
            double tmpWidth = width;
            double tmpHeight = height;
            mFrmDesign.lblWidthUnit.Text = (ApplicationProfile.mUnits).ToString().ToLower();
            mFrmDesign.lblHeightUnit.Text = (ApplicationProfile.mUnits).ToString().ToLower();
            if ((ApplicationProfile.mUnits).ToString() == "INCH")
            {
                ApplicationProfile.setWidth(Math.Round(UnitConverterAPI.DotsToinches(tmpWidth),0));
                ApplicationProfile.setHeight(Math.Round(UnitConverterAPI.DotsToinches(tmpHeight),0));
                if (width == -1)
                {
                    mFrmDesign.txtWidth.Text = "";
                    mFrmDesign.txtWidth.Enabled = false;
                }
                else
                {
                    mFrmDesign.txtWidth.Text = (Math.Round(UnitConverterAPI.DotsToinches(tmpWidth),0)).ToString();
                    mFrmDesign.txtWidth.Enabled = true;
                }
                if (height == -1)
                {
                    mFrmDesign.txtHeight.Text = "";
                    mFrmDesign.txtHeight.Enabled = false;
                }
                else
                {
                    mFrmDesign.txtHeight.Text = (Math.Round(UnitConverterAPI.DotsToinches(tmpHeight),0)).ToString();
                    mFrmDesign.txtHeight.Enabled = true;
                }
            }
            else
            {
                ApplicationProfile.setWidth(Math.Round(UnitConverterAPI.DotsToMM(tmpWidth),0));
                ApplicationProfile.setHeight(Math.Round(UnitConverterAPI.DotsToMM(tmpHeight),0));
                if (width == -1)
                {
                    mFrmDesign.txtWidth.Text = "";
                    mFrmDesign.txtWidth.Enabled = false;
                }
                else
                {
                    mFrmDesign.txtWidth.Text = (Math.Round(UnitConverterAPI.DotsToMM(tmpWidth),0)).ToString();
                    mFrmDesign.txtWidth.Enabled = true;
                }

                if (height == -1)
                {
                    mFrmDesign.txtHeight.Text = "";
                    mFrmDesign.txtHeight.Enabled = false;
                }
                else
                {
                    mFrmDesign.txtHeight.Text = (Math.Round(UnitConverterAPI.DotsToMM(tmpHeight),0)).ToString();
                    mFrmDesign.txtHeight.Enabled = true;
                }
            }

            mFrmDesign.txtHeight.Invalidate();
            mFrmDesign.txtWidth.Invalidate();
            mFrmDesign.lblHeightUnit.Invalidate();
            mFrmDesign.lblWidthUnit.Invalidate();
            mFrmDesign.Refresh();
        }

        /// <summary>
        /// Shows the cursor position in the status label in whole units, truncated by the int cast.
        /// </summary>
        private void UpdateMouseCoordinates(int x, int y)
        {

            int tmpx = x;
            int tmpy = y;
            if ((ApplicationProfile.mUnits).ToString() == "INCH")
            {
                tmpx = (int)UnitConverterAPI.DotsToinches(x);
                tmpy = (int)UnitConverterAPI.DotsToinches(y);
                
            }
            else
            {
                tmpx = (int)UnitConverterAPI.DotsToMM(x);
                tmpy = (int)UnitConverterAPI.DotsToMM(y);

            }
            mFrmDesign.lblMouseLocation.Text = "X:" + tmpx.ToString() + ((ApplicationProfile.mUnits).ToString()).ToLower() + " Y:" + tmpy.ToString() + ((ApplicationProfile.mUnits).ToString()).ToLower();
            mFrmDesign.lblMouseLocation.Invalidate();
        }
        /// <summary>
        /// Designer setup: the panel fills its parent with no margin.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DesignPanel
            // 
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.ResumeLayout(false);
        }
    }
}
