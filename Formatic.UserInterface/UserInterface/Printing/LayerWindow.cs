/*
 * Shows the current cover's layers as table rows and keeps the layer lists of every CoverSide in
 * step with what the user does in that table. Each row holds a number label, a foil-group combo
 * box, a visible check box and a print check box, and the material combo box at the bottom belongs
 * to the selected row. update stores the main form, the design panel and the cover, and
 * IntializationPrivatized then rebuilds every row from the cover's sides. Row 0 is the header, so
 * table row r stands for layer list index r - 1, and selectedLayerIndex holds the selected row
 * number. Handlers change the matching layer on every side, record an action on mPnlDesign and
 * usually call ChangeMadeInDesign. addMaterial sets the design panel's selected layer and fills
 * the material list, and most handlers dereference mApaObj and mPnlDesign, so update has to run
 * before them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using VeldetroDataLib1;
using BraleZa;

namespace Formatic.UserInterface.UserInterface.Printing
{
    public partial class LayerWindow : UserControl
    {
        /// <summary>
        /// Number of layer rows built by IntializationPrivatized. It is never below 1, so a cover
        /// with no layers still gets one row.
        /// </summary>
        private int savedLayers = 0;
        /// <summary>
        /// Holds a table row number, not a list index; row 3, for example, means mLayersList[2].
        /// CellPaint paints this row blue, and the move, delete, material and check box handlers
        /// all act on the layer at selectedLayerIndex - 1.
        /// </summary>
        internal int selectedLayerIndex = 0; //counts selected layer index
        /// <summary>
        /// CellPaint calls addMaterial for the highlighted row only while k is 0, then sets k to 1.
        /// Code that picks a new selected row sets k back to 0, so the next repaint loads that
        /// row's materials once.
        /// </summary>
        int k = 0;
        /// <summary>
        /// These four fields point at the controls of the row built most recently; building a row
        /// replaces them. addItemToComboBox fills whichever combo box cmboLayerName1 points to at
        /// the moment it is called.
        /// </summary>
        private Label lblLayer1;
        private CheckBox checkBoxVisible1;
        private CheckBox checkBoxPrintActive1;
        private ComboBox cmboLayerName1;

        /// <summary>
        /// Set by update. mApaObj is the cover whose sides' layer lists the rows mirror, and
        /// mPnlDesign receives the recorded actions and the change notifications.
        /// </summary>
        public StartUpScreen mMainForm;
        public Cover mApaObj;
        public DesignPanel mPnlDesign;
        public CoverSide cSide;

        //Singleton instance variable
        private static LayerWindow instance;

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static LayerWindow getDefault()
        {
            if (instance == null)
            {
                instance = new LayerWindow();
            }
            return instance;
        }

        /// <summary>
        /// The designer code builds only the panels and the header row; layer rows appear once
        /// update is called.
        /// </summary>
        public LayerWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the three references, shows the unpin image when
        /// ApplicationProfile.AutoHideLayerWindow is true and the pin image otherwise, rebuilds the
        /// rows, and returns this control so the caller can host it.
        /// </summary>
        public UserControl update(StartUpScreen tmpForm, DesignPanel mPanel, Cover mApaObj1)
        {
            mPnlDesign = mPanel;
            mMainForm = tmpForm;
            mApaObj = mApaObj1;
            if (ApplicationProfile.AutoHideLayerWindow == true)
            {
                btnAutoHide.Image = Properties.Resources.unpin;
            }
            else
            {
                btnAutoHide.Image = Properties.Resources.pin;
            }

            // Runs after the fields are set, because the rebuild reads mApaObj.
            IntializationPrivatized();
            return this;
        }

        //handles the first initialization
        private void IntializationPrivatized()
        {
            // Layout stays suspended while many controls are removed and added, and the resume
            // calls at the end of the method lay everything out in one pass.
            pnlBottom.SuspendLayout();
            pnlTable.SuspendLayout();
            tableLayerLayoutPanel.SuspendLayout();
            pnlTitle.SuspendLayout();
            this.SuspendLayout();

            // With no cover loaded the table is left as it is and only the layout is suspended and
            // resumed.
            if (mApaObj != null)
            {
                List<CoverSide> listsSides;
                // savedLayers takes the cover's layer count when there is more than one layer and
                // 1 otherwise, so a cover with zero or one layer gives a single row.
                listsSides = mApaObj.GetAllSides();
                //empty table
                if (mApaObj.GetLayersList().Count > 1)
                {
                    savedLayers = mApaObj.GetLayersList().Count;
                }
                else
                {
                    savedLayers = 1;
                }
                // Clears every row below the header using the old RowCount, before RowCount is
                // reset below. With RowCount 4, for example, rows 1 to 3 are emptied in columns 0
                // to 3.
                for (int i = 0; i < (tableLayerLayoutPanel.RowCount - 1); i++)
                {
                    Control control;
                    for (int j = 0; j < 4; j++)
                    {
                        control = tableLayerLayoutPanel.GetControlFromPosition(j, i + 1);
                        if (control != null)
                        {
                            tableLayerLayoutPanel.Controls.Remove(control);
                        }
                    }
                }


                //resets rowcount 
                tableLayerLayoutPanel.RowCount = savedLayers + 1; // one row for title, empty layer

                #region two for loop one in another
                //this loop should run as many times as layers in Apa
                for (int j = 0; j < savedLayers; j++)
                {
                    // Row j + 1 holds layer j. The control names, the tags and the label text all
                    // use this row number, which lets the handlers find the row's combo box with
                    // "cmboLayerName_" plus the tag.
                    int tmpRowCount = j + 1;// taking in acount the header of table
                    lblLayer1 = new Label();

                    lblLayer1.Anchor = AnchorStyles.None;
                    lblLayer1.AutoSize = true;
                    lblLayer1.Name = "lblLayer_" + tmpRowCount.ToString();

                    lblLayer1.TabIndex = 0;
                    // The tag carries the row number; lblLayer1_Click reads it to pick the row.
                    lblLayer1.Tag = tmpRowCount;
                    lblLayer1.Text = (j + 1).ToString();
                    lblLayer1.Click += new System.EventHandler(lblLayer1_Click);

                    checkBoxVisible1 = new CheckBox();
                    checkBoxVisible1.Anchor = AnchorStyles.None;
                    checkBoxVisible1.AutoSize = true;
                    checkBoxVisible1.CheckAlign = ContentAlignment.MiddleCenter;
                    checkBoxVisible1.Name = "checkBoxVisible_" + tmpRowCount.ToString();
                    checkBoxVisible1.TabIndex = 2;
                    checkBoxVisible1.Tag = tmpRowCount;
                    checkBoxVisible1.UseVisualStyleBackColor = true;

                    // Visible comes from the first side when that side has layers, and from the
                    // second side otherwise; when both are empty the box stays unchecked.
                    if (listsSides[0].mLayersList.Count != 0)
                    {
                        checkBoxVisible1.Checked = listsSides[0].mLayersList[j].Visible;
                    }
                    else
                    {
                        if (listsSides[1].mLayersList.Count != 0)
                        {
                            checkBoxVisible1.Checked = listsSides[1].mLayersList[j].Visible;
                        }
                    }

                    //Handling Click Event
                    checkBoxVisible1.Click += new System.EventHandler(checkBoxVisible1_Click);


                    checkBoxPrintActive1 = new CheckBox();
                    checkBoxPrintActive1.Anchor = AnchorStyles.None;
                    checkBoxPrintActive1.AutoSize = true;
                    checkBoxPrintActive1.BackColor = System.Drawing.SystemColors.Control;
                    checkBoxPrintActive1.CheckAlign = ContentAlignment.MiddleCenter;
                    checkBoxPrintActive1.Name = "checkBoxPrintActive_" + tmpRowCount.ToString();
                    checkBoxPrintActive1.TabIndex = 3;
                    checkBoxPrintActive1.Tag = tmpRowCount;
                    checkBoxPrintActive1.UseVisualStyleBackColor = true;
                    // Print uses the same rule: the first side if it has layers, otherwise the
                    // second side.
                    if (listsSides[0].mLayersList.Count != 0)
                    {
                        checkBoxPrintActive1.Checked = listsSides[0].mLayersList[j].Print;
                    }
                    else
                    {
                        if (listsSides[1].mLayersList.Count != 0)
                        {
                            checkBoxPrintActive1.Checked = listsSides[1].mLayersList[j].Print;
                        }
                    }
                    //Handling Click Event
                    checkBoxPrintActive1.Click += new System.EventHandler(checkBoxPrintActive1_Click);


                    // The cell coordinates fix the column, so the combo box goes into column 1
                    // even though it is added after the other three controls.
                    this.tableLayerLayoutPanel.Controls.Add(lblLayer1, 0, tmpRowCount);
                    this.tableLayerLayoutPanel.Controls.Add(checkBoxVisible1, 2, tmpRowCount);
                    this.tableLayerLayoutPanel.Controls.Add(checkBoxPrintActive1, 3, tmpRowCount);


                    // Create ComboBox
                    cmboLayerName1 = new ComboBox();
                    cmboLayerName1.DropDownWidth = 200;
                    cmboLayerName1.FormattingEnabled = true;
                    // DropDownList allows only listed items, so the combo box's Text is always the
                    // text of a LayerNames entry or empty.
                    cmboLayerName1.DropDownStyle = ComboBoxStyle.DropDownList;
                    cmboLayerName1.Name = "cmboLayerName_" + tmpRowCount.ToString();
                    cmboLayerName1.TabIndex = 1;
                    cmboLayerName1.Tag = tmpRowCount;
                    this.tableLayerLayoutPanel.Controls.Add(cmboLayerName1, 1, tmpRowCount);
                    //fill comboxes with Forms
                    string tmpFrmName;
                    // The name comes from the cover's layer list when that list has layers, and
                    // from the second side otherwise. addItemToComboBox fills the combo box
                    // created just above and selects that name; this selection raises no layer
                    // update because the handler is attached only at the end of the loop.
                    if (mApaObj.GetLayersList().Count > 0)
                    {
                        addItemToComboBox((mApaObj.GetLayersList())[j].mName);
                        tmpFrmName = (mApaObj.GetLayersList())[j].mName;
                    }
                    else
                    {
                        if (listsSides[1].mLayersList.Count > 0)
                        {
                            addItemToComboBox(listsSides[1].mLayersList[j].mName);
                            tmpFrmName = listsSides[1].mLayersList[j].mName;
                        }
                        else
                        {
                            // A null name skips the layerIndex stamping and the highlight check
                            // below for this row.
                            tmpFrmName = null;
                        }

                    }
                    //if layer is selected, color it blue
                    if (tmpFrmName != null)
                    {
                        // selectedLayer starts at 0 and becomes j only when layer j is flagged
                        // selected (on the first side, or on the second when the first is empty).
                        // It can therefore only be j or 0.
                        int selectedLayer = 0;
                        // layerIndex = j stamps each layer with its row position; the later
                        // handlers match rows to layers by comparing against this value.
                        if (mApaObj.GetLayersList().Count > 0)
                        {
                            (mApaObj.GetLayersList())[j].layerIndex = j;
                        }
                        else
                        {
                            listsSides[1].mLayersList[j].layerIndex = j;
                        }

                        if (listsSides[0].mLayersList.Count != 0)
                        {
                            if (listsSides[0].mLayersList[j].selected == true)
                            {
                                selectedLayer = j;
                            }
                        }
                        else
                        {
                            if (listsSides[1].mLayersList.Count != 0)
                            {
                                if (listsSides[1].mLayersList[j].selected == true)
                                {
                                    selectedLayer = j;
                                }
                            }
                        }
                        Layer tmpSelectedLayer;
                        // The layer looked at is either layer j or layer 0, taken from the cover
                        // list, or from the second side when the cover list is empty.
                        if (mApaObj.GetLayersList().Count > 0)
                        {
                            tmpSelectedLayer = (mApaObj.GetLayersList())[selectedLayer];
                        }
                        else
                        {
                            tmpSelectedLayer = listsSides[1].mLayersList[selectedLayer];
                        }


                        string tmpLayerParent = null;

                        // The parent's selected layer name is used when one is set; otherwise the
                        // name of the first layer in the parent's list is used.
                        if (tmpSelectedLayer.mParent.mSelectedLayer != null)
                        {
                            tmpLayerParent = tmpSelectedLayer.mParent.mSelectedLayer.mName.ToString();
                        }
                        else
                        {
                            tmpLayerParent = (tmpSelectedLayer.mParent.mLayersList).FirstOrDefault().mName;

                        }

                        // The row is highlighted when its foil name equals that parent name. If
                        // several rows share the name, the last of them wins because the loop
                        // keeps going. k is reset so the next CellPaint loads this row's
                        // materials.
                        if (tmpFrmName == tmpLayerParent)
                        {
                            selectedLayerIndex = j + 1;
                            k = 0;
                        }
                    }
                    // Attached only after the initial selection, so building the rows records no
                    // actions and changes no layers.
                    cmboLayerName1.SelectedIndexChanged += new System.EventHandler(cmboLayerName1_SelectedIndexChanged);
                }
            }
                #endregion two for loop one in another

            // Resumes the layouts suspended at the start of the method so the new rows are laid
            // out in one pass.
            pnlBottom.ResumeLayout(true);
            pnlBottom.PerformLayout();
            pnlTable.ResumeLayout(true);
            tableLayerLayoutPanel.ResumeLayout(true);
            tableLayerLayoutPanel.PerformLayout();
            pnlTitle.ResumeLayout(true);
            pnlTitle.PerformLayout();
            this.ResumeLayout(true);

        }

        //get the index of foilName in GetLayerForm()
        private int getLayerIndex(string foilName)
        {
            // Returns the position of the last entry in Layer.LayerNames equal to foilName,
            // counting every entry. When nothing matches it returns 0, the same value a match at
            // position 0 gives.
            int i = 0, index = 0;
            foreach (string item in Layer.LayerNames)
            {
                if (item == foilName)
                {
                    index = i;
                }
                i++;
            }
            return index;
        }


        //found a way to capture layer name combobox selections
        private void cmboLayerName1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender's tag gives row r and list index r - 1. For each layer whose layerIndex
            // equals r - 1, the layer at list position r - 1 of that side is collected, and
            // updateLayer then writes the new combo text on each side once per match.
            List<CoverSide> tmpListSides = mApaObj.GetAllSides();

            int tmpTagId = (int)((ComboBox)sender).Tag;
            List<Layer> selectedLayerList = new List<Layer>();
            String tmpFormName = String.Empty;

            ComboBox cmboBox = tableLayerLayoutPanel.Controls.Find("cmboLayerName_" + tmpTagId, true).FirstOrDefault() as ComboBox;
            if (cmboBox != null)
            {
                int selectedIndex = (tmpTagId) - 1;
                for (int i = 0; i < tmpListSides.Count; i++)
                {
                    foreach (Layer tmpLayer in tmpListSides[i].mLayersList)
                    {
                        if (tmpLayer.layerIndex == selectedIndex)
                        {
                            selectedLayerList.Add(tmpListSides[i].mLayersList[selectedIndex]);
                        }
                    }
                }
                // The name is read before the updateLayer calls, and it is the name AddLayerAction
                // receives.
                tmpFormName = selectedLayerList[0].mName;

                for (int i = 0; i < tmpListSides.Count; i++)
                {
                    foreach (Layer tmpLayer in tmpListSides[i].mLayersList)
                    {
                        if (tmpLayer.layerIndex == selectedIndex)
                        {
                            tmpListSides[i].updateLayer(cmboBox.Text, selectedIndex);
                        }
                    }
                }
            }
            // addMaterial reloads the material list for the row and sets the design panel's
            // selected layer. Only then is the action recorded, with list index r - 1.
            addMaterial(tmpTagId);
            mPnlDesign.mCurrentDesignAction = new AddLayerAction(selectedLayerList, tmpTagId - 1, tmpFormName);
            mPnlDesign.addAction(mPnlDesign.mCurrentDesignAction);
            mPnlDesign.ChangeMadeInDesign();
        }

        private void tableLayerLayoutPanel_MouseClick(object sender, MouseEventArgs e)
        {
            // Finds the clicked cell by adding up row heights and column widths. With rows of 25
            // and 25, for example, a click at y = 30 falls in row 1. Row 0, the header, is
            // ignored. Only clicks on bare table area reach this handler, since the controls
            // inside the cells receive their own clicks.
            int rowCount = 0;
            int totalHeight = 0;
            int[] rowHeights = tableLayerLayoutPanel.GetRowHeights();
            foreach (int height in rowHeights)
            {
                int colCount = 0;
                int lWidth = 0;
                int[] colWidths = tableLayerLayoutPanel.GetColumnWidths();
                foreach (int width in colWidths)
                {
                    //define Cell Boundaries
                    Rectangle rect = new Rectangle(lWidth, totalHeight, width, height);
                    // The first cell that contains the point selects its row; a right click also
                    // opens a menu. The method then returns, so at most one row is handled per
                    // click.
                    if ((true == rect.Contains(e.Location)) && rowCount != 0)
                    {
                        selectLayerOnClick(rowCount);
                        if (e.Button == MouseButtons.Right)
                        {
                            ContextMenuStrip LayerOptionStrip;
                            ToolStripItem tmpLayerDeleteMenuItem;
                            ToolStripItem tmpLayerMoveUpMenuItem;
                            ToolStripItem tmpLayerMoveDownMenuItem;

                            // A new menu is built on each right click, and its items call the same
                            // handlers as the Delete, Move Up and Move Down buttons.
                            LayerOptionStrip = new ContextMenuStrip();
                            tmpLayerDeleteMenuItem = new ToolStripMenuItem("Delete Layer", Properties.Resources.Delete, new EventHandler(btnDelete1_Click));
                            tmpLayerMoveUpMenuItem = new ToolStripMenuItem("Move Layer Up", Properties.Resources.up, new EventHandler(btnUp1_Click));
                            tmpLayerMoveDownMenuItem = new ToolStripMenuItem("Move Layer Down", Properties.Resources.down, new EventHandler(btnDown1_Click));

                            if (tmpLayerDeleteMenuItem != null)
                            {
                                LayerOptionStrip.Items.Add(tmpLayerDeleteMenuItem);
                            }
                            if (tmpLayerMoveUpMenuItem != null)
                            {
                                LayerOptionStrip.Items.Add(tmpLayerMoveUpMenuItem);
                            }
                            if (tmpLayerMoveDownMenuItem != null)
                            {
                                LayerOptionStrip.Items.Add(tmpLayerMoveDownMenuItem);
                            }
                            LayerOptionStrip.Show(tableLayerLayoutPanel, e.Location);
                        }
                        return;
                    }
                    lWidth += width;
                    colCount++;
                }
                totalHeight += height;
                rowCount++;
            }
        }

        /// <summary>
        /// The new row number is the current RowCount, since row 0 is the header, and its list
        /// index is RowCount - 1. With a header and two layers, RowCount is 3, so the new row is 3
        /// and the list index is 2.
        /// </summary>
        private void btnAddLayer_Click(object sender, EventArgs e)
        {
            List<Layer> addlayerList = new List<Layer>();

            int tmpRowToAd = tableLayerLayoutPanel.RowCount;
            int tmpRowLastIndex = tmpRowToAd - 1;

            pnlBottom.SuspendLayout();
            pnlTable.SuspendLayout();
            tableLayerLayoutPanel.SuspendLayout();
            pnlTitle.SuspendLayout();
            this.SuspendLayout();

            lblLayer1 = new Label();

            lblLayer1.Anchor = AnchorStyles.None;
            lblLayer1.AutoSize = true;
            lblLayer1.Name = "lblLayer_" + tmpRowToAd.ToString();

            lblLayer1.TabIndex = 0;
            lblLayer1.Tag = tmpRowToAd;
            lblLayer1.Text = (tmpRowToAd).ToString();
            lblLayer1.Click += new System.EventHandler(lblLayer1_Click);

            // Create ComboBox
            cmboLayerName1 = new ComboBox();
            cmboLayerName1.DropDownWidth = 200;
            cmboLayerName1.FormattingEnabled = true;
            cmboLayerName1.DropDownStyle = ComboBoxStyle.DropDownList;
            cmboLayerName1.Name = "cmboLayerName_" + tmpRowToAd.ToString();
            cmboLayerName1.TabIndex = 1;
            cmboLayerName1.Tag = tmpRowToAd;
            // The first layer name of the cover is also the name later passed to
            // addItemToComboBox.
            cmboLayerName1.Text = mApaObj.GetLayersList()[0].mName;

            checkBoxVisible1 = new CheckBox();
            checkBoxVisible1.Anchor = AnchorStyles.None;
            checkBoxVisible1.AutoSize = true;
            checkBoxVisible1.CheckAlign = ContentAlignment.MiddleCenter;
            checkBoxVisible1.Name = "checkBoxVisible_" + tmpRowToAd.ToString();
            checkBoxVisible1.TabIndex = 2;
            checkBoxVisible1.Tag = tmpRowToAd;
            checkBoxVisible1.UseVisualStyleBackColor = true;
            // New layers start both visible and printed.
            checkBoxVisible1.Checked = true;

            //Handling Click Event
            checkBoxVisible1.Click += new System.EventHandler(checkBoxVisible1_Click);


            checkBoxPrintActive1 = new CheckBox();
            checkBoxPrintActive1.Anchor = AnchorStyles.None;
            checkBoxPrintActive1.AutoSize = true;
            checkBoxPrintActive1.BackColor = System.Drawing.SystemColors.Control;
            checkBoxPrintActive1.CheckAlign = ContentAlignment.MiddleCenter;
            checkBoxPrintActive1.Name = "checkBoxPrintActive_" + tmpRowToAd.ToString();
            checkBoxPrintActive1.Size = new System.Drawing.Size(61, 22);
            checkBoxPrintActive1.TabIndex = 3;
            checkBoxPrintActive1.Tag = tmpRowToAd;
            checkBoxPrintActive1.UseVisualStyleBackColor = true;
            checkBoxPrintActive1.Checked = true;

            //Handling Click Event
            checkBoxPrintActive1.Click += new System.EventHandler(checkBoxPrintActive1_Click);

            // RowCount grows before the controls are placed in the new row.
            this.tableLayerLayoutPanel.RowCount += 1;

            this.tableLayerLayoutPanel.Controls.Add(lblLayer1, 0, tmpRowToAd);
            this.tableLayerLayoutPanel.Controls.Add(cmboLayerName1, 1, tmpRowToAd);
            this.tableLayerLayoutPanel.Controls.Add(checkBoxVisible1, 2, tmpRowToAd);
            this.tableLayerLayoutPanel.Controls.Add(checkBoxPrintActive1, 3, tmpRowToAd);

            pnlBottom.ResumeLayout(true);
            pnlBottom.PerformLayout();
            pnlTable.ResumeLayout(true);
            pnlTable.PerformLayout();
            tableLayerLayoutPanel.ResumeLayout(true);
            tableLayerLayoutPanel.PerformLayout();
            pnlTitle.ResumeLayout(true);
            pnlTitle.PerformLayout();
            this.ResumeLayout(true);
            this.PerformLayout();

            // cmboLayerName1 still points to the combo box created above, so this fills the new
            // row's list, which the lookup then finds by name.
            addItemToComboBox((mApaObj.GetLayersList())[0].mName);
            ComboBox cmboBox = tableLayerLayoutPanel.Controls.Find("cmboLayerName_" + tmpRowToAd, true).FirstOrDefault() as ComboBox;
            if (cmboBox != null)
            {
                List<CoverSide> listsSides = mApaObj.GetAllSides();

                // SelectedIndex 0 selects the first listed LayerNames entry, replacing the match
                // made by addItemToComboBox. The new layer is named after that entry, and since
                // the handler is not attached yet this selection records nothing.
                cmboBox.SelectedIndex = 0;
                for (int i = 0; i < listsSides.Count; i++)
                {
                    int counter = 0;
                    // Adds the layer on every side at list index tmpRowLastIndex and collects the
                    // last element of each side's list for the action.
                    mApaObj.GetAllSides()[i].addLayer(cmboBox.Text, tmpRowLastIndex);
                    if (mApaObj.GetAllSides()[i].mLayersList.Count > 0)
                    {
                        addlayerList.Add(mApaObj.GetAllSides()[i].mLayersList.Last());
                    }
                    // The layer at list position tmpRowLastIndex gets that layerIndex, and
                    // updateLayer then runs for every layer carrying that index.
                    foreach (Layer tempL in listsSides[i].mLayersList)
                    {
                        if (tmpRowLastIndex == counter)
                        {
                            tempL.layerIndex = tmpRowLastIndex;
                        }
                        if (tempL.layerIndex == tmpRowLastIndex)
                        {
                            mApaObj.GetAllSides()[i].updateLayer(cmboBox.Text, tmpRowLastIndex);
                        }
                        counter++;
                    }
                }
                // The new row becomes the selection, and k is reset so the next repaint loads its
                // materials.
                selectedLayerIndex = tmpRowToAd;
                k = 0;
            }
            // Attached after the programmatic selection so that only user changes reach
            // cmboLayerName1_SelectedIndexChanged.
            cmboLayerName1.SelectedIndexChanged += new System.EventHandler(cmboLayerName1_SelectedIndexChanged);
            // The action stores the new layers with an empty name. ChangeMadeInDesign is not
            // called on this path.
            mPnlDesign.mCurrentDesignAction = new AddLayerAction(addlayerList, tmpRowLastIndex, String.Empty);
            mPnlDesign.addAction(mPnlDesign.mCurrentDesignAction);
        }

        /// <summary>
        /// Set Values to mSelectedLayer, selectedLayerIndex, layerIndex and mSelectedLayer;
        /// </summary>
        /// <param name="res"></param>
        private void selectLayerOnClick(int res)
        {
            // Stores row res as the selection and calls updateLayerIndex on each side for every
            // layer whose layerIndex is res - 1. Unlike lblLayer1_Click, it does not assign
            // mSelectedLayer here.
            selectedLayerIndex = res;
            List<CoverSide> tmList = mApaObj.GetAllSides();

            ComboBox cmboBox = tableLayerLayoutPanel.Controls.Find("cmboLayerName_" + res, true).FirstOrDefault() as ComboBox;
            int selectedIndex = selectedLayerIndex - 1;
            //set Selected Layer of Apa-Cover mSelectedLayer
            if (cmboBox != null)
            {
                for (int i = 0; i < tmList.Count; i++)
                {
                    foreach (Layer tmpLayer in tmList[i].mLayersList)
                    {
                        if (tmpLayer.layerIndex == selectedIndex)
                        {
                            mApaObj.GetAllSides()[i].updateLayerIndex(cmboBox.Text, selectedIndex);
                        }
                    }
                }
            }

            // The Refresh calls repaint the table, so CellPaint moves the blue highlight, and then
            // repaint the design panel.
            addMaterial(res);

            tableLayerLayoutPanel.Refresh();
            mPnlDesign.Refresh();
        }

        /// <summary>
        /// Set Values to mSelectedLayer, selectedLayerIndex, layerIndex and mSelectedLayer;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLayer1_Click(object sender, EventArgs e)
        {
            // Works like selectLayerOnClick, but the row comes from the label's tag, and each
            // side's mSelectedLayer is also set to its matching layer.
            object tmpLayer1;

            tmpLayer1 = ((Label)sender).Tag;
            selectedLayerIndex = (int)tmpLayer1;
            List<CoverSide> tmList = mApaObj.GetAllSides();

            ComboBox cmboBox = tableLayerLayoutPanel.Controls.Find("cmboLayerName_" + tmpLayer1, true).FirstOrDefault() as ComboBox;
            int selectedIndex = selectedLayerIndex - 1;
            //set Selected Layer of Apa-Cover mSelectedLayer
            if (cmboBox != null)
            {
                for (int i = 0; i < tmList.Count; i++)
                {
                    foreach (Layer tmpLayer2 in tmList[i].mLayersList)
                    {
                        if (tmpLayer2.layerIndex == selectedIndex)
                        {
                            mApaObj.GetAllSides()[i].updateLayerIndex(cmboBox.Text, selectedIndex);
                            mApaObj.GetAllSides()[i].mSelectedLayer = tmpLayer2;
                        }
                    }
                }
            }

            addMaterial(selectedLayerIndex);


            tableLayerLayoutPanel.Refresh();
            mPnlDesign.Refresh();


        }

        /// <summary>
        /// Goes throw all sides of selectec apa-cover and set there Material to selectedLayer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmboLayerMaterial_TextChanged(object sender, EventArgs e)
        {
            // Runs only while a material is selected and a cover is loaded. Items.Clear in
            // addMaterial leaves SelectedIndex at -1, so clearing the list skips this body.
            // Setting SelectedIndex in addMaterial runs this handler, which stores the material on
            // the cover and on every layer of the selected row, on all sides.
            if (cmboLayerMaterial.SelectedIndex != -1 && mApaObj != null)
            {
                mApaObj.mCoverMaterialType = cmboLayerMaterial.SelectedItem.ToString();
                List<CoverSide> tmList = mApaObj.GetAllSides();
                for (int j = 0; j < tmList.Count; j++)
                {
                    foreach (Layer tmpLayer in tmList[j].mLayersList)
                    {
                        if (tmpLayer.layerIndex == (selectedLayerIndex - 1))
                        {
                            tmpLayer.setMaterial(cmboLayerMaterial.SelectedItem.ToString());
                        }
                    }
                }
                mPnlDesign.ChangeMadeInDesign();
            }
        }


        /// <summary>
        /// Draw blue selected cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableLayerLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // CellPaint fires once per cell, so every cell of the selected row is filled blue. The
            // header row stays unpainted as long as selectedLayerIndex is at least 1.
            if (e.Row == selectedLayerIndex)
            {
                Graphics g = e.Graphics;
                Rectangle r = e.CellBounds;
                Brush myBrush = new SolidBrush(System.Drawing.Color.Blue);
                Pen myPen = new Pen(myBrush);
                myPen.Width = 2.0F;
                g.FillRectangle(myBrush, r);
                g.DrawRectangle(myPen, r);
                // Only the first paint after k is reset calls addMaterial, which keeps repeated
                // repaints from reloading the material list.
                if (k == 0)
                {
                    addMaterial(selectedLayerIndex);
                    k += 1;

                }
            }
        }

        ///// <summary>
        ///// increase index of condicted layer by 1 in the sideLayer/ FrontP, BackP List
        ///// </summary>
        ///// <param name="sender"></param>
        ///// <param name="e"></param>
        private void btnDown1_Click(object sender, EventArgs e)
        {
            // For row r, the layers at list positions r - 1 and r are swapped on each side that
            // has more than one layer, provided r is not the last row. With 3 layers, for example,
            // row 2 swaps positions 1 and 2 and the selection becomes row 3.
            int tmpLayerNr = selectedLayerIndex;

            List<CoverSide> tmList = mApaObj.GetAllSides();
            List<Layer> tmList2 = new List<Layer>();
            if (tmpLayerNr < (tableLayerLayoutPanel.RowCount - 1))
            {
                for (int j = 0; j < tmList.Count; j++)
                {
                    if (tmList[j].mLayersList.Count > 1)
                    {
                        tmList2.Add(tmList[j].mLayersList[tmpLayerNr - 1]);
                        //aktuell Layer
                        Layer tmLayer = tmList[j].mLayersList[tmpLayerNr - 1];
                        //switch both
                        tmList[j].mLayersList[tmpLayerNr - 1] = tmList[j].mLayersList[tmpLayerNr];
                        tmList[j].mLayersList[tmpLayerNr] = tmLayer;

                        // Both the side's selected layer and selectedLayerIndex follow the moved
                        // layer.
                        tmList[j].mSelectedLayer = tmLayer;
                        selectedLayerIndex = tmpLayerNr + 1;


                        tmList[j].mLayersList[tmpLayerNr - 1].layerIndex = (tmpLayerNr - 1);
                        tmList[j].mLayersList[tmpLayerNr].layerIndex = tmpLayerNr;
                    }
                }
            }
            else
            {
                return;
            }
            // The action stores the moved layers and their list index before the move; false marks
            // a move down, and btnUp1_Click passes true.
            mPnlDesign.mCurrentDesignAction = new LayerUpDownAction(tmList2, tmpLayerNr - 1, false);
            mPnlDesign.addAction(mPnlDesign.mCurrentDesignAction);
            // The row controls are not moved; instead the whole table is rebuilt from the swapped
            // lists.
            IntializationPrivatized();
            mPnlDesign.ChangeMadeInDesign();

        }

        ///// <summary>
        ///// increase index of condicted layer by -1 in the sideLayer/ FrontP, BackP List
        ///// </summary>
        ///// <param name="sender"></param>
        ///// <param name="e"></param>
        private void btnUp1_Click(object sender, EventArgs e)
        {
            // Runs only when r is above 1. It swaps list positions r - 2 and r - 1; row 3, for
            // example, swaps positions 1 and 2 and the selection becomes row 2.
            int tmpLayerNr = selectedLayerIndex;

            List<CoverSide> tmList = mApaObj.GetAllSides();
            List<Layer> tmList2 = new List<Layer>();
            if (tmpLayerNr > 1)
            {
                for (int i = 0; i < tmList.Count; i++)
                {
                    if (tmList[i].mLayersList.Count > 1)
                    {
                        tmList2.Add(tmList[i].mLayersList[tmpLayerNr - 1]);
                        //nachfolgeLayer
                        Layer tmLayer1 = tmList[i].mLayersList[tmpLayerNr - 1 - 1];
                        //aktuell Layer
                        Layer tmLayer = tmList[i].mLayersList[tmpLayerNr - 1];
                        //switch both
                        tmList[i].mLayersList[tmpLayerNr - 1 - 1] = tmList[i].mLayersList[tmpLayerNr - 1];
                        tmList[i].mLayersList[tmpLayerNr - 1] = tmLayer1;

                        tmList[i].mSelectedLayer = tmLayer;
                        selectedLayerIndex = tmpLayerNr - 1;



                        tmList[i].mLayersList[tmpLayerNr - 1].layerIndex = (tmpLayerNr - 1);
                        tmList[i].mLayersList[tmpLayerNr - 1 - 1].layerIndex = (tmpLayerNr - 1 - 1);

                    }
                }
            }
            else
            {
                return;
            }
            mPnlDesign.mCurrentDesignAction = new LayerUpDownAction(tmList2, tmpLayerNr - 1, true);
            mPnlDesign.addAction(mPnlDesign.mCurrentDesignAction);
            IntializationPrivatized();
            mPnlDesign.ChangeMadeInDesign();
        }

        ///// <summary>
        ///// delete condicted Layer in the sideLayer/ FrontP, BackP List, 
        ///// delete entrie in tableLayerLayoutPanel, 
        ///// resets index of lasi selected layer, 
        ///// resets index of left layer in tableLayerLayoutPanel
        ///// resets the index of all layer in Sides of selected loaded Cover
        ///// </summary>
        ///// <param name="sender"></param>
        ///// <param name="e"></param>
        private void btnDelete1_Click(object sender, EventArgs e)
        {
            // Deletion needs the row's combo box and more than one layer on the first side; with a
            // single layer only a message appears. The action is recorded with the layers about to
            // be removed before anything is changed.
            int tmpLayerNr = selectedLayerIndex;

            ComboBox cmboBox = tableLayerLayoutPanel.Controls.Find("cmboLayerName_" + tmpLayerNr, true).FirstOrDefault() as ComboBox;
            List<Layer> tmList2 = new List<Layer>();
            if (cmboBox != null)
            {
                List<CoverSide> tmList = mApaObj.GetAllSides();
                if (tmList[0].mLayersList.Count > 1)
                {

                    pnlBottom.SuspendLayout();
                    pnlTable.SuspendLayout();
                    tableLayerLayoutPanel.SuspendLayout();
                    pnlTitle.SuspendLayout();
                    this.SuspendLayout();

                    for (int j = 0; j < tmList.Count; j++)
                    {
                        if (tmList[j].mLayersList.Count > 1)
                        {
                            tmList2.Add(tmList[j].mLayersList[tmpLayerNr - 1]);
                        }
                    }
                    mPnlDesign.mCurrentDesignAction = new DeleteAction(tmList2, tmpLayerNr - 1);
                    mPnlDesign.addAction(mPnlDesign.mCurrentDesignAction);

                    for (int i = 0; i < tmList.Count; i++)
                    {
                        if (tmList[i].mLayersList.Count > 1)
                        {
                            tmList[i].mLayersList[tmpLayerNr - 1].Visible = false;
                            //Order is important
                            //will remove "deleted" items
                            tmList[i].mLayersList.RemoveAt(tmpLayerNr - 1);
                            selectedLayerIndex = tmpLayerNr - 1;

                            // Deleting row 1 keeps row 1 selected, which now holds the layer that
                            // moved up to position 0; any other row r selects row r - 1, at list
                            // position r - 2. The layerIndex values from r - 1 onward are then
                            // renumbered to their new positions.
                            if (tmpLayerNr == 1)
                            {
                                selectedLayerIndex = tmpLayerNr;
                                //set new selected Layer
                                tmList[i].mLayersList[tmpLayerNr - 1].selected = true;
                                tmList[i].mSelectedLayer = tmList[i].mLayersList[tmpLayerNr - 1];
                            }
                            else
                            {
                                tmList[i].mLayersList[tmpLayerNr - 2].selected = true;
                                tmList[i].mSelectedLayer = tmList[i].mLayersList[tmpLayerNr - 2];
                            }
                            for (int j = (tmpLayerNr - 1); j < tmList[i].mLayersList.Count; j++)
                            {
                                //resets index
                                tmList[i].mLayersList[j].layerIndex = j;
                            }
                        }
                    }
                    // Removes the four controls of the deleted row, then shifts every later row up
                    // by one with SetRow and gives its controls the new row number in their tags.
                    for (int i = 0; i < 4; i++)
                    {
                        Control control = tableLayerLayoutPanel.GetControlFromPosition(i, tmpLayerNr);
                        if (control != null)
                        {
                            tableLayerLayoutPanel.Controls.Remove(control);
                        }
                    }
                    for (int y = (tmpLayerNr + 1); y < tableLayerLayoutPanel.RowCount; y++)
                    {
                        for (int x = 0; x < 4; x++)
                        {
                            Control control = tableLayerLayoutPanel.GetControlFromPosition(x, y);
                            //set Name of child from table to index - 1
                            control.Name = control.Name.Replace(y.ToString(), (y - 1).ToString());
                            control.Text = control.Text.Replace(y.ToString(), (y - 1).ToString());
                            control.Tag = y - 1;
                            //set row of child to index -1
                            tableLayerLayoutPanel.SetRow(control, (y - 1));
                        }
                    }

                    //last and empty row is at same position as child (.SetRow)
                    tableLayerLayoutPanel.RowCount = tableLayerLayoutPanel.RowCount - 1;

                    // Loads the materials of the new selection, clears the design panel's element
                    // selection and print area, and resumes the layout.
                    addMaterial(selectedLayerIndex);
                    mPnlDesign.unselectAllElements();
                    mPnlDesign.setSelectedPrintArea(null);

                    pnlBottom.ResumeLayout(true);
                    pnlBottom.PerformLayout();
                    pnlTable.ResumeLayout(true);
                    tableLayerLayoutPanel.ResumeLayout(true);
                    tableLayerLayoutPanel.PerformLayout();
                    pnlTitle.ResumeLayout(true);
                    pnlTitle.PerformLayout();
                    this.ResumeLayout(true);

                    mPnlDesign.ChangeMadeInDesign();
                }
                else
                {
                    MessageBox.Show("Only layer, can not be removed.");
                }
            }
        }

        /// <summary>
        /// By the time Click fires, Checked already holds the new value. For row r, the layer at
        /// list position r - 1 on each side gets that Print value, and ChangeMadeInDesign runs once
        /// per changed layer.
        /// </summary>
        private void checkBoxPrintActive1_Click(object sender, EventArgs e)
        {
            int tmpTagId = (int)((CheckBox)sender).Tag;
            bool checkBox = ((CheckBox)sender).Checked;
            List<Layer> tmpLayersList = new List<Layer>();
            ComboBox cmboBox = tableLayerLayoutPanel.Controls.Find("cmboLayerName_" + tmpTagId, true).FirstOrDefault() as ComboBox;
            if (cmboBox != null)
            {
                List<CoverSide> tmList = mApaObj.GetAllSides();
                for (int j = 0; j < tmList.Count; j++)
                {
                    int i = 0;
                    foreach (Layer tmpLayer in tmList[j].mLayersList)
                    {
                        if (tmpTagId - 1 == i)
                        {
                            tmpLayersList.Add(tmList[j].mLayersList[tmpTagId - 1]);
                            tmpLayer.Print = checkBox;
                            mPnlDesign.ChangeMadeInDesign();
                        }
                        i++;
                    }
                }
                // The action stores the changed layers, !checkBox as the print value before the
                // click, and the first layer's Visible.
                mPnlDesign.mCurrentDesignAction = new LayerUpDownAction(tmpLayersList, !checkBox, tmpLayersList[0].Visible);
                mPnlDesign.addAction(mPnlDesign.mCurrentDesignAction);
            }
        }

        /// <summary>
        /// Mirrors the print handler, but for Visible. The action here gets the first layer's Print
        /// and !check as the visible value before the click.
        /// </summary>
        private void checkBoxVisible1_Click(object sender, EventArgs e)
        {
            int tmpTagId = (int)((CheckBox)sender).Tag;
            bool check = ((CheckBox)sender).Checked;
            List<Layer> tmpLayersList = new List<Layer>();
            ComboBox cmboBox = tableLayerLayoutPanel.Controls.Find("cmboLayerName_" + tmpTagId, true).FirstOrDefault() as ComboBox;
            if (cmboBox != null)
            {
                List<CoverSide> tmList = mApaObj.GetAllSides();
                for (int j = 0; j < tmList.Count; j++)
                {
                    int i = 0;
                    foreach (Layer tmpLayer in tmList[j].mLayersList)
                    {
                        if (tmpTagId - 1 == i)
                        {
                            tmpLayersList.Add(tmList[j].mLayersList[tmpTagId - 1]);
                            tmpLayer.Visible = check;
                            mPnlDesign.ChangeMadeInDesign();
                        }
                        i++;
                    }
                }
                mPnlDesign.mCurrentDesignAction = new LayerUpDownAction(tmpLayersList, tmpLayersList[0].Print, !check);
                mPnlDesign.addAction(mPnlDesign.mCurrentDesignAction);
            }
        }



        /// <summary>
        /// Adds one ComboboxItem for each non-null entry of Layer.LayerNames to cmboLayerName1,
        /// with Value counting only the non-null entries. It selects the item whose text equals
        /// foilName and leaves the selection unchanged when nothing matches. Callers call it once
        /// on each freshly created combo box.
        /// </summary>
        public void addItemToComboBox(String foilName)
        {
            // This first item is replaced inside the loop and is never added.
            ComboboxItem list1 = new ComboboxItem();

            int i = 0;
            foreach (string layer in Layer.LayerNames)
            {
                if (layer != null)
                {
                    list1 = new ComboboxItem();
                    list1.Text = layer.ToString();
                    list1.Value = i;
                    cmboLayerName1.Items.Add(list1);
                    if (layer == foilName)
                    {
                        cmboLayerName1.SelectedItem = list1;
                    }
                    i++;
                }
            }

        }

        /// <summary>
        /// loads the materials of the layer in the given row into the material combobox
        /// </summary>
        /// <param name="index"></param>
        private void addMaterial(int index)
        {
            // index is a table row number; without a cover the method does nothing.
            if (mApaObj == null)
            {
                return;
            }
            int selectedIndex = index;
            ComboBox cmboBox = tableLayerLayoutPanel.Controls.Find("cmboLayerName_" + selectedIndex, true).FirstOrDefault() as ComboBox;
            if (cmboBox != null)
            {
                BraleZa.VeldetroLogger.Instance.AddMessageToLog(LogType.Info, "Change selected layer to [" + cmboBox.Text + "]");

                String tmpFormName = cmboBox.Text;

                // The layer is looked up through the main form's navigator job profile cover, not
                // through mApaObj, by name and list index index - 1.
                mPnlDesign.mSelectedLayer = mMainForm.navigatorObj.mTabData.mJobProfile.mApaObj.GetLayerByNameandIndex(tmpFormName, index - 1);

                // When the layer has a material, the list is filled for the foil group, meaning
                // the selected item text before the first '-' (an item "A-B" gives "A"). The
                // selection then prefers the layer's material, then "Black", then the first item.
                if (!string.IsNullOrEmpty(mPnlDesign.mSelectedLayer.getMaterial()))
                {
                    //load possible Materials to cmboLayerMaterial
                    cmboLayerMaterial.Items.Clear();
                    cmboLayerMaterial.Items.AddRange(VeldetroDataApi.GetMaterialNames(((cmboBox.SelectedItem).ToString().Split('-')[0])));
                    //try to see if there is material selected, 
                    //then set Black
                    //then set first 
                    cmboLayerMaterial.SelectedIndex = cmboLayerMaterial.Items.IndexOf(mPnlDesign.mSelectedLayer.getMaterial());

                    if (cmboLayerMaterial.SelectedIndex == -1 && cmboLayerMaterial.Items.Count > 0)
                    {
                        if (cmboLayerMaterial.Items.Contains("Black"))
                        {
                            cmboLayerMaterial.SelectedIndex = cmboLayerMaterial.Items.IndexOf("Black");
                            return;
                        }
                        else
                        {
                            cmboLayerMaterial.SelectedIndex = 0;
                            return;
                        }
                    }
                }
                else
                {
                    if (mPnlDesign.mSelectedLayer != null)
                    {
                        mPnlDesign.unselectAllElements();
                        // The material type of the layer's parent's parent is read before any
                        // SelectedIndex change below, because those changes run
                        // cmboLayerMaterial_TextChanged, which sets mApaObj.mCoverMaterialType.
                        string tmp = mPnlDesign.mSelectedLayer.mParent.mParent.mCoverMaterialType;

                        if (cmboLayerMaterial.SelectedIndex == -1 && cmboLayerMaterial.Items.Count > 0)
                        {
                            cmboLayerMaterial.SelectedIndex = 0;
                        }
                        cmboLayerMaterial.Items.Clear();
                        cmboLayerMaterial.Items.AddRange(VeldetroDataApi.GetMaterialNames(((cmboBox.SelectedItem).ToString().Split('-')[0])));
                        //try to see if there is material selected, 
                        //then set Black
                        //then set first
                        if (tmp != null && cmboLayerMaterial.Items.Contains(tmp))
                        {
                            cmboLayerMaterial.SelectedIndex = cmboLayerMaterial.Items.IndexOf(tmp);

                        }
                        else
                        {
                            if (cmboLayerMaterial.Items.Contains("Black"))
                            {
                                cmboLayerMaterial.SelectedIndex = cmboLayerMaterial.Items.IndexOf("Black");
                            }
                            else
                            {
                                cmboLayerMaterial.SelectedIndex = 0;
                            }
                        }
                        if (mApaObj.userTemplate)
                        {
                            cmboLayerMaterial.SelectedIndex = cmboLayerMaterial.Items.IndexOf("Custom");

                        }
                    }
                }
            }
        }
      

        /// <summary>
        /// Hides the shared instance, unchecks the editLayers item on the design form and stores
        /// the hidden state in ApplicationProfile.showHideLayerForm.
        /// </summary>
        private void btnCloseLayerWindow_Click(object sender, EventArgs e)
        {
            getDefault().Hide();
            mMainForm.navigatorObj.mFrmDesign.editLayers.Checked = false;
            ApplicationProfile.showHideLayerForm = false;
        }


        /// <summary>
        /// Any mouse move over the window or its panels sets the width back to 260, the width used
        /// in the designer.
        /// </summary>
        private void LayerWindow_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Width = 260;
        }

        /// <summary>
        /// Toggles auto-hide with the same image mapping as update, unpin for on and pin for off,
        /// and saves the profile so the setting persists.
        /// </summary>
        private void btnAutoHide_Click(object sender, EventArgs e)
        {
            if (ApplicationProfile.AutoHideLayerWindow == true)
            {
                ApplicationProfile.AutoHideLayerWindow = false;
                btnAutoHide.Image = Properties.Resources.pin;
            }
            else
            {
                ApplicationProfile.AutoHideLayerWindow = true;
                btnAutoHide.Image = Properties.Resources.unpin;
            }

            ApplicationProfile.save();
        }
    }
}
