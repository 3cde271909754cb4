/*
 * Shows a fixed dialog that asks the user to buy the full version and shows the purchase address
 * in a read-only box. The close button is both the accept and the cancel button, so Enter, Escape
 * or a click all close it.
 */
using System;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// Tells the user to purchase the full version of UltimateVK and shows the purchase page address.
	/// </summary>
	public class Purchase : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtAddress;
		private PinkieControls.ButtonXP btnXPClose;
		private System.ComponentModel.Container components = null;

		public Purchase()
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
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.btnXPClose = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(384, 48);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "Please purchase the full version of UltimateVK to continue. You can purchase it at this address:";
			// 
			// txtAddress
			// 
			this.txtAddress.BackColor = System.Drawing.Color.White;
			this.txtAddress.Location = new System.Drawing.Point(16, 72);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.ReadOnly = true;
			this.txtAddress.Size = new System.Drawing.Size(384, 20);
			this.txtAddress.TabIndex = 1;
			this.txtAddress.Text = "http://shop.lansatix.example/Ultimate-Virus-Killer-00000001.htm";
			// 
			// btnXPClose
			// 
			this.btnXPClose.DefaultScheme = true;
			this.btnXPClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnXPClose.Hint = "";
			this.btnXPClose.Location = new System.Drawing.Point(325, 104);
			this.btnXPClose.Name = "btnXPClose";
			this.btnXPClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPClose.Size = new System.Drawing.Size(75, 23);
			this.btnXPClose.TabIndex = 2;
			this.btnXPClose.Text = "&Close";
			this.btnXPClose.Click += new System.EventHandler(this.btnXPClose_Click);
			// 
			// Purchase
			// 
			this.AcceptButton = this.btnXPClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnXPClose;
			this.ClientSize = new System.Drawing.Size(416, 140);
			this.Controls.Add(this.btnXPClose);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Purchase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Purchase UltimateVK";
			this.ResumeLayout(false);
		}

		private void btnXPClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
