/*
 * Manages what one tab of the main window shows. A Navigator owns one TabData, which wraps a
 * TabPage in the main form's tab control and holds one child control at a time. The show* methods
 * create or reuse a screen control, put it into that page through SetControl, and then record the
 * new screen with setCurrentUIState. saveFile decides from the TabData flags and the Shift key
 * whether to skip saving, prompt with a dialog or write directly. updateDataBase keeps the
 * database grid's columns in step with the tab-separated names in the design text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Formatic.UserInterface.UserInterface.Printing;
using System.Windows.Forms;
using BraleZa;
using System.IO;
namespace Formatic.UserInterface
{
   //class responsible for managing state
    class Navigator
    {
        /// <summary>
        /// Main window; used for the tab control, the design text, the shared navigatorObj and
        /// title refreshes.
        /// </summary>
        private StartUpScreen mMainForm;
        /// <summary>
        /// Owns this navigator's tab page and the save flags (mChangesAfterSave, mUnsavedFile,
        /// mSavedFileName) that choose the saveFile branch.
        /// </summary>
        internal TabData  mTabData;


        //various UIs navigator can display
        internal DesignPrintUI mFrmDesign;
        /// <summary>
        /// Created on the first preview request and then reused, bound to whatever mFrmDesign was
        /// at that moment.
        /// </summary>
        PrintPreviewUI mFrmPreview;
        internal ToolsUI mFrmTools;
        internal DesignPrintDataBaseUI mFrmDesignDatabase;
       



        /// <summary>
        /// Set to true each time the design screen is entered.
        /// </summary>
        internal bool mUnsavedDesign = true;

        /// <summary>
        /// Holds the default UISCREENS value until the first setCurrentUIState call.
        /// </summary>
        private UISCREENS currentUIState;//state variable
        private UISCREENS oldUIState;
        /// <summary>
        /// Building the TabData creates and selects a new tab page straight away.
        /// </summary>
        public Navigator(StartUpScreen tmpMainForm,TAB_TYPE tmpType)
        {
            mMainForm = tmpMainForm;
            mTabData = new TabData(mMainForm,tmpType);

        }
        /// <summary>
        /// Every show method calls this after SetControl, so navExit on the design screen runs
        /// after its control has already left the tab. mFrmDesign is non-null whenever the state is
        /// SC_DESIGN, because only showDesignPrintUI sets that state, and it creates the control
        /// first.
        /// </summary>
        internal void setCurrentUIState(UISCREENS newState)
        {
            if (currentUIState == UISCREENS.SC_DESIGN)
            {
                mFrmDesign.navExit();
            }
            //set past state
            oldUIState = currentUIState;

            //set future state
            currentUIState = newState;

        }
        /// <summary>
        /// Returns true when the file was written or nothing needed saving. Returns false when the
        /// dialog is cancelled or any step throws.
        /// </summary>
        public Boolean saveFile(bool bMustSaveAs)
        {
            // A new dialog is created on each call, limited to .upf files and starting in a folder
            // under the user's Documents directory.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "RennoVia TT Printer Files (*.upf)|*.upf";
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\RennoVia TT Printer Designs";

            //Note: we still maintain support for saving with backups
            if ((bMustSaveAs == false) &&  (mTabData.mChangesAfterSave == false) && ((Control.ModifierKeys & Keys.Shift) != Keys.Shift))
            { 
                mMainForm.RefreshProgramTitle();
                return true;
            }
            else if (bMustSaveAs || mTabData.mUnsavedFile || (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    Cursor cursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        // Saving over a different existing file deletes that file's companion
                        // database text. For example, "job.upf" maps to "job.database.txt". The
                        // string Replace swaps every "upf" in the path, not just the extension.
                        if (File.Exists(saveFileDialog1.FileName) == true)
                        {

                            //make backup
                            string bakPath = saveFileDialog1.FileName;
                            bakPath = bakPath.Replace("upf", "database.txt");

                            if (File.Exists(bakPath) == true && !String.Equals(saveFileDialog1.FileName, mTabData.mSavedFileName, StringComparison.OrdinalIgnoreCase))
                            { 
                                File.Delete(bakPath);
                            }
                        }
                        mTabData.mUnsavedFile = false;
                        // The old companion path is taken before mSavedFileName is overwritten. It
                        // stays empty for a never-saved tab, and File.Exists("") is false, so no
                        // copy happens.
                        String oldPath = "";
                        if (mTabData.mSavedFileName != null)
                        {
                            oldPath = mTabData.mSavedFileName;
                            oldPath = oldPath.Replace(".upf", ".database.txt");
                        }
                        mTabData.mSavedFileName = saveFileDialog1.FileName;
                        mTabData.SaveFile();
                        // Carries the companion database file to the new name. For example,
                        // "a.database.txt" is copied to "b.database.txt" when saving a.upf as
                        // b.upf. File.Copy without overwrite throws if the target exists, which
                        // lands in the catch after the .upf has already been written.
                        if (File.Exists(oldPath) == true)
                        {
                            string newBakPath = mTabData.mSavedFileName;
                            newBakPath = newBakPath.Replace(".upf", ".database.txt");
                            if (File.Exists(oldPath) == true && !String.Equals(oldPath, newBakPath, StringComparison.OrdinalIgnoreCase))
                            {
                                File.Copy(oldPath, newBakPath);
                            }
                        }


                        TabPage handle = mTabData.GetTabHandle();
                        // The tab caption becomes the last path segment, splitting on either
                        // slash.
                        String[] temp7 = saveFileDialog1.FileName.Split('\\', '/');
                        handle.Text = temp7[temp7.Length - 1];

                        mTabData.mChangesAfterSave = false;
                        mMainForm.RefreshProgramTitle();
                        return true;
                    }
                    catch (System.Exception exc)
                    {
                       MessageBox.Show("Cannot save file: " + exc.Message, "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR_LOG, "Cannot save file: " + exc.Message);
                       return false;
                    }

                }
                else 
                {
                    return false;
                }
            }
            else//try to save without a Save As
            {
                try
                {
                    mTabData.SaveFile();
                }
                catch (System.Exception exc)
                {
                   MessageBox.Show("Cannot save file: " + exc.Message, "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    VeldetroLogger.Instance.AddMessageToLog(LogType.ERROR_LOG, "Cannot save file: " + exc.Message);
                   return false;
                }

                mTabData.mChangesAfterSave = false;
                mMainForm.RefreshProgramTitle();
                return true;
            }
        }

        /// <summary>
        /// Registers this navigator as the main form's navigatorObj, then adds grid columns for new
        /// design names and removes columns no design name matches.
        /// </summary>
        public void updateDataBase()
        {
           
            mMainForm.navigatorObj = this;
            string cRowDelimiter = "\t";

            // Grid headers are tab-separated; empty entries are dropped.
            String dataGridHeaders = mFrmDesignDatabase.GetDataGridHeader();
            String[] HeadersArray = dataGridHeaders.Split(new string[] { cRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);

            String textArea = mMainForm.getDesignText();
            String textArea1 = textArea;
            string DataBasePath = mFrmDesignDatabase.getDatabasePath();
            // HeadersArray was captured above, so headers loaded here do not take part in this
            // call's comparison.
            if(String.IsNullOrEmpty(DataBasePath))
            {
                mFrmDesignDatabase.getHeadersFromDatabase();
                
               
            }
            // Empty design text clears every grid column and ends the sync.
            if (textArea == "")
            {
                
                mFrmDesignDatabase.RemoveAllColums();
                return;
            }
            // First pass: each design name with no case-insensitive match among the headers is
            // inserted. For example, design "Name\tQty" with header "Name" inserts Qty. CRLF
            // stripping sits in the inner loop, so it only happens when there is at least one
            // header. matchId acts as a found flag and is reset per name.
            String[] designArray = textArea1.Split(new string[] { cRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);

            int matchId = -1;
            int count = designArray.Count();
            for (int i = 0; i < count; i++)
            {
                for (int j = 0; j < HeadersArray.Count(); j++)
                {
                    designArray[i] = designArray[i].Replace("\r\n", string.Empty);
                    HeadersArray[j] = HeadersArray[j].Replace("\r\n", string.Empty);
                    if (String.Compare(designArray[i], HeadersArray[j], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        matchId = i;
                    }

                }
                if (matchId > -1)
                {
                    matchId = -1;
                }
                else
                {
                    mFrmDesignDatabase.InsertGridColumn(designArray[i]);
                }
            }

             // Second pass: each header with no matching design name is removed. For example,
             // headers "Name\tOld" with design "Name" remove Old. It sees the CRLF-stripped
             // strings from the first pass because both arrays were changed in place.
             matchId = -1;
             int headarrayLen = HeadersArray.Count();
            for (int l = 0; l < headarrayLen; l++)
            {
                for (int k = 0; k < count; k++)
                {
                  
                   if (String.Compare(designArray[k],HeadersArray[l], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        matchId = l;
                    }

                }
                    if (matchId > -1)
                    {
                        matchId = -1;
                    }
                    else
                    {
                        mFrmDesignDatabase.RemoveGridColumn(HeadersArray[l]); 

                    }
                
            }
        }
            
        


        /// <summary>
        /// A fresh HelpUI is made on each call and is not kept in a field.
        /// </summary>
        public void showHelpUI()
        {
            HelpUI helpUI = new HelpUI(mMainForm);
            helpUI.Dock = DockStyle.Fill;
            this.mTabData.SetControl(helpUI);
            setCurrentUIState(UISCREENS.SC_HELP);
        }//end showHelpUI

        /// <summary>
        /// The previous ToolsUI is disposed first, because SetControl only clears the page's
        /// controls without disposing them.
        /// </summary>
        public void showToolsUI()
        {
            if (mFrmTools != null) { mFrmTools.Dispose();}//get rid of old branding update UIs
            mFrmTools = new ToolsUI(mMainForm);
            mFrmTools.Dock = DockStyle.Fill;
            this.mTabData.SetControl(mFrmTools);
            setCurrentUIState(UISCREENS.SC_TOOLS);
        }

        /// <summary>
        /// Same setup as showToolsUI, then switches the tools control to its request-for-service
        /// view; the state is still SC_TOOLS.
        /// </summary>
        public void showRequestForServiceUI()
        {
            if (mFrmTools != null) { mFrmTools.Dispose(); }//get rid of old branding update UIs
            mFrmTools = new ToolsUI(mMainForm);
            mFrmTools.Dock = DockStyle.Fill;
            this.mTabData.SetControl(mFrmTools);
            mFrmTools.showRequestForService();
            setCurrentUIState(UISCREENS.SC_TOOLS);
        }

        /// <summary>
        /// Same setup as showToolsUI, then opens the calibration view; the state is still SC_TOOLS.
        /// </summary>
        public void showCalibrationUI()
        {
            if (mFrmTools != null) { mFrmTools.Dispose();}//get rid of old branding update UIs
            mFrmTools = new ToolsUI(mMainForm);
            mFrmTools.Dock = DockStyle.Fill;
            this.mTabData.SetControl(mFrmTools);
            mFrmTools.ShowCalibrationUI();
            
            setCurrentUIState(UISCREENS.SC_TOOLS);
        }

        public UISCREENS getCurrentState()
        {
            return currentUIState;
        }

        /// <summary>
        /// The design control is built once and reused, so its contents survive switching to other
        /// screens and back.
        /// </summary>
        public void showDesignPrintUI()
        {
          
            mUnsavedDesign = true;
           
            if (mFrmDesign == null)
            {
                mFrmDesign = new DesignPrintUI(mMainForm);
                mFrmDesign.Dock = DockStyle.Fill;
            }
            
            mTabData.SetControl(mFrmDesign);
            mFrmDesign.navEnter();
            setCurrentUIState(UISCREENS.SC_DESIGN);
            VeldetroLogger.Instance.AddMessageToLog(LogType.DEBUG_LOG, "completed showDesignPrintUI");
        }//end showDesignPrintUI



        /// <summary>
        /// Passes mFrmDesign to the preview only on first creation; later calls reuse that preview
        /// as it is.
        /// </summary>
        public void showPrintPreviewUI()
        {
            
            if (mFrmPreview == null)
            {
                mFrmPreview = new PrintPreviewUI(mMainForm,mFrmDesign);
            }
            mFrmPreview.Dock = DockStyle.Fill;
            mTabData.SetControl(mFrmPreview);
            mFrmPreview.navEnter();
            setCurrentUIState(UISCREENS.SC_PREVIEW);
        }//end showPrintPreviewUI



        /// <summary>
        /// Builds a separate ToolsUI that is not stored in mFrmTools. It is placed in the tab of
        /// mMainForm.navigatorObj, which may be another navigator, while the state changes on this
        /// one.
        /// </summary>
        public void showCheckForUpdates(bool IsCalledFromHomeScreen)
        {
            ToolsUI frmTools;
            frmTools = new ToolsUI(mMainForm);
            frmTools.showCheckForUpdates(IsCalledFromHomeScreen);
            mMainForm.navigatorObj.mTabData.SetControl(frmTools);
            frmTools.Dock = DockStyle.Fill;
            setCurrentUIState(UISCREENS.SC_UPDATES);

        }//end showCheckForUpdates
    }//end class Navigator
}//end namespace Formatic.UserInterface


//This is the 'TabData' class!!!

namespace Formatic.UserInterface
{
    /// <summary>
    /// Wraps one tab page with its print job profile and save flags; Navigator reads and writes
    /// these flags directly.
    /// </summary>
    class TabData
    {
        private TAB_TYPE mType;
        private StartUpScreen mMainForm;
        private TabPage mTabHandle;
        /// <summary>
        /// Shared by all instances and incremented only for DESIGN tabs. For example, after designs
        /// 0 and 1, a DATA tab shows "Database 2" and the next design is also numbered 2.
        /// </summary>
        private static int mNewDesignIndex = 0;
        public PrintJobProfile mJobProfile;
        public NewTemplateData mNewTempData;
        /// <summary>
        /// Starts true, so a new tab counts as changed until the first successful save.
        /// </summary>
        public bool mChangesAfterSave = true;
        public bool mUnsavedFile;
        public string mSavedFileName;

        public void RemoveTab()
        {
            mMainForm.mainTabControl.Tabs.Remove(mTabHandle);
        }


        /// <summary>
        /// Only OPEN and DATA tabs accept a title and file name; other tab types ignore the call.
        /// </summary>
        public void SetTitleAndFileName(String title, String filename)
        {
            if (mType == TAB_TYPE.OPEN || mType == TAB_TYPE.DATA)
            {
                mTabHandle.Text = title;
                mSavedFileName = filename;
            }
        }//end SetTitleAndFileName

        /// <summary>
        /// Requires mSavedFileName to be set. An existing file is first copied to name.bak,
        /// replacing any earlier backup, and then rewritten from the job profile's CSV output.
        /// </summary>
        public void SaveFile()
        {
            StreamWriter mSR = null;

            //save backup
            if (File.Exists(mSavedFileName) == true)
            {
                File.Copy(mSavedFileName, mSavedFileName + ".bak", true);
            }

            mSR = new StreamWriter(mSavedFileName);
            mJobProfile.getCSV(mSR);

            mSR.Close();
        }//end SaveFile

        public TabPage getControl()
        {
            return mTabHandle;
        }
        /// <summary>
        /// Creates the page whose caption depends on the tab type. DESIGN tabs start marked as an
        /// unsaved file and OPEN tabs do not.
        /// </summary>
        public TabData(StartUpScreen tmpMainForm, TAB_TYPE tmpType)
        {

            mType = tmpType;
            mJobProfile = new PrintJobProfile();
            mMainForm = tmpMainForm;


            switch (mType)
            {
                case TAB_TYPE.HELP:
                    mTabHandle = mMainForm.mainTabControl.CreateTab("  Help  ");
                    break;
                case TAB_TYPE.SPLASH:
                    mTabHandle = mMainForm.mainTabControl.CreateTab("  Welcome  ");
                    break;
                case TAB_TYPE.TOOL:
                    mTabHandle = mMainForm.mainTabControl.CreateTab("  Tools  ");
                    break;

                case TAB_TYPE.DESIGN:
                    mTabHandle = mMainForm.mainTabControl.CreateTab("  New Design " + mNewDesignIndex + "  ");
                    mUnsavedFile = true;
                    mNewDesignIndex++;
                    break;

                case TAB_TYPE.OPEN:
                    mTabHandle = mMainForm.mainTabControl.CreateTab("  Opening...  ");
                    mUnsavedFile = false;
                    break;
                case TAB_TYPE.DATA:
                    mTabHandle = mMainForm.mainTabControl.CreateTab(" Database " + mNewDesignIndex + "  ");
                    break;
            }//end switch on tab type
            // Selecting the page brings the new tab to the front as soon as it is built.
            mMainForm.mainTabControl.SelectedTab = mTabHandle;
        }//end TabData


        public Boolean IsTabType(TAB_TYPE t)
        {
            if (mType == t) { return true; }
            return false;    
        }//end isTabType

        public Boolean IsTabHandle(TabPage item)
        {
            if (mTabHandle == item) { return true; }
            return false;
        }

        /// <summary>
        /// Clearing first keeps exactly one control on the page; the control is sized to fill it.
        /// </summary>
        public void SetControl(Control tmpControl)
        {
            //remove controls & set new one
            mTabHandle.Controls.Clear();
            mTabHandle.Controls.Add(tmpControl);
            tmpControl.Dock = DockStyle.Fill;
        }//end SetControl

        public TabPage GetTabHandle()
        {
            return mTabHandle;
        }
    }//end class


}//end namespace Formatic.UserInterface
