/*
 * Fills a list box once, when the form loads, with the operating system version, the machine and
 * user names, total processor load, available memory in megabytes and the number of running
 * processes. Each measured value is read in its own try block. If one fails, its exception message
 * takes the value's place and the remaining lines still appear.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// The System Analyzer: shows the operating system, machine and user names, processor load,
	/// available memory and the number of running processes, read once when it loads.
	/// </summary>
	public class Summary : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblSummary;
		private System.Windows.Forms.ListBox lstSummary;
		private PinkieControls.ButtonXP btnXPClose;
		private System.ComponentModel.Container components = null;

		public Summary()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblSummary = new System.Windows.Forms.Label();
			this.lstSummary = new System.Windows.Forms.ListBox();
			this.btnXPClose = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// lblSummary
			// 
			this.lblSummary.Location = new System.Drawing.Point(16, 16);
			this.lblSummary.Name = "lblSummary";
			this.lblSummary.Size = new System.Drawing.Size(384, 16);
			this.lblSummary.TabIndex = 0;
			this.lblSummary.Text = "System summary:";
			// 
			// lstSummary
			// 
			this.lstSummary.HorizontalScrollbar = true;
			this.lstSummary.Location = new System.Drawing.Point(16, 40);
			this.lstSummary.Name = "lstSummary";
			this.lstSummary.Size = new System.Drawing.Size(384, 108);
			this.lstSummary.TabIndex = 1;
			// 
			// btnXPClose
			// 
			this.btnXPClose.DefaultScheme = true;
			this.btnXPClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnXPClose.Hint = "";
			this.btnXPClose.Location = new System.Drawing.Point(325, 160);
			this.btnXPClose.Name = "btnXPClose";
			this.btnXPClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPClose.Size = new System.Drawing.Size(75, 23);
			this.btnXPClose.TabIndex = 2;
			this.btnXPClose.Text = "&Close";
			this.btnXPClose.Click += new System.EventHandler(this.btnXPClose_Click);
			// 
			// Summary
			// 
			this.AcceptButton = this.btnXPClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnXPClose;
			this.ClientSize = new System.Drawing.Size(416, 196);
			this.Controls.Add(this.btnXPClose);
			this.Controls.Add(this.lstSummary);
			this.Controls.Add(this.lblSummary);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Summary";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "System Analyzer";
			this.Load += new System.EventHandler(this.Summary_Load);
			this.ResumeLayout(false);
		}

		private void Summary_Load(object sender, System.EventArgs e)
		{
			lstSummary.Items.Clear();
			// A new UVKGlobals is created here only to call its fnGetOS helper, which reads
			// Environment.OSVersion.
			lstSummary.Items.Add("Operating System: " + new UVKGlobals().fnGetOS());
			lstSummary.Items.Add("Machine Name: " + Environment.MachineName);
			lstSummary.Items.Add("User Name: " + Environment.UserName);

			string strCPU;
			try
			{
				PerformanceCounter theCPUCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
				// A new counter's first value is always 0; the load is the second, a moment later.
				theCPUCounter.NextValue();
				// The second sample measures the load over this 500 ms gap, and the sleep holds
				// the UI thread while the form loads.
				System.Threading.Thread.Sleep(500);
				strCPU = theCPUCounter.NextValue().ToString() + " %";
			}
			catch (Exception ex)
			{
				strCPU = ex.Message;
			}
			lstSummary.Items.Add("Processor Load: " + strCPU);

			string strMem;
			try
			{
				PerformanceCounter theMemCounter = new PerformanceCounter("Memory", "Available MBytes");
				// Available memory is a current reading rather than a rate, so the first sample is
				// already usable.
				strMem = theMemCounter.NextValue().ToString() + " MB";
			}
			catch (Exception ex)
			{
				strMem = ex.Message;
			}
			lstSummary.Items.Add("Available Memory: " + strMem);

			string strProcs;
			try
			{
				strProcs = Process.GetProcesses().Length.ToString();
			}
			catch (Exception ex)
			{
				strProcs = ex.Message;
			}
			lstSummary.Items.Add("Running Processes: " + strProcs);
		}

		private void btnXPClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
