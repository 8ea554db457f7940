/*
 * Drives the program's one main window from code to test whole user tasks: designs made from
 * templates, editing, saving and reopening, preview, printing, database rows, closing prompts and
 * a second launch. Private handlers and fields are reached by reflection, and modal dialogs are
 * worked from Windows Forms timers that tick inside their modal loops. Printed jobs are counted by
 * a handler hooked once on the printer backend, and Printed reports the change since a test began.
 * Every test starts with no pressed buttons and an enabled window, and ends with the stop flag
 * cleared and all designs closed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Formatic.UserInterface;
using Formatic.UserInterface.JobProfileClasses;
using Formatic.UserInterface.UserInterface.Printing;
using Microsoft.VisualBasic.ApplicationServices;
using SolnoLix;
using Veldetro.PrintingComponent;
using Veldetro.UpdateSystem;
using Veldetro.Utility.UnitConverter;
using Xunit;

namespace FormaticUI.Tests
{
    /// <summary>
    /// The main window as the program makes it, on the installed templates database and the
    /// printer stand-in; one window for all the tests, as the program has one. Screens and dialogs
    /// are worked from code: private handlers are called as the user's clicks call them.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// counting records whether the print handler is hooked yet, and jobsPrinted is the running
        /// total that handler keeps.
        /// </summary>
        private static bool counting;
        private static int jobsPrinted;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test saves into its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "designs-" + Guid.NewGuid().ToString("N"));

        internal static StartUpScreen main
        {
            get
            {
                // This is hooked on first use of the window. Every test in this file reaches the
                // window through this property, so the handler is in place before any print
                // starts. jobsPrinted only grows, so tests compare before and after values.
                if (!counting)
                {
                    counting = true;
                    // Interlocked keeps increments from being lost if success logs are reported
                    // from more than one thread.
                    PrinterBackend.Instance.SuccessLogReceived += delegate { Interlocked.Increment(ref jobsPrinted); };
                }
                return TheProgram.MainWindow;
            }
        }

        public MainWindowTests()
        {
            Directory.CreateDirectory(folder);
            // Printing tests set this to 2 before they print. Resetting it here keeps one test's
            // value from carrying into the next; the stop test relies on the reset, since it
            // expects the print to wait.
            Module1.Device.PressedButtons = 0;
            // As in the Tools tests: a print's message box from its own thread may leave it disabled.
            main.Enabled = true;
        }

        public void Dispose()
        {
            // A stopped or ended run leaves the stop set on the printer until the next run starts.
            Printer.Instance.bStopPrinting = false;
            TheProgram.CloseDesigns();
            Directory.Delete(folder, true);
        }

        internal static object Field(object o, string name)
        {
            // This looks at the object's runtime type and takes public or private instance fields.
            // A wrong name gives a null FieldInfo, and the call then fails with a
            // NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        internal static object Call(object o, string method, params object[] args)
        {
            // Handlers are called with the arguments as given; the tests pass null sender and null
            // event args where a handler does not read them.
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>
        /// Runs the window's message loop until the condition holds, at most the given seconds.
        /// </summary>
        internal static bool Pump(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                // DoEvents runs pending messages, timer ticks included, and the 20 ms sleep keeps
                // the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The condition is checked once more after the loop, so a condition that came true on
            // the last pass still counts. Pump(() => false, n) just runs the loop for n seconds.
            return condition();
        }

        /// <summary>
        /// Works a modal form of the given type from a timer that its modal loop runs.
        /// </summary>
        internal static void WhenShown(string formType, Action<Form> work)
        {
            // A Windows Forms timer ticks on the UI thread in whatever message loop is running,
            // including a dialog's ShowDialog loop. It must be started before the call that shows
            // the dialog, since that call blocks until the dialog closes.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form == null) return;
                // The timer is disposed before the work runs. A nested dialog opened by the work
                // (as in the database test) then gets its own timer and is not worked twice.
                timer.Dispose();
                work(form);
            };
            timer.Start();
        }

        /// <summary>
        /// A new design tab, its template picked in the template dialog as the user picks it.
        /// </summary>
        private static Navigator NewDesign(string template)
        {
            // In the template dialog the test switches to the system templates, picks the template
            // by its exact name, clicks the horizontal option, and chooses design print.
            WhenShown("SelectionTemplateUI", dialog =>
            {
                Call(dialog, "btnSystem_Click", null, null);
                ComboBox list = (ComboBox)Field(dialog, "cbTemplateList");
                list.SelectedIndex = list.FindStringExact(template);
                Call(dialog, "chkHorizontal_Click", null, null);
                Call(dialog, "btnDesignPrint_Click", null, null);
            });
            main.showNewDesignPrint(null);
            // The layer window shows the layer's material once it has painted, as on the screen.
            LayerWindow.getDefault().Refresh();
            // This waits up to 10 seconds for the material to be set, which the comment above ties
            // to the layer window's first paint.
            Assert.True(Pump(() => main.navigatorObj.mFrmDesign.mApaObj.mCoverMaterialType != null, 10));
            return main.navigatorObj;
        }

        /// <summary>
        /// A text in the first print area of the design's front, typed in as the user types.
        /// </summary>
        private static TextDesignElement AddText(Navigator nav, string text)
        {
            DesignPanel panel = nav.mFrmDesign.mPnlDesign;
            PrintArea pArea = nav.mFrmDesign.mApaObj.GetDefaultSide().mSelectedLayer.mPAreaList[0];
            // The text frame starts 100 dots in and 50 down from the print area's origin, 1000 by
            // 300 in size. The new text is left selected and is taken from the selection below.
            panel.addTextToDesign(new Rectangle(pArea.getAbsXOffset(DEPTH_LEVEL.APA) + 100, pArea.getAbsYOffset(DEPTH_LEVEL.APA) + 50, 1000, 300));
            TextDesignElement element = (TextDesignElement)panel.mSelectedElements[0];
            foreach (char c in text)
            {
                element.addChar(c);
            }
            // After the characters are added directly, the edit is reported to the panel. The
            // close test expects the design to count as changed after AddText.
            panel.ChangeMadeInDesign();
            return element;
        }

        private static void Press(DesignPrintUI ui, string button)
        {
            // The toolbar is searched for recursively by name, and its item is clicked by name, as
            // a mouse click on it would be.
            ToolStrip bar = (ToolStrip)ui.Controls.Find("toolStripMain", true)[0];
            bar.Items[button].PerformClick();
        }

        private static void Enter(DesignPrintUI ui, TextBox box, string value)
        {
            box.Text = value;
            // The same key handler serves the X, angle and width boxes. The test sets the text and
            // then presses Enter on it.
            Call(ui, "txtPosition_KeyDown", box, new KeyEventArgs(Keys.Enter));
        }

        private static void Key(DesignPrintUI ui, Keys key)
        {
            ui.pnlDesign_PreviewKeyDown(ui.mPnlDesign, new PreviewKeyDownEventArgs(key));
        }

        private static string SaveDesign(Navigator nav, string path)
        {
            // No dialog is worked around this save, unlike the saveFile(true) call in the database
            // test. So the file name and the flag are set first, for the save to go straight to
            // the path.
            nav.mTabData.mSavedFileName = path;
            nav.mTabData.mUnsavedFile = false;
            Assert.True(nav.saveFile(false));
            return path;
        }

        /// <summary>
        /// Waits for the running print to end, its last step on the window included, and gives
        /// the number of jobs printed since jobsBefore (-1 while it has not ended).
        /// </summary>
        private static int Printed(DesignPrintUI ui, int jobsBefore)
        {
            // Mono may leave the window disabled for a moment after the nested self-closing message,
            // and a disabled window's buttons read as disabled too.
            bool ended = Pump(() => !ApplicationProfile.mPrintingInProgress && (ui.btnPrint.Enabled || !main.Enabled), 90);
            // One more second of messages lets the print's last steps on the window and any late
            // success logs arrive before counting.
            Pump(() => false, 1);
            return ended ? jobsPrinted - jobsBefore : -1;
        }

        [Fact]
        public void WindowOpensOnTheWelcomeTabConnectedToThePrinter()
        {
            Assert.True(main.Visible);
            // The welcome tab's title carries two spaces on each side, and the test matches it
            // exactly.
            Assert.Equal("  Welcome  ", main.mainTabControl.TabPages[0].Text);
            Assert.True(TheProgram.Navigators()[0].mTabData.IsTabType(TAB_TYPE.SPLASH));
            Assert.Equal("Printer connected", ((ToolStripStatusLabel)Field(main, "lblPrinterStatus")).Text);
        }

        [Fact]
        public void NewDesignFromATemplateOpensItsEditorWithTheLayerWindow()
        {
            Navigator nav = NewDesign("A5 Hardcover");

            Assert.True(nav.mTabData.IsTabType(TAB_TYPE.DESIGN));
            Assert.Equal(UISCREENS.SC_DESIGN, nav.getCurrentState());
            Assert.Same(nav.mFrmDesign, nav.mTabData.GetTabHandle().Controls[0]);
            Assert.Same(nav.mTabData.mJobProfile.mApaObj, nav.mFrmDesign.mApaObj);
            Assert.NotNull(nav.mFrmDesign.mApaObj.GetDefaultSide().mSelectedLayer);
            // The title shows the template in brackets, and the "*" marks a design not yet saved.
            Assert.Contains("(A5 Hardcover) *", main.Text);
            Assert.True(nav.mFrmDesign.Contains(LayerWindow.getDefault()));
        }

        [Fact]
        public void DesignScreenShowsTheSelectedLayersPrintAreaBand()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            DesignPanel panel = nav.mFrmDesign.mPnlDesign;
            PrintArea pArea = nav.mFrmDesign.mApaObj.GetDefaultSide().mSelectedLayer.mPAreaList[0];
            using (Bitmap picture = new Bitmap(panel.ClientSize.Width, panel.ClientSize.Height))
            using (Graphics g = Graphics.FromImage(picture))
            {
                // The panel's paint handler draws into a bitmap the size of its client area, so
                // pixels can be read at known design points.
                Call(panel, "Event_Paint", panel, new PaintEventArgs(g, panel.ClientRectangle));
                int rulers = ApplicationProfile.mRuler ? panel.mRulersWidth : 0;
                // This maps dots relative to the print area to bitmap pixels in the same way as At
                // in the text tests: zoom, then scroll, then rulers.
                Func<int, int, Color> at = (x, y) => picture.GetPixel(
                    (int)((pArea.getAbsXOffset(DEPTH_LEVEL.APA) + x) * panel.getZoomRatio()) + panel.getManualScrollPositionX() + rulers,
                    (int)((pArea.getAbsYOffset(DEPTH_LEVEL.APA) + y) * panel.getZoomRatio()) + panel.getManualScrollPositionY() + rulers);
                // A light foil's band is filled dark.
                Assert.Equal(Color.Black.ToArgb(), at(30, 30).ToArgb());
                // Thirty dots above the area lies outside the band, so that pixel must not be
                // black.
                Assert.NotEqual(Color.Black.ToArgb(), at(30, -30).ToArgb());
            }
        }

        [Fact]
        public void EditorMovesTurnsScalesAlignsCopiesDeletesAndUndoes()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            DesignPrintUI ui = nav.mFrmDesign;
            TextDesignElement text = AddText(nav, "Name");
            PrintArea pArea = text.mParent;

            // The box and the parse both use the current culture, so the value typed back reads as
            // the number meant. The offset is then expected to be the millimetres converted to
            // dots and cut to an integer.
            double x = double.Parse(ui.txtXCoordinate.Text) + 10;
            Enter(ui, ui.txtXCoordinate, x.ToString());
            Assert.Equal((int)UnitConverterAPI.mmToDots(x), text.getAbsXOffset());
            Enter(ui, ui.txtAngle, "30");
            Assert.Equal(30, text.getAngle());
            Enter(ui, ui.txtWidth, "50");
            Assert.Equal((int)UnitConverterAPI.mmToDots(50), text.getWidth());
            Call(ui, "alignMenu_DropDownItemClicked", null, new ToolStripItemClickedEventArgs((ToolStripItem)Field(ui, "mnuAlignLeft")));
            // Left alignment is expected to bring the element's bounding box to offset 0.
            Assert.Equal(0, text.getBoundingBoxXOffset());

            Press(ui, "btnCopy");
            ui.mPnlDesign.unselectAllElements();
            // The print area is selected by hand, because paste puts the copy into the selected
            // area, which the check below reads.
            ui.mPnlDesign.setSelectedPrintArea(pArea);
            Press(ui, "btnPaste");
            Assert.Equal(2, pArea.designElements.Count);
            Press(ui, "btnUndo");
            Assert.Single(pArea.designElements);

            // The panel is put back in normal mode with only the text selected, so the Delete key
            // removes the element instead of editing its characters.
            ui.mPnlDesign.setMode(DESIGN_MODE.NORMAL);
            ui.mPnlDesign.mSelectedElements.Clear();
            ui.mPnlDesign.mSelectedElements.Add(text);
            Key(ui, Keys.Delete);
            Assert.Empty(pArea.designElements);
            Key(ui, Keys.Control | Keys.Z);
            Assert.Single(pArea.designElements);
            // Three undos after the restored delete reach back past the align and width edits to
            // the angle edit, so the angle reads 0 again.
            Press(ui, "btnUndo");
            Press(ui, "btnUndo");
            Press(ui, "btnUndo");
            Assert.Equal(0, text.getAngle());
        }

        [Fact]
        public void LayerWindowFollowsTheSelectedDesignAndHidesWithItsButton()
        {
            Navigator first = NewDesign("A5 Hardcover");
            Navigator second = NewDesign("A5 Hardcover");
            // The layer window shows whichever design was opened last.
            Assert.Same(second.mFrmDesign.mApaObj, LayerWindow.getDefault().mApaObj);

            // Selecting the first tab makes it the active navigator. The layer window is expected
            // to move onto that screen and take its design.
            main.mainTabControl.SelectedTab = first.mTabData.GetTabHandle();
            Assert.Same(first, main.navigatorObj);
            Assert.True(first.mFrmDesign.Contains(LayerWindow.getDefault()));
            Assert.Same(first.mFrmDesign.mApaObj, LayerWindow.getDefault().mApaObj);

            // The same button hides and shows the window, and it also changes the saved
            // showHideLayerForm setting.
            Press(first.mFrmDesign, "editLayers");
            Assert.False(LayerWindow.getDefault().Visible);
            Assert.False(ApplicationProfile.showHideLayerForm);
            Press(first.mFrmDesign, "editLayers");
            Assert.True(LayerWindow.getDefault().Visible);
        }

        [Fact]
        public void SavedDesignOpensAgainInATabOfItsOwn()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            AddText(nav, "Hello");
            string path = SaveDesign(nav, Path.Combine(folder, "cover.upf"));
            Assert.DoesNotContain("*", main.Text);

            // The first tab is given another file name, so cover.upf is not already open and
            // OpenDesign makes a new tab for it.
            nav.mTabData.mSavedFileName = Path.Combine(folder, "other.upf");
            main.OpenDesign(path);
            Navigator opened = main.navigatorObj;
            Assert.NotSame(nav, opened);
            Assert.Equal("cover.upf", opened.mTabData.GetTabHandle().Text);
            Assert.Equal(UISCREENS.SC_DESIGN, opened.getCurrentState());
            Assert.False(opened.mTabData.mChangesAfterSave);
            TextDesignElement text = (TextDesignElement)opened.mFrmDesign.mApaObj.GetDefaultSide().mSelectedLayer.mPAreaList[0].designElements.Single();
            Assert.Equal("Hello", text.getText());

            int tabs = main.mainTabControl.TabCount;
            // Opening the same path again is expected to give the "already open" message, add no
            // tab, and leave the open tab active.
            using (DialogUser user = new DialogUser("OK"))
            {
                main.OpenDesign(path);
                Assert.Contains("Design is already open.", user.Shown);
            }
            Assert.Equal(tabs, main.mainTabControl.TabCount);
            Assert.Same(opened, main.navigatorObj);
        }

        [Fact]
        public void PreviewDrawsTheDesignAndGoesBackToTheEditor()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            AddText(nav, "WWWW");
            Press(nav.mFrmDesign, "btnPreview");
            Assert.Equal(UISCREENS.SC_PREVIEW, nav.getCurrentState());
            PrintPreviewUI preview = (PrintPreviewUI)nav.mTabData.GetTabHandle().Controls[0];

            Panel panel = (Panel)Field(preview, "pnlPreview");
            using (Bitmap picture = new Bitmap(panel.ClientSize.Width, panel.ClientSize.Height))
            using (Graphics g = Graphics.FromImage(picture))
            {
                Call(preview, "pnlPreview_Paint", panel, new PaintEventArgs(g, panel.ClientRectangle));
                Color foil = nav.mFrmDesign.mApaObj.GetDefaultSide().mSelectedLayer.getColour();
                bool drawn = false;
                // The search steps by two pixels in each direction and stops at the first pixel of
                // the layer's foil colour; one pixel is enough to show the design was drawn.
                for (int x = 0; x < picture.Width && !drawn; x += 2)
                    for (int y = 0; y < picture.Height && !drawn; y += 2)
                        drawn = picture.GetPixel(x, y).ToArgb() == foil.ToArgb();
                Assert.True(drawn);
                // The material texture setting textures the design screen only; the preview draws
                // as before.
                ApplicationProfile.variableFoilFlag = true;
                // The paint with the texture setting on only needs to finish without throwing. The
                // finally block restores the shared static setting for the tests that follow.
                try
                {
                    Call(preview, "pnlPreview_Paint", panel, new PaintEventArgs(g, panel.ClientRectangle));
                }
                finally
                {
                    ApplicationProfile.variableFoilFlag = false;
                }
            }
            // The preview is expected to store the editor's zoom in the job, so going back keeps
            // the view.
            Assert.Equal(nav.mFrmDesign.mPnlDesign.getZoomRatio(), nav.mTabData.mJobProfile.mZoomRatio);

            Call(preview, "btnBack_Click", null, null);
            Assert.Equal(UISCREENS.SC_DESIGN, nav.getCurrentState());
        }

        [Fact]
        public void DesignPrintsItsCopiesOnThePrinter()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            AddText(nav, "Copy");
            int before = jobsPrinted;
            // This is set before printing so the print does not stop to wait; the stop test leaves
            // it at 0 and sees the print wait.
            Module1.Device.PressedButtons = 2;
            using (new DialogUser())
            {
                // startPrinting returns with the print still running, so the flag is checked at
                // once and the jobs are counted through Printed.
                main.startPrinting(2);
                Assert.True(ApplicationProfile.mPrintingInProgress);
                Assert.Equal(2, Printed(nav.mFrmDesign, before));
            }
            // After the print has ended, the progress panel's close button is expected to be
            // hidden. It is reached through a private field and a property.
            Assert.False(((Control)Field(nav.mFrmDesign, "progressPanel").GetType().GetProperty("CloseButton").GetValue(Field(nav.mFrmDesign, "progressPanel"))).Visible);
        }

        [Fact]
        public void StopEndsAPrintThatWaitsForThePrintButton()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            AddText(nav, "Stop");
            int before = jobsPrinted;
            main.startPrinting(1);
            // With no pressed buttons, the print is expected to pause; the status bar's first
            // panel starting with "Waiting" shows the pause.
            Assert.True(Pump(() => nav.mFrmDesign.Controls.Find("statusBar", true).Length > 0 && ((StatusBar)nav.mFrmDesign.Controls.Find("statusBar", true)[0]).Panels[0].Text.StartsWith("Waiting"), 20));

            string told = null;
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // The texts of the box's controls are joined with "|" so the message can be kept
                // after the box closes.
                told = string.Join("|", box.Controls.Cast<Control>().Select(c => c.Text));
                // BeginInvoke queues the close to run after this tick handler returns, so the box
                // closes from its own message loop.
                box.BeginInvoke((MethodInvoker)box.Close);
                closer.Dispose();
            };
            closer.Start();
            Call(nav.mFrmDesign, "btnStopPrinting_Click", null, null);
            Assert.False(ApplicationProfile.mPrintingInProgress);
            Assert.True(Pump(() => told != null, 20));
            Assert.Equal(0, Printed(nav.mFrmDesign, before));
            // The stop flag stays set after the run ends, which is why Dispose clears it.
            Assert.True(Printer.Instance.bStopPrinting);
        }

        [Fact]
        public void DatabaseRowsPrintOneJobEach()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            TextDesignElement field = AddText(nav, "Name");
            // A text made variable takes its value from the data rows, so its name becomes the one
            // data column.
            field.ToggleVariable();
            SaveDesign(nav, Path.Combine(folder, "letters.upf"));
            Call(nav.mFrmDesign, "btnDatabase_Click", null, null);
            Navigator data = main.navigatorObj;
            Assert.True(data.mTabData.IsTabType(TAB_TYPE.DATA));
            Assert.Same(nav.mFrmDesignDatabase, data.mFrmDesignDatabase);
            DataGridView grid = data.mFrmDesignDatabase.dgvData;
            // The header is the column name followed by a tab, then a line break.
            Assert.Equal("Name\t\r\n", data.mFrmDesignDatabase.GetDataGridHeader());
            grid.Rows.Add("Anna");
            grid.Rows.Add("Bert");
            Assert.True(data.mFrmDesignDatabase.saveDatabase());
            // The data is saved next to the design as tab-separated lines. Each field is followed
            // by a tab, and the header comes first.
            Assert.Equal(new[] { "Name\t", "Anna\t", "Bert\t" }, File.ReadAllLines(Path.Combine(folder, "letters.database.txt")));
            // Saved as itself, the design keeps its rows.
            WhenShown("DialogForm", box =>
            {
                // The save dialog's editable combo takes the same path, so the design is saved
                // over itself; the inner timer answers the overwrite question.
                WindowUser.Controls(box).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = Path.Combine(folder, "letters.upf");
                // This is set up before Save is clicked, because Save opens the message box
                // modally and does not return until it closes.
                WhenShown("MessageBoxForm", ask => WindowUser.Controls(ask).OfType<Button>().First(b => b.Text == "OK").PerformClick());
                WindowUser.Controls(box).OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
            Assert.True(nav.saveFile(true));
            // The header and both rows are still there after saving the design over itself.
            Assert.Equal(3, File.ReadAllLines(Path.Combine(folder, "letters.database.txt")).Length);

            int before = jobsPrinted;
            Module1.Device.PressedButtons = 2;
            MultiPrintForm dialog = new MultiPrintForm(main);
            ((RadioButton)Field(dialog, "rdallvariable")).Checked = true;
            using (DialogUser user = new DialogUser("Print Next Line", "Cancel"))
            {
                // Printing every data row answers one prompt to print the next line and then
                // cancels; the test expects two jobs for two rows.
                Call(dialog, "btnOK_Click", null, null);
                int printed = Printed(nav.mFrmDesign, before);
                Assert.True(printed == 2, printed + " printed; last dialog of " + user.FormsSeen + ": " + user.Shown);
            }
            // After the data printing, the variable text is back to its own text, the column name.
            Assert.Equal("Name", field.getText());
        }

        [Fact]
        public void MultipleJobsPrintOneImageEach()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            AddText(nav, "Line");
            PrintArea pArea = nav.mFrmDesign.mApaObj.GetDefaultSide().mSelectedLayer.mPAreaList[0];
            List<PrintingJob> jobs = new List<PrintingJob>();
            for (int i = 0; i < 3; i++)
            {
                // Three copies of the same print area image make three jobs, and each is expected
                // to print.
                jobs.Add(new PrintingJob(pArea.getPrintAreaImageForPrinting(), pArea.getPrintAreaLocationForPrinting(),
                    pArea.mParent.mParent.getName(), pArea.mParent.mParent.getHeight(), pArea.mParent.mParent.getAbsYOffset(DEPTH_LEVEL.APA)));
            }
            int before = jobsPrinted;
            using (new DialogUser("Print", "Print", "Print", "Print", "Print", "Print"))
            {
                Assert.True(main.startPrinting(jobs, pArea.mParent.getName()));
                Assert.Equal(3, Printed(nav.mFrmDesign, before));
            }
        }

        [Fact]
        public void WithoutAPrinterNothingPrintsAndTheWindowSaysSo()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            AddText(nav, "Away");
            ToolStripStatusLabel state = (ToolStripStatusLabel)Field(main, "lblPrinterStatus");
            // With the device detached, the status label is expected to change within 10 seconds.
            Module1.Device.Attached = false;
            try
            {
                Assert.True(Pump(() => state.Text == "No printer connected", 10));
                int before = jobsPrinted;
                using (DialogUser user = new DialogUser("Cancel"))
                {
                    main.startPrinting(1);
                    // Only the one message about lost communication is expected, and nothing is
                    // printed.
                    Assert.Equal(1, user.FormsSeen);
                    Assert.Contains("There is no communication with printer.", user.Shown);
                }
                Assert.False(ApplicationProfile.mPrintingInProgress);
                Assert.Equal(before, jobsPrinted);
            }
            finally
            {
                // The device is attached again even if an assertion fails, because later tests
                // need a printer.
                Module1.Device.Attached = true;
            }
            Assert.True(Pump(() => state.Text == "Printer connected", 10));
        }

        [Fact]
        public void ImageNeedsAPrintAreaAndAnEmptyDesignHasNothingToPrint()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            // With no print area selected, adding an image has nowhere to go, and printing has no
            // layer to print.
            nav.mFrmDesign.mApaObj.unSelectAllPrintAreas();
            using (DialogUser user = new DialogUser("OK"))
            {
                Call(nav.mFrmDesign, "btnAddImage_Click", null, null);
                Assert.Contains("No print area is selected to insert image", user.Shown);
            }
            // The image tool button is expected to end up unchecked after the refusal.
            Assert.False(nav.mFrmDesign.btnAddImage.Checked);
            using (DialogUser user = new DialogUser("OK"))
            {
                main.startPrinting(1);
                Assert.Contains("No layer selected for printing", user.Shown);
            }
            Assert.False(ApplicationProfile.mPrintingInProgress);
        }

        /// <summary>
        /// A PDF file of one 1-inch page, black in its lower left quarter.
        /// </summary>
        private static byte[] OnePagePdf()
        {
            // The page is 72 points square, which is one inch. The content stream fills a 36 by 36
            // rectangle from the origin, the lower left quarter, and is 14 characters long, which
            // matches /Length.
            string[] objects = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 72 72] /Contents 4 0 R >>", "<< /Length 14 >>\nstream\n0 0 36 36 re f\nendstream" };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                // Each object's byte offset is recorded before it is written. The text is ASCII,
                // so the builder's length is the byte count.
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            // The xref has 5 entries: the required free entry 0 and the four objects, each as a
            // 10-digit offset.
            pdf.Append("xref\n0 5\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append(o.ToString("D10")).Append(" 00000 n \n"));
            // startxref points at the byte where the xref table starts.
            pdf.Append("trailer\n<< /Size 5 /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        [Fact]
        public void PdfPageIsReadAtTheResolutionPickedAndAPageNotInTheFileIsRefused()
        {
            string path = Path.Combine(folder, "cover.pdf");
            File.WriteAllBytes(path, OnePagePdf());
            MethodInfo load = typeof(DesignPrintUI).GetMethod("loadPdfPage", BindingFlags.Static | BindingFlags.NonPublic);
            // Accepting the prompt's default resolution is expected to read the one-inch page as
            // 300 pixels wide.
            WhenShown("Form", prompt => ((Button)prompt.AcceptButton).PerformClick());
            Bitmap page = (Bitmap)load.Invoke(null, new object[] { path });
            Assert.Equal(300, page.Width);
            // A PDF's origin is at the bottom, a bitmap's at the top. The black quarter is
            // therefore x under 150 and y from 150 down, so (75, 225) is black and (225, 75)
            // white.
            Assert.Equal(Color.Black.ToArgb(), page.GetPixel(75, 225).ToArgb());
            Assert.Equal(Color.White.ToArgb(), page.GetPixel(225, 75).ToArgb());

            // This enters 2 in the prompt's only text box. The file has one page, and the test
            // expects the load to give null.
            WhenShown("Form", prompt => { prompt.Controls.OfType<TextBox>().Single().Text = "2"; ((Button)prompt.AcceptButton).PerformClick(); });
            Assert.Null(load.Invoke(null, new object[] { path }));
        }

        [Fact]
        public void UnsavedChangesAreAskedAboutOnClose()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            AddText(nav, "Draft");
            using (DialogUser user = new DialogUser("Cancel"))
            {
                // Cancel on the save question is expected to keep the design open, so
                // closeNavigator returns false.
                Assert.False(main.closeNavigator(nav));
                Assert.Contains("Do you want to save this design?", user.Shown);
            }
            FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            using (new DialogUser("Cancel"))
                Call(main, "StartUpScreen_FormClosing", main, closing);
            Assert.True(closing.Cancel);
            Assert.Contains(nav, TheProgram.Navigators());

            SaveDesign(nav, Path.Combine(folder, "draft.upf"));
            AddText(nav, "More");
            using (DialogUser user = new DialogUser("No"))
            {
                Assert.True(main.closeNavigator(nav));
                // A design that has been saved before is asked about by its tab name. The name is
                // trimmed because the tab text carries spaces.
                Assert.Contains("Do you want to save the changes to " + nav.mTabData.GetTabHandle().Text.Trim() + "?", user.Shown);
            }
            nav.mTabData.RemoveTab();
            Assert.DoesNotContain(nav, TheProgram.Navigators());
            // Splitting on "Draft" gives one more piece than there are copies, so this checks the
            // file holds the saved text once.
            Assert.Equal(1, File.ReadAllText(Path.Combine(folder, "draft.upf")).Split(new[] { "Draft" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void SecondLaunchHandsItsDesignToTheRunningWindow()
        {
            Navigator nav = NewDesign("A5 Hardcover");
            string path = SaveDesign(nav, Path.Combine(folder, "second.upf"));
            main.closeNavigator(nav);
            nav.mTabData.RemoveTab();

            Type program = typeof(StartUpScreen).Assembly.GetType("Formatic.UserInterface.Program");
            // The startup window field is set so the handler passes the second launch's file to
            // this window.
            program.GetField("startProc", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, main);
            // The second launch's command line is the program name followed by the design path.
            // The handler is expected to open the path in a new tab.
            StartupNextInstanceEventArgs launch = new StartupNextInstanceEventArgs(new ReadOnlyCollection<string>(new[] { "FormaticUI.exe", path }), true);
            program.GetMethod("NewInstanceHandler").Invoke(null, new object[] { null, launch });

            Assert.Equal(path, main.navigatorObj.mTabData.mSavedFileName);
            Assert.Equal("second.upf", main.navigatorObj.mTabData.GetTabHandle().Text);
        }
    }

    /// <summary>
    /// The main window and the update-server stand-in.
    /// </summary>
    public class MainWindowUpdateTests : IClassFixture<UpdateServerFixture>, IDisposable
    {
        private readonly UpdateServerFixture server;

        public MainWindowUpdateTests(UpdateServerFixture server)
        {
            this.server = server;
        }

        public void Dispose()
        {
            // Automatic checking is turned off again so no later test gets an update bar.
            UpdateSystemAPI.Instance.AutomaticUpdateChecking = false;
            TheProgram.CloseDesigns();
        }

        [Fact]
        public void AutomaticUpdateCheckShowsTheUpdateBar()
        {
            Panel bar = (Panel)MainWindowTests.Field(MainWindowTests.main, "pnlYellowBar");
            // The bar is hidden first, so seeing it shown later proves the check made it appear.
            MainWindowTests.main.showYellowBar(false);
            server.Offer("10.00", "1000.0");
            // The last check time is moved two days back before automatic checking is turned on.
            Veldetro.UpdateSystem.Properties.Settings.Default.LastCheckTime1 = DateTime.Now.AddDays(-2);
            UpdateSystemAPI.Instance.AutomaticUpdateChecking = true;
            Assert.True(MainWindowTests.Pump(() => bar.Visible, 30));

            using (new DialogUser())
                MainWindowTests.Call(MainWindowTests.main, "lblYellowBar_Click", null, null);
            Assert.True(MainWindowTests.main.navigatorObj.mTabData.IsTabType(TAB_TYPE.TOOL));
            Assert.Equal(UISCREENS.SC_UPDATES, MainWindowTests.main.navigatorObj.getCurrentState());
        }
    }
}
