/*
 * Read-only help text on valid popup block list lines, in a fixed-size dialog closed by the
 * button, Enter or Escape.
 */
using System;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// Help window explaining which text is valid in the popup block list.
	/// </summary>
	public class HelpValidPopupText : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtHelp;
		private PinkieControls.ButtonXP btnXPClose;
		private System.ComponentModel.Container components = null;

		public HelpValidPopupText()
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

		/// <summary>
		/// The borderless text box is not a tab stop, so focus starts on Close.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtHelp = new System.Windows.Forms.TextBox();
			this.btnXPClose = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// txtHelp
			// 
			this.txtHelp.BackColor = System.Drawing.Color.White;
			this.txtHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtHelp.Location = new System.Drawing.Point(16, 16);
			this.txtHelp.Multiline = true;
			this.txtHelp.Name = "txtHelp";
			this.txtHelp.ReadOnly = true;
			this.txtHelp.Size = new System.Drawing.Size(400, 200);
			this.txtHelp.TabIndex = 0;
			this.txtHelp.TabStop = false;
			this.txtHelp.Text = "Valid Popup Block List Text\r\n\r\n" +
				"Each line of the popup block list is the whole title of a window, exactly as it appears in the window's title bar, for example:\r\n\r\n" +
				"    page title - Windows Internet Explorer\r\n\r\n" +
				"A line may also be the bare caption of a dialog, for example:\r\n\r\n" +
				"    Message from webpage\r\n\r\n" +
				"The popup blocker closes every window whose title equals one of the lines in the list. " +
				"Part of a title does not match: enter the full title on its own line.";
			// 
			// btnXPClose
			// 
			this.btnXPClose.DefaultScheme = true;
			this.btnXPClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnXPClose.Hint = "";
			this.btnXPClose.Location = new System.Drawing.Point(341, 228);
			this.btnXPClose.Name = "btnXPClose";
			this.btnXPClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPClose.Size = new System.Drawing.Size(75, 23);
			this.btnXPClose.TabIndex = 1;
			this.btnXPClose.Text = "&Close";
			this.btnXPClose.Click += new System.EventHandler(this.btnXPClose_Click);
			// 
			// HelpValidPopupText
			// 
			this.AcceptButton = this.btnXPClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnXPClose;
			this.ClientSize = new System.Drawing.Size(432, 264);
			this.Controls.Add(this.btnXPClose);
			this.Controls.Add(this.txtHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HelpValidPopupText";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Help - Valid Popup Text";
			this.ResumeLayout(false);
		}

		private void btnXPClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
