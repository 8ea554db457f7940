/*
 * Drives the message dialogs of MessageSystemAPI through their real modal forms and checks both
 * the VeldetroMessageResult returned and the texts the dialog showed. DisplayMessage does not
 * return while its dialog is open, so each test first creates a DialogUser, whose timer ticks
 * inside the modal loop, reads the form and presses the controls the test names. One test turns a
 * message off with its checkbox, then checks in a second application domain that the switch was
 * stored, and turns it back on in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Veldetro.MessageSystem;
using Xunit;

namespace FormaticUI.Tests
{
    /// <summary>
    /// Works the open message dialog the way a user does, from a timer on the test's thread, which
    /// the dialog's modal loop runs: it notes what the dialog shows, then presses the controls
    /// named, one a tick. A dialog still open after ten seconds is closed, so no run hangs.
    /// </summary>
    sealed class DialogUser : IDisposable
    {
        /// <summary>
        /// This is the Windows Forms timer, whose ticks run on the thread's message loop, so they
        /// also run while DisplayMessage's modal dialog is open.
        /// </summary>
        private readonly Timer timer = new Timer();
        private readonly Queue<string> presses;
        /// <summary>
        /// Ticks counted since the dialog was first seen or since the last press; 0 means that no
        /// dialog has been seen yet.
        /// </summary>
        private int ticks;
        /// <summary>
        /// Tests read 0 here to prove that no dialog was shown at all.
        /// </summary>
        public int FormsSeen;
        public string Shown = "";

        public DialogUser(params string[] press)
        {
            presses = new Queue<string>(press);
            // At 100 ms a tick, the cap of 100 ticks comes to about ten seconds.
            timer.Interval = 100;
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            // The dialog is found by the type name MessageForm1, and only while it is visible.
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageForm1" && f.Visible);
            if (form == null) return;
            // The texts are noted only on the first tick that finds a dialog, and ticks is never
            // set back to 0, so each DialogUser notes one dialog; the tests therefore make a new
            // one for every call.
            if (ticks++ == 0)
            {
                FormsSeen++;
                // Visible controls with text are joined with "|", which is how tests can look for
                // runs such as "Cancel|Yes|No".
                Shown = string.Join("|", WindowUser.Controls(form).Where(c => c.Visible && c.Text != "").Select(c => c.Text));
            }
            // A press sets ticks back to 1, so the time limit counts from the last press and not
            // from the dialog's opening.
            if (ticks > 100) { form.DialogResult = DialogResult.Cancel; return; }
            if (presses.Count == 0) return;
            // If no control yet shows the next text, for example a link that appears only after
            // another press, the press waits for a later tick.
            Control target = WindowUser.Controls(form).FirstOrDefault(c => c.Visible && c.Text == presses.Peek());
            if (target == null) return;
            presses.Dequeue();
            ticks = 1;
            // A check box is ticked and a button clicked; any other control is treated as a
            // LinkLabel, and its non-public OnLinkClicked is called through reflection with a null
            // link.
            if (target is CheckBox) ((CheckBox)target).Checked = true;
            else if (target is Button) ((Button)target).PerformClick();
            else typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(target, new object[] { new LinkLabelLinkClickedEventArgs(null) });
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    public class MessageSystemTests
    {
        private static readonly MessageSystemAPI Api = MessageSystemAPI.Instance;

        [Fact]
        public void MessageShowsItsTextWithTheValueAndReturnsTheButtonPressed()
        {
            using (DialogUser user = new DialogUser("No"))
            {
                // The value "Cover 7" is filled into the message text, as the check of Shown below
                // requires.
                VeldetroMessageResult result = Api.DisplayMessage(null, VeldetroMessageTypes.TemplateExitConfirmForEdit, "Cover 7");
                Assert.Equal(VeldetroMessageResult.No, result);
                Assert.Contains("Do you want to save the changes to Cover 7?", user.Shown);
                Assert.Contains("Cancel|Yes|No", user.Shown);
            }
        }

        [Fact]
        public void DontShowAgainSwitchesTheMessageOffAcrossARestart()
        {
            try
            {
                using (DialogUser user = new DialogUser("Don't show this message again", "OK"))
                    Assert.Equal(VeldetroMessageResult.OK, Api.DisplayMessage(null, VeldetroMessageTypes.Error, "Enter only numerals"));
                using (DialogUser user = new DialogUser())
                {
                    // Once switched off, the call returns DISABLED without showing any form, which
                    // FormsSeen confirms.
                    Assert.Equal(VeldetroMessageResult.DISABLED, Api.DisplayMessage(null, VeldetroMessageTypes.Error, "Enter only numerals"));
                    Assert.Equal(0, user.FormsSeen);
                }
                // A fresh application domain starts with no settings loaded, as a restart does. Mono
                // keeps user settings per domain name, so it takes this domain's name.
                AppDomain restarted = AppDomain.CreateDomain(AppDomain.CurrentDomain.FriendlyName, null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    // DoCallBack runs the static method inside the new domain, and the result
                    // comes back through that domain's data slot.
                    restarted.DoCallBack(ReadInvalidEntrySwitch);
                    Assert.Equal(false, restarted.GetData("enabled"));
                }
                finally
                {
                    AppDomain.Unload(restarted);
                }
            }
            finally
            {
                // Turning INVALIDENTRY back on here keeps the next test or run from finding this
                // message disabled.
                Api.SetMessageState(VeldetroMessageTypes.INVALIDENTRY, true);
            }
        }

        private static void ReadInvalidEntrySwitch()
        {
            AppDomain.CurrentDomain.SetData("enabled", MessageSystemAPI.Instance.IsMessageEnabled(VeldetroMessageTypes.INVALIDENTRY));
        }

        [Fact]
        public void SelfClosingMessagesCloseThemselvesWithOk()
        {
            using (DialogUser user = new DialogUser())
            {
                // No presses are queued, so the dialog must close itself and return OK.
                Assert.Equal(VeldetroMessageResult.OK, Api.DisplayMessage(null, VeldetroMessageTypes.PrintJobComplete));
                Assert.Contains("Printing was successfully done.", user.Shown);
            }
            using (DialogUser user = new DialogUser())
            {
                // This message takes an int, and it closes itself with ButtonRetry instead of OK.
                Assert.Equal(VeldetroMessageResult.ButtonRetry, Api.DisplayMessage(null, VeldetroMessageTypes.DotStatusErrorPrint, 7));
                Assert.Contains("7 dots on printer head are found damaged.", user.Shown);
            }
        }

        [Fact]
        public void PrinterPromptAnswersRetryAndCancelAsItsCallerTestsThem()
        {
            // This prompt answers RETRY and CANCEL, which are distinct from the ButtonRetry and
            // ButtonCancel values returned elsewhere.
            using (new DialogUser("Retry"))
                Assert.Equal(VeldetroMessageResult.RETRY, Api.DisplayMessage(null, VeldetroMessageTypes.PROMPT_NO_UNIFOIL_PRINTER_RETRY_CANCEL));
            using (new DialogUser("Cancel"))
                Assert.Equal(VeldetroMessageResult.CANCEL, Api.DisplayMessage(null, VeldetroMessageTypes.PROMPT_NO_UNIFOIL_PRINTER_RETRY_CANCEL));
        }

        [Fact]
        public void AFilledValueDoesNotStayInTheTable()
        {
            using (new DialogUser("Cancel"))
                Api.DisplayMessage(null, VeldetroMessageTypes.TemplateExitConfirmForEdit, "First");
            using (DialogUser user = new DialogUser("Cancel"))
            {
                Api.DisplayMessage(null, VeldetroMessageTypes.TemplateExitConfirmForEdit, "Second");
                // The second dialog must show "Second", so the value filled in by the first call
                // must not have stayed in the message text.
                Assert.Contains("changes to Second?", user.Shown);
            }
        }

        [Fact]
        public void CsvProgressFillsBothRowsOfALongValueAndPrintNextLineGoesOn()
        {
            using (DialogUser user = new DialogUser("Print Next Line"))
            {
                // The value holds two lines separated by \n, and the message must show each one
                // whole.
                VeldetroMessageResult result = Api.DisplayMessage(null, VeldetroMessageTypes.CsvPrintProgress, "Smith;Anna;Main Street 12\nJones;Bob");
                // Only the Retry and Cancel results are ruled out; the exact value returned for
                // Print Next Line is not checked.
                Assert.NotEqual(VeldetroMessageResult.ButtonRetry, result);
                Assert.NotEqual(VeldetroMessageResult.ButtonCancel, result);
                Assert.Contains("Reprint current line: [Smith;Anna;Main Street 12]\nor\nPrint next line: [Jones;Bob]", user.Shown);
            }
        }

        [Fact]
        public void UserGuideLinkOfTheMoreDetailsReturnsUserGuide()
        {
            // The "user guide" link is looked for only after "More details" has been pressed.
            using (DialogUser user = new DialogUser("More details", "user guide"))
                Assert.Equal(VeldetroMessageResult.USERGUIDE, Api.DisplayMessage(null, VeldetroMessageTypes.HEADUP));
        }

        [Fact]
        public void EachOverloadRefusesAMessageThatTakesOtherData()
        {
            // If a call does open a dialog, the DialogUser closes it after its time limit, so a
            // failing case cannot hang the run.
            using (new DialogUser())
            {
                // DotStatusErrorPrint is shown elsewhere with an int, so a call without one must
                // throw, and NOCOMM must throw when given either a string or an int.
                Assert.Throws<InvalidOperationException>(() => Api.DisplayMessage(null, VeldetroMessageTypes.DotStatusErrorPrint));
                Assert.Throws<InvalidOperationException>(() => Api.DisplayMessage(null, VeldetroMessageTypes.NOCOMM, "x"));
                Assert.Throws<InvalidOperationException>(() => Api.DisplayMessage(null, VeldetroMessageTypes.NOCOMM, 3));
            }
        }
    }
}
