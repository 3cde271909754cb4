/*
 * Shows a fixed dialog with a message label and a progress bar of m_iSteps steps. A worker thread
 * runs fnIncrement, which waits 100 ms before each step, passes each bar update to the UI thread
 * with Invoke, then queues the close. fnResetProgress sets the bar back to zero and is meant to
 * run on the UI thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// Small progress window showing MyMessage. fnIncrement runs on a worker thread, fills the bar
	/// through the UI thread and then closes the window.
	/// </summary>
	public class LoadingScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.ProgressBar pbLoading;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Sets both the bar's Maximum and the loop count in fnIncrement, so one update per step
		/// fills the bar exactly.
		/// </summary>
		private const int m_iSteps = 10;

		public string MyMessage
		{
			get { return lblMessage.Text; }
			set { lblMessage.Text = value; }
		}

		public LoadingScreen()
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.pbLoading = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(320, 32);
			this.lblMessage.TabIndex = 0;
			// 
			// pbLoading
			// 
			this.pbLoading.Location = new System.Drawing.Point(16, 56);
			this.pbLoading.Maximum = m_iSteps;
			this.pbLoading.Minimum = 0;
			this.pbLoading.Name = "pbLoading";
			this.pbLoading.Size = new System.Drawing.Size(320, 20);
			this.pbLoading.Step = 1;
			this.pbLoading.TabIndex = 1;
			// 
			// LoadingScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(352, 92);
			this.ControlBox = false;
			this.Controls.Add(this.pbLoading);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoadingScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "UltimateVK";
			this.ResumeLayout(false);
		}

		public void fnResetProgress(object sender, EventArgs e)
		{
			if (this.IsDisposed)
			{
				return;
			}
			pbLoading.Value = 0;
			this.Refresh();
		}

		public void fnIncrement()
		{
			// The form can still close between a check and Invoke; the resulting
			// ObjectDisposedException or InvalidOperationException ends the worker quietly.
			try
			{
				for (int i = 1; i <= m_iSteps; i++)
				{
					Thread.Sleep(100);
					// The form may have closed during the sleep, and Invoke on a disposed form or
					// one without a handle would throw.
					if (this.IsDisposed || !this.IsHandleCreated)
					{
						return;
					}
					// Copied so the delegate uses this step's value; with 10 steps the bar reads
					// 1, 2, and so on up to 10.
					int iValue = i;
					this.Invoke(new MethodInvoker(delegate
					{
						if (!this.IsDisposed)
						{
							pbLoading.Value = iValue;
							pbLoading.Refresh();
						}
					}));
				}
				Thread.Sleep(100);
				if (this.IsDisposed || !this.IsHandleCreated)
				{
					return;
				}
				// BeginInvoke queues the close without waiting, so the worker thread does not
				// block while the form closes.
				this.BeginInvoke(new MethodInvoker(delegate
				{
					if (!this.IsDisposed)
					{
						this.Close();
					}
				}));
			}
			catch (ObjectDisposedException)
			{
			}
			catch (InvalidOperationException)
			{
			}
		}
	}
}
