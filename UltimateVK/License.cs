/*
 * Collects an owner name and registration code and passes both to
 * LicenseServer.LicenseService.Verify when Register is pressed. The result becomes the dialog
 * result, which closes the modal form; Cancel or Escape closes it with Cancel. A caller checks the
 * ShowDialog result and can then read OwnerName.
 */
using System;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// Asks for the owner name and registration code and checks them with the licence server.
	/// ShowDialog returns Yes when the server accepts them, No when it refuses, Cancel on cancel.
	/// </summary>
	public class License : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblOwner;
		private System.Windows.Forms.TextBox txtOwner;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox txtCode;
		private PinkieControls.ButtonXP btnXPRegister;
		private PinkieControls.ButtonXP btnXPCancel;
		private System.ComponentModel.Container components = null;

		private UVKGlobals oGlobals;
		public UVKGlobals MyUVKGlobal
		{
			get {return oGlobals;}
			set {oGlobals = value;}
		}

		/// <summary>
		/// Read straight from the text box, so it holds whatever was typed, whether or not the
		/// server accepted it.
		/// </summary>
		public string OwnerName
		{
			get { return txtOwner.Text; }
		}

		public License()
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
			this.lblOwner = new System.Windows.Forms.Label();
			this.txtOwner = new System.Windows.Forms.TextBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.btnXPRegister = new PinkieControls.ButtonXP();
			this.btnXPCancel = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// lblOwner
			// 
			this.lblOwner.Location = new System.Drawing.Point(16, 16);
			this.lblOwner.Name = "lblOwner";
			this.lblOwner.Size = new System.Drawing.Size(120, 20);
			this.lblOwner.TabIndex = 0;
			this.lblOwner.Text = "Owner Name :";
			// 
			// txtOwner
			// 
			this.txtOwner.Location = new System.Drawing.Point(144, 14);
			this.txtOwner.Name = "txtOwner";
			this.txtOwner.Size = new System.Drawing.Size(256, 20);
			this.txtOwner.TabIndex = 1;
			this.txtOwner.Text = "";
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(16, 48);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(120, 20);
			this.lblCode.TabIndex = 2;
			this.lblCode.Text = "Registration Code :";
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(144, 46);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(256, 20);
			this.txtCode.TabIndex = 3;
			this.txtCode.Text = "";
			// 
			// btnXPRegister
			// 
			this.btnXPRegister.DefaultScheme = true;
			this.btnXPRegister.Hint = "";
			this.btnXPRegister.Location = new System.Drawing.Point(240, 88);
			this.btnXPRegister.Name = "btnXPRegister";
			this.btnXPRegister.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPRegister.Size = new System.Drawing.Size(75, 23);
			this.btnXPRegister.TabIndex = 4;
			this.btnXPRegister.Text = "&Register";
			this.btnXPRegister.Click += new System.EventHandler(this.btnXPRegister_Click);
			// 
			// btnXPCancel
			// 
			this.btnXPCancel.DefaultScheme = true;
			this.btnXPCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnXPCancel.Hint = "";
			this.btnXPCancel.Location = new System.Drawing.Point(325, 88);
			this.btnXPCancel.Name = "btnXPCancel";
			this.btnXPCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPCancel.Size = new System.Drawing.Size(75, 23);
			this.btnXPCancel.TabIndex = 5;
			this.btnXPCancel.Text = "&Cancel";
			// 
			// License
			// 
			this.AcceptButton = this.btnXPRegister;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnXPCancel;
			this.ClientSize = new System.Drawing.Size(416, 128);
			this.Controls.Add(this.btnXPCancel);
			this.Controls.Add(this.btnXPRegister);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.lblCode);
			this.Controls.Add(this.txtOwner);
			this.Controls.Add(this.lblOwner);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "License";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "UltimateVK Registration";
			this.ResumeLayout(false);
		}

		private void btnXPRegister_Click(object sender, System.EventArgs e)
		{
			if (LicenseServer.LicenseService.Verify(txtOwner.Text, txtCode.Text))
			{
				// Setting DialogResult on a modal form closes it and makes ShowDialog return this
				// value.
				this.DialogResult = DialogResult.Yes;
			}
			else
			{
				this.DialogResult = DialogResult.No;
			}
		}
	}
}
