/*
 * Shows the help content for the program: a contents tree, a keyword index and a user guide button
 * on the left, and a web browser on the right. The constructor opens the welcome page and fills
 * both trees from the HelpSystemAPI singleton. Double-clicking a tree node, pressing Display or
 * pressing Enter turns the selection into a URL and navigates the browser. If an index lookup
 * returns several topics, the user picks one in a HelpTopicsFound dialog.
 */
using System;
using System.Windows.Forms;
using Veldetro.HelpSystem;
using System.Globalization;
using System.IO;

namespace Formatic.UserInterface
{
    public partial class HelpUI : UserControl
    {
        private StartUpScreen mMainForm;

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="tmpMainForm"></param>
        public HelpUI(StartUpScreen tmpMainForm)
        {
            mMainForm = tmpMainForm;
            // Must come before the Navigate and tree calls, since the controls they use are only
            // created here.
            InitializeComponent();
            string helpPath = HelpSystemAPI.Instance.GetHelpPath(VeldetroHelpTopic.Welcome);
            ctrlBrowser.Navigate(helpPath);

            HelpSystemAPI.Instance.GetToc(ref tvContents);
            HelpSystemAPI.Instance.GetIndex(ref tvIndex);
        }

        #region Event handler functions
        private void tvContents_DoubleClick(object sender, EventArgs e)
        {
            if (tvContents.SelectedNode != null)
            {
                string url = HelpSystemAPI.Instance.GetHelpTopic(tvContents.SelectedNode);
                ctrlBrowser.Navigate(url);
            }
        }

        private void tvIndex_DoubleClick(object sender, EventArgs e)
        {
            // Scratch tree that GetHelpIndex can fill with the matching topics.
            TreeView nodes = new TreeView();

            if (tvIndex.SelectedNode != null)
            {
                string url = HelpSystemAPI.Instance.GetHelpIndex(ref tvIndex, ref nodes);
                if (url != null)
                {
                    ctrlBrowser.Navigate(url);
                }
                else
                {
                    // No direct URL but some topics were found, so displayIndexTopic runs the
                    // index lookup a second time and shows them in the dialog.
                    if (nodes.Nodes.Count != 0)
                        displayIndexTopic();
                }
            }
        }

        private void displayIndexTopic()
        {
            TreeView nodes = new TreeView();
            if (tvIndex.SelectedNode != null)
            {
                string url = HelpSystemAPI.Instance.GetHelpIndex(ref tvIndex, ref nodes);
                if (nodes.Nodes.Count != 0)
                {
                    HelpTopicsFound hlpTopics = new HelpTopicsFound(nodes.Nodes);
                    hlpTopics.ShowDialog(this);
                    // The dialog's choice replaces the lookup's URL, and the null check below
                    // skips navigation when there is none.
                    url = hlpTopics.mSelectedUrl;
                }

                if (url != null)
                {
                    ctrlBrowser.Navigate(url);
                }
            }
        }

        private void btnDisplay_Click(object sender, EventArgs e)
        {
            displayIndexTopic();
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Case-insensitive prefix match on top-level nodes only, and the first match wins.
            // With nodes "Fonts" then "Format", typing "fo" selects "Fonts". Empty text matches
            // the first node, and if nothing matches the selection stays as it was.
            foreach (TreeNode tn in tvIndex.Nodes)
            {
                if (tn.Text.StartsWith(txtKeyword.Text, true, CultureInfo.InvariantCulture))
                {
                    tvIndex.SelectedNode = tn;
                    break;
                }
            }
        }

        private void txtKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                displayIndexTopic();
            }
        }

        private void btnUserGuide_Click(object sender, EventArgs e)
        {
            // Opens the PDF from the Help folder next to the executable in its associated
            // application.
            System.Diagnostics.Process.Start(
                Path.Combine(Application.StartupPath, Path.Combine("Help", "User_Guide_for_UniPrinter.pdf")));
        }

        #endregion
    }
}
