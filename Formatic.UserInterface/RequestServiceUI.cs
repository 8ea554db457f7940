/*
 * Collects a customer's contact details and issue text and uploads them as a service request,
 * along with the printer's unique id and firmware version. The send handler reads those two values
 * from the printer, or makes them up in dummy mode. It then calls the update system's upload and
 * turns the returned code into a status line message. Cancel hands control back to the start-up
 * screen.
 */
using System;
using System.Windows.Forms;
using BraleZa;
using Veldetro.PrintingComponent;
using Veldetro.UpdateSystem;

namespace Formatic.UserInterface
{
    /// <summary>
    /// Sends a request for service, with the program's and the printer's logs, to the update
    /// server.
    /// </summary>
    public partial class RequestServiceUI : UserControl
    {
        private StartUpScreen mMainForm;

        public RequestServiceUI(StartUpScreen tmpMainForm)
        {
            this.mMainForm = tmpMainForm;
            InitializeComponent();
            // Clears the designer's placeholder text so the status line stays empty until a send
            // is tried.
            this.lblStatusLine.Text = "";
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            VeldetroLogger.Instance.AddMessageToLog(LogType.MESSAGE, "Service: Sending request for service");

            string UniqueTag;
            string CurrentPrintersFirmwareVersion;
            // The printer is asked as on the updates page; dummy mode needs none.
            if (!ApplicationProfile.mDummyMode)
            {
                // If the printer never comes online, nothing is sent and the status line is left
                // unchanged.
                if (!Printer.Instance.LoopUntilOnline())
                    return;

                Printer.Instance.cmdSelect(true);
                UniqueTag = Printer.Instance.cmdGetUniqueId();
                CurrentPrintersFirmwareVersion = Printer.Instance.cmdGetVersion();
            }
            else
            {
                // In dummy mode each send gets a new GUID as its tag, so no two dummy requests
                // share one.
                UniqueTag = Guid.NewGuid().ToString();
                CurrentPrintersFirmwareVersion = "9.9";
            }

            this.lblStatusLine.Text = "Sending...";
            // Repaints the label at once, because the upload below runs on the UI thread and the
            // label would not update until it returns.
            this.lblStatusLine.Refresh();
            ClientUpdateSvcErrors result = UpdateSystemAPI.Instance.UploadServiceRequest(CurrentPrintersFirmwareVersion, UniqueTag,
                this.txtName.Text, this.txtAddress.Text, this.txtEmail.Text, this.txtPhone.Text, this.txtSerial.Text, this.txtIssue.Text);

            switch (result)
            {
                case ClientUpdateSvcErrors.SUCCESS:
                    this.lblStatusLine.Text = "Your request for service has been sent";
                    break;
                case ClientUpdateSvcErrors.INVALIDREQUEST:
                    this.lblStatusLine.Text = "Please fill in every field";
                    break;
                case ClientUpdateSvcErrors.SERVERNOTCONNECTED:
                    this.lblStatusLine.Text = "The service cannot be reached, please try again later";
                    break;
                default:
                    // Any other code is shown by its enum name inside the brackets.
                    this.lblStatusLine.Text = "The request could not be sent (" + result + ")";
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.mMainForm.cancel();
        }
    }
}
