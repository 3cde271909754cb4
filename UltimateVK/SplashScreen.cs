/*
 * Shows a borderless, topmost title window and closes it the first time its two-second timer
 * ticks.
 */
using System;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// Borderless startup window that closes itself after about two seconds without blocking the caller.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblLoading;
		private System.Windows.Forms.Timer tmrClose;
		private System.ComponentModel.IContainer components = null;

		public SplashScreen()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Show returns at once, unlike ShowDialog, so startup goes on while the timer counts, and
		/// the form closes itself without the caller keeping a reference.
		/// </summary>
		public static void ShowSplashScreen()
		{
			SplashScreen oSplash = new SplashScreen();
			oSplash.Show();
			oSplash.tmrClose.Start();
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
			this.components = new System.ComponentModel.Container();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblLoading = new System.Windows.Forms.Label();
			this.tmrClose = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(0, 24);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(300, 40);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "UltimateVK";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLoading
			// 
			this.lblLoading.Location = new System.Drawing.Point(0, 72);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Size = new System.Drawing.Size(300, 24);
			this.lblLoading.TabIndex = 1;
			this.lblLoading.Text = "Loading...";
			this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tmrClose
			// 
			this.tmrClose.Interval = 2000;
			this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
			// 
			// SplashScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(300, 120);
			this.Controls.Add(this.lblLoading);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "UltimateVK";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		private void tmrClose_Tick(object sender, System.EventArgs e)
		{
			// Stopping first means the timer can fire only once.
			tmrClose.Stop();
			this.Close();
		}
	}
}
