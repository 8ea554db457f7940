/*
 * Shared tool-window form showing a marquee progress bar, status text and an image used as a stop
 * button during background printing. Callers reach it through Instance. setProgress may be called
 * from any thread because it re-invokes itself on the UI thread. Stopping hides the form instead
 * of closing it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Veldetro.PrintingComponent;
using Formatic.UserInterface;
using BraleZa;

namespace Formatic.UserInterface
{
	public class PrintingProgressUI : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar pbProgressBar;
		private System.Windows.Forms.Label lblPrintingStatus;
		private System.Windows.Forms.PictureBox btnStop;
        private System.Windows.Forms.Timer timer1;
		public Label lblPrinterStatus;
		private static PrintingProgressUI instance = null;
		private System.Threading.Thread mThread;

		protected override void Dispose(bool disposing)
		{
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);            
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pbProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblPrintingStatus = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnStop = new System.Windows.Forms.PictureBox();
            this.lblPrinterStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).BeginInit();
            this.SuspendLayout();
            // 
            // pbProgressBar
            // 
            this.pbProgressBar.Location = new System.Drawing.Point(15, 59);
            this.pbProgressBar.Name = "pbProgressBar";
            this.pbProgressBar.Size = new System.Drawing.Size(244, 18);
            this.pbProgressBar.Step = 1;
            this.pbProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbProgressBar.TabIndex = 0;
            // 
            // lblPrintingStatus
            // 
            this.lblPrintingStatus.AutoSize = true;
            this.lblPrintingStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrintingStatus.Location = new System.Drawing.Point(12, 9);
            this.lblPrintingStatus.Name = "lblPrintingStatus";
            this.lblPrintingStatus.Size = new System.Drawing.Size(62, 13);
            this.lblPrintingStatus.TabIndex = 1;
            this.lblPrintingStatus.Text = "Printing...";
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            // 
            // btnStop
            // 
            this.btnStop.Image = global::Formatic.UserInterface.Properties.Resources.preview_stop1;
            this.btnStop.Location = new System.Drawing.Point(269, 19);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(51, 58);
            this.btnStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnStop.TabIndex = 2;
            this.btnStop.TabStop = false;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lblPrinterStatus
            // 
            this.lblPrinterStatus.AutoSize = true;
            this.lblPrinterStatus.Location = new System.Drawing.Point(13, 30);
            this.lblPrinterStatus.Name = "lblPrinterStatus";
            this.lblPrinterStatus.Size = new System.Drawing.Size(0, 13);
            this.lblPrinterStatus.TabIndex = 3;
            // 
            // PrintingProgressUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(247)))), ((int)(((byte)(254)))));
            this.ClientSize = new System.Drawing.Size(329, 90);
            this.ControlBox = false;
            this.Controls.Add(this.lblPrinterStatus);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.lblPrintingStatus);
            this.Controls.Add(this.pbProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintingProgressUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Printing";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.btnStop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		//Public Methods
		public static PrintingProgressUI Instance
		{
			get
			{
				// Created on first access and returned on every later call.
				if( instance == null )
				{
					instance = new PrintingProgressUI();
				}
				return instance;
			}
		}
		private PrintingProgressUI()
		{
			InitializeComponent();
			this.TopMost = true;
			// Overrides the designer's Continuous style, so the bar animates without needing Value
			// updates.
			pbProgressBar.Style = ProgressBarStyle.Marquee;
			pbProgressBar.MarqueeAnimationSpeed = 30;
		}

		public void setThread(System.Threading.Thread t)
		{
			mThread = t;
		}
		
		private void btnStop_Click(object sender, EventArgs e)
		{
			BackGroundPrintJobRenderer.Instance.stopProcedure();
			// Hidden, not closed, so Instance keeps handing out a usable form.
			this.Hide();		
		}

		private void timer_Tick(object sender,EventArgs e)
		{
			try
			{
				VeldetroLogger.Instance.AddMessageToLog(LogType.Information, "timer start to move head");				
				// Selects the printer before asking it for its status.
				Printer.Instance.cmdSelect(true);
				Printer.Instance.cmdRequestStatus();
				VeldetroLogger.Instance.AddMessageToLog(LogType.Information, "timer to move head done");
			}
			finally
			{
				VeldetroLogger.Instance.AddMessageToLog(LogType.Information, "finaly timer stop");
			}
		}

		public void setProgress(int tmpValue)
		{
			if (pbProgressBar.InvokeRequired)
			{
				// Re-enters on the UI thread, where InvokeRequired is false. The return stops the
				// worker thread from also setting Value.
				this.Invoke(new setProgressDelegate(setProgress), new object[] { tmpValue });
				return;
			}
			// set the progress value of the Progress Bar to
            // the value that is passed to this method
            pbProgressBar.Value = tmpValue;
			// refresh the progress bar
			pbProgressBar.Refresh();
		}

		public void setLabel(string tmpLbl)
        {

            lblPrintingStatus.Text = tmpLbl;
		}
		
		delegate void setProgressDelegate(int tmpValue);
	}
}
