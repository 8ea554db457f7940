using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Formatic.UserInterface
{
    /// <summary>
    /// The variable data of a design: one column for each variable text of the design, one row
    /// for each print. The rows are kept beside the design file, "job.upf" in "job.database.txt",
    /// a tab-separated text file with the column names in its first line.
    /// </summary>
    public partial class DesignPrintDataBaseUI : UserControl
    {
        private const string cRowDelimiter = "\t";
        private StartUpScreen mMainForm;
        private Navigator mDesign;
        /// <summary>
        /// The file the rows were read from or written to; null until then.
        /// </summary>
        private string mDatabasePath;

        internal DesignPrintDataBaseUI(StartUpScreen tmpMainForm, Navigator tmpDesign)
        {
            mMainForm = tmpMainForm;
            mDesign = tmpDesign;
            InitializeComponent();
        }

        /// <summary>
        /// The database file beside the design's file, or null while the design is unsaved.
        /// </summary>
        private string companionPath()
        {
            string design = mDesign.mTabData.mSavedFileName;
            return design == null ? null : design.Replace(".upf", ".database.txt");
        }

        /// <summary>
        /// The column names, each followed by a tab, and a line break.
        /// </summary>
        internal string GetDataGridHeader()
        {
            string header = "";
            foreach (DataGridViewColumn column in dgvData.Columns)
            {
                header += column.HeaderText + cRowDelimiter;
            }
            return header + "\r\n";
        }

        internal string getDatabasePath()
        {
            return mDatabasePath ?? "";
        }

        /// <summary>
        /// Loads the columns and rows from the design's database file, when there is one.
        /// </summary>
        internal void getHeadersFromDatabase()
        {
            string path = companionPath();
            if (path == null || !File.Exists(path))
            {
                return;
            }
            string[] lines = File.ReadAllLines(path);
            dgvData.Rows.Clear();
            dgvData.Columns.Clear();
            if (lines.Length > 0)
            {
                foreach (string name in lines[0].Split(new string[] { cRowDelimiter }, StringSplitOptions.RemoveEmptyEntries))
                {
                    InsertGridColumn(name);
                }
                for (int i = 1; i < lines.Length && dgvData.Columns.Count > 0; i++)
                {
                    string[] cells = lines[i].Split(new string[] { cRowDelimiter }, StringSplitOptions.None);
                    object[] row = new object[Math.Min(cells.Length, dgvData.Columns.Count)];
                    Array.Copy(cells, row, row.Length);
                    dgvData.Rows.Add(row);
                }
            }
            mDatabasePath = path;
        }

        internal void RemoveAllColums()
        {
            dgvData.Columns.Clear();
        }

        /// <summary>
        /// Adds a column for the field unless the grid has one.
        /// </summary>
        internal void InsertGridColumn(string name)
        {
            if (!dgvData.Columns.Contains(name))
            {
                dgvData.Columns.Add(name, name);
            }
        }

        internal void RemoveGridColumn(string name)
        {
            if (dgvData.Columns.Contains(name))
            {
                dgvData.Columns.Remove(name);
            }
        }

        /// <summary>
        /// The cells of a row (counted from 0), each followed by a tab; empty for a row that is
        /// not there.
        /// </summary>
        internal string getGridData(string row)
        {
            int index;
            if (!int.TryParse(row, out index) || index < 0 || index >= dgvData.Rows.Count || dgvData.Rows[index].IsNewRow)
            {
                return "";
            }
            string line = "";
            foreach (DataGridViewCell cell in dgvData.Rows[index].Cells)
            {
                line += Convert.ToString(cell.Value) + cRowDelimiter;
            }
            return line;
        }

        /// <summary>
        /// The number of grid rows, the empty row for a new entry included.
        /// </summary>
        internal string getGridRowCount()
        {
            return dgvData.Rows.Count.ToString();
        }

        /// <summary>
        /// Writes the rows beside the design's file; an unsaved design is saved first.
        /// </summary>
        internal bool saveDatabase()
        {
            dgvData.EndEdit();
            if (companionPath() == null && !mDesign.saveFile(false))
            {
                return false;
            }
            List<string> lines = new List<string>();
            lines.Add(GetDataGridHeader().Replace("\r\n", ""));
            for (int i = 0; i < dgvData.Rows.Count; i++)
            {
                if (!dgvData.Rows[i].IsNewRow)
                {
                    lines.Add(getGridData(i.ToString()));
                }
            }
            File.WriteAllLines(companionPath(), lines.ToArray());
            mDatabasePath = companionPath();
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            saveDatabase();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            using (MultiPrintForm dlg = new MultiPrintForm(mMainForm))
            {
                dlg.ShowDialog(this);
            }
        }
    }
}
