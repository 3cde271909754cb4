/*
 * Read-only help text about the firewall settings window, shown in a fixed-size dialog that Close,
 * Enter or Escape dismisses.
 */
using System;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// Help window describing the controls of the firewall settings window.
	/// </summary>
	public class HelpFirewallSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtHelp;
		private PinkieControls.ButtonXP btnXPClose;
		private System.ComponentModel.Container components = null;

		public HelpFirewallSettings()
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
		/// The text box is not a tab stop, so keyboard focus starts on Close.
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
			this.txtHelp.Location = new System.Drawing.Point(16, 16);
			this.txtHelp.Multiline = true;
			this.txtHelp.Name = "txtHelp";
			this.txtHelp.ReadOnly = true;
			this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtHelp.Size = new System.Drawing.Size(464, 320);
			this.txtHelp.TabIndex = 0;
			this.txtHelp.TabStop = false;
			this.txtHelp.Text = "UVK Firewall Settings\r\n\r\n" +
				"Firewall Rules: the list of IP addresses the firewall acts on. " +
				"Add new rules via the \"Kill IP\" button in the Firewall Activity screen.\r\n\r\n" +
				"Deny All Access: deny access to all incoming foreign IP addresses.\r\n\r\n" +
				"Deny Only to These IP's: denies access only to the IP addresses listed in Firewall Rules. This is the default.\r\n\r\n" +
				"Allow All Access: allow access to all incoming foreign IP addresses.\r\n\r\n" +
				"Allow Only to These IP's: allows access only to the IP addresses listed in Firewall Rules.\r\n\r\n" +
				"Switch to Allow / Switch to Deny: switches the firewall between the Allow and the Deny settings.\r\n\r\n" +
				"Shadow Activity: displays the ID of the network activity in the Firewall Activity screen.\r\n\r\n" +
				"Turn Firewall On/Off: turns the firewall on or off. Default is ON.\r\n\r\n" +
				"Remove Setting: removes the selected rule from the Firewall Rules list.\r\n\r\n" +
				"Reset Firewall Blocks: resets the firewall rules to the factory default set of rules needed to protect your computer.\r\n\r\n" +
				"Apply: applies the new firewall settings and blocks.";
			// 
			// btnXPClose
			// 
			this.btnXPClose.DefaultScheme = true;
			this.btnXPClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnXPClose.Hint = "";
			this.btnXPClose.Location = new System.Drawing.Point(405, 348);
			this.btnXPClose.Name = "btnXPClose";
			this.btnXPClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPClose.Size = new System.Drawing.Size(75, 23);
			this.btnXPClose.TabIndex = 1;
			this.btnXPClose.Text = "&Close";
			this.btnXPClose.Click += new System.EventHandler(this.btnXPClose_Click);
			// 
			// HelpFirewallSettings
			// 
			this.AcceptButton = this.btnXPClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnXPClose;
			this.ClientSize = new System.Drawing.Size(496, 384);
			this.Controls.Add(this.btnXPClose);
			this.Controls.Add(this.txtHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HelpFirewallSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Help - UVK Firewall Settings";
			this.ResumeLayout(false);
		}

		private void btnXPClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
