/*
 * Runs a tools screen in which a left column of buttons picks the page shown in the right-hand
 * content panel, while a title label names that page. Most navigation handlers first ask
 * ClosingUnsavedTemplate whether leaving is allowed, then mark their button with select, clear the
 * panel and dock a new or cached control in it. The new-template wizard steps (type, dimensions,
 * window, confirm) are kept in fields, shown by the public Show methods and passed this ToolsUI;
 * they share the NewTemplateData held on the main form's navigator. editTemplate fills that data
 * from a stored template before starting the wizard. The calibration handler takes the printer
 * over from a running print through ApplicationProfile flags before it queries the printer.
 */
namespace Alreza.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Globalization;
    using Veldetro.PrintingComponent;
    using Veldetro.MessageSystem;
    using Veldetro.Utility.UnitConverter;

    public partial class ToolsUI : UserControl
    {
        /// <summary>
        /// Main form given to the constructor; its navigatorObj.mTabData.mNewTempData holds the
        /// template being created or edited, and most page controls receive it.
        /// </summary>
        StartUpScreen mMainForm = null;
        /// <summary>
        /// Built on the first calibration visit and then kept, so later visits show the same
        /// instance again.
        /// </summary>
        CalibrationUI mFrmCalibrate = null;
        /// <summary>
        /// Wizard step controls, each built lazily by its Show method and kept between steps so
        /// that going back and forth reuses one instance. Starting a new template or an edit sets
        /// them to null so the next Show builds fresh ones; only ResetNewTemplateForms disposes
        /// them.
        /// </summary>
        SelectTypeNewTempUI mFrmSelectType = null;
        DimensionsNewTempUI mFrmDimensions = null;
        DimensionsSingleSidedNewTempUI mFrmDimensionsSingleSided = null;
        AddWinNewTempUI mFrmWindow = null;
        ConfirmNewTempUI mFrmConfirm = null;
        ConfirmSingleSidedNewTempUI mFrmConfirmSingleSided = null;

        public ToolsUI(StartUpScreen tmpMainForm)
        {
            mMainForm = tmpMainForm;
            // InitializeComponent must run before the Settings handler, which uses the buttons,
            // label and panel it creates.
            InitializeComponent();

            // Opens Settings as the first page; no wizard step is in the panel yet, so the
            // unsaved-template check lets it through without a prompt.
            this.btnSettings_Clicked(null, null);
        }

        #region PrivateMethods

        /// <summary>
        /// Radio-style highlight: clears Checked on all nine side buttons, then sets it on btn, so
        /// exactly one is marked. It changes neither the panel nor the title, and btn must not be
        /// null.
        /// </summary>
        private void select(CustomButton btn)
        {
            btnSettings.Checked = false;
            btnAlrezaWebsite.Checked = false;   
            btnUpdates.Checked = false;
            btnService.Checked = false;
            btnCalibrate.Checked = false;
            btnManageTemp.Checked = false;
            btnServiceMenu.Checked = false;
            btnAbout.Checked = false;
            btnNewTemp.Checked = false;

            btn.Checked = true;
        }

        /// <summary>
        /// Creates a new template from the manage template screen.
        /// </summary>
        public void CreateNewTemplateFromManageTemplate()
        {
            // Resets the title, the template data and the cached steps, but does not check for
            // unsaved work, change the button selection or put anything in the panel.
            lblSettingsTitle.Text = "Select type of new template";
            // A fresh NewTemplateData replaces the previous one; mEditMode false makes
            // ClosingUnsavedTemplate use the default exit prompt for this template.
            mMainForm.navigatorObj.mTabData.mNewTempData = new NewTemplateData();
            mMainForm.navigatorObj.mTabData.mNewTempData.mEditMode = false;
            // Dropping the cached steps makes the next Show call build them against the new data;
            // the old instances are only released, not disposed here.
            mFrmSelectType = null;
            mFrmDimensions = null;
            mFrmDimensionsSingleSided = null;
            mFrmWindow = null;
            mFrmConfirm = null;
            mFrmConfirmSingleSided = null;
        }

        /// <summary>
        /// Check if new template process was closed without saving.
        /// </summary>
        /// <returns></returns>
        public bool ClosingUnsavedTemplate()
        {
            // Returns true when the caller may navigate away. A prompt is shown only when one of
            // the six wizard step controls is currently in the panel; with any other page or an
            // empty panel it returns true at once.
            bool isClosing = false;

            // Each Show method clears the panel before adding its control, so at most one of these
            // tests is normally true.
            if(pnlControlArea.Controls.Contains(mFrmConfirm) || pnlControlArea.Controls.Contains(mFrmConfirmSingleSided) || 
                pnlControlArea.Controls.Contains(mFrmDimensions) || pnlControlArea.Controls.Contains(mFrmDimensionsSingleSided) || 
                pnlControlArea.Controls.Contains(mFrmWindow) || pnlControlArea.Controls.Contains(mFrmSelectType))
            {
                VeldetroMessageResult result;

                // Edit mode counts only when navigator, tab data and template data all exist and
                // mEditMode is set; any missing link falls through to the default prompt.
                if (mMainForm.navigatorObj != null && mMainForm.navigatorObj.mTabData != null && mMainForm.navigatorObj.mTabData.mNewTempData != null && mMainForm.navigatorObj.mTabData.mNewTempData.mEditMode)
                {
                    // The template name is put into the message; a null name is passed as an empty
                    // string.
                    result = MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.TemplateExitConfirmForEdit, mMainForm.navigatorObj.mTabData.mNewTempData.mName ?? string.Empty);
                    // In edit mode, Yes stores the values of the visible step and then lets the
                    // caller leave. No leaves without storing, and Cancel keeps the user on the
                    // page.
                    if (result == VeldetroMessageResult.Yes)
                    {
                        // The same visibility tests pick the one step whose values are stored;
                        // after storing, control falls through to isClosing = true below.
                        if (pnlControlArea.Controls.Contains(mFrmSelectType))
                        {
                            mFrmSelectType.saveValuesOnClosing();
                        }
                        else if (pnlControlArea.Controls.Contains(mFrmDimensions))
                        {
                            mFrmDimensions.saveValuesOnClosing();
                        }
                        else if (pnlControlArea.Controls.Contains(mFrmDimensionsSingleSided))
                        {
                            mFrmDimensionsSingleSided.saveValuesOnClosing();
                        }
                        else if (pnlControlArea.Controls.Contains(mFrmWindow))
                        {
                            mFrmWindow.saveValuesOnClosing();
                        }
                        else if (pnlControlArea.Controls.Contains(mFrmConfirm))
                        {
                            mFrmConfirm.saveValuesOnClosing();
                        }
                        else if (pnlControlArea.Controls.Contains(mFrmConfirmSingleSided))
                        {
                            mFrmConfirmSingleSided.saveValuesOnClosing();
                        }
                    }
                    else if (result == VeldetroMessageResult.No)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // The default prompt takes no template name.
                    result = MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.TemplateExitConfirmForDefault);
                    // For a new template, only No (the second button, OK) keeps the user on the
                    // page. Every other result lets the caller leave.
                    if (result == VeldetroMessageResult.OK)
                    {
                        return false;
                    }
                }

                // Reached after Yes in edit mode, or after any result other than OK for a new
                // template.
                isClosing = true;
            }
            else
            {
                isClosing = true;
            }

            return isClosing;
        }
        #endregion

        #region Event

        /// <summary>
        /// Builds a new SettingsUI on every visit. Controls.Clear only detaches the previous page,
        /// so cached wizard steps kept in fields remain usable.
        /// </summary>
        private void btnSettings_Clicked(object sender, EventArgs e)
        {
            if (!ClosingUnsavedTemplate())
            {
                return;
            }

            select(btnSettings);
            lblSettingsTitle.Text = "Adjust Settings";
            pnlControlArea.Controls.Clear();
            SettingsUI ctrl = new SettingsUI();
            pnlControlArea.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Fill;
        }

        private void btnAlrezaWebsite_Clicked(object sender, EventArgs e)
        {
            // Opens a fixed web address through the system's default handler. It skips the
            // unsaved-template check and leaves panel, title and button selection unchanged.
            System.Diagnostics.Process.Start("https://www.printer-vendor.example/");
        }

        private void btnUpdates_Clicked(object sender, EventArgs e)
        {
            if (!ClosingUnsavedTemplate())
            {
                return;
            }

            // Passes false as mIsSourceMainScreen, since this path starts from the tools screen.
            showCheckForUpdates(false);
        }

        private void btnService_Clicked(object sender, EventArgs e)
        {
            if (!ClosingUnsavedTemplate())
            {
                return;
            }

            // Title is set before select here, unlike the Settings handler; both finish before the
            // panel is cleared.
            lblSettingsTitle.Text = "Rrequest for Service";
            select(btnService);
            pnlControlArea.Controls.Clear();
            // A new RequestServiceUI is built on every visit, receiving the main form.
            RequestServiceUI ctrl = new RequestServiceUI(mMainForm);
            pnlControlArea.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Steps run in this order: password dialog, handover from a running print, online check,
        /// firmware check, already-open check, unsaved-template check. Every exit after the
        /// handover clears isControlFromPrintGiven so the print side gets the printer back.
        /// </summary>
        private void btnCalibrate_Clicked(object sender, EventArgs e)
        {
            //Log In to go to Testing and Calibration
            CalibrationPassword p = new CalibrationPassword();
            // Only Cancel aborts here, before any printer flag is touched; any other dialog result
            // continues.
            p.Initialize(CalibrationPassword.ParentFunction.TESTINGANDCALIBRATION);
            if (DialogResult.Cancel == p.ShowDialog())
            {
                return;
            }

            // During a print, raises the request flag and pumps window messages with DoEvents
            // until the print side sets isControlFromPrintGiven; the UI keeps processing events
            // while it waits. With no print running, there is no wait.
            if (ApplicationProfile.mPrintingInProgress)
            {
                while (!ApplicationProfile.isControlFromPrintGiven)
                {
                    ApplicationProfile.isControlFromPrintRequested = true;
                    Application.DoEvents();
                }
            }

         // LoopUntilOnline returning false leaves the panel unchanged and hands the printer
         // back to the print.
         bool isStreamOn=   Printer.Instance.LoopUntilOnline();
         // The print-progress check is not repeated here, so the flag is cleared whether or not a
         // handover happened.
         if (!isStreamOn)
         {
             ApplicationProfile.isControlFromPrintGiven = false;
             return;
         }
            // cmdSelect(true) is sent before the version query.
            Printer.Instance.cmdSelect(true);
            // Parsed with the invariant culture so a dot decimal reads the same under any locale;
            // a reply that is not a number makes double.Parse throw.
            double ver = double.Parse(Printer.Instance.cmdGetVersion(), System.Globalization.CultureInfo.InvariantCulture);
            Console.Write("firmware version is : " + ver);
            // A reply of "0.25" gives 0.25, below 0.26, so the message is shown. The menu below is
            // then not opened.
            if (ver < 0.26)
            {
                System.Windows.Forms.MessageBox.Show("Calibration available only on firmware version 0.26 or higher. Please use a newer firmware version to use calibration.");
                ApplicationProfile.isControlFromPrintGiven = false;
                return;
           }
           // Calibration already showing: nothing is rebuilt and the printer is handed back.
           if (pnlControlArea.Controls.Contains(mFrmCalibrate))
           {
               ApplicationProfile.isControlFromPrintGiven = false;
               return;
           }
           {
               // The unsaved-template prompt comes only after the printer checks pass; staying on
               // the page also hands the printer back.
               if (!ClosingUnsavedTemplate())
               {
                   ApplicationProfile.isControlFromPrintGiven = false;
                   return;
               }

               lblSettingsTitle.Text = "Testing and Calibration Menu";
               select(btnCalibrate);
               pnlControlArea.Controls.Clear();
               // Reuses the cached CalibrationUI when it exists, so its state survives switching
               // to other pages.
               if (mFrmCalibrate == null)
               {
                   mFrmCalibrate = new CalibrationUI(mMainForm);
               }
               pnlControlArea.Controls.Add(mFrmCalibrate);
               mFrmCalibrate.Dock = DockStyle.Fill;
               // Clearing the handover flag makes the next calibration entry during a print wait
               // for a fresh handover.
               ApplicationProfile.isControlFromPrintGiven = false;
           }

        }

        /// <summary>
        /// Asks twice: first the unsaved-template check, then NewTemplateConfirm. After both pass
        /// it resets the template data and cached steps the same way
        /// CreateNewTemplateFromManageTemplate does and opens the first step.
        /// </summary>
        private void btnNewTemp_Clicked(object sender, EventArgs e)
        {
            if (!ClosingUnsavedTemplate())
            {
                return;
            }

            VeldetroMessageResult result;
            // Only Cancel aborts. Continue starts a new template.
            result = MessageSystemAPI.Instance.DisplayMessage(this, VeldetroMessageTypes.NewTemplateConfirm);
            if (result == VeldetroMessageResult.Cancel)
            {
                return;
            }

            lblSettingsTitle.Text = "Select type of new template";
            // New data with mEditMode false, so a later exit uses the default prompt.
            mMainForm.navigatorObj.mTabData.mNewTempData = new NewTemplateData();
            mMainForm.navigatorObj.mTabData.mNewTempData.mEditMode = false;
            mFrmSelectType = null;
            mFrmDimensions = null;
            mFrmDimensionsSingleSided = null;
            mFrmWindow = null;
            mFrmConfirm = null;
            mFrmConfirmSingleSided = null;
            // Marks the New Template button before ShowSelectTypeCtrl fills the panel and sets the
            // title again.
            select(btnNewTemp);
            ShowSelectTypeCtrl();
        }

        private void btnManageTemp_Clicked(object sender, EventArgs e)
        {
            if (!ClosingUnsavedTemplate())
            {
                return;
            }

            lblSettingsTitle.Text = "Delete and edit your own templates";
            select(btnManageTemp);
            pnlControlArea.Controls.Clear();
            // Passes this ToolsUI along with the main form; a new ManageTemplatesUI is built on
            // every visit.
            ManageTemplatesUI ctrl = new ManageTemplatesUI(mMainForm,this);
            pnlControlArea.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Fill;
        }

        private void btnServiceMenu_Clicked(object sender, EventArgs e)
        {
            if (!ClosingUnsavedTemplate())
            {
                return;
            }

            select(btnServiceMenu);
            lblSettingsTitle.Text = "Service Menu";
            pnlControlArea.Controls.Clear();
            // A new ServiceMenuUI is built on every visit.
            ServiceMenuUI ctrl = new ServiceMenuUI();
            pnlControlArea.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Fill;
        }

        private void btnAbout_Clicked(object sender, EventArgs e)
        {
            if (!ClosingUnsavedTemplate())
            {
                return;
            }

            select(btnAbout);
            lblSettingsTitle.Text = "About FOILfast TT Printer";
            pnlControlArea.Controls.Clear();
            // A new AboutUI is built on every visit.
            AboutUI ctrl = new AboutUI();
            pnlControlArea.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Fill;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Shows the Selection of Template Type from UI 
        /// </summary>
        public void ShowSelectTypeCtrl()
        {
            // Performs no unsaved-template check. refreshDataOnForm runs on every show, so a
            // reused instance reflects the current NewTemplateData; focus is set only after the
            // control is docked in the panel.
            lblSettingsTitle.Text = "Select type of new template";
            pnlControlArea.Controls.Clear();
            if (mFrmSelectType == null)
            {
                mFrmSelectType = new SelectTypeNewTempUI(mMainForm, this);
            }
            mFrmSelectType.refreshDataOnForm();
            pnlControlArea.Controls.Add(mFrmSelectType);
            mFrmSelectType.Dock = DockStyle.Fill;
            mFrmSelectType.chkType1a.Focus();
        }

        /// <summary>
        /// Show Insert Dimensions Ctrl
        /// </summary>
        public void ShowDimensionsCtrl()
        {
            // The unit comes from ApplicationProfile.mUnits: inch gives "Insert Dimensions
            // (inch)", and any other unit gives "(mm)".
            lblSettingsTitle.Text = "Insert Dimensions (" + ((ApplicationProfile.mUnits == ApplicationProfile.Unit.inch) ? "inch" : "mm") + ")";
            pnlControlArea.Controls.Clear();

            // The control is chosen by mType: type_2A uses the single-sided form, type_1A and
            // type_1B share the two-sided form, and any other type leaves the panel empty after
            // Clear.
            if (mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_2A)
            {
                if (mFrmDimensionsSingleSided == null)
                {
                    mFrmDimensionsSingleSided = new DimensionsSingleSidedNewTempUI(mMainForm, this);
                }
                mFrmDimensionsSingleSided.refreshDataOnForm();
                pnlControlArea.Controls.Add(mFrmDimensionsSingleSided);
                mFrmDimensionsSingleSided.Dock = DockStyle.Fill;
                mFrmDimensionsSingleSided.txtLength.Focus();
            }
            else if (mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_1A || mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_1B)
            {
                if (mFrmDimensions == null)
                {
                    mFrmDimensions = new DimensionsNewTempUI(mMainForm, this);
                }

                // The two-sided form serves both 1A and 1B, so its picture is set on every show;
                // the type may differ from the one the cached instance last showed.
                if (mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_1A)
                {
                    mFrmDimensions.pnlImage.BackgroundImage = Properties.Resources.DimensionsNewNoWindow;
                }
                else
                {
                    mFrmDimensions.pnlImage.BackgroundImage = Properties.Resources.DimensionsNew12;
                }
                mFrmDimensions.refreshDataOnForm();
                pnlControlArea.Controls.Add(mFrmDimensions);
                mFrmDimensions.Dock = DockStyle.Fill;
                mFrmDimensions.txtLength.Focus();
            }
        }

        /// <summary>
        /// Show confirm Ctrl on New Template UI.
        /// </summary>
        public void ShowConfirmCtrl()
        {
            // Dispatches on mType exactly as ShowDimensionsCtrl does; any other type leaves the
            // panel empty.
            lblSettingsTitle.Text = "Define material and softness";
            pnlControlArea.Controls.Clear();

            if (mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_2A)
            {
                if (mFrmConfirmSingleSided == null)
                {
                    mFrmConfirmSingleSided = new ConfirmSingleSidedNewTempUI(mMainForm, this);
                }
                mFrmConfirmSingleSided.refreshDataOnForm();
                pnlControlArea.Controls.Add(mFrmConfirmSingleSided);
                mFrmConfirmSingleSided.Dock = DockStyle.Fill;
                mFrmConfirmSingleSided.cbMaterial.Focus();
            }
            else if (mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_1A || mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_1B)
            {
                if (mFrmConfirm == null)
                {
                    mFrmConfirm = new ConfirmNewTempUI(mMainForm, this);
                }

                // As in the dimensions step, only the background picture separates 1A from 1B on
                // the shared confirm form.
                if (mMainForm.navigatorObj.mTabData.mNewTempData.mType == TEMPLATE_TYPE.type_1A)
                {
                    mFrmConfirm.pnlImage.BackgroundImage = Properties.Resources.ConfirmNewNoWindow;
                }
                else
                {
                    mFrmConfirm.pnlImage.BackgroundImage = Properties.Resources.ConfirmNew1;
                }
                mFrmConfirm.refreshDataOnForm();
                pnlControlArea.Controls.Add(mFrmConfirm);
                mFrmConfirm.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Show window Ctrl on New Template UI.
        /// </summary>
        public void ShowWindowCtrl()
        {
            // A single window control serves every type, with no type check; its data is refreshed
            // on each show and focus goes to the height box.
            lblSettingsTitle.Text = "Place and dimension window";
            pnlControlArea.Controls.Clear();
            if (mFrmWindow == null)
            {
                mFrmWindow = new AddWinNewTempUI(mMainForm, this);
            }
            mFrmWindow.refreshDataOnForm();
            pnlControlArea.Controls.Add(mFrmWindow);
            mFrmWindow.Dock = DockStyle.Fill;
            mFrmWindow.txtWinHeight.Focus();
        }

        /// <summary>
        /// Show check For Updates Ctrl.
        /// </summary>
        /// <param name="mIsSourceMainScreen">Indicates if we are opening check for updates from main screen.</param>
        internal void showCheckForUpdates(bool mIsSourceMainScreen)
        {
            // Runs no unsaved-template check of its own; btnUpdates_Clicked runs it before calling
            // in.
            lblSettingsTitle.Text = "Press search to check for updates";
            select(btnUpdates);
            pnlControlArea.Controls.Clear();
            CheckUpdatesUI ctrl = new CheckUpdatesUI(mMainForm, mIsSourceMainScreen);
            pnlControlArea.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Show request For Service Ctrl.
        /// </summary>
        internal void showRequestForService()
        {
            // Goes through the click handler so that the unsaved-template check runs first.
            btnService_Clicked(null,null);
        }

        /// <summary>
        /// Show manage templates Ctrl.
        /// </summary>
        internal void showManageTemplates()
        {
            // Goes through the click handler so that the unsaved-template check runs first.
            btnManageTemp_Clicked(null, null);
        }

        /// <summary>
        /// Show create new template Ctrl.
        /// </summary>
        internal void showCreateNewTemplate()
        {
            // Opens manage templates first, then the new-template flow. When the first call
            // switches pages, the panel no longer holds a wizard step, so the second check passes
            // without a prompt and only NewTemplateConfirm is asked. If the user cancels that, the
            // manage-templates page stays shown.
            this.btnManageTemp_Clicked(null, null);
            this.btnNewTemp_Clicked(null, null);
        }

        /// <summary>
        /// Show Testing And Caliberation Ctrl.
        /// </summary>
        internal void ShowCalibrationUI()
        {
            // Goes through the click handler so that the password, printer handover and firmware
            // checks all apply.
            btnCalibrate_Clicked(null, null);
        }

        /// <summary>
        /// To Edit Template 
        /// </summary>
        /// <param name="templateName"></param>
        internal void editTemplate(string templateName)
        {
            // Runs no unsaved-template check. It rebuilds NewTemplateData from the stored
            // template, converts every length from dots into the current display unit, copies
            // material, name and softness, and sets mEditMode so the exit prompt offers to store
            // values. It then drops the cached steps and shows the type step.
            lblSettingsTitle.Text = "Select type of new template";
            mMainForm.navigatorObj.mTabData.mNewTempData = new NewTemplateData();
            // Looked up by name; each branch casts to the class matching mType, so the stored
            // object's class must agree with its type field.
            Template tmplt = Template.GetTemplateFromName(templateName);
            if (tmplt.mType == TEMPLATE_TYPE.type_1A)
            {
                Template1A newTempObj = (Template1A)tmplt;
                mMainForm.navigatorObj.mTabData.mNewTempData.mBackWidth = (float)ConverttoMMInches(newTempObj.mBackWidth);
                mMainForm.navigatorObj.mTabData.mNewTempData.mFrontWidth = (float)ConverttoMMInches(newTempObj.mFrontWidth);
                mMainForm.navigatorObj.mTabData.mNewTempData.mLength = (float)ConverttoMMInches(newTempObj.mLength);
                mMainForm.navigatorObj.mTabData.mNewTempData.mMaterial = newTempObj.mMaterial;
                mMainForm.navigatorObj.mTabData.mNewTempData.mName = newTempObj.mName;
                mMainForm.navigatorObj.mTabData.mNewTempData.mSoftness = newTempObj.mSoftness;
                mMainForm.navigatorObj.mTabData.mNewTempData.mSpineHeight = (float)ConverttoMMInches(newTempObj.mSpineHeight);
                mMainForm.navigatorObj.mTabData.mNewTempData.mSpineWidth = (float)ConverttoMMInches(newTempObj.mSpineWidth);
                mMainForm.navigatorObj.mTabData.mNewTempData.mThickness = (float)ConverttoMMInches(newTempObj.mThickness);
                mMainForm.navigatorObj.mTabData.mNewTempData.mType = newTempObj.mType;
                // Type 1A gets an empty window list.
                mMainForm.navigatorObj.mTabData.mNewTempData.mWindows = new List<CoverNewWindowData>();
                mMainForm.navigatorObj.mTabData.mNewTempData.mEditMode = true;
            }
            else if (tmplt.mType == TEMPLATE_TYPE.type_1B)
            {
                Template1B newTempObj = (Template1B)tmplt;
                mMainForm.navigatorObj.mTabData.mNewTempData.mBackWidth = (float)ConverttoMMInches(newTempObj.mBackWidth);
                mMainForm.navigatorObj.mTabData.mNewTempData.mFrontWidth = (float)ConverttoMMInches(newTempObj.mFrontWidth);
                mMainForm.navigatorObj.mTabData.mNewTempData.mLength = (float)ConverttoMMInches(newTempObj.mLength);
                mMainForm.navigatorObj.mTabData.mNewTempData.mMaterial = newTempObj.mMaterial;
                mMainForm.navigatorObj.mTabData.mNewTempData.mName = newTempObj.mName;
                // Type 1B also copies the window count and converts each stored window's X and Y
                // offset, width and height into a new entry.
                mMainForm.navigatorObj.mTabData.mNewTempData.mNumberOfWindows = newTempObj.mNumberOfWindows;
                mMainForm.navigatorObj.mTabData.mNewTempData.mSoftness = newTempObj.mSoftness;
                mMainForm.navigatorObj.mTabData.mNewTempData.mSpineHeight = (float)ConverttoMMInches(newTempObj.mSpineHeight);
                mMainForm.navigatorObj.mTabData.mNewTempData.mSpineWidth = (float)ConverttoMMInches(newTempObj.mSpineWidth);
                mMainForm.navigatorObj.mTabData.mNewTempData.mThickness = (float)ConverttoMMInches(newTempObj.mThickness);
                mMainForm.navigatorObj.mTabData.mNewTempData.mType = newTempObj.mType;
                mMainForm.navigatorObj.mTabData.mNewTempData.mWindows = new List<CoverNewWindowData>();
                mMainForm.navigatorObj.mTabData.mNewTempData.mEditMode = true;
                foreach (CoverWindow w in newTempObj.mWindows)
                {
                    CoverNewWindowData tmpWindow = new CoverNewWindowData();
                    tmpWindow.mWindow.X = (float)ConverttoMMInches(w.mXOffset);
                    tmpWindow.mWindow.Y = (float)ConverttoMMInches(w.mYOffset);
                    tmpWindow.mWindow.Width = (float)ConverttoMMInches(w.mWidth);
                    tmpWindow.mWindow.Height = (float)ConverttoMMInches(w.mHeight);
                    mMainForm.navigatorObj.mTabData.mNewTempData.mWindows.Add(tmpWindow);
                }
            }
            else if (tmplt.mType == TEMPLATE_TYPE.type_2A)
            {
                // Single-sided: only front width, length, material, name, softness and type are
                // copied; back width, spine, thickness and windows keep the defaults of the new
                // NewTemplateData.
                Template2A newTempObj = (Template2A)tmplt;
                mMainForm.navigatorObj.mTabData.mNewTempData.mFrontWidth = (float)ConverttoMMInches(newTempObj.mFrontWidth);
                mMainForm.navigatorObj.mTabData.mNewTempData.mLength = (float)ConverttoMMInches(newTempObj.mLength);
                mMainForm.navigatorObj.mTabData.mNewTempData.mMaterial = newTempObj.mMaterial;
                mMainForm.navigatorObj.mTabData.mNewTempData.mName = newTempObj.mName;
                mMainForm.navigatorObj.mTabData.mNewTempData.mSoftness = newTempObj.mSoftness;
                mMainForm.navigatorObj.mTabData.mNewTempData.mType = newTempObj.mType;
                mMainForm.navigatorObj.mTabData.mNewTempData.mEditMode = true;
            }

            // Dropping cached steps makes ShowSelectTypeCtrl build a fresh one that reads the
            // just-filled data.
            mFrmSelectType = null;
            mFrmDimensions = null;
            mFrmDimensionsSingleSided = null;
            mFrmWindow = null;
            mFrmConfirm = null;
            mFrmConfirmSingleSided = null;
            // The Manage Templates button stays highlighted during an edit, not the New Template
            // button.
            select(btnManageTemp);
            ShowSelectTypeCtrl();
        }

        /// <summary>
        /// Destroy all controls created for new template UI.
        /// </summary>
        internal void ResetNewTemplateForms()
        {
            // Unlike the other resets, which only set the fields to null, this disposes each built
            // step before releasing it; steps never built are skipped by the null checks, and the
            // next Show builds new ones.
            if (mFrmSelectType != null)
            {
                mFrmSelectType.Dispose();
                mFrmSelectType = null;
            }
            if (mFrmDimensions != null)
            {
                mFrmDimensions.Dispose();
                mFrmDimensions = null;
            }
            if (mFrmDimensionsSingleSided != null)
            {
                mFrmDimensionsSingleSided.Dispose();
                mFrmDimensionsSingleSided = null;
            }
            if (mFrmWindow != null)
            {
                mFrmWindow.Dispose();
                mFrmWindow = null;
            }
            if (mFrmConfirm != null)
            {
                mFrmConfirm.Dispose();
                mFrmConfirm = null;
            }
            if (mFrmConfirmSingleSided != null)
            {
                mFrmConfirmSingleSided.Dispose();
                mFrmConfirmSingleSided = null;
            }
        }

        /// <summary>
        /// Convert dots to MM or inches.
        /// </summary>
        /// <param name="value">The value in dots.</param>
        /// <returns>The converted value.</returns>
        private double ConverttoMMInches(double value)
        {
            // Stored templates keep lengths in dots; the value is converted to inches when mUnits
            // is inch and to millimetres for any other unit, matching the unit named in the
            // dimensions title.
            return ApplicationProfile.mUnits == ApplicationProfile.Unit.inch ? UnitConverterAPI.DotsToinches(value) : UnitConverterAPI.DotsToMM(value);
        }

        #endregion
    }
}
