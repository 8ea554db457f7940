using System;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    /// <summary>
    /// Asks for the name of a new cover material and the foil group it is printed with.
    /// </summary>
    public partial class AddNewMaterial : Form
    {
        public string mName;
        public string mFoilType;
        public int mFoilTypeIndex;

        /// <param name="foilIndex">The foil group selected first.</param>
        public AddNewMaterial(int foilIndex)
        {
            InitializeComponent();
            this.cbFoils.SelectedIndex = foilIndex;
        }

        /// <summary>
        /// Closes with OK only with a name and a foil group.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtName.Text.Trim() == "" || this.cbFoils.SelectedIndex < 0)
            {
                this.lblError.Visible = true;
                return;
            }
            this.mName = this.txtName.Text.Trim();
            this.mFoilType = this.cbFoils.SelectedItem.ToString();
            this.mFoilTypeIndex = this.cbFoils.SelectedIndex;
            this.DialogResult = DialogResult.OK;
        }
    }
}
