namespace Formatic.UserInterface.UserInterface.Printing
{
    partial class MultiPrintForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdpstaticd = new System.Windows.Forms.RadioButton();
            this.rpvariabled = new System.Windows.Forms.RadioButton();
            this.rdallvariable = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.comboNCopies = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVariable = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rdpstaticd
            // 
            this.rdpstaticd.AutoSize = true;
            this.rdpstaticd.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdpstaticd.Location = new System.Drawing.Point(13, 23);
            this.rdpstaticd.Name = "rdpstaticd";
            this.rdpstaticd.Size = new System.Drawing.Size(106, 20);
            this.rdpstaticd.TabIndex = 0;
            this.rdpstaticd.TabStop = true;
            this.rdpstaticd.Text = "Print static design";
            this.rdpstaticd.UseVisualStyleBackColor = true;
            // 
            // rpvariabled
            // 
            this.rpvariabled.AutoSize = true;
            this.rpvariabled.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rpvariabled.Location = new System.Drawing.Point(13, 74);
            this.rpvariabled.Name = "rpvariabled";
            this.rpvariabled.Size = new System.Drawing.Size(122, 20);
            this.rpvariabled.TabIndex = 1;
            this.rpvariabled.TabStop = true;
            this.rpvariabled.Text = "Print variable design";
            this.rpvariabled.UseVisualStyleBackColor = true;
            // 
            // rdallvariable
            // 
            this.rdallvariable.AutoSize = true;
            this.rdallvariable.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdallvariable.Location = new System.Drawing.Point(258, 74);
            this.rdallvariable.Name = "rdallvariable";
            this.rdallvariable.Size = new System.Drawing.Size(83, 20);
            this.rdallvariable.TabIndex = 2;
            this.rdallvariable.TabStop = true;
            this.rdallvariable.Text = "All variables";
            this.rdallvariable.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(258, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Number of copies:";
            // 
            // comboNCopies
            // 
            this.comboNCopies.FormattingEnabled = true;
            this.comboNCopies.Location = new System.Drawing.Point(383, 22);
            this.comboNCopies.Name = "comboNCopies";
            this.comboNCopies.Size = new System.Drawing.Size(121, 21);
            this.comboNCopies.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(258, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Variable";
            // 
            // txtVariable
            // 
            this.txtVariable.Location = new System.Drawing.Point(344, 107);
            this.txtVariable.Name = "txtVariable";
            this.txtVariable.Size = new System.Drawing.Size(160, 20);
            this.txtVariable.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label3.Location = new System.Drawing.Point(258, 146);
            this.label3.MaximumSize = new System.Drawing.Size(250, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(235, 80);
            this.label3.TabIndex = 7;
            this.label3.Text = "Type the number of variable rows, separated by commas, counting from the start of" +
                " the list.\r\nFor example 1,3, 5-12";
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(400, 306);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(498, 306);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MultiPrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 344);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtVariable);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboNCopies);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rdallvariable);
            this.Controls.Add(this.rpvariabled);
            this.Controls.Add(this.rdpstaticd);
            this.Name = "MultiPrintForm";
            this.ShowInTaskbar = false;
            this.Text = "MultiPrint Form";
            this.Load += new System.EventHandler(this.MultiPrintForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdpstaticd;
        private System.Windows.Forms.RadioButton rpvariabled;
        private System.Windows.Forms.RadioButton rdallvariable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboNCopies;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtVariable;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
