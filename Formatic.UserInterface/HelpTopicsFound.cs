using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Veldetro.HelpSystem;

namespace Formatic.UserInterface
{
    /// <summary>
    /// Lets the user choose one of the topics an index keyword leads to. mSelectedUrl holds the
    /// chosen topic's link, or null after Cancel.
    /// </summary>
    public partial class HelpTopicsFound : Form
    {
        public string mSelectedUrl;

        /// <summary>
        /// The nodes stay where they are: only their texts are listed.
        /// </summary>
        private List<TreeNode> mTopics = new List<TreeNode>();

        public HelpTopicsFound(TreeNodeCollection topics)
        {
            InitializeComponent();
            foreach (TreeNode topic in topics)
            {
                this.mTopics.Add(topic);
                this.lstTopics.Items.Add(topic.Text);
            }
            if (this.lstTopics.Items.Count > 0)
            {
                this.lstTopics.SelectedIndex = 0;
            }
        }

        private void btnDisplay_Click(object sender, EventArgs e)
        {
            if (this.lstTopics.SelectedIndex < 0)
            {
                return;
            }
            this.mSelectedUrl = HelpSystemAPI.Instance.GetHelpTopic(this.mTopics[this.lstTopics.SelectedIndex]);
            this.DialogResult = DialogResult.OK;
        }
    }
}
