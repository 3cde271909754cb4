/*
 * Builds a fixed-size white dialog with one label and two buttons. The buttons carry the OK and
 * Cancel results and are also the form's accept and cancel buttons, so Enter and Escape answer it
 * just as clicks do.
 */
using System;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// The program's message box: shows MyMessage with OK and Cancel. ShowDialog returns OK or
	/// Cancel, which callers use as the answer to a question.
	/// </summary>
	public class UVKMessage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private PinkieControls.ButtonXP btnXPOK;
		private PinkieControls.ButtonXP btnXPCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Reads and writes the label directly, so it works as soon as the constructor has run and
		/// before ShowDialog.
		/// </summary>
		public string MyMessage
		{
			get { return lblMessage.Text; }
			set { lblMessage.Text = value; }
		}

		public UVKMessage()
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
			this.btnXPOK = new PinkieControls.ButtonXP();
			this.btnXPCancel = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(384, 96);
			this.lblMessage.TabIndex = 0;
			// 
			// btnXPOK
			// 
			this.btnXPOK.DefaultScheme = true;
			this.btnXPOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnXPOK.Hint = "";
			this.btnXPOK.Location = new System.Drawing.Point(240, 120);
			this.btnXPOK.Name = "btnXPOK";
			this.btnXPOK.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPOK.Size = new System.Drawing.Size(75, 23);
			this.btnXPOK.TabIndex = 1;
			this.btnXPOK.Text = "&OK";
			// 
			// btnXPCancel
			// 
			this.btnXPCancel.DefaultScheme = true;
			this.btnXPCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnXPCancel.Hint = "";
			this.btnXPCancel.Location = new System.Drawing.Point(325, 120);
			this.btnXPCancel.Name = "btnXPCancel";
			this.btnXPCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPCancel.Size = new System.Drawing.Size(75, 23);
			this.btnXPCancel.TabIndex = 2;
			this.btnXPCancel.Text = "&Cancel";
			// 
			// UVKMessage
			// 
			this.AcceptButton = this.btnXPOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnXPCancel;
			this.ClientSize = new System.Drawing.Size(416, 156);
			this.Controls.Add(this.btnXPCancel);
			this.Controls.Add(this.btnXPOK);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UVKMessage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "UltimateVK";
			this.ResumeLayout(false);
		}
	}
}
