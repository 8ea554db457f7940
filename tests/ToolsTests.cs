/*
 * Drives the Tools tab of the shared main window the way a user does and checks what reaches the
 * template store, the settings, the help files, the printer and the update server. WindowUser
 * answers modal windows from a WinForms timer whose ticks still run inside a dialog's modal loop,
 * so a test queues its answers first and then makes the click that opens the window. ToolsTests
 * finds controls by name on the page held by the Tools tab's control area. It clicks buttons,
 * types into boxes and raises clicks on check boxes, and CreateTemplate chains these through the
 * template wizard. The constructor runs before each test and puts the tab back on its first page
 * with the printer attached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alreza.UserInterface;
using Formatic.UserInterface;
using SolnoLix;
using Veldetro.HelpSystem;
using Veldetro.PrintingComponent;
using VeldetroDataLib1;
using Xunit;

namespace FormaticUI.Tests
{
    /// <summary>
    /// Works the modal windows of a test the way a user does, from a timer that their modal loop
    /// runs: each step waits for a visible window of its type, then acts on it. A modal window
    /// left alone for ten seconds is cancelled, so no run hangs.
    /// </summary>
    sealed class WindowUser : IDisposable
    {
        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread from whichever message loop is running,
        /// including a dialog's modal loop.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Steps in the order queued, each the short type name of the window it waits for and the
        /// action to run on it; only the head of the queue is matched.
        /// </summary>
        private readonly Queue<KeyValuePair<string, Action<Form>>> steps = new Queue<KeyValuePair<string, Action<Form>>>();
        /// <summary>
        /// Ticks in a row with a modal window shown and no step taken; at 100 ms a tick, 101 of
        /// them make the ten seconds.
        /// </summary>
        private int idle;
        /// <summary>
        /// One entry per step taken: the visible, non-empty texts of the window's controls, in the
        /// order Controls walks them, joined by "|".
        /// </summary>
        public readonly List<string> Shown = new List<string>();

        /// <summary>
        /// Returns this, so steps chain in the order they are to happen.
        /// </summary>
        public WindowUser Then(string windowType, Action<Form> act)
        {
            steps.Enqueue(new KeyValuePair<string, Action<Form>>(windowType, act));
            return this;
        }

        /// <summary>Presses the button with this text in a window of this type.</summary>
        public WindowUser Press(string windowType, string button)
        {
            // Matches the text exactly among visible buttons at any depth; First throws if none is
            // found when the step runs.
            return Then(windowType, f => Controls(f).OfType<Button>().First(b => b.Visible && b.Text == button).PerformClick());
        }

        /// <summary>
        /// The timer starts here, so Then and Press are chained onto the new object before the code
        /// that opens the first window runs.
        /// </summary>
        public WindowUser()
        {
            timer.Interval = 100;
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>
        /// Yields every descendant depth first, each parent before its children.
        /// </summary>
        public static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c)) yield return d;
            }
        }

        private void Tick(object sender, EventArgs e)
        {
            // Found before any step is taken: the last visible modal form in
            // Application.OpenForms, the one the idle count may cancel.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
            if (steps.Count > 0)
            {
                // Takes the last visible form of the head step's type, modal or not; a step whose
                // window is not open yet waits for later ticks.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == steps.Peek().Key);
                if (form != null)
                {
                    Shown.Add(string.Join("|", Controls(form).Where(c => c.Visible && c.Text != "").Select(c => c.Text)));
                    idle = 0;
                    // Run from the message loop, not from this tick, so that a window the step
                    // opens gets ticks of its own.
                    Action<Form> act = steps.Dequeue().Value;
                    form.BeginInvoke((MethodInvoker)(() => act(form)));
                    return;
                }
            }
            // Reached only when no step ran; the count grows only while a modal window is visible,
            // and a step sets it back to 0.
            if (top != null && ++idle > 100)
            {
                idle = 0;
                // Setting DialogResult on a modal form closes it, so its ShowDialog call returns
                // Cancel.
                top.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            // Stops the ticks; any steps still queued are never run.
            timer.Dispose();
        }
    }

    /// <summary>
    /// The Tools tab's jobs from the main window, with the templates database installed, the
    /// printer stand-in attached and the update-server stand-in running.
    /// </summary>
    public class ToolsTests : IClassFixture<InstalledDatabase>, IClassFixture<UpdateServerFixture>, IDisposable
    {
        /// <summary>
        /// Kept for its Folder, where the service request test looks for the request the server
        /// wrote.
        /// </summary>
        private readonly UpdateServerFixture server;
        private readonly StartUpScreen main;
        private readonly ToolsUI tools;

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test and Dispose
        /// runs after it.
        /// </summary>
        public ToolsTests(InstalledDatabase database, UpdateServerFixture server)
        {
            this.server = server;
            // Attached again here and in Dispose because AboutWithoutPrinterSaysSo unplugs the
            // shared device.
            Module1.Device.Attached = true;
            main = TheProgram.MainWindow;
            // Mono may leave the window disabled after a message box that a print shows from its
            // own thread (the print enables it again only on some of its ends).
            main.Enabled = true;
            // Each test starts on the page the Tools tab opens with, no template wizard open.
            Navigator toolsTab = main.getTab(TAB_TYPE.TOOL);
            // showToolsUI puts the tab back on its first page, and tools is that tab's form, whose
            // control area the helpers search.
            toolsTab.showToolsUI();
            tools = toolsTab.mFrmTools;
        }

        public void Dispose()
        {
            Module1.Device.Attached = true;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants by name; Single throws when there is no such control or
            // more than one.
            return (T)root.Controls.Find(name, true).Single();
        }

        private Control Page()
        {
            // The control area holds exactly one page at a time, so a test looks it up again after
            // each click that may change it.
            return Find<Panel>(tools, "pnlControlArea").Controls.Cast<Control>().Single();
        }

        /// <summary>
        /// Clicks a button of the Tools tab; a menu button takes the click on its panel.
        /// </summary>
        private void Click(string name)
        {
            Control[] found = tools.Controls.Find(name, true);
            // Prefers a visible control of that name, since one name can be found more than once,
            // and otherwise takes the first.
            Control button = found.FirstOrDefault(c => c.Visible) ?? found.First();
            // Buttons are clicked with PerformClick; any other control, such as a menu panel, has
            // its pnlButton_Click method called with itself as sender.
            if (button is Button)
                ((Button)button).PerformClick();
            else
                MainWindowTests.Call(button, "pnlButton_Click", button, EventArgs.Empty);
        }

        private static void Type(Control page, string box, string text)
        {
            // Sets Text directly, without key events.
            Find<TextBox>(page, box).Text = text;
        }

        private static void ClickBox(Control page, string name)
        {
            // Calls the protected Control.OnClick through reflection, which raises Click as a
            // mouse click does and, for a CheckBox with AutoCheck, toggles Checked.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Find<CheckBox>(page, name), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Makes a template through the wizard from the manage page's New template button: its
        /// type, its sizes (name and text of each box) and its name.
        /// </summary>
        private void CreateTemplate(string name, string type, params string[] sizes)
        {
            // Each Next gives a new page, so Page() is looked up again before each step.
            Click("btnManageTemp");
            Click("btnNew");
            ClickBox(Page(), type);
            Click("btnNext");
            // sizes is read in pairs, box name then text: "txtLength", "100", "txtFrontWidth",
            // "80" fills two boxes, and an odd count makes sizes[i + 1] throw.
            for (int i = 0; i < sizes.Length; i += 2)
                Type(Page(), sizes[i], sizes[i + 1]);
            Click("btnNext");
            Type(Page(), "txtName", name);
            // The wizard ends on the manage page; the design itself is not opened.
            using (new WindowUser().Press("MessageForm1", "No"))
                Click("btnSave");
            // The wizard must end back on the manage page.
            Assert.IsType<ManageTemplatesUI>(Page());
        }

        [Fact]
        public void WizardCreatesATemplateOfEachType()
        {
            // Type 1A goes through the manage page's button, while type 1B below goes through the
            // welcome page's way in.
            CreateTemplate("Book 1A", "chkType1a", "txtLength", "200", "txtBackWidth", "150", "txtSpineWidth", "20", "txtFrontWidth", "150");
            // The welcome page's way in warns first.
            using (new WindowUser().Press("MessageForm1", "Continue"))
                tools.showCreateNewTemplate();
            ClickBox(Page(), "chkType1b");
            Click("btnNext");
            Type(Page(), "txtLength", "200"); Type(Page(), "txtBackWidth", "150"); Type(Page(), "txtSpineWidth", "20"); Type(Page(), "txtFrontWidth", "150");
            Click("btnNext");
            // A lone decimal point is no number.
            Type(Page(), "txtWinHeight", "."); Type(Page(), "txtWinWidth", "40"); Type(Page(), "txtWinYOff", "20"); Type(Page(), "txtWinXOff", "30");
            // user is declared outside the using so its Shown list can be read after disposal;
            // Single means exactly one window came up.
            WindowUser user = new WindowUser().Press("MessageForm1", "OK");
            using (user)
                Click("btnNext");
            Assert.Contains("Enter only numerals", user.Shown.Single());
            // Once the height is a number, Next goes on to the name page.
            Type(Page(), "txtWinHeight", "50");
            Click("btnNext");
            Type(Page(), "txtName", "Book 1B");
            using (new WindowUser().Press("MessageForm1", "No"))
                Click("btnSave");
            CreateTemplate("Cover 2A", "chkType2a", "txtLength", "100", "txtFrontWidth", "80");

            // Subset rather than Equal, since templates made by other tests in the shared database
            // may also be listed.
            Assert.Subset(new HashSet<string>(Template.GetUserTemplateNames(true)), new HashSet<string> { "Book 1A", "Book 1B", "Cover 2A" });
            Assert.Contains("Book 1B", Find<ListBox>(Page(), "lstTemplates").Items.Cast<string>());
            Template1A book = (Template1A)Template.GetTemplateFromName("Book 1A");
            // Sizes are stored in dots, and precision 1 compares them to one decimal place.
            Assert.Equal(Veldetro.Utility.UnitConverter.UnitConverterAPI.mmToDots(200), book.mLength, 1);
            Assert.Equal(Veldetro.Utility.UnitConverter.UnitConverterAPI.mmToDots(20), book.mSpineWidth, 1);
            Template1B window = (Template1B)Template.GetTemplateFromName("Book 1B");
            Assert.Equal(Veldetro.Utility.UnitConverter.UnitConverterAPI.mmToDots(50), window.mWindows.Single().mHeight, 1);
            Template2A cover = (Template2A)Template.GetTemplateFromName("Cover 2A");
            Assert.Equal(Veldetro.Utility.UnitConverter.UnitConverterAPI.mmToDots(80), cover.mFrontWidth, 1);
        }

        [Fact]
        public void WizardRefusesASizeOutOfRange()
        {
            Click("btnManageTemp");
            Click("btnNew");
            ClickBox(Page(), "chkType1a");
            Click("btnNext");
            // 700 mm is over the 600 mm limit the message names.
            Type(Page(), "txtLength", "700"); Type(Page(), "txtBackWidth", "150"); Type(Page(), "txtSpineWidth", "20"); Type(Page(), "txtFrontWidth", "150");
            WindowUser user = new WindowUser().Press("MessageForm1", "OK");
            using (user)
                Click("btnNext");
            Assert.Contains("Length must be from 8 to 600 mm", user.Shown.Single());
            Assert.IsType<DimensionsNewTempUI>(Page());
            // The refused length box is cleared, and the wizard stays on the dimensions page.
            Assert.Equal("", Find<TextBox>(Page(), "txtLength").Text);

            // Back and spine and front together may not be wider than 430 mm.
            Type(Page(), "txtLength", "200"); Type(Page(), "txtBackWidth", "250"); Type(Page(), "txtFrontWidth", "250");
            // The spine box keeps its 20 from before, so the total is 250 + 20 + 250 = 520 mm,
            // over the 430 mm limit.
            user = new WindowUser().Press("MessageForm1", "OK");
            using (user)
                Click("btnNext");
            Assert.Contains("Total Width must be from 0 to 430 mm", user.Shown.Single());
            Assert.IsType<DimensionsNewTempUI>(Page());
        }

        [Fact]
        public void CancelOnTheNewTemplateWarningStartsNoTemplate()
        {
            // Cancelling the warning leaves the Tools tab on the manage page with no wizard
            // started.
            using (new WindowUser().Press("MessageForm1", "Cancel"))
                tools.showCreateNewTemplate();
            Assert.IsType<ManageTemplatesUI>(Page());
        }

        [Fact]
        public void TemplateIsEditedCopiedAndDeleted()
        {
            CreateTemplate("Flyer", "chkType2a", "txtLength", "100", "txtFrontWidth", "80");
            ListBox list = Find<ListBox>(Page(), "lstTemplates");
            list.SelectedItem = "Flyer";
            Click("btnEdit");
            // Edit opens the wizard on the selected template with its type box already checked.
            Assert.True(Find<CheckBox>(Page(), "chkType2a").Checked);
            Click("btnNext");
            Assert.Equal("100", Find<TextBox>(Page(), "txtLength").Text);
            Type(Page(), "txtLength", "120");
            Click("btnNext");
            // Saving an edited template brings up two message windows, answered Yes and then No in
            // turn.
            using (new WindowUser().Press("MessageForm1", "Yes").Press("MessageForm1", "No"))
                Click("btnSave");
            Assert.Equal(Veldetro.Utility.UnitConverter.UnitConverterAPI.mmToDots(120), ((Template2A)Template.GetTemplateFromName("Flyer")).mLength, 1);

            // The list is looked up again after the save, on the manage page now shown.
            list = Find<ListBox>(Page(), "lstTemplates");
            list.SelectedItem = "Flyer";
            Click("btnCopy");
            // The copy's name has " (Copy 1)" added, and the copy keeps the edited length.
            Assert.Contains("Flyer (Copy 1)", Template.GetUserTemplateNames(true));
            Assert.Equal(Veldetro.Utility.UnitConverter.UnitConverterAPI.mmToDots(120), ((Template2A)Template.GetTemplateFromName("Flyer (Copy 1)")).mLength, 1);

            list.SelectedItem = "Flyer (Copy 1)";

            // The delete asks through a MessageBoxForm, not the MessageForm1 the wizard uses.
            using (new WindowUser().Press("MessageBoxForm", "OK"))
                Click("btnDelete");
            Assert.DoesNotContain("Flyer (Copy 1)", Template.GetUserTemplateNames(true));
            // list is still the page's list, which must have lost the item too.
            Assert.DoesNotContain("Flyer (Copy 1)", list.Items.Cast<string>());
        }

        [Fact]
        public void MaterialPrintSettingsAreAddedChangedAndDeleted()
        {
            // Captured inside a step while the material still exists, because a later step deletes
            // it.
            int torque = 0;
            // In order, the steps pick the second foil and add a material, and name it Linen. They
            // then set and save its torque and press btnMaterial, confirm the message, and close
            // the window.
            using (WindowUser user = new WindowUser()
                .Then("CustomizeMaterialPrintingParameters", f => { Find<ListBox>(f, "lstFoils").SelectedIndex = 1; Find<Button>(f, "btnAddNewMaterial").PerformClick(); })
                .Then("AddNewMaterial", f => { Find<TextBox>(f, "txtName").Text = "Linen"; Find<Button>(f, "btnOK").PerformClick(); })
                .Then("CustomizeMaterialPrintingParameters", f =>
                {
                    Find<ListBox>(f, "lstMaterials").SelectedItem = "Linen";
                    Find<NumericUpDown>(f, "txtTorque").Value = 77;
                    Find<Button>(f, "btnSaveSettings").PerformClick();
                    // Reads the saved torque straight from the data store under "B".
                    torque = VeldetroDataApi.GetMaterialPrintingSettings("Linen", "B")["Torque"];
                    Find<Button>(f, "btnMaterial").PerformClick();
                })
                .Press("MessageBoxForm", "OK")
                .Then("CustomizeMaterialPrintingParameters", f => f.Close()))
            {
                Click("btnMaterials");
                // Five windows were acted on, one per step, before the click returned.
                Assert.Equal(5, user.Shown.Count);
            }
            Assert.Equal(77, torque);
            // After the confirmed btnMaterial press, Linen is no longer among the "B" materials.
            Assert.DoesNotContain("Linen", VeldetroDataApi.GetMaterialNames("B"));
        }

        [Fact]
        public void NewMaterialNeedsAName()
        {
            // The dialog is shown directly, and the modal loop of ShowDialog runs the steps.
            using (AddNewMaterial dialog = new AddNewMaterial(2))
            using (WindowUser user = new WindowUser()
                .Press("AddNewMaterial", "OK")
                .Then("AddNewMaterial", f => { Assert.True(Find<Label>(f, "lblError").Visible); Find<Button>(f, "btnCancel").PerformClick(); }))
            {
                // OK with an empty name keeps the dialog open with its error label shown; Cancel
                // then closes it with no name set.
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                Assert.Null(dialog.mName);
            }
        }

        [Fact]
        public void AdvancedMaterialSettingsStayLockedBehindThePassword()
        {
            // The form is shown modeless; the password dialog its button opens is answered first
            // with OK on an empty password, then with Cancel.
            using (CustomizeMaterialPrintingParameters form = new CustomizeMaterialPrintingParameters())
            using (new WindowUser().Press("CalibrationPassword", "OK").Press("CalibrationPassword", "Cancel"))
            {
                form.Show();
                MainWindowTests.Call(form, "btnAdvSettings_Click", null, EventArgs.Empty);
                // The advanced box stays hidden after the refused password.
                Assert.False(Find<NumericUpDown>(form, "txtTempAlpha").Visible);
            }
        }

        /// <summary>
        /// HelpSystemAPI reads BaseDirectory + "Help\", and the test runner's BaseDirectory has no
        /// trailing separator: the help files the build copies are put where that path leads.
        /// </summary>
        private static void HelpBesideTheRunner()
        {
            string from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");
            // With a BaseDirectory of "/t/bin/", files under "/t/bin/Help" are copied to
            // "/t/binHelp", keeping their paths below the folder and overwriting earlier copies.
            string to = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "Help";
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = to + file.Substring(from.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        [Fact]
        public void HelpContentsIndexAndKeywordSearchOpenATopic()
        {
            HelpBesideTheRunner();
            // getTab opens the Help tab, whose trees are then found by name on the main window.
            main.getTab(TAB_TYPE.HELP);
            TreeView contents = Find<TreeView>(main, "tvContents");
            Assert.Equal("User Guide", contents.Nodes.Cast<TreeNode>().Single().Text);
            List<TreeNode> topics = new List<TreeNode>();
            Action<TreeNodeCollection> walk = null;
            // walk recurses through every level, so topics includes the root "User Guide" in its
            // count of 14.
            walk = nodes => { foreach (TreeNode n in nodes) { topics.Add(n); walk(n.Nodes); } };
            walk(contents.Nodes);
            Assert.Equal(14, topics.Count);
            // Every node, root included, must lead to a help file that exists; the node's text is
            // the failure message.
            Assert.All(topics, t => Assert.True(File.Exists(HelpSystemAPI.Instance.GetHelpTopic(t)), t.Text));

            // A keyword with one topic opens it; one with two lets the user choose, each time.
            TreeView index = Find<TreeView>(main, "tvIndex");
            TextBox keyword = Find<TextBox>(main, "txtKeyword");
            // Set on the box before GetHelpIndex reads it; "sett" has one topic, so its path is
            // returned directly.
            keyword.Text = "sett";
            TreeView choices = new TreeView();
            Assert.EndsWith("Settings.htm", HelpSystemAPI.Instance.GetHelpIndex(ref index, ref choices));
            Find<TabControl>(main, "tabControlHelp").SelectedTab = Find<TabPage>(main, "tbIndex");
            // Each pass sets the keyword again, which must select the Templates node before
            // Display is pressed.
            for (int time = 0; time < 2; time++)
            {
                keyword.Text = "temp";
                Assert.Equal("Templates", index.SelectedNode.Text);
                string url = null;
                using (WindowUser user = new WindowUser().Then("HelpTopicsFound", f =>
                {
                    // The two topics are listed in this order; the second is chosen, and its URL
                    // is read from the dialog.
                    Assert.Equal(new[] { "Create a new template", "Manage templates" }, Find<ListBox>(f, "lstTopics").Items.Cast<string>());
                    Find<ListBox>(f, "lstTopics").SelectedIndex = 1;
                    Find<Button>(f, "btnDisplay").PerformClick();
                    url = ((HelpTopicsFound)f).mSelectedUrl;
                }))
                {
                    Find<Button>(main, "btnDisplay").PerformClick();
                    // Only the one choice window comes up in each pass.
                    Assert.Single(user.Shown);
                }
                Assert.EndsWith("MangeTemplates.htm", url);
                Assert.True(File.Exists(url));
            }

            // A keyword that points at another one selects it.
            keyword.Text = "wiz";
            // "wiz" returns no path, and the index selects the Templates node instead.
            Assert.Null(HelpSystemAPI.Instance.GetHelpIndex(ref index, ref choices));
            Assert.Equal("Templates", index.SelectedNode.Text);
        }

        [Fact]
        public void ChangedSettingIsKeptAfterARestart()
        {
            bool ruler = ApplicationProfile.mRuler;
            try
            {
                CheckBox chkRuler = Find<CheckBox>(Page(), "chkRuler");
                // Flips the ruler from its current value and picks inches, then saves through the
                // page's button.
                chkRuler.Checked = !ruler;
                Find<RadioButton>(Page(), "rbInch").Checked = true;
                Click("btnSave");
                Assert.Equal("Settings saved", Find<Label>(Page(), "lblStatusLine").Text);

                // A fresh application domain reads the settings anew, as a restart does; Mono keeps
                // user settings per domain name, so it takes this domain's name.
                AppDomain restarted = AppDomain.CreateDomain(AppDomain.CurrentDomain.FriendlyName, null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    // ReadSettings runs inside the new domain and stores what it read there with
                    // SetData; the units come back as their name and are compared with "INCH".
                    restarted.DoCallBack(ReadSettings);
                    Assert.Equal(!ruler, restarted.GetData("ruler"));
                    Assert.Equal("INCH", restarted.GetData("units"));
                }
                finally
                {
                    // Unloading frees the second domain even when an assert fails.
                    AppDomain.Unload(restarted);
                }
            }
            finally
            {
                // Restores the old ruler value and millimetres and saves them, so later tests
                // start with them.
                ApplicationProfile.mRuler = ruler;
                ApplicationProfile.mUnits = MEASUREMENT_UNIT.MM;
                ApplicationProfile.save();
            }
        }

        private static void ReadSettings()
        {
            AppDomain.CurrentDomain.SetData("ruler", ApplicationProfile.mRuler);
            AppDomain.CurrentDomain.SetData("units", ApplicationProfile.mUnits.ToString());
        }

        [Fact]
        public void AboutShowsTheProgramAndFirmwareVersions()
        {
            Click("btnAbout");
            // The software label shows the UI assembly's version, and the firmware label the same
            // string ReadsVersionAndUniqueId gets from the printer.
            Assert.Equal(typeof(AboutUI).Assembly.GetName().Version.ToString(), Find<Label>(Page(), "lblVersionSW").Text);
            Assert.Equal("3.15", Find<Label>(Page(), "lblVersionFW").Text);
        }

        [Fact]
        public void AboutWithoutPrinterSaysSo()
        {
            // Unplugged here; Dispose and the next test's constructor plug it in again.
            Module1.Device.Attached = false;
            Click("btnAbout");
            Assert.Equal("Printer not connected", Find<Label>(Page(), "lblVersionFW").Text);
        }

        [Fact]
        public void ServiceRequestReachesTheUpdateServer()
        {
            // Fills every field of the service form and sends it.
            Click("btnService");
            Control page = Page();
            Type(page, "txtName", "Ann Smith");
            Type(page, "txtAddress", "1 Main Street");
            Type(page, "txtEmail", "ann@example.org");
            Type(page, "txtPhone", "555 0100");
            Type(page, "txtSerial", "SN-42");
            Type(page, "txtIssue", "The foil tears");
            Click("btnSend");

            Assert.Equal("Your request for service has been sent", Find<Label>(page, "lblStatusLine").Text);
            // The server keeps each request in a Request.txt under ServiceRequests; exactly one
            // must hold this serial, and it must also hold the issue and the email typed.
            string request = Directory.GetFiles(Path.Combine(server.Folder, "ServiceRequests"), "Request.txt", SearchOption.AllDirectories)
                .Select(File.ReadAllText).Single(t => t.Contains("SN-42"));
            Assert.Contains("The foil tears", request);
            Assert.Contains("ann@example.org", request);
        }

        [Fact]
        public void ServiceRequestWithAnEmptyFieldIsRefused()
        {
            Click("btnService");
            Type(Page(), "txtName", "Ann Smith");
            // With only the name filled in, Send is refused, and the status line says why.
            Click("btnSend");
            Assert.Equal("Please fill in every field", Find<Label>(Page(), "lblStatusLine").Text);
        }

        [Fact]
        public void ServiceMenuShowsStatusAndStatisticsFromThePrinter()
        {
            Click("btnServiceMenu");
            Click("btnRefreshAutoStatus");
            Click("btnRefreshPrinterStatistics");
            DataGridView status = Find<DataGridView>(Page(), "dgAutoStatus");
            DataGridView statistics = Find<DataGridView>(Page(), "dgPrinterStatistics");
            // Finds a row by the name in its first cell and returns its second cell; Single throws
            // on a missing or repeated name.
            Func<DataGridView, string, object> value = (grid, name) => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == name).Cells[1].Value;
            Assert.Equal("Online", value(status, "Online Status"));
            Assert.Equal("Present", value(status, "Foil Paper Status"));
            Assert.Equal(Printer.Instance.cmdRequestPrinterStatistics().NumberOfPowerUps.ToString(), value(statistics, "Number of Power Ups"));
            // 2980 is the R-value PrinterTests leaves set.
            Assert.Equal("2980", value(statistics, "Current R-Value"));
        }

        [Fact]
        public void CalibrationPasswordRefusesEveryEntryAndTheMenuStaysLocked()
        {
            // "service" is refused, so the dialog stays open with its error label shown until
            // Cancel closes it, and the page stays on the settings.
            using (WindowUser user = new WindowUser()
                .Then("CalibrationPassword", f => { Find<TextBox>(f, "txtPassword").Text = "service"; Find<Button>(f, "btnOK").PerformClick(); })
                .Then("CalibrationPassword", f => { Assert.True(Find<Label>(f, "lblWrongPassword").Visible); Find<Button>(f, "btnCancel").PerformClick(); }))
            {
                Click("btnCalibrate");
                Assert.Equal(2, user.Shown.Count);
            }
            Assert.IsType<SettingsUI>(Page());
        }

        [Fact]
        public void CalibrationCommandsReachThePrinter()
        {
            // The page is made and added to the control area directly, so no password is asked.
            CalibrationUI page = new CalibrationUI(main);
            Find<Panel>(tools, "pnlControlArea").Controls.Add(page);
            Find<NumericUpDown>(page, "numStepX").Value = 800;
            Find<NumericUpDown>(page, "numStepY").Value = 900;
            Find<NumericUpDown>(page, "numStepZ").Value = 700;
            Find<Button>(page, "btnSetStepSizes").PerformClick();
            Assert.Equal("Step sizes set", Find<Label>(page, "lblStatusLine").Text);
            StepSizes sizes = Printer.Instance.cmdGetStepSize();
            // Each box sets its own axis, read back in x, y, z order.
            Assert.Equal(new ushort[] { 800, 900, 700 }, new[] { sizes.xStepSize, sizes.yStepSize, sizes.zStepSize });

            Find<NumericUpDown>(page, "numActualX").Value = 1010;
            Find<NumericUpDown>(page, "numActualY").Value = 990;
            Find<Button>(page, "btnCalibrationData").PerformClick();
            Assert.Equal("Position calibration sent", Find<Label>(page, "lblStatusLine").Text);
            // The actual X typed, 1010, reads back through parameter 7.
            Assert.Equal(1010, Printer.Instance.cmdRequestParameter((RequestParameters)7));

            Find<NumericUpDown>(page, "numZTorque").Value = 40;
            Find<Button>(page, "btnReadTorque").PerformClick();
            Find<NumericUpDown>(page, "numX2").Value = 10;
            // The torque is read at 40 and then calculated with X2 at 10; only the last step's
            // status line is checked.
            Find<Button>(page, "btnCalculateTorque").PerformClick();
            Assert.Equal("Calibration torque calculated", Find<Label>(page, "lblStatusLine").Text);

            Find<Button>(page, "btnCalibrate").PerformClick();
            // Calibrate has no check of its own; feeding the foil after it must report "Foil fed".
            Find<Button>(page, "btnFeedFoil").PerformClick();
            Assert.Equal("Foil fed", Find<Label>(page, "lblStatusLine").Text);
        }

        [Fact]
        public void CalibrationThePrinterRefusesIsShown()
        {
            CalibrationUI page = new CalibrationUI(main);
            Find<Panel>(tools, "pnlControlArea").Controls.Add(page);
            // Sent with the page's starting values, the calibration data is refused, and the
            // status line puts "The printer refused:" before the usual message.
            Find<Button>(page, "btnCalibrationData").PerformClick();
            Assert.Equal("The printer refused: Position calibration sent", Find<Label>(page, "lblStatusLine").Text);
        }
    }
}
