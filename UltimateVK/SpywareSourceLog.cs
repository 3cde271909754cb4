/*
 * A dialog that lists the shared spyware-source entries and shows the report path in its label.
 * Its Load handler reads both from the UVKGlobals passed in through MyUVKGlobal, so that property
 * must be set before the form is shown.
 */
using System;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// Lists the ad sources that the spyware scan found in the cookie files, from
	/// g_strArrSpywareSrc, and names the report file they were written to.
	/// </summary>
	public class SpywareSourceLog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblReportFile;
		private System.Windows.Forms.ListBox lstSpywareSources;
		private PinkieControls.ButtonXP btnXPClose;
		private System.ComponentModel.Container components = null;
		private UVKGlobals oGlobals;

		public UVKGlobals MyUVKGlobal
		{
			get {return oGlobals;}
			set {oGlobals = value;}
		}

		public SpywareSourceLog()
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
			this.lblReportFile = new System.Windows.Forms.Label();
			this.lstSpywareSources = new System.Windows.Forms.ListBox();
			this.btnXPClose = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// lblReportFile
			// 
			this.lblReportFile.Location = new System.Drawing.Point(16, 16);
			this.lblReportFile.Name = "lblReportFile";
			this.lblReportFile.Size = new System.Drawing.Size(384, 32);
			this.lblReportFile.TabIndex = 0;
			this.lblReportFile.Text = "Spyware sources report:";
			// 
			// lstSpywareSources
			// 
			this.lstSpywareSources.HorizontalScrollbar = true;
			this.lstSpywareSources.Location = new System.Drawing.Point(16, 56);
			this.lstSpywareSources.Name = "lstSpywareSources";
			this.lstSpywareSources.Size = new System.Drawing.Size(384, 212);
			this.lstSpywareSources.TabIndex = 1;
			// 
			// btnXPClose
			// 
			this.btnXPClose.DefaultScheme = true;
			this.btnXPClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnXPClose.Hint = "";
			this.btnXPClose.Location = new System.Drawing.Point(325, 280);
			this.btnXPClose.Name = "btnXPClose";
			this.btnXPClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPClose.Size = new System.Drawing.Size(75, 23);
			this.btnXPClose.TabIndex = 2;
			this.btnXPClose.Text = "&Close";
			this.btnXPClose.Click += new System.EventHandler(this.btnXPClose_Click);
			// 
			// SpywareSourceLog
			// 
			this.AcceptButton = this.btnXPClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnXPClose;
			this.ClientSize = new System.Drawing.Size(416, 316);
			this.Controls.Add(this.btnXPClose);
			this.Controls.Add(this.lstSpywareSources);
			this.Controls.Add(this.lblReportFile);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SpywareSourceLog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Spyware Sources";
			this.Load += new System.EventHandler(this.SpywareSourceLog_Load);
			this.ResumeLayout(false);
		}

		private void SpywareSourceLog_Load(object sender, System.EventArgs e)
		{
			lblReportFile.Text = "Spyware sources report: " + oGlobals.g_strSpywareSourceReport;
			// Each entry is shown through ToString, so the list may hold any object type; an empty
			// list leaves the box empty.
			foreach (object oSource in oGlobals.g_strArrSpywareSrc)
			{
				lstSpywareSources.Items.Add(oSource.ToString());
			}
		}

		private void btnXPClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
