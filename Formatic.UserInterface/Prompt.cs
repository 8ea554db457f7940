/*
 * Shows a modal dialog that asks for a page number and a DPI value, and returns both as one
 * string. The combo box is a static field shared by every call, so each call refills its items and
 * the form's Load handler selects the first entry before the user sees it.
 */
using System;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    public static class Prompt
    {
        /// <summary>
        /// Because this control lives across calls, its selection and items carry over unless reset
        /// as ShowDialog does.
        /// </summary>
        private static ComboBox cmbInput = new ComboBox() { Left = 50, Top = 90, Width = 200,DroppedDown = true };
        public static string ShowDialog(string text, string text1, string caption, int numbOfPdfPages)
        {
            Form prompt = new Form()
            {
                Width = 450,
                Height = 200,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                Text = caption,
                StartPosition = FormStartPosition.CenterScreen
            };
            Label textLabel = new Label() { Left = 50, Top = 10, Text = text };
            TextBox inputBox = new TextBox() { Left = 50, Top = 30, Width = 200 ,Text = "1"};
            Label lblTotalPage = new Label() { Left = 255, Top = 30, Width = 200, Text = "Total pages in pdf are : " + numbOfPdfPages.ToString() };
            Label lblText = new Label() { Left = 50, Top = 65, Width = 200, Text = text1 };
            
            Button confirmation = new Button() { Left = 150, Top = 120, Width = 100, Text = "Ok", DialogResult = DialogResult.OK };
            confirmation.Click += (sender, e) => { prompt.Close(); };
            prompt.Load += new EventHandler(prompt_Load);
            // Clearing first keeps repeated calls from stacking duplicate "300"/"600" entries.
            cmbInput.Items.Clear();
            cmbInput.Items.Add("300");
            cmbInput.Items.Add("600");

            prompt.Controls.Add(inputBox);
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(cmbInput);
            prompt.Controls.Add(lblText);
            prompt.Controls.Add(lblTotalPage);
            prompt.Controls.Add(textLabel);
            prompt.AcceptButton = confirmation;

            // Closing the window any way other than the Ok button gives a non-OK result and an
            // empty string.
            if (prompt.ShowDialog() != DialogResult.OK)
            {
                return "";
            }
            // Page text and DPI are joined with the "DPI:" marker, for example "3" and "600" give
            // "3DPI:600".
            return inputBox.Text + "DPI:" + cmbInput.SelectedItem.ToString();
            
        }

        /// <summary>
        /// Runs when the form loads, so the first entry ("300") is the default selection.
        /// </summary>
        private static void prompt_Load(object sender, EventArgs e)
        {
            cmbInput.SelectedIndex = 0;
        }



    }
}
