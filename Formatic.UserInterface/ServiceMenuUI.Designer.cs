namespace Formatic.UserInterface
{
    partial class ServiceMenuUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRefreshPrinterStatistics = new System.Windows.Forms.Button();
            this.dgAutoStatus = new System.Windows.Forms.DataGridView();
            this.dgPrinterStatistics = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRefreshAutoStatus = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAutoStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPrinterStatistics)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnRefreshPrinterStatistics, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dgAutoStatus, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dgPrinterStatistics, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRefreshAutoStatus, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(43, 43);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(683, 442);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnRefreshPrinterStatistics
            // 
            this.btnRefreshPrinterStatistics.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefreshPrinterStatistics.Location = new System.Drawing.Point(604, 405);
            this.btnRefreshPrinterStatistics.Name = "btnRefreshPrinterStatistics";
            this.btnRefreshPrinterStatistics.Size = new System.Drawing.Size(76, 34);
            this.btnRefreshPrinterStatistics.TabIndex = 5;
            this.btnRefreshPrinterStatistics.Text = "Refresh";
            this.btnRefreshPrinterStatistics.UseVisualStyleBackColor = true;
            this.btnRefreshPrinterStatistics.Click += new System.EventHandler(this.btnRefreshPrinterStatistics_Click);
            // 
            // dgAutoStatus
            // 
            this.dgAutoStatus.AllowUserToAddRows = false;
            this.dgAutoStatus.AllowUserToDeleteRows = false;
            this.dgAutoStatus.AllowUserToResizeColumns = false;
            this.dgAutoStatus.AllowUserToResizeRows = false;
            this.dgAutoStatus.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgAutoStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAutoStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgAutoStatus.Location = new System.Drawing.Point(3, 23);
            this.dgAutoStatus.Name = "dgAutoStatus";
            this.dgAutoStatus.RowHeadersVisible = false;
            this.dgAutoStatus.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgAutoStatus.Size = new System.Drawing.Size(335, 376);
            this.dgAutoStatus.TabIndex = 0;
            // 
            // dgPrinterStatistics
            // 
            this.dgPrinterStatistics.AllowUserToAddRows = false;
            this.dgPrinterStatistics.AllowUserToDeleteRows = false;
            this.dgPrinterStatistics.AllowUserToResizeColumns = false;
            this.dgPrinterStatistics.AllowUserToResizeRows = false;
            this.dgPrinterStatistics.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgPrinterStatistics.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPrinterStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPrinterStatistics.Location = new System.Drawing.Point(344, 23);
            this.dgPrinterStatistics.Name = "dgPrinterStatistics";
            this.dgPrinterStatistics.RowHeadersVisible = false;
            this.dgPrinterStatistics.Size = new System.Drawing.Size(336, 376);
            this.dgPrinterStatistics.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Auto Status";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(344, 4);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Printer Statistics";
            // 
            // btnRefreshAutoStatus
            // 
            this.btnRefreshAutoStatus.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefreshAutoStatus.Location = new System.Drawing.Point(262, 405);
            this.btnRefreshAutoStatus.Name = "btnRefreshAutoStatus";
            this.btnRefreshAutoStatus.Size = new System.Drawing.Size(76, 34);
            this.btnRefreshAutoStatus.TabIndex = 4;
            this.btnRefreshAutoStatus.Text = "Refresh";
            this.btnRefreshAutoStatus.UseVisualStyleBackColor = true;
            this.btnRefreshAutoStatus.Click += new System.EventHandler(this.btnRefreshAutoStatus_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(769, 528);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // ServiceMenuUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "ServiceMenuUI";
            this.Size = new System.Drawing.Size(769, 528);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAutoStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPrinterStatistics)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridView dgAutoStatus;
        private System.Windows.Forms.DataGridView dgPrinterStatistics;
        private System.Windows.Forms.Button btnRefreshPrinterStatistics;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRefreshAutoStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
