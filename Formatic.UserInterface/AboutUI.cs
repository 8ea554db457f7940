using System;
using System.Reflection;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    /// <summary>
    /// Shows the program's version and the firmware version of the printer attached.
    /// </summary>
    public partial class AboutUI : UserControl
    {
        public AboutUI()
        {
            InitializeComponent();
        }

        private void AboutUI_Load(object sender, EventArgs e)
        {
            this.lblVersionSW.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // As on the updates page: the firmware is only asked for when a printer is attached.
            if (Veldetro.PrintingComponent.Printer.Instance.Connected)
            {
                Veldetro.PrintingComponent.Printer.Instance.cmdSelect(true);
                this.lblVersionFW.Text = Veldetro.PrintingComponent.Printer.Instance.cmdGetVersion();
            }
            else
            {
                this.lblVersionFW.Text = "Printer not connected";
            }
        }
    }
}
