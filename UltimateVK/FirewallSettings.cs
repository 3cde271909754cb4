/*
 * Edits firewall rules that are stored as argument lines for IPSeccmd.exe in the application's fsw
 * folder, and saves the firewall mode flags beside them. On load, the rule list is filled from
 * fswlog.txt and the flags from fswapp.txt, one of the deny or allow panels is shown, and
 * fnLoadChecks copies the flags into the controls. Apply reads the controls back into the flags
 * and rewrites Pass and Block in the rule lines. It then saves fswapp.txt, clears the tool's rules
 * with "-u", reruns every list line while rewriting fswlog.txt, and finally saves and closes the
 * form. Reset and Remove also launch the tool, and they append to ultimatevklog.txt through
 * g_swWriteLog, which each of them opens and closes around its own writes. The g_b flags are the
 * shared state that carries values between the files, the controls and the apply run.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace UltimateVK
{
	/// <summary>
	/// Settings window for the firewall rules. MyUVKGlobal must be set before the form loads,
	/// because the load handler builds every path from oGlobals.g_strAppPath.
	/// </summary>
	public class FirewallSettings : System.Windows.Forms.Form
	{
		#region Class Globals
		/// <summary>
		/// Also handed to the AddEntries dialog, so both forms resolve paths from the same
		/// application folder.
		/// </summary>
		private UVKGlobals oGlobals;
		public UVKGlobals MyUVKGlobal
		{
			get {return oGlobals;}
			set {oGlobals = value;}
		}
		private System.ComponentModel.Container components = null;
		#endregion
		#region Global Variables
		private PinkieControls.ButtonXP btnXPCancel;
		private string g_strPopupBlockListPath;
		private string g_strAppPath;
		/// <summary>
		/// Null until a load handler runs. fnLoadAppSettings and the apply run open this path, so
		/// they need the form to have loaded first.
		/// </summary>
		private string g_strFirewallAppSettingsFile;
		private string g_strCfgFilePath;
		private string g_strLogPath ;
		/// <summary>
		/// Opened in append mode by each operation that logs and closed by that same operation, so
		/// it is not left open between clicks.
		/// </summary>
		private StreamWriter g_swWriteLog;
		/// <summary>
		/// Each of these six flags maps to one key in fswapp.txt, for example g_bDenyOnly to
		/// "DenyOnly". Both save paths write exactly these six keys as 0 or 1.
		/// </summary>
		public bool g_bDenyAllAccess;
		public bool g_bDenyOnly;
		public bool g_bAllowAllAccess;
		public bool g_bAllowOnly;
		public bool g_bShadowActivity;
		public bool g_bTurnFirewallOn;
		/// <summary>
		/// These are read from fswapp.txt, but neither save path writes them. Because the file is
		/// overwritten with six keys, these values are not kept in it after a save.
		/// </summary>
		public bool g_bCheckSum;
		public bool g_bSplashOnStartup;
		public int g_iScanLevel = 0;
		public int g_iSplashDelay;
		public string g_strOwner;
		public bool g_bBatoy;
		public string g_strBatoyip;
		#endregion
		#region Controls
		private PinkieControls.ButtonXP btnApplySettings;
		private PinkieControls.ButtonXP btnRestoreFactorySettings;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstFirewallRules;
		private System.Windows.Forms.Label label3;
		private PinkieControls.ButtonXP btnXPRemove;
		private PinkieControls.ButtonXP btnXPHelp;
        private PinkieControls.ButtonXP btnXPSwitchAllow;
        private CheckBox chkShadowActivity;
        private Label label2;
        private CheckBox chkTurnOn;
        private Label label4;
        private Label label9;
        private Panel pnlDeny;
        private RadioButton rbnDeny2;
        private RadioButton rbnDeny;
        private Panel pnlAllow;
        private RadioButton rbnAllow2;
        private RadioButton rbnAllow;
        private Label label7;
        private Label label8;
        private Label label6;
        private Label label5;
        private PictureBox pictureBox1;
		/// <summary>
		/// Remove copies this collection into an array before deleting anything, so its loop works
		/// from the selection as it stood at the click.
		/// </summary>
		public ListBox.SelectedIndexCollection g_colSelectedIndices;
		#endregion

		/// <summary>
		/// InitializeComponent builds the controls and attaches FirewallSettings_Load_1 to Load, so
		/// paths and flags are only set once the form loads.
		/// </summary>
		public FirewallSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both panels are created visible here, and the load handler hides one of them. The rule
		/// list uses MultiSimple selection, so a click toggles a line on its own; the "only" modes
		/// and Remove work from that selection.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirewallSettings));
            this.btnXPCancel = new PinkieControls.ButtonXP();
            this.btnApplySettings = new PinkieControls.ButtonXP();
            this.btnRestoreFactorySettings = new PinkieControls.ButtonXP();
            this.label1 = new System.Windows.Forms.Label();
            this.lstFirewallRules = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnXPRemove = new PinkieControls.ButtonXP();
            this.btnXPHelp = new PinkieControls.ButtonXP();
            this.btnXPSwitchAllow = new PinkieControls.ButtonXP();
            this.chkShadowActivity = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkTurnOn = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlDeny = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.rbnDeny2 = new System.Windows.Forms.RadioButton();
            this.rbnDeny = new System.Windows.Forms.RadioButton();
            this.pnlAllow = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rbnAllow2 = new System.Windows.Forms.RadioButton();
            this.rbnAllow = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlDeny.SuspendLayout();
            this.pnlAllow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnXPCancel
            // 
            this.btnXPCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnXPCancel.DefaultScheme = true;
            this.btnXPCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnXPCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnXPCancel.Hint = "";
            this.btnXPCancel.Location = new System.Drawing.Point(448, 528);
            this.btnXPCancel.Name = "btnXPCancel";
            this.btnXPCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnXPCancel.Size = new System.Drawing.Size(64, 23);
            this.btnXPCancel.TabIndex = 28;
            this.btnXPCancel.Text = "&Cancel";
            this.btnXPCancel.Click += new System.EventHandler(this.btnXPCancel_Click);
            // 
            // btnApplySettings
            // 
            this.btnApplySettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnApplySettings.DefaultScheme = true;
            this.btnApplySettings.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnApplySettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplySettings.Hint = "";
            this.btnApplySettings.Location = new System.Drawing.Point(56, 528);
            this.btnApplySettings.Name = "btnApplySettings";
            this.btnApplySettings.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnApplySettings.Size = new System.Drawing.Size(64, 23);
            this.btnApplySettings.TabIndex = 38;
            this.btnApplySettings.Text = "&Apply";
            this.btnApplySettings.Click += new System.EventHandler(this.btnApplySettings_Click);
            // 
            // btnRestoreFactorySettings
            // 
            this.btnRestoreFactorySettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnRestoreFactorySettings.DefaultScheme = true;
            this.btnRestoreFactorySettings.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRestoreFactorySettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestoreFactorySettings.Hint = "";
            this.btnRestoreFactorySettings.Location = new System.Drawing.Point(232, 528);
            this.btnRestoreFactorySettings.Name = "btnRestoreFactorySettings";
            this.btnRestoreFactorySettings.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnRestoreFactorySettings.Size = new System.Drawing.Size(144, 23);
            this.btnRestoreFactorySettings.TabIndex = 39;
            this.btnRestoreFactorySettings.Text = "&Reset Firewall Blocks";
            this.btnRestoreFactorySettings.Click += new System.EventHandler(this.btnRestoreFactorySettings_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 23);
            this.label1.TabIndex = 53;
            this.label1.Text = "Firewall Rules :";
            // 
            // lstFirewallRules
            // 
            this.lstFirewallRules.HorizontalScrollbar = true;
            this.lstFirewallRules.Location = new System.Drawing.Point(120, 104);
            this.lstFirewallRules.Name = "lstFirewallRules";
            this.lstFirewallRules.ScrollAlwaysVisible = true;
            this.lstFirewallRules.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstFirewallRules.Size = new System.Drawing.Size(392, 186);
            this.lstFirewallRules.TabIndex = 54;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(24, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 16);
            this.label3.TabIndex = 63;
            this.label3.Text = "Note: ";
            // 
            // btnXPRemove
            // 
            this.btnXPRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnXPRemove.DefaultScheme = true;
            this.btnXPRemove.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnXPRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnXPRemove.Hint = "";
            this.btnXPRemove.Location = new System.Drawing.Point(128, 528);
            this.btnXPRemove.Name = "btnXPRemove";
            this.btnXPRemove.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnXPRemove.Size = new System.Drawing.Size(96, 23);
            this.btnXPRemove.TabIndex = 64;
            this.btnXPRemove.Text = "&Remove Setting";
            this.btnXPRemove.Click += new System.EventHandler(this.btnXPRemove_Click);
            // 
            // btnXPHelp
            // 
            this.btnXPHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnXPHelp.DefaultScheme = true;
            this.btnXPHelp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnXPHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnXPHelp.Hint = "";
            this.btnXPHelp.Location = new System.Drawing.Point(384, 528);
            this.btnXPHelp.Name = "btnXPHelp";
            this.btnXPHelp.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnXPHelp.Size = new System.Drawing.Size(56, 23);
            this.btnXPHelp.TabIndex = 65;
            this.btnXPHelp.Text = "&Help";
            this.btnXPHelp.Click += new System.EventHandler(this.btnXPHelp_Click);
            // 
            // btnXPSwitchAllow
            // 
            this.btnXPSwitchAllow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnXPSwitchAllow.DefaultScheme = true;
            this.btnXPSwitchAllow.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnXPSwitchAllow.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnXPSwitchAllow.Hint = "";
            this.btnXPSwitchAllow.Location = new System.Drawing.Point(16, 376);
            this.btnXPSwitchAllow.Name = "btnXPSwitchAllow";
            this.btnXPSwitchAllow.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnXPSwitchAllow.Size = new System.Drawing.Size(96, 23);
            this.btnXPSwitchAllow.TabIndex = 66;
            this.btnXPSwitchAllow.Text = "&Switch to Allow";
            this.btnXPSwitchAllow.Click += new System.EventHandler(this.btnXPSwitchAllow_Click);
            // 
            // chkShadowActivity
            // 
            this.chkShadowActivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShadowActivity.Location = new System.Drawing.Point(120, 448);
            this.chkShadowActivity.Name = "chkShadowActivity";
            this.chkShadowActivity.Size = new System.Drawing.Size(136, 24);
            this.chkShadowActivity.TabIndex = 68;
            this.chkShadowActivity.Text = "Shadow Activity";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(56, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(288, 16);
            this.label2.TabIndex = 69;
            this.label2.Text = "Add new rules via the \"Kill IP\" button in the FIrewall Activity screen.";
            // 
            // chkTurnOn
            // 
            this.chkTurnOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTurnOn.Location = new System.Drawing.Point(120, 480);
            this.chkTurnOn.Name = "chkTurnOn";
            this.chkTurnOn.Size = new System.Drawing.Size(136, 24);
            this.chkTurnOn.TabIndex = 70;
            this.chkTurnOn.Text = "Turn Firewall On/Off";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(280, 480);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(232, 32);
            this.label4.TabIndex = 71;
            this.label4.Text = "Default is ON.";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.White;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(280, 448);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(232, 24);
            this.label9.TabIndex = 72;
            this.label9.Text = "Display ID of the network activity in Firewall Activity screen.";
            // 
            // pnlDeny
            // 
            this.pnlDeny.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.pnlDeny.Controls.Add(this.label7);
            this.pnlDeny.Controls.Add(this.label8);
            this.pnlDeny.Controls.Add(this.rbnDeny2);
            this.pnlDeny.Controls.Add(this.rbnDeny);
            this.pnlDeny.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.pnlDeny.Location = new System.Drawing.Point(120, 304);
            this.pnlDeny.Name = "pnlDeny";
            this.pnlDeny.Size = new System.Drawing.Size(400, 64);
            this.pnlDeny.TabIndex = 77;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(168, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(232, 32);
            this.label7.TabIndex = 77;
            this.label7.Text = "Denies access only to the ip addresses listed above.   - Default";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(168, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(232, 32);
            this.label8.TabIndex = 78;
            this.label8.Text = "Deny access to all incoming foreign ip addresses.";
            // 
            // rbnDeny2
            // 
            this.rbnDeny2.ForeColor = System.Drawing.Color.Red;
            this.rbnDeny2.Location = new System.Drawing.Point(8, 32);
            this.rbnDeny2.Name = "rbnDeny2";
            this.rbnDeny2.Size = new System.Drawing.Size(144, 24);
            this.rbnDeny2.TabIndex = 76;
            this.rbnDeny2.Text = "Deny Only to These IP\'s ";
            // 
            // rbnDeny
            // 
            this.rbnDeny.ForeColor = System.Drawing.Color.Red;
            this.rbnDeny.Location = new System.Drawing.Point(8, 8);
            this.rbnDeny.Name = "rbnDeny";
            this.rbnDeny.Size = new System.Drawing.Size(104, 24);
            this.rbnDeny.TabIndex = 75;
            this.rbnDeny.Text = "Deny All Access";
            // 
            // pnlAllow
            // 
            this.pnlAllow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.pnlAllow.Controls.Add(this.label6);
            this.pnlAllow.Controls.Add(this.label5);
            this.pnlAllow.Controls.Add(this.rbnAllow2);
            this.pnlAllow.Controls.Add(this.rbnAllow);
            this.pnlAllow.ForeColor = System.Drawing.Color.Red;
            this.pnlAllow.Location = new System.Drawing.Point(120, 376);
            this.pnlAllow.Name = "pnlAllow";
            this.pnlAllow.Size = new System.Drawing.Size(400, 64);
            this.pnlAllow.TabIndex = 78;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(168, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(232, 24);
            this.label6.TabIndex = 79;
            this.label6.Text = "Allows access only to the ip addresses listed above.  ";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(168, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(232, 32);
            this.label5.TabIndex = 80;
            this.label5.Text = "Allow access to all incoming foreign ip addresses.";
            // 
            // rbnAllow2
            // 
            this.rbnAllow2.Location = new System.Drawing.Point(8, 32);
            this.rbnAllow2.Name = "rbnAllow2";
            this.rbnAllow2.Size = new System.Drawing.Size(144, 24);
            this.rbnAllow2.TabIndex = 78;
            this.rbnAllow2.Text = "Allow Only to These IP\'s ";
            // 
            // rbnAllow
            // 
            this.rbnAllow.Location = new System.Drawing.Point(8, 8);
            this.rbnAllow.Name = "rbnAllow";
            this.rbnAllow.Size = new System.Drawing.Size(144, 24);
            this.rbnAllow.TabIndex = 77;
            this.rbnAllow.Text = "Allow All Access";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(232, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 61);
            this.pictureBox1.TabIndex = 79;
            this.pictureBox1.TabStop = false;
            // 
            // FirewallSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(568, 574);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pnlAllow);
            this.Controls.Add(this.pnlDeny);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkTurnOn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkShadowActivity);
            this.Controls.Add(this.btnXPSwitchAllow);
            this.Controls.Add(this.btnXPHelp);
            this.Controls.Add(this.btnXPRemove);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lstFirewallRules);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRestoreFactorySettings);
            this.Controls.Add(this.btnApplySettings);
            this.Controls.Add(this.btnXPCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FirewallSettings";
            this.Text = "UVK Firewall Settings";
            this.Load += new System.EventHandler(this.FirewallSettings_Load_1);
            this.pnlDeny.ResumeLayout(false);
            this.pnlAllow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void FirewallSettings_Load(object sender, System.EventArgs e)
		{
			// Both paths hang off the application folder: settings under fsw and the log under
			// msf.
			g_strFirewallAppSettingsFile = oGlobals.g_strAppPath + "\\fsw\\fswapp.txt";
            g_strLogPath = oGlobals.g_strAppPath + "\\msf\\ultimatevklog.txt";
			fnRefreshAppSettings();
		}

		/// <summary>
		/// Passes the shared globals and shows the dialog modally, so this handler returns only
		/// after that dialog closes.
		/// </summary>
		private void btnAddVirusDef_Click(object sender, System.EventArgs e)
		{
			AddEntries oAddEntryForm = new AddEntries();
			oAddEntryForm.MyUVKGlobal = this.oGlobals;
			oAddEntryForm.ShowDialog();
		}
		/// <summary>
		/// Writes the six flags, one key=value line each, overwriting fswapp.txt. It then closes
		/// and disposes the form. If the write fails, the form stays open.
		/// </summary>
		private void fnSaveSettings()
		{
			try
			{
				// The false argument overwrites the file instead of appending to it, so each save
				// leaves exactly six lines.
				StreamWriter swAppFile = new StreamWriter(oGlobals.g_strAppPath + "\\fsw\\fswapp.txt", false);
		
				if (g_bDenyAllAccess)
				{swAppFile.WriteLine("DenyAll=1");}
				else{swAppFile.WriteLine("DenyAll=0");}

				if (g_bDenyOnly)
				{swAppFile.WriteLine("DenyOnly=1");}
				else{swAppFile.WriteLine("DenyOnly=0");}

				if (g_bAllowAllAccess)
				{swAppFile.WriteLine("AllowAll=1");}
				else{swAppFile.WriteLine("AllowAll=0");}

				if (g_bAllowOnly)
				{swAppFile.WriteLine("AllowOnly=1");}
				else{swAppFile.WriteLine("AllowOnly=0");}

				if (g_bShadowActivity)
				{swAppFile.WriteLine("ShadowID=1");}
				else{swAppFile.WriteLine("ShadowID=0");}

				if (g_bTurnFirewallOn)
				{swAppFile.WriteLine("FirewallOn=1");}
				else{swAppFile.WriteLine("FirewallOn=0");}

				swAppFile.Close();
				// Close is followed by Dispose, so any caller that keeps running after this
				// returns is working with a disposed form.
				this.Close();
				this.Dispose();
			}
			catch(Exception ex)
			{
				System.Console.WriteLine("Error writing firewall app config file, btnApplySettings_Click: " + ex.ToString());
			}

		}

		private void btnXPCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel still saves the current flags. The dialog result reports whether the firewall
			// checkbox was on: Yes when checked, No otherwise.
			fnSaveSettings();

			// The result is based on the checkbox rather than on g_bTurnFirewallOn, so an
			// unapplied tick still gives Yes.
			if (this.chkTurnOn.Checked)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Yes;
			}
			else
			{
				this.DialogResult = System.Windows.Forms.DialogResult.No;
			}
			this.Dispose();
			return;
		}


		public void fnRefreshAppSettings()
		{
		}



		//Subroutine that loads the settings from the FirewallAppCfgFile
		private void fnLoadAppSettings()
		{
			// A read or parse error ends the loop early. Keys read before the error keep their new
			// values, and later keys keep whatever they held before.
			try
			{
				string strLineReadFromFile;  
				string strDummy1, strDummy2;
				// Holds the index of the first '=' plus one, so it is 0 exactly when no '=' exists
				// and otherwise points at the first value character.
				int iEqualPosition = 0;

				// If the file is missing, the constructor throws into the catch below, and every
				// flag keeps its previous value, which is false on a first load.
				using (System.IO.StreamReader srCfgFile = new System.IO.StreamReader(g_strFirewallAppSettingsFile))
				{
				// Each line is read as key=value, split at the first '='. Example:
				// "SplashDelay=100" gives key "SplashDelay" and value "100".
				while ((strLineReadFromFile = srCfgFile.ReadLine()) != null)
				{
					//Find the position of "="
					iEqualPosition = strLineReadFromFile.IndexOf("=") + 1;
					
					// A blank line or one with no '=' is skipped.
					if (iEqualPosition == 0) continue;
					// The key is not trimmed, so "DenyAll =1" gives the key "DenyAll " and matches
					// nothing.
					strDummy1 = strLineReadFromFile.Substring(0,iEqualPosition - 1);
					strDummy2 = strLineReadFromFile.Substring(iEqualPosition,strLineReadFromFile.Length - iEqualPosition);
					


					// A key must match exactly. Only a value of 1 sets a flag true, and any other
					// integer clears it. A non-numeric value throws and stops reading.
					if(strDummy1.CompareTo("DenyAll") == 0) {if (Convert.ToInt16(strDummy2) == 1){g_bDenyAllAccess = true;} else {g_bDenyAllAccess = false;}}
                    if (strDummy1.CompareTo("DenyOnly") == 0) { if (Convert.ToInt16(strDummy2) == 1) { g_bDenyOnly = true; } else { g_bDenyOnly = false; } }
                    if (strDummy1.CompareTo("AllowAll") == 0) { if (Convert.ToInt16(strDummy2) == 1) { g_bAllowAllAccess = true; } else { g_bAllowAllAccess = false; } }
                    if (strDummy1.CompareTo("AllowOnly") == 0) { if (Convert.ToInt16(strDummy2) == 1) { g_bAllowOnly = true; } else { g_bAllowOnly = false; } }
					if(strDummy1.CompareTo("ShadowID") == 0) {if (Convert.ToInt16(strDummy2) == 1){g_bShadowActivity = true;} else {g_bShadowActivity = false;}}
					if(strDummy1.CompareTo("FirewallOn") == 0) {if (Convert.ToInt16(strDummy2) == 1){g_bTurnFirewallOn = true;} else {g_bTurnFirewallOn = false;}}

					if(strDummy1.CompareTo("SplashOnStartup") == 0) {if (Convert.ToInt16(strDummy2) == 1){g_bSplashOnStartup = true;} else {g_bSplashOnStartup = false;}}
					if(strDummy1.CompareTo("CheckSum") == 0) {if (Convert.ToInt16(strDummy2) == 1){g_bCheckSum = true;} else {g_bCheckSum = false;}}
					// The value is parsed as a 16-bit integer, so anything over 32767 throws an
					// overflow and stops the read.
					if(strDummy1.CompareTo("SplashDelay") == 0) {g_iSplashDelay = Convert.ToInt16(strDummy2);}
					// The split is at the first '=' only, so an owner value may itself contain '='
					// characters.
					if(strDummy1.CompareTo("Owner") == 0) {g_strOwner = Convert.ToString(strDummy2);}
					if(strDummy1.CompareTo("Batoy") == 0) {if (Convert.ToInt16(strDummy2) == 1){g_bBatoy = true;} else {g_bBatoy = false;}}
					if(strDummy1.CompareTo("Batoyip") == 0) {g_strBatoyip = Convert.ToString(strDummy2);}
				}
				
				srCfgFile.Close();
				}
			}
			catch(Exception ex)
			{
				System.Console.WriteLine("Error reading firewall app settings file, fnLoadAppSettings: " + ex.ToString());
			}
		}
		/// <summary>
		/// Requires g_swWriteLog to be opened by the caller. A write failure is only printed.
		/// </summary>
		private void fnScanWriteToScanLog(string strInString)
		{
			try
			{
				g_swWriteLog.WriteLine(strInString);
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.ToString());
			}

		}

		//Clears the firewall rules out and resets them to factory settings.
		private void btnRestoreFactorySettings_Click(object sender, System.EventArgs e)
		{
			try
			{
                UVKMessage oMsg = new UVKMessage();
                oMsg.MyMessage = "This will reset all the firewall rules to the factory default subset of rules needed to protect your computer. Are you sure you wish to reset this setting?";
                DialogResult oResult = oMsg.ShowDialog();

				// Only Cancel aborts. Any other result from the message dialog goes ahead with the
				// reset.
				if(oResult == System.Windows.Forms.DialogResult.Cancel)
				{

				}
				else
				{
					// These are the factory defaults. DenyOnly and AllowOnly are both set, but the
					// apply run below recomputes them from the visible panel.
					g_bDenyAllAccess = false;
					g_bDenyOnly = true;
					g_bAllowAllAccess = false;
					g_bAllowOnly = true;
					g_bShadowActivity = false;
					g_bTurnFirewallOn = true;

					// These three are set here but not saved by either writer, so they only change
					// the values held in memory.
					g_bSplashOnStartup = true;
					g_bCheckSum = true;
					g_iSplashDelay = 100;
					// The controls are set from these flags, because the apply run reads them back.
					fnLoadChecks();

					
					// One Process object is reused, and each Start launches a new process with the
					// current arguments. None of them is waited for here.
					Process oIPSecProc = new Process();
					oIPSecProc.EnableRaisingEvents = false;

					try
					{
						// File.Delete does not throw when the file is absent, so this catch only
						// reports other failures such as a bad path or a locked file.
						System.IO.File.Delete(oGlobals.g_strAppPath + "\\fsw\\fswdont.txt");
					}
					catch(Exception ex)
					{
						System.Console.WriteLine(ex.ToString());
					}
			
					// Opened here because fnScanWriteToScanLog writes through g_swWriteLog and
					// needs it open first. It is closed at the end of this branch.
					g_swWriteLog = new StreamWriter(g_strLogPath, true);
	
					fnRefreshAppSettings();

					fnScanWriteToScanLog("Firewall: Resetting all rules to Factory Settings ");
					// The list is emptied before the three defaults are added, so the apply run
					// below reruns only those three lines.
					lstFirewallRules.Items.Clear();

					oIPSecProc.StartInfo.FileName = oGlobals.g_strAppPath + "\\fsw\\IPSeccmd.exe";
					oIPSecProc.StartInfo.Arguments = "-u";
					oIPSecProc.Start();
					
					
					try
					{
						
						// The apply run rewrites fswlog.txt from the list, so deleting it here
						// only matters if that run fails before it reaches the file.
						System.IO.File.Delete(oGlobals.g_strAppPath + "\\fsw\\fswlog.txt");
					}
					catch(Exception ex)
					{
						g_swWriteLog.WriteLine("Bad FSWLogRefresh in btnRestoreFactorySettings_Click: " + ex.ToString());
					}

					oIPSecProc.EnableRaisingEvents = false;

					oIPSecProc.StartInfo.FileName = oGlobals.g_strAppPath + "\\fsw\\IPSeccmd.exe";
					oIPSecProc.StartInfo.Arguments = "-w REG -p \"Block UDP 1434 Filter\" -r \"Block Inbound UDP 1434 Rule\" -f *=0:1434:UDP -n BLOCK -x";
					// The list receives the same text as the argument, so the apply run below
					// re-executes these default rules and writes them to fswlog.txt.
					lstFirewallRules.Items.Add("-w REG -p \"Block UDP 1434 Filter\" -r \"Block Inbound UDP 1434 Rule\" -f *=0:1434:UDP -n BLOCK -x");
					oIPSecProc.Start();

					oIPSecProc.StartInfo.Arguments = "-w REG -p \"Block TCP 80 Filter\" -r \"Block Inbound TCP 80 Rule\" -f *=0:80:TCP -n BLOCK -x";
					lstFirewallRules.Items.Add("-w REG -p \"Block TCP 80 Filter\" -r \"Block Inbound TCP 80 Rule\" -f *=0:80:TCP -n BLOCK -x");
					oIPSecProc.Start();

					oIPSecProc.StartInfo.Arguments = "-w REG -p \"Block UDP 1434 Filter\" -r \"Block Outbound UDP 1434 Rule\" -f 0=*:1434:UDP -n BLOCK";
					lstFirewallRules.Items.Add("-w REG -p \"Block UDP 1434 Filter\" -r \"Block Outbound UDP 1434 Rule\" -f 0=*:1434:UDP -n BLOCK");
					oIPSecProc.Start();

					//Reapply Settings
					btnApplySettings_Click(sender, e);

					// On success the log is closed here; on failure the catch closes it instead.
					g_swWriteLog.Close();
				}
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.ToString());
				if (g_swWriteLog != null) g_swWriteLog.Close();
			}
		}

		//An auxiliary version of the firewall apply method
		//This apply method is what will be called by the main apply engine
		public void fnMainAuxiliaryApplyEngine(object sender, System.EventArgs e)
		{
			Process myProcess = null;
			// One ProcessStartInfo serves both the "-u" call and every rule line. Only Arguments
			// changes between starts.
			System.Diagnostics.ProcessStartInfo myStartInfo = new System.Diagnostics.ProcessStartInfo();
			Process oIPSecProc = new Process();
			oIPSecProc.EnableRaisingEvents = false;

			// Only the visible panel's radio buttons count. The hidden mode's pair is forced
			// false, so deny and allow flags are never both set from here.
			g_bShadowActivity = chkShadowActivity.Checked;

			if(pnlDeny.Visible)
			{
				g_bDenyAllAccess = rbnDeny.Checked;
				g_bDenyOnly = rbnDeny2.Checked;
				g_bAllowAllAccess = false;
				g_bAllowOnly = false;
			}
			if(pnlAllow.Visible)
			{
				g_bAllowAllAccess = rbnAllow.Checked;
				g_bAllowOnly = rbnAllow2.Checked;
				g_bDenyAllAccess = false;
				g_bDenyOnly = false;
			}
				 
			// The firewall on/off checkbox is copied to its flag whichever panel is visible.
			g_bTurnFirewallOn = chkTurnOn.Checked;

			string strLine = "";


			if(pnlDeny.Visible)
			{
				// The replacement is a plain substring swap, so policy and rule names change too.
				// Example: -p "Pass TCP 80 Filter" ... -n PASS becomes -p "Block TCP 80 Filter"
				// ... -n BLOCK.
				if(g_bDenyAllAccess)
				{
					for(int i=0; i<lstFirewallRules.Items.Count; i++)
					{
						strLine = lstFirewallRules.Items[i].ToString();
						string strNewLine = "";
						
						// Both spellings are replaced, because rule lines can use either
						// "Pass"/"Block" or "PASS"/"BLOCK". Rewriting the list text is what
						// changes the commands run below.
						strNewLine = strLine.Replace("Pass", "Block");
						strNewLine = strNewLine.Replace("PASS", "BLOCK");

						lstFirewallRules.Items[i] = strNewLine;
					}
				}
				// If no line is selected, this pass changes nothing.
				if(g_bDenyOnly)
				{
					// The "only" modes rewrite just the selected lines and leave the others as
					// they are.
					for(int i=0; i<lstFirewallRules.Items.Count; i++)
					{
						if(lstFirewallRules.SelectedIndices.Contains(i))
						{
							strLine = lstFirewallRules.Items[i].ToString();
							string strNewLine = "";
						
							strNewLine = strLine.Replace("Pass", "Block");
							strNewLine = strNewLine.Replace("PASS", "BLOCK");

							lstFirewallRules.Items[i] = strNewLine;
						}
					}
				}
			}
			if(pnlAllow.Visible)
			{
				// This mirrors the deny case. Example: "Block UDP 1434 Filter" becomes "Pass UDP
				// 1434 Filter", and a later Remove then looks the rule up under that new name.
				if(g_bAllowAllAccess)
				{
					for(int i=0; i<lstFirewallRules.Items.Count; i++)
					{
						strLine = lstFirewallRules.Items[i].ToString();
						string strNewLine = "";
						
						strNewLine = strLine.Replace("Block", "Pass");
						strNewLine = strNewLine.Replace("BLOCK", "PASS");

						lstFirewallRules.Items[i] = strNewLine;
					}
				}
				if(g_bAllowOnly)
				{
					for(int i=0; i<lstFirewallRules.Items.Count; i++)
					{
						if(lstFirewallRules.SelectedIndices.Contains(i))
						{
							strLine = lstFirewallRules.Items[i].ToString();
							string strNewLine = "";
						
							strNewLine = strLine.Replace("Block", "Pass");
							strNewLine = strNewLine.Replace("BLOCK", "PASS");

							lstFirewallRules.Items[i] = strNewLine;
						}
					}
				}
			}


			
			try
			{
				// The mode is saved from the radio buttons themselves, so both panels' buttons are
				// written, including the hidden one.
				StreamWriter swAppFile = new StreamWriter(g_strFirewallAppSettingsFile, false);
		
				if (rbnDeny.Checked)
				{swAppFile.WriteLine("DenyAll=1");}
				else{swAppFile.WriteLine("DenyAll=0");}

				if (rbnDeny2.Checked)
				{swAppFile.WriteLine("DenyOnly=1");}
				else{swAppFile.WriteLine("DenyOnly=0");}

				if (rbnAllow.Checked)
				{swAppFile.WriteLine("AllowAll=1");}
				else{swAppFile.WriteLine("AllowAll=0");}

				if (rbnAllow2.Checked)
				{swAppFile.WriteLine("AllowOnly=1");}
				else{swAppFile.WriteLine("AllowOnly=0");}

				if (chkShadowActivity.Checked)
				{swAppFile.WriteLine("ShadowID=1");}
				else{swAppFile.WriteLine("ShadowID=0");}

				if (chkTurnOn.Checked)
				{swAppFile.WriteLine("FirewallOn=1");}
				else{swAppFile.WriteLine("FirewallOn=0");}

				swAppFile.Close();
			}
			catch(Exception ex)
			{
				System.Console.WriteLine("Error writing app config file, btnApplySettings_Click: " + ex.ToString());
			}

			myStartInfo.CreateNoWindow = true;
			// The tool is started with no window and hidden, both for this call and for the rule
			// lines below.
			myStartInfo.FileName = oGlobals.g_strAppPath + "\\fsw\\IPSeccmd.exe";
			myStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			myStartInfo.Arguments = "-u";
			// Wait for "-u" to finish before re-adding rules, so the clear cannot run after the
			// new rules.
			myProcess = Process.Start(myStartInfo);
			myProcess.WaitForExit();

			
			try
			{
				// The list is only run when fswlog.txt can be opened. If this constructor throws,
				// no rule command is started.
				StreamWriter swAppFile = new StreamWriter(oGlobals.g_strAppPath + "\\fsw\\fswlog.txt", false);
				try
				{
					myStartInfo.CreateNoWindow = true;
					myStartInfo.FileName = oGlobals.g_strAppPath + "\\fsw\\IPSeccmd.exe";
					myStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					
					// Each list line is both saved to fswlog.txt and run as one tool command,
					// waiting for each to exit. The load handler later rebuilds the list from this
					// file.
					for(int i=0; i<lstFirewallRules.Items.Count; i++)
					{
						// Each line is written before it is run, so if the run fails, the failing
						// line is the last one in the file. The inner catch ends the loop, and the
						// writer is still closed below it.
						swAppFile.WriteLine(lstFirewallRules.Items[i].ToString());
						myStartInfo.Arguments = lstFirewallRules.Items[i].ToString();
						myProcess = Process.Start(myStartInfo);
						myProcess.WaitForExit();
					}

				}
				catch(Exception ex)
				{
					System.Console.WriteLine("Error running IPSeccmd, btnApplySettings_Click: " + ex.ToString());
				}
				swAppFile.Close();
			}
			catch(Exception ex)
			{
				System.Console.WriteLine("Error writing app config file, btnApplySettings_Click: " + ex.ToString());
			}

			// fnSaveSettings rewrites fswapp.txt from the flags and then closes and disposes the
			// form. The reload and the check refresh after it read that file back.
			fnSaveSettings();
			fnLoadAppSettings();	//Reload app settings used.
			fnLoadChecks();
		}

		private void btnApplySettings_Click(object sender, System.EventArgs e)
		{
            // The loading screen is shown before the apply runs on the UI thread. Its increment
            // thread starts only after the apply returns.
            LoadingScreen oMsg = new LoadingScreen();
            // Show is not modal, so the apply starts while the loading screen is on display.
            oMsg.MyMessage = "Applying new Firewall blocks...";
            oMsg.Show();
            oMsg.fnResetProgress(sender, e);
            fnMainAuxiliaryApplyEngine(sender, e);
            // fnIncrement runs on its own worker thread, which starts only after the apply
            // returns.
            Thread oWaitThread = new Thread(new ThreadStart(oMsg.fnIncrement));
            oWaitThread.Start();

		}

		private void buttonXP4_Click(object sender, System.EventArgs e)
		{
			Process myProcess = new Process();
			myProcess.EnableRaisingEvents =false;
			// Starts the browser by name and passes a page address as its only argument. The
			// process is not waited for.
			myProcess.StartInfo.FileName = "iexplore";
			myProcess.StartInfo.Arguments = "http://www.vendor.example/snitch.html";
			myProcess.Start();

		}

		private void buttonXP3_Click(object sender, System.EventArgs e)
		{
			Process myProcess = new Process();
			myProcess.EnableRaisingEvents =false;
			// Works like buttonXP4_Click but opens a different page.
			myProcess.StartInfo.FileName = "iexplore";
			myProcess.StartInfo.Arguments = "http://www.vendor.example/AntiVirusCommandCenter.html";
			myProcess.Start();
		}

		private void label3_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label12_Click(object sender, System.EventArgs e)
		{
		
		}

		private void btnClearScanLog_Click(object sender, System.EventArgs e)
		{
			// Nothing is deleted unless the user answers Yes.
			DialogResult dlgclrslg = MessageBox.Show("This will clear all previous scan logs. Are you sure you want to do this?","", MessageBoxButtons.YesNo);
			if (dlgclrslg == System.Windows.Forms.DialogResult.Yes)
			{
				try
				{
					// Delete the file if it exist.
					FileInfo fi = new FileInfo(oGlobals.g_strAppPath + "\\msf\\ultimatevklog.txt");
					// Clear the read-only bit first, so the delete is not refused for that reason.
					if ((fi.Attributes & FileAttributes.ReadOnly) != 0){
						// Subtracting the flag only clears that one bit because the check above
						// has shown it is set. Subtracting a bit that is not set would change
						// other attribute bits.
						fi.Attributes -= FileAttributes.ReadOnly;
					}
					File.Delete(oGlobals.g_strAppPath + "\\msf\\ultimatevklog.txt");
				}
				catch(Exception ex)
				{
					System.Console.WriteLine(ex.ToString());
				}
				MessageBox.Show("Scan Log Cleared Successfully.");
			}
		}

		private void FirewallSettings_Load_1(object sender, System.EventArgs e)
		{
			try
			{
				g_strFirewallAppSettingsFile = oGlobals.g_strAppPath + "\\fsw\\fswapp.txt";
				g_strLogPath = oGlobals.g_strAppPath + "\\msf\\ultimatevklog.txt";
				// If fswlog.txt cannot be read, the list stays empty and loading continues with
				// the settings file.
				StreamReader srReadFile = new StreamReader(oGlobals.g_strAppPath + "\\fsw\\fswlog.txt", false);
				string line = "";
				//Clears only the display list but not the actual fSWLog.txt file.
				this.lstFirewallRules.Items.Clear();
				int linecount = 0;
				while ((line = srReadFile.ReadLine()) != null)
				{
					// Lines are trimmed and blank ones are skipped, so the list only holds rule
					// commands.
					line = line.Trim();
					if (line.Length > 0)
					{
						this.lstFirewallRules.Items.Add(line);
						linecount++;
					}
				}
				srReadFile.Close();
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}
			// The flags are loaded after the list, so the colour and panel choice below always use
			// what fswapp.txt holds.
			fnLoadAppSettings();
			// The deny panel is shown only when a deny flag is set and neither allow flag is.
			// Every other combination, including all flags off, opens the allow panel.
			if((g_bDenyAllAccess ||  g_bDenyOnly) && (!g_bAllowAllAccess && !g_bAllowOnly))
			{
				this.btnXPSwitchAllow.Text = "&Switch to Allow";
				this.pnlAllow.Visible = false;
				this.pnlDeny.Visible = true;
			}
			else
			{
				this.btnXPSwitchAllow.Text = "&Switch to Deny";
				this.pnlDeny.Visible = false;
				this.pnlAllow.Visible = true;
			}

			// Red means DenyAll, green means AllowAll, and gold means neither. If both flags are
			// set, green wins, because it is assigned last.
			if(g_bDenyAllAccess == true)
				this.lstFirewallRules.ForeColor = Color.Red;
			if(g_bAllowAllAccess == true)
				this.lstFirewallRules.ForeColor = Color.Green;
			if(g_bDenyAllAccess == false && g_bAllowAllAccess == false)
				this.lstFirewallRules.ForeColor = Color.Gold;

			// Runs last, so the controls show the flags just read, whichever panel is visible.
			fnLoadChecks();
		}
		/// <summary>
		/// Pushes the loaded flags into the controls. Run it after the flags change, or the next
		/// apply would save stale control states.
		/// </summary>
		private void fnLoadChecks()
		{
			// Radio buttons in the same panel clear each other, so if both deny flags are 1,
			// rbnDeny2 ends up checked and rbnDeny does not. Buttons in different panels can be
			// checked at the same time.
			this.rbnDeny.Checked = g_bDenyAllAccess;
			this.rbnDeny2.Checked = g_bDenyOnly;
			this.rbnAllow.Checked = g_bAllowAllAccess;
			this.rbnAllow2.Checked = g_bAllowOnly;
			this.chkShadowActivity.Checked = g_bShadowActivity;
			this.chkTurnOn.Checked = g_bTurnFirewallOn;
		}


        private void btnXPRemove_Click(object sender, EventArgs e)
        {
            string strEntry = "";
            string strCommand = "";
            int iPolicyStart = 0;
            int iStartPosition = 0;

            int iOffset = 0;
            string strPolicyName = "";

            g_colSelectedIndices = this.lstFirewallRules.SelectedIndices;
            // The count of selected items equals the count of selected indices, so the array
            // matches the copy below.
            int iIndicesCount = this.lstFirewallRules.SelectedItems.Count;
            int iIndex2Delete = 0;	//Index to delete
            string strLog = "";
            int[] aSelectedIndices = new int[iIndicesCount];
            g_colSelectedIndices.CopyTo(aSelectedIndices, 0);
            
            // An empty selection does nothing. Selecting every item takes the branch below, which
            // only clears the list.
            if (iIndicesCount == 0)
            {
                //No selection
            }
            else if (iIndicesCount == this.lstFirewallRules.Items.Count)
            {
                // Clearing the list neither sends removal commands to the tool nor writes the log;
                // rules leave the tool only on the next apply, which first runs "-u".
                lstFirewallRules.Items.Clear();
            }
            else
            {
                try
                {
                    for (int i = 0; i < iIndicesCount; i++)
                    {
                        iIndex2Delete = aSelectedIndices[i];

                        // Selected indices are ascending, and each earlier removal shifts later
                        // items down by one. So the offset subtracts the number already removed.
                        // Example: with 2 and 5 selected, item 2 is removed first, then the old
                        // item 5 is found at 5 - 1 = 4.
                        strEntry = this.lstFirewallRules.Items[iIndex2Delete - iOffset].ToString();
                        // The policy name is the text after "-p" up to the next '-'. For -w REG -p
                        // "Block UDP 1434 Filter" -r ... this gives ` "Block UDP 1434 Filter" `,
                        // quotes and surrounding spaces included, and it is passed on unchanged.
                        iPolicyStart = strEntry.IndexOf("-p") + 2;
                        strPolicyName = strEntry.Substring(iPolicyStart, (strEntry.IndexOf("-", iPolicyStart + 1) - iPolicyStart));

                        Process rmProc = new Process();
                        rmProc.EnableRaisingEvents = false;
                        rmProc.StartInfo.FileName = oGlobals.g_strAppPath + "\\fsw\\IPSeccmd.exe";
                        // The removal command reuses the policy name extracted above, so a list
                        // line without "-p" followed by a later '-' throws. The remaining
                        // selections are then skipped, and the log is not written.
                        strCommand = "-w REG -p " + strPolicyName + " -o";
                        strLog += "Firewall: Removing Rule: " + strCommand + "\r\n";
                        rmProc.StartInfo.Arguments = strCommand;
                        // Started without waiting, so several removals can run at the same time.
                        rmProc.Start();

                        iStartPosition = 0;
                        iStartPosition = iIndex2Delete - iOffset;
                        if (iStartPosition < 0)
                        {
                            iStartPosition = 1;
                        }
                        // Use the same offset-adjusted index as the lookup, so the removed list
                        // item matches the rule sent to the tool.
                        lstFirewallRules.Items.RemoveAt(iStartPosition);

                        iOffset = iOffset + 1;
                    }


                    // Log lines are gathered in strLog during the loop and written once, after all
                    // rules are processed.
                    g_swWriteLog = new StreamWriter(g_strLogPath, true);
                    fnScanWriteToScanLog(strLog);
                    g_swWriteLog.Close();
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.ToString());
                }
            }
        }

		private void btnXPHelp_Click(object sender, System.EventArgs e)
		{
			// Modal, so the settings form waits until help is closed.
			HelpFirewallSettings oHelpForm = new HelpFirewallSettings();
			oHelpForm.ShowDialog();
		}

		private void rbnDeny2_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Only swaps which panel is visible. No flag or file changes until Apply, which reads the
		/// visible panel's buttons.
		/// </summary>
		private void btnXPSwitchAllow_Click(object sender, EventArgs e)
		{
			// The button caption acts as the mode state, so this text must exactly match the
			// captions set here and in the load handler.
			if(btnXPSwitchAllow.Text.CompareTo("&Switch to Allow") == 0)
			{
				this.pnlDeny.Visible = false;
				this.pnlAllow.Visible = true;
				btnXPSwitchAllow.Text = "&Switch to Deny";
			}
			else
			{
				// Shows the deny panel again. Its buttons keep their earlier checked state, so
				// switching back and forth loses no selection.
				this.pnlDeny.Visible = true;
				this.pnlAllow.Visible = false;
				btnXPSwitchAllow.Text = "&Switch to Allow";
			}
		}

    }
}
