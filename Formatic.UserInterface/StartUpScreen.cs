using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BraleZa;
using Veldetro.MessageSystem;
using Veldetro.PrintingComponent;
using Veldetro.UpdateSystem;

namespace Formatic.UserInterface
{
    /// <summary>
    /// The main window: one tab per screen, each with its Navigator. navigatorObj is the
    /// navigator of the selected tab.
    /// </summary>
    public partial class StartUpScreen : Form
    {
        internal Navigator navigatorObj;
        private List<Navigator> mNavigators = new List<Navigator>();
        /// <summary>
        /// The design given on the command line, opened once the window shows.
        /// </summary>
        private string mDesignPath;

        public StartUpScreen(string designPath)
        {
            InitializeComponent();
            mDesignPath = designPath;

            navigatorObj = addNavigator(TAB_TYPE.SPLASH);
            navigatorObj.mTabData.SetControl(pnlWelcome);

            // At start the printer is connected and its state shown; attach and removal update it.
            PrinterBackend.Instance.USBDeviceDetectionEvent += PrinterDetected;
            Printer.Instance.mDummyMode = ApplicationProfile.mDummyMode;
            showPrinterState(Printer.Instance.InitializeConnection());

            // The automatic update check reports the number of new updates; it checks for the
            // firmware the printer holds.
            UpdateSystemAPI.Instance.RegisterForEvents(ClientSystemEvents.AUTOCHECKUPDATE, new AutoUpdateCheckEvent(AutoUpdateChecked));
            if (Printer.Instance.Connected)
            {
                Printer.Instance.cmdSelect(true);
                UpdateSystemAPI.Instance.FirmwareVersion = Printer.Instance.cmdGetVersion();
                UpdateSystemAPI.Instance.FirmwareUniqueID = Printer.Instance.cmdGetUniqueId();
            }
            RefreshProgramTitle();
        }

        #region Tabs

        /// <summary>
        /// Creates a tab of the given type with its navigator; the new tab is selected.
        /// </summary>
        private Navigator addNavigator(TAB_TYPE type)
        {
            Navigator nav = new Navigator(this, type);
            mNavigators.Add(nav);
            navigatorObj = nav;
            RefreshProgramTitle();
            return nav;
        }

        private Navigator findNavigator(TabPage tab)
        {
            return mNavigators.Find(n => n.mTabData.IsTabHandle(tab));
        }

        /// <summary>
        /// The navigator of the first tab of this type, created when there is none, selected.
        /// </summary>
        internal Navigator getTab(TAB_TYPE type)
        {
            Navigator nav = mNavigators.Find(n => n.mTabData.IsTabType(type));
            if (nav == null)
            {
                nav = addNavigator(type);
                if (type == TAB_TYPE.TOOL)
                {
                    nav.showToolsUI();
                }
                else if (type == TAB_TYPE.HELP)
                {
                    nav.showHelpUI();
                }
            }
            mainTabControl.SelectedTab = nav.mTabData.GetTabHandle();
            navigatorObj = nav;
            return nav;
        }

        private void mainTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            Navigator nav = findNavigator(mainTabControl.SelectedTab);
            if (nav == null)
            {
                return;
            }
            if (navigatorObj != null && navigatorObj != nav && navigatorObj.getCurrentState() == UISCREENS.SC_DESIGN)
            {
                navigatorObj.mFrmDesign.navExit();
            }
            navigatorObj = nav;
            if (nav.getCurrentState() == UISCREENS.SC_DESIGN)
            {
                nav.mFrmDesign.navEnter();
            }
            else if (nav.mTabData.IsTabType(TAB_TYPE.DATA))
            {
                nav.updateDataBase();
            }
            RefreshProgramTitle();
        }

        /// <summary>
        /// A tab's close button: a design with changes asks to be saved first.
        /// </summary>
        private void mainTabControl_TabClose(object sender, CustomTabControl.CustomTabControl.ClosingTabEventArgs e)
        {
            TabPage tab = mainTabControl.SelectedTab;
            System.Drawing.Point p = mainTabControl.PointToClient(Control.MousePosition);
            for (int i = 0; i < mainTabControl.TabCount; i++)
            {
                if (mainTabControl.GetTabRect(i).Contains(p))
                {
                    tab = mainTabControl.TabPages[i];
                }
            }
            Navigator nav = findNavigator(tab);
            if (nav == null)
            {
                return;
            }
            if (!closeNavigator(nav))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Forgets a tab that is about to close, after asking to save its design. False keeps it.
        /// </summary>
        internal bool closeNavigator(Navigator nav)
        {
            if (!askToSave(nav))
            {
                return false;
            }
            mNavigators.Remove(nav);
            // Mono's tab control fails when the selected tab, or the control with the focus, is
            // removed: a neighbour is selected and the tab strip focused first.
            int index = mainTabControl.TabPages.IndexOf(nav.mTabData.GetTabHandle());
            if (index == mainTabControl.SelectedIndex && mainTabControl.TabCount > 1)
            {
                mainTabControl.SelectedIndex = index > 0 ? index - 1 : 1;
            }
            mainTabControl.Focus();
            // A database tab belongs to its design and closes with it.
            foreach (Navigator data in mNavigators.FindAll(n => n.mTabData.IsTabType(TAB_TYPE.DATA) && n.mFrmDesign != null && n.mFrmDesign == nav.mFrmDesign && n != nav))
            {
                mNavigators.Remove(data);
                data.mTabData.RemoveTab();
            }
            if (nav.mFrmDesign != null && !nav.mTabData.IsTabType(TAB_TYPE.DATA))
            {
                nav.mFrmDesign.navExit();
            }
            if (navigatorObj == nav)
            {
                navigatorObj = null;
            }
            return true;
        }

        /// <summary>
        /// Asks whether to save a design with unsaved changes. False when the user cancels or the
        /// save fails.
        /// </summary>
        private bool askToSave(Navigator nav)
        {
            if (nav.mTabData.IsTabType(TAB_TYPE.DATA) || nav.mTabData.mJobProfile.mApaObj == null || !nav.mTabData.mChangesAfterSave)
            {
                return true;
            }
            mainTabControl.SelectedTab = nav.mTabData.GetTabHandle();
            VeldetroMessageResult result = nav.mTabData.mUnsavedFile
                ? MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.SAVENEWDESIGN)
                : MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.SAVEDESIGN, nav.mTabData.GetTabHandle().Text.Trim());
            if (result == VeldetroMessageResult.OK)
            {
                return nav.saveFile(false);
            }
            return result != VeldetroMessageResult.CANCEL;
        }

        private void StartUpScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (Navigator nav in mNavigators.ToArray())
            {
                if (!askToSave(nav))
                {
                    e.Cancel = true;
                    return;
                }
            }
            if (ApplicationProfile.mPrintingInProgress)
            {
                BackGroundPrintJobRenderer.Instance.stopProcedure();
            }
        }

        private void StartUpScreen_Shown(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(mDesignPath))
            {
                OpenDesign(mDesignPath);
            }
        }

        #endregion

        #region Designs

        /// <summary>
        /// Opens a new design tab and asks for its template; templateName is preselected.
        /// </summary>
        public void showNewDesignPrint(string templateName)
        {
            Navigator nav = addNavigator(TAB_TYPE.DESIGN);
            DialogResult result;
            using (SelectionTemplateUI dlg = new SelectionTemplateUI(this, templateName))
            {
                result = dlg.ShowDialog(this);
            }
            if (result == DialogResult.OK)
            {
                return;
            }
            closeNavigator(nav);
            nav.mTabData.RemoveTab();
            // No asks for a new template, Yes for the template manager.
            if (result == DialogResult.No || result == DialogResult.Yes)
            {
                Navigator tools = getTab(TAB_TYPE.TOOL);
                tools.showToolsUI();
                if (result == DialogResult.No)
                {
                    tools.mFrmTools.showCreateNewTemplate();
                }
                else
                {
                    tools.mFrmTools.showManageTemplates();
                }
            }
        }

        /// <summary>
        /// Opens a saved design (.upf) in a tab of its own, or shows the tab that has it.
        /// </summary>
        public void OpenDesign(string path)
        {
            path = Path.GetFullPath(path);
            Navigator open = mNavigators.Find(n => n.mTabData.mSavedFileName != null && n.mFrmDesign != null
                && Path.GetFullPath(n.mTabData.mSavedFileName) == path && !n.mTabData.IsTabType(TAB_TYPE.DATA));
            if (open != null)
            {
                mainTabControl.SelectedTab = open.mTabData.GetTabHandle();
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.DESIGNALREADYOPEN);
                return;
            }

            Navigator nav = addNavigator(TAB_TYPE.OPEN);
            PrintJobProfile profile = null;
            try
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    profile = new PrintJobProfile(reader);
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show("Cannot open file: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (profile == null || profile.mOpenFailed || profile.mApaObj == null)
            {
                closeNavigator(nav);
                nav.mTabData.RemoveTab();
                return;
            }
            nav.mTabData.mJobProfile = profile;
            nav.mTabData.SetTitleAndFileName(Path.GetFileName(path), path);
            nav.showDesignPrintUI();
            nav.mTabData.mChangesAfterSave = false;
            RefreshProgramTitle();
            VeldetroLogger.Instance.AddMessageToLog(LogType.INFO, "Opened design " + path);
        }

        private void btnNewDesign_Click(object sender, EventArgs e)
        {
            showNewDesignPrint(null);
        }

        private void btnOpenDesign_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "RennoVia TT Printer Files (*.upf)|*.upf";
                dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\RennoVia TT Printer Designs";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    OpenDesign(dlg.FileName);
                }
            }
        }

        private void btnTools_Click(object sender, EventArgs e)
        {
            getTab(TAB_TYPE.TOOL);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            getTab(TAB_TYPE.HELP);
        }

        /// <summary>
        /// Program name, tab, template, and a star while the design has unsaved changes.
        /// </summary>
        public void RefreshProgramTitle()
        {
            string title = "FOILfast TT Printer";
            if (navigatorObj != null)
            {
                title += " - " + navigatorObj.mTabData.GetTabHandle().Text.Trim();
                Template template = navigatorObj.mTabData.mJobProfile.getTemplate();
                if (template != null)
                {
                    title += " (" + template.mName + ")";
                }
                if (navigatorObj.mTabData.mJobProfile.mApaObj != null && navigatorObj.mTabData.mChangesAfterSave)
                {
                    title += " *";
                }
            }
            Text = title;
        }

        /// <summary>
        /// The text of every variable text element of the design, each followed by a tab.
        /// </summary>
        public string getDesignText()
        {
            StringBuilder text = new StringBuilder();
            if (navigatorObj == null || navigatorObj.mFrmDesign == null || navigatorObj.mFrmDesign.mApaObj == null)
            {
                return "";
            }
            foreach (CoverSide side in navigatorObj.mFrmDesign.mApaObj.GetAllSides())
            {
                foreach (Layer layer in side.mLayersList)
                {
                    foreach (PrintArea pArea in layer.mPAreaList)
                    {
                        foreach (DesignElement elem in pArea.designElements)
                        {
                            if (elem is TextDesignElement && ((TextDesignElement)elem).getVariable())
                            {
                                text.Append(((TextDesignElement)elem).getText()).Append("\t");
                            }
                        }
                    }
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// The file of the design's database, or an empty string while it has none.
        /// </summary>
        public string getdbPath()
        {
            if (navigatorObj == null || navigatorObj.mFrmDesignDatabase == null)
            {
                return "";
            }
            return navigatorObj.mFrmDesignDatabase.getDatabasePath();
        }

        /// <summary>
        /// Shows the database tab of the design in the selected tab, creating it the first time.
        /// </summary>
        internal void showDatabase()
        {
            Navigator design = navigatorObj;
            Navigator data = mNavigators.Find(n => n.mTabData.IsTabType(TAB_TYPE.DATA) && n.mFrmDesign == design.mFrmDesign);
            if (data == null)
            {
                design.mFrmDesign.navExit();
                data = addNavigator(TAB_TYPE.DATA);
                data.mFrmDesign = design.mFrmDesign;
                data.mFrmDesignDatabase = new DesignPrintDataBaseUI(this, design);
                design.mFrmDesignDatabase = data.mFrmDesignDatabase;
                data.mTabData.SetControl(data.mFrmDesignDatabase);
            }
            mainTabControl.SelectedTab = data.mTabData.GetTabHandle();
            navigatorObj = data;
            data.updateDataBase();
            RefreshProgramTitle();
        }

        /// <summary>
        /// Input-method text being composed in the window.
        /// </summary>
        public string GetComposition()
        {
            return new UIUtility().CurrentCompStr(Handle);
        }

        #endregion

        #region Printing

        /// <summary>
        /// Prints every printable layer of the design noOfCopies times.
        /// </summary>
        public void startPrinting(int noOfCopies)
        {
            if (ApplicationProfile.mPrintingInProgress)
            {
                return;
            }
            Cover apa = navigatorObj.mFrmDesign.mApaObj;
            List<ProfilePrintingJob> jobs = new List<ProfilePrintingJob>();
            List<CoverSide> sides = apa.GetAllSides();
            foreach (int i in PrinterRendereUtility.getNonEmptyLayerIndices(apa))
            {
                if (!sides[0].getLayerByIndex(i).Print)
                {
                    continue;
                }
                List<PrintingJob> layerJobs = new List<PrintingJob>();
                foreach (CoverSide side in sides)
                {
                    Layer layer = side.getLayerByIndex(i);
                    if (layer == null || layer.mPAreaList == null)
                    {
                        continue;
                    }
                    layer.mPAreaList.Sort(PrinterRendereUtility.PrintAreaSortingComparison);
                    foreach (PrintArea pArea in layer.mPAreaList)
                    {
                        if (!pArea.isEmpty())
                        {
                            layerJobs.Add(new PrintingJob(pArea.getPrintAreaImageForPrinting(), pArea.getPrintAreaLocationForPrinting(),
                                side.getName(), side.getHeight(), side.getAbsYOffset(DEPTH_LEVEL.APA)));
                        }
                    }
                }
                jobs.Add(newProfileJob(sides[0].getLayerByIndex(i).getName(), layerJobs));
            }
            if (jobs.Count == 0)
            {
                MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.SELECTLAYERFORPRINTING);
                return;
            }
            if (!printerReady())
            {
                return;
            }
            ApplicationProfile.mPrintingInProgress = true;
            BackGroundPrintJobRenderer.Instance.initialize(jobs, this, noOfCopies);
            navigatorObj.mFrmDesign.showControls(true);
            BackGroundPrintJobRenderer.Instance.runPrintProcedure();
        }

        /// <summary>
        /// Prints the given images of one layer one after another. False when nothing started.
        /// </summary>
        public bool startPrinting(List<PrintingJob> jobsList, string layerName)
        {
            if (ApplicationProfile.mPrintingInProgress || !printerReady())
            {
                return false;
            }
            ApplicationProfile.mPrintingInProgress = true;
            BackGroundPrintJobRenderer.Instance.initialize(new List<ProfilePrintingJob> { newProfileJob(layerName, jobsList) }, this);
            navigatorObj.mFrmDesign.showControls(true);
            BackGroundPrintJobRenderer.Instance.runMultiplePrintProcedure();
            return true;
        }

        private ProfilePrintingJob newProfileJob(string layerName, List<PrintingJob> jobs)
        {
            Cover apa = navigatorObj.mFrmDesign.mApaObj;
            Template template = apa.mParent.getTemplate();
            return new ProfilePrintingJob(layerName, apa.mCoverMaterialType, jobs, template.mSoftness, template, apa.mParent.getOrientation());
        }

        /// <summary>
        /// In dummy mode no printer is needed; otherwise the user may retry until one is there.
        /// </summary>
        private bool printerReady()
        {
            return ApplicationProfile.mDummyMode || Printer.Instance.LoopUntilOnline();
        }

        private void PrinterDetected(bool connected)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(delegate { showPrinterState(connected); }));
            }
        }

        private void showPrinterState(bool connected)
        {
            lblPrinterStatus.Text = connected ? "Printer connected" : "No printer connected";
        }

        #endregion

        #region Updates

        private void AutoUpdateChecked(int newUpdatesCount)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(delegate { showYellowBar(newUpdatesCount > 0); }));
            }
        }

        /// <summary>
        /// Shows or hides the bar that tells of new updates.
        /// </summary>
        public void showYellowBar(bool show)
        {
            pnlYellowBar.Visible = show;
        }

        private void lblYellowBar_Click(object sender, EventArgs e)
        {
            getTab(TAB_TYPE.TOOL).showCheckForUpdates(true);
        }

        /// <summary>
        /// Leaves the updates page for the tools page.
        /// </summary>
        public void cancel()
        {
            navigatorObj.showToolsUI();
        }

        #endregion
    }
}
