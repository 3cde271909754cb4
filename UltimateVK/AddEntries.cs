/*
 * Collects four text fields and, when Add is pressed, appends one <Antivirus> block to the file at
 * oGlobals.g_strCfgFilePath, then reports the outcome in a UVKMessage dialog. MyUVKGlobal has to
 * be set before Add is used, because both the write and the success message read the path from
 * oGlobals.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// Appends one &lt;Antivirus&gt; record, built from the fields the user typed, to the current
	/// definitions file g_strCfgFilePath.
	/// </summary>
	public class AddEntries : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblVirusName;
		private System.Windows.Forms.TextBox txtVirusName;
		private System.Windows.Forms.Label lblProcessName;
		private System.Windows.Forms.TextBox txtProcessName;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.TextBox txtLocation;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.TextBox txtCategory;
		private PinkieControls.ButtonXP btnXPAdd;
		private PinkieControls.ButtonXP btnXPCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Shared settings object handed in by the caller through MyUVKGlobal; it is only read
		/// here.
		/// </summary>
		private UVKGlobals oGlobals;

		public UVKGlobals MyUVKGlobal
		{
			get {return oGlobals;}
			set {oGlobals = value;}
		}

		public AddEntries()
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
			this.lblVirusName = new System.Windows.Forms.Label();
			this.txtVirusName = new System.Windows.Forms.TextBox();
			this.lblProcessName = new System.Windows.Forms.Label();
			this.txtProcessName = new System.Windows.Forms.TextBox();
			this.lblLocation = new System.Windows.Forms.Label();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.lblCategory = new System.Windows.Forms.Label();
			this.txtCategory = new System.Windows.Forms.TextBox();
			this.btnXPAdd = new PinkieControls.ButtonXP();
			this.btnXPCancel = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// lblVirusName
			// 
			this.lblVirusName.Location = new System.Drawing.Point(16, 19);
			this.lblVirusName.Name = "lblVirusName";
			this.lblVirusName.Size = new System.Drawing.Size(96, 16);
			this.lblVirusName.TabIndex = 0;
			this.lblVirusName.Text = "Virus Name:";
			// 
			// txtVirusName
			// 
			this.txtVirusName.Location = new System.Drawing.Point(120, 16);
			this.txtVirusName.Name = "txtVirusName";
			this.txtVirusName.Size = new System.Drawing.Size(280, 20);
			this.txtVirusName.TabIndex = 1;
			this.txtVirusName.Text = "";
			// 
			// lblProcessName
			// 
			this.lblProcessName.Location = new System.Drawing.Point(16, 51);
			this.lblProcessName.Name = "lblProcessName";
			this.lblProcessName.Size = new System.Drawing.Size(96, 16);
			this.lblProcessName.TabIndex = 2;
			this.lblProcessName.Text = "Process Name:";
			// 
			// txtProcessName
			// 
			this.txtProcessName.Location = new System.Drawing.Point(120, 48);
			this.txtProcessName.Name = "txtProcessName";
			this.txtProcessName.Size = new System.Drawing.Size(280, 20);
			this.txtProcessName.TabIndex = 3;
			this.txtProcessName.Text = "";
			// 
			// lblLocation
			// 
			this.lblLocation.Location = new System.Drawing.Point(16, 83);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(96, 16);
			this.lblLocation.TabIndex = 4;
			this.lblLocation.Text = "Location:";
			// 
			// txtLocation
			// 
			this.txtLocation.Location = new System.Drawing.Point(120, 80);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.Size = new System.Drawing.Size(280, 20);
			this.txtLocation.TabIndex = 5;
			this.txtLocation.Text = "";
			// 
			// lblCategory
			// 
			this.lblCategory.Location = new System.Drawing.Point(16, 115);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(96, 16);
			this.lblCategory.TabIndex = 6;
			this.lblCategory.Text = "Category:";
			// 
			// txtCategory
			// 
			this.txtCategory.Location = new System.Drawing.Point(120, 112);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(280, 20);
			this.txtCategory.TabIndex = 7;
			this.txtCategory.Text = "";
			// 
			// btnXPAdd
			// 
			this.btnXPAdd.DefaultScheme = true;
			this.btnXPAdd.Hint = "";
			this.btnXPAdd.Location = new System.Drawing.Point(240, 152);
			this.btnXPAdd.Name = "btnXPAdd";
			this.btnXPAdd.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPAdd.Size = new System.Drawing.Size(75, 23);
			this.btnXPAdd.TabIndex = 8;
			this.btnXPAdd.Text = "&Add";
			this.btnXPAdd.Click += new System.EventHandler(this.btnXPAdd_Click);
			// 
			// btnXPCancel
			// 
			this.btnXPCancel.DefaultScheme = true;
			this.btnXPCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnXPCancel.Hint = "";
			this.btnXPCancel.Location = new System.Drawing.Point(325, 152);
			this.btnXPCancel.Name = "btnXPCancel";
			this.btnXPCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPCancel.Size = new System.Drawing.Size(75, 23);
			this.btnXPCancel.TabIndex = 9;
			this.btnXPCancel.Text = "&Cancel";
			this.btnXPCancel.Click += new System.EventHandler(this.btnXPCancel_Click);
			// 
			// AddEntries
			// 
			this.AcceptButton = this.btnXPAdd;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnXPCancel;
			this.ClientSize = new System.Drawing.Size(416, 188);
			this.Controls.Add(this.btnXPCancel);
			this.Controls.Add(this.btnXPAdd);
			this.Controls.Add(this.txtCategory);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.txtLocation);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.txtProcessName);
			this.Controls.Add(this.lblProcessName);
			this.Controls.Add(this.txtVirusName);
			this.Controls.Add(this.lblVirusName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddEntries";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add Virus Definition";
			this.ResumeLayout(false);
		}

		public void fnAppendDefinition(string strVirusName, string strProcessName, string strLocation, string strCategory)
		{
			// Opened in append mode, so the file is created if it is missing. The open sits
			// outside the try because a failed open leaves nothing to close; the exception goes to
			// the caller.
			StreamWriter swDefFile = new StreamWriter(oGlobals.g_strCfgFilePath, true);
			try
			{
				swDefFile.WriteLine("<Antivirus>");
				// Null or empty fields are left out. With only a name "X" and a category "Y", the
				// block is four lines: <Antivirus>, the name, the category and </Antivirus>.
				if (!String.IsNullOrEmpty(strVirusName))
					swDefFile.WriteLine("<Virus Name>" + strVirusName + "</Virus Name>");
				if (!String.IsNullOrEmpty(strProcessName))
					swDefFile.WriteLine("<Process Name>" + strProcessName + "</Process Name>");
				if (!String.IsNullOrEmpty(strLocation))
					swDefFile.WriteLine("<Location>" + strLocation + "</Location>");
				if (!String.IsNullOrEmpty(strCategory))
					swDefFile.WriteLine("<Category>" + strCategory + "</Category>");
				swDefFile.WriteLine("</Antivirus>");
			}
			finally
			{
				// Closing in finally flushes the writer and releases the file even when a write
				// throws.
				swDefFile.Close();
			}
		}

		private void btnXPAdd_Click(object sender, System.EventArgs e)
		{
			UVKMessage msg = new UVKMessage();
			// On failure the dialog stays open after the message, so the user can correct the
			// fields and try again.
			try
			{
				fnAppendDefinition(txtVirusName.Text, txtProcessName.Text, txtLocation.Text, txtCategory.Text);
			}
			catch (Exception ex)
			{
				msg.MyMessage = "Could not add the definition: " + ex.Message;
				msg.ShowDialog();
				return;
			}
			msg.MyMessage = "The definition was added to " + oGlobals.g_strCfgFilePath + ".";
			msg.ShowDialog();
			// Setting OK lets the code that called ShowDialog tell an added record from Cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnXPCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
