using System;
using System.Windows.Forms;

namespace UltimateVK
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtProcsScanned = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtBadProcsFound = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtVirusesFound = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtRegEntriesScanned = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtRegEntriesFixed = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtSpyFound = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtFoldersScanned = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtFoldersFixed = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtWormsFound = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtPopups = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtBrowserScanned = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtFilesScanned = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.btnXPScan = new PinkieControls.ButtonXP();
			this.btnZapSpyware = new PinkieControls.ButtonXP();
			this.btnUSS = new PinkieControls.ButtonXP();
			this.btnFirewallSettings = new PinkieControls.ButtonXP();
			this.btnXPAddApp = new PinkieControls.ButtonXP();
			this.btnXPTerminateApp = new PinkieControls.ButtonXP();
			this.btnXPRefreshOptionals = new PinkieControls.ButtonXP();
			this.btnXPEditPopup = new PinkieControls.ButtonXP();
			this.lstOptionalApps = new System.Windows.Forms.ListBox();
			this.lstPopups = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.lblUVKAVDFiles = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.cbxUVKAVDFiles = new System.Windows.Forms.ComboBox();
			this.txtSystemSpeed = new System.Windows.Forms.TextBox();
			this.txtAvailMem = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbnPopStrong = new System.Windows.Forms.RadioButton();
			this.rbnPopWeak = new System.Windows.Forms.RadioButton();
			this.rbnPopOff = new System.Windows.Forms.RadioButton();
			this.rbnCloseStrong = new System.Windows.Forms.RadioButton();
			this.rbnCloseWeak = new System.Windows.Forms.RadioButton();
			this.rbnCloseOff = new System.Windows.Forms.RadioButton();
			this.timerPopupKiller = new System.Windows.Forms.Timer(this.components);
			this.timerProcessKiller = new System.Windows.Forms.Timer(this.components);
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startVirusScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.whatIsCausingMyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.systemAnalyzerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.manualServiceShutdownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uVKFirewallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.firewallActivityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uSSServiceSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addVirusDefinitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configStatisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.purchaseUVKFullNonTrialVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuToolStripMenuItem,
			this.preferencesToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(688, 24);
			this.menuStrip1.TabIndex = 0;
			// 
			// menuToolStripMenuItem
			// 
			this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.startVirusScanToolStripMenuItem,
			this.whatIsCausingMyToolStripMenuItem,
			this.systemAnalyzerToolStripMenuItem,
			this.manualServiceShutdownToolStripMenuItem,
			this.exitToolStripMenuItem});
			this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
			this.menuToolStripMenuItem.Text = "&Menu";
			// 
			// startVirusScanToolStripMenuItem
			// 
			this.startVirusScanToolStripMenuItem.Name = "startVirusScanToolStripMenuItem";
			this.startVirusScanToolStripMenuItem.Text = "Start &Virus Scan";
			this.startVirusScanToolStripMenuItem.Click += new System.EventHandler(this.btnXPScan_Click);
			// 
			// whatIsCausingMyToolStripMenuItem
			// 
			this.whatIsCausingMyToolStripMenuItem.Name = "whatIsCausingMyToolStripMenuItem";
			this.whatIsCausingMyToolStripMenuItem.Text = "What is causing my &popups?";
			this.whatIsCausingMyToolStripMenuItem.Click += new System.EventHandler(this.whatIsCausingMyToolStripMenuItem_Click);
			// 
			// systemAnalyzerToolStripMenuItem
			// 
			this.systemAnalyzerToolStripMenuItem.Name = "systemAnalyzerToolStripMenuItem";
			this.systemAnalyzerToolStripMenuItem.Text = "System &Analyzer";
			this.systemAnalyzerToolStripMenuItem.Click += new System.EventHandler(this.systemAnalyzerToolStripMenuItem_Click);
			// 
			// manualServiceShutdownToolStripMenuItem
			// 
			this.manualServiceShutdownToolStripMenuItem.Name = "manualServiceShutdownToolStripMenuItem";
			this.manualServiceShutdownToolStripMenuItem.Text = "Manual &Service Shutdown";
			this.manualServiceShutdownToolStripMenuItem.Click += new System.EventHandler(this.manualServiceShutdownToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// preferencesToolStripMenuItem
			// 
			this.preferencesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.uVKFirewallToolStripMenuItem,
			this.firewallActivityToolStripMenuItem,
			this.uSSServiceSettingsToolStripMenuItem,
			this.addVirusDefinitionToolStripMenuItem,
			this.configStatisticsToolStripMenuItem});
			this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
			this.preferencesToolStripMenuItem.Text = "&Preferences";
			// 
			// uVKFirewallToolStripMenuItem
			// 
			this.uVKFirewallToolStripMenuItem.Name = "uVKFirewallToolStripMenuItem";
			this.uVKFirewallToolStripMenuItem.Text = "UVK &Firewall";
			this.uVKFirewallToolStripMenuItem.Click += new System.EventHandler(this.uVKFirewallToolStripMenuItem_Click);
			// 
			// firewallActivityToolStripMenuItem
			// 
			this.firewallActivityToolStripMenuItem.Name = "firewallActivityToolStripMenuItem";
			this.firewallActivityToolStripMenuItem.Text = "Firewall &Activity";
			this.firewallActivityToolStripMenuItem.Click += new System.EventHandler(this.firewallActivityToolStripMenuItem_Click);
			// 
			// uSSServiceSettingsToolStripMenuItem
			// 
			this.uSSServiceSettingsToolStripMenuItem.Name = "uSSServiceSettingsToolStripMenuItem";
			this.uSSServiceSettingsToolStripMenuItem.Text = "&USS Service Settings";
			this.uSSServiceSettingsToolStripMenuItem.Click += new System.EventHandler(this.uSSServiceSettingsToolStripMenuItem_Click);
			// 
			// addVirusDefinitionToolStripMenuItem
			// 
			this.addVirusDefinitionToolStripMenuItem.Name = "addVirusDefinitionToolStripMenuItem";
			this.addVirusDefinitionToolStripMenuItem.Text = "Add Virus &Definition";
			this.addVirusDefinitionToolStripMenuItem.Click += new System.EventHandler(this.addVirusDefinitionToolStripMenuItem_Click);
			// 
			// configStatisticsToolStripMenuItem
			// 
			this.configStatisticsToolStripMenuItem.Name = "configStatisticsToolStripMenuItem";
			this.configStatisticsToolStripMenuItem.Text = "Config &Statistics";
			this.configStatisticsToolStripMenuItem.Click += new System.EventHandler(this.configStatisticsToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.purchaseUVKFullNonTrialVersionToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// purchaseUVKFullNonTrialVersionToolStripMenuItem
			// 
			this.purchaseUVKFullNonTrialVersionToolStripMenuItem.Name = "purchaseUVKFullNonTrialVersionToolStripMenuItem";
			this.purchaseUVKFullNonTrialVersionToolStripMenuItem.Text = "&Purchase UVK Full Non-Trial Version";
			this.purchaseUVKFullNonTrialVersionToolStripMenuItem.Click += new System.EventHandler(this.purchaseUVKFullNonTrialVersionToolStripMenuItem_Click);
			// 
			// btnXPScan
			// 
			this.btnXPScan.DefaultScheme = true;
			this.btnXPScan.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnXPScan.Hint = "";
			this.btnXPScan.Location = new System.Drawing.Point(16, 40);
			this.btnXPScan.Name = "btnXPScan";
			this.btnXPScan.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPScan.Size = new System.Drawing.Size(128, 23);
			this.btnXPScan.TabIndex = 1;
			this.btnXPScan.Text = "&Scan";
			this.btnXPScan.Click += new System.EventHandler(this.btnXPScan_Click);
			// 
			// btnZapSpyware
			// 
			this.btnZapSpyware.DefaultScheme = true;
			this.btnZapSpyware.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnZapSpyware.Hint = "";
			this.btnZapSpyware.Location = new System.Drawing.Point(16, 72);
			this.btnZapSpyware.Name = "btnZapSpyware";
			this.btnZapSpyware.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnZapSpyware.Size = new System.Drawing.Size(128, 23);
			this.btnZapSpyware.TabIndex = 2;
			this.btnZapSpyware.Text = "&Zap Spyware";
			this.btnZapSpyware.Click += new System.EventHandler(this.btnZapSpyware_Click);
			// 
			// btnUSS
			// 
			this.btnUSS.DefaultScheme = true;
			this.btnUSS.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnUSS.Hint = "";
			this.btnUSS.Location = new System.Drawing.Point(16, 104);
			this.btnUSS.Name = "btnUSS";
			this.btnUSS.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnUSS.Size = new System.Drawing.Size(128, 23);
			this.btnUSS.TabIndex = 3;
			this.btnUSS.Text = "&USS Services";
			this.btnUSS.Click += new System.EventHandler(this.btnUSS_Click);
			// 
			// btnFirewallSettings
			// 
			this.btnFirewallSettings.DefaultScheme = true;
			this.btnFirewallSettings.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnFirewallSettings.Hint = "";
			this.btnFirewallSettings.Location = new System.Drawing.Point(16, 136);
			this.btnFirewallSettings.Name = "btnFirewallSettings";
			this.btnFirewallSettings.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnFirewallSettings.Size = new System.Drawing.Size(128, 23);
			this.btnFirewallSettings.TabIndex = 4;
			this.btnFirewallSettings.Text = "&Firewall Settings";
			this.btnFirewallSettings.Click += new System.EventHandler(this.btnFirewallSettings_Click);
			// 
			// btnXPAddApp
			// 
			this.btnXPAddApp.DefaultScheme = true;
			this.btnXPAddApp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnXPAddApp.Hint = "";
			this.btnXPAddApp.Location = new System.Drawing.Point(16, 168);
			this.btnXPAddApp.Name = "btnXPAddApp";
			this.btnXPAddApp.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPAddApp.Size = new System.Drawing.Size(128, 23);
			this.btnXPAddApp.TabIndex = 5;
			this.btnXPAddApp.Text = "&Add Firewall App";
			this.btnXPAddApp.Click += new System.EventHandler(this.btnXPAddApp_Click);
			// 
			// btnXPTerminateApp
			// 
			this.btnXPTerminateApp.DefaultScheme = true;
			this.btnXPTerminateApp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnXPTerminateApp.Hint = "";
			this.btnXPTerminateApp.Location = new System.Drawing.Point(464, 296);
			this.btnXPTerminateApp.Name = "btnXPTerminateApp";
			this.btnXPTerminateApp.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPTerminateApp.Size = new System.Drawing.Size(112, 23);
			this.btnXPTerminateApp.TabIndex = 6;
			this.btnXPTerminateApp.Text = "&Terminate App";
			this.btnXPTerminateApp.Click += new System.EventHandler(this.btnXPTerminate_Click);
			// 
			// btnXPRefreshOptionals
			// 
			this.btnXPRefreshOptionals.DefaultScheme = true;
			this.btnXPRefreshOptionals.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnXPRefreshOptionals.Hint = "";
			this.btnXPRefreshOptionals.Location = new System.Drawing.Point(584, 296);
			this.btnXPRefreshOptionals.Name = "btnXPRefreshOptionals";
			this.btnXPRefreshOptionals.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPRefreshOptionals.Size = new System.Drawing.Size(80, 23);
			this.btnXPRefreshOptionals.TabIndex = 7;
			this.btnXPRefreshOptionals.Text = "&Refresh";
			this.btnXPRefreshOptionals.Click += new System.EventHandler(this.btnXPRefreshOptionals_Click);
			// 
			// btnXPEditPopup
			// 
			this.btnXPEditPopup.DefaultScheme = true;
			this.btnXPEditPopup.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnXPEditPopup.Hint = "";
			this.btnXPEditPopup.Location = new System.Drawing.Point(464, 488);
			this.btnXPEditPopup.Name = "btnXPEditPopup";
			this.btnXPEditPopup.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPEditPopup.Size = new System.Drawing.Size(112, 23);
			this.btnXPEditPopup.TabIndex = 8;
			this.btnXPEditPopup.Text = "&Edit Popup";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.txtProcsScanned);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtBadProcsFound);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.txtVirusesFound);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.txtRegEntriesScanned);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.txtRegEntriesFixed);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.txtSpyFound);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.txtFoldersScanned);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.txtFoldersFixed);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.txtWormsFound);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.txtPopups);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.txtBrowserScanned);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.txtFilesScanned);
			this.panel1.Controls.Add(this.label16);
			this.panel1.Location = new System.Drawing.Point(160, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(288, 296);
			this.panel1.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 20);
			this.label1.Text = "Processes Scanned:";
			// 
			// txtProcsScanned
			// 
			this.txtProcsScanned.Location = new System.Drawing.Point(184, 6);
			this.txtProcsScanned.Name = "txtProcsScanned";
			this.txtProcsScanned.ReadOnly = true;
			this.txtProcsScanned.Size = new System.Drawing.Size(88, 20);
			this.txtProcsScanned.Text = "0";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(168, 20);
			this.label4.Text = "Bad Processes Closed:";
			// 
			// txtBadProcsFound
			// 
			this.txtBadProcsFound.Location = new System.Drawing.Point(184, 30);
			this.txtBadProcsFound.Name = "txtBadProcsFound";
			this.txtBadProcsFound.ReadOnly = true;
			this.txtBadProcsFound.Size = new System.Drawing.Size(88, 20);
			this.txtBadProcsFound.Text = "0";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(168, 20);
			this.label5.Text = "Viruses Found/Killed:";
			// 
			// txtVirusesFound
			// 
			this.txtVirusesFound.Location = new System.Drawing.Point(184, 54);
			this.txtVirusesFound.Name = "txtVirusesFound";
			this.txtVirusesFound.ReadOnly = true;
			this.txtVirusesFound.Size = new System.Drawing.Size(88, 20);
			this.txtVirusesFound.Text = "0";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 80);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(168, 20);
			this.label6.Text = "Registry Entries Scanned:";
			// 
			// txtRegEntriesScanned
			// 
			this.txtRegEntriesScanned.Location = new System.Drawing.Point(184, 78);
			this.txtRegEntriesScanned.Name = "txtRegEntriesScanned";
			this.txtRegEntriesScanned.ReadOnly = true;
			this.txtRegEntriesScanned.Size = new System.Drawing.Size(88, 20);
			this.txtRegEntriesScanned.Text = "0";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 104);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(168, 20);
			this.label7.Text = "Registry Entries Fixed:";
			// 
			// txtRegEntriesFixed
			// 
			this.txtRegEntriesFixed.Location = new System.Drawing.Point(184, 102);
			this.txtRegEntriesFixed.Name = "txtRegEntriesFixed";
			this.txtRegEntriesFixed.ReadOnly = true;
			this.txtRegEntriesFixed.Size = new System.Drawing.Size(88, 20);
			this.txtRegEntriesFixed.Text = "0";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 128);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(168, 20);
			this.label8.Text = "Spyware/Ads Found:";
			// 
			// txtSpyFound
			// 
			this.txtSpyFound.Location = new System.Drawing.Point(184, 126);
			this.txtSpyFound.Name = "txtSpyFound";
			this.txtSpyFound.ReadOnly = true;
			this.txtSpyFound.Size = new System.Drawing.Size(88, 20);
			this.txtSpyFound.Text = "0";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 152);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(168, 20);
			this.label9.Text = "Folders Scanned:";
			// 
			// txtFoldersScanned
			// 
			this.txtFoldersScanned.Location = new System.Drawing.Point(184, 150);
			this.txtFoldersScanned.Name = "txtFoldersScanned";
			this.txtFoldersScanned.ReadOnly = true;
			this.txtFoldersScanned.Size = new System.Drawing.Size(88, 20);
			this.txtFoldersScanned.Text = "0";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 176);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(168, 20);
			this.label10.Text = "Bad Paths Fixed:";
			// 
			// txtFoldersFixed
			// 
			this.txtFoldersFixed.Location = new System.Drawing.Point(184, 174);
			this.txtFoldersFixed.Name = "txtFoldersFixed";
			this.txtFoldersFixed.ReadOnly = true;
			this.txtFoldersFixed.Size = new System.Drawing.Size(88, 20);
			this.txtFoldersFixed.Text = "0";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 200);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(168, 20);
			this.label11.Text = "Worms Killed:";
			// 
			// txtWormsFound
			// 
			this.txtWormsFound.Location = new System.Drawing.Point(184, 198);
			this.txtWormsFound.Name = "txtWormsFound";
			this.txtWormsFound.ReadOnly = true;
			this.txtWormsFound.Size = new System.Drawing.Size(88, 20);
			this.txtWormsFound.Text = "0";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 224);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(168, 20);
			this.label12.Text = "Popups Blocked:";
			// 
			// txtPopups
			// 
			this.txtPopups.Location = new System.Drawing.Point(184, 222);
			this.txtPopups.Name = "txtPopups";
			this.txtPopups.ReadOnly = true;
			this.txtPopups.Size = new System.Drawing.Size(88, 20);
			this.txtPopups.Text = "0";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 248);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(168, 20);
			this.label13.Text = "Browser Windows Scanned:";
			// 
			// txtBrowserScanned
			// 
			this.txtBrowserScanned.Location = new System.Drawing.Point(184, 246);
			this.txtBrowserScanned.Name = "txtBrowserScanned";
			this.txtBrowserScanned.ReadOnly = true;
			this.txtBrowserScanned.Size = new System.Drawing.Size(88, 20);
			this.txtBrowserScanned.Text = "0";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 272);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(168, 20);
			this.label16.Text = "Files Scanned:";
			// 
			// txtFilesScanned
			// 
			this.txtFilesScanned.Location = new System.Drawing.Point(184, 270);
			this.txtFilesScanned.Name = "txtFilesScanned";
			this.txtFilesScanned.ReadOnly = true;
			this.txtFilesScanned.Size = new System.Drawing.Size(88, 20);
			this.txtFilesScanned.Text = "0";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(464, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "Optional Apps:";
			// 
			// lstOptionalApps
			// 
			this.lstOptionalApps.Location = new System.Drawing.Point(464, 56);
			this.lstOptionalApps.Name = "lstOptionalApps";
			this.lstOptionalApps.Size = new System.Drawing.Size(200, 238);
			this.lstOptionalApps.TabIndex = 11;
			this.lstOptionalApps.HorizontalScrollbar = true;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(464, 328);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "Popup Block List:";
			// 
			// lstPopups
			// 
			this.lstPopups.Location = new System.Drawing.Point(464, 344);
			this.lstPopups.Name = "lstPopups";
			this.lstPopups.Size = new System.Drawing.Size(200, 134);
			this.lstPopups.TabIndex = 13;
			this.lstPopups.HorizontalScrollbar = true;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(16, 200);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(128, 96);
			this.pictureBox1.TabIndex = 14;
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabStop = false;
			// 
			// lblUVKAVDFiles
			// 
			this.lblUVKAVDFiles.Location = new System.Drawing.Point(16, 344);
			this.lblUVKAVDFiles.Name = "lblUVKAVDFiles";
			this.lblUVKAVDFiles.Size = new System.Drawing.Size(136, 16);
			this.lblUVKAVDFiles.TabIndex = 15;
			this.lblUVKAVDFiles.Text = "Definition Files:";
			this.lblUVKAVDFiles.Visible = false;
			// 
			// cbxUVKAVDFiles
			// 
			this.cbxUVKAVDFiles.Location = new System.Drawing.Point(16, 360);
			this.cbxUVKAVDFiles.Name = "cbxUVKAVDFiles";
			this.cbxUVKAVDFiles.Size = new System.Drawing.Size(128, 21);
			this.cbxUVKAVDFiles.TabIndex = 16;
			this.cbxUVKAVDFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxUVKAVDFiles.Visible = false;
			this.cbxUVKAVDFiles.SelectedIndexChanged += new System.EventHandler(this.cbxUVKAVDFiles_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(160, 352);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(120, 16);
			this.label14.TabIndex = 17;
			this.label14.Text = "System Speed (CPU %):";
			// 
			// txtSystemSpeed
			// 
			this.txtSystemSpeed.Location = new System.Drawing.Point(288, 350);
			this.txtSystemSpeed.Name = "txtSystemSpeed";
			this.txtSystemSpeed.Size = new System.Drawing.Size(88, 20);
			this.txtSystemSpeed.TabIndex = 18;
			this.txtSystemSpeed.ReadOnly = true;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(160, 376);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(120, 16);
			this.label15.TabIndex = 19;
			this.label15.Text = "Available Mem (MB):";
			// 
			// txtAvailMem
			// 
			this.txtAvailMem.Location = new System.Drawing.Point(288, 374);
			this.txtAvailMem.Name = "txtAvailMem";
			this.txtAvailMem.Size = new System.Drawing.Size(88, 20);
			this.txtAvailMem.TabIndex = 20;
			this.txtAvailMem.ReadOnly = true;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 312);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(128, 16);
			this.label18.TabIndex = 21;
			this.label18.Text = "UltimateVK";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbnPopStrong);
			this.groupBox1.Controls.Add(this.rbnPopWeak);
			this.groupBox1.Controls.Add(this.rbnPopOff);
			this.groupBox1.Location = new System.Drawing.Point(160, 408);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(136, 88);
			this.groupBox1.TabIndex = 22;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Popup Blocker";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rbnCloseStrong);
			this.groupBox2.Controls.Add(this.rbnCloseWeak);
			this.groupBox2.Controls.Add(this.rbnCloseOff);
			this.groupBox2.Location = new System.Drawing.Point(304, 408);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(136, 88);
			this.groupBox2.TabIndex = 23;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Process Closer";
			// 
			// rbnPopStrong
			// 
			this.rbnPopStrong.Location = new System.Drawing.Point(12, 20);
			this.rbnPopStrong.Name = "rbnPopStrong";
			this.rbnPopStrong.Size = new System.Drawing.Size(112, 20);
			this.rbnPopStrong.Text = "Strong";
			this.rbnPopStrong.Click += new System.EventHandler(this.rbnPopStrong_Click);
			this.rbnPopStrong.CheckedChanged += new System.EventHandler(this.rbnPopStrong_CheckedChanged);
			// 
			// rbnPopWeak
			// 
			this.rbnPopWeak.Location = new System.Drawing.Point(12, 44);
			this.rbnPopWeak.Name = "rbnPopWeak";
			this.rbnPopWeak.Size = new System.Drawing.Size(112, 20);
			this.rbnPopWeak.Text = "Weak";
			this.rbnPopWeak.CheckedChanged += new System.EventHandler(this.rbnPopWeak_CheckedChanged);
			// 
			// rbnPopOff
			// 
			this.rbnPopOff.Location = new System.Drawing.Point(12, 68);
			this.rbnPopOff.Name = "rbnPopOff";
			this.rbnPopOff.Size = new System.Drawing.Size(112, 20);
			this.rbnPopOff.Text = "Off";
			this.rbnPopOff.CheckedChanged += new System.EventHandler(this.rbnPopOff_CheckedChanged);
			// 
			// rbnCloseStrong
			// 
			this.rbnCloseStrong.Location = new System.Drawing.Point(12, 20);
			this.rbnCloseStrong.Name = "rbnCloseStrong";
			this.rbnCloseStrong.Size = new System.Drawing.Size(112, 20);
			this.rbnCloseStrong.Text = "Strong";
			this.rbnCloseStrong.CheckedChanged += new System.EventHandler(this.rbnCloseStrong_CheckedChanged);
			// 
			// rbnCloseWeak
			// 
			this.rbnCloseWeak.Location = new System.Drawing.Point(12, 44);
			this.rbnCloseWeak.Name = "rbnCloseWeak";
			this.rbnCloseWeak.Size = new System.Drawing.Size(112, 20);
			this.rbnCloseWeak.Text = "Weak";
			this.rbnCloseWeak.CheckedChanged += new System.EventHandler(this.rbnCloseWeak_CheckedChanged);
			// 
			// rbnCloseOff
			// 
			this.rbnCloseOff.Location = new System.Drawing.Point(12, 68);
			this.rbnCloseOff.Name = "rbnCloseOff";
			this.rbnCloseOff.Size = new System.Drawing.Size(112, 20);
			this.rbnCloseOff.Text = "Off";
			this.rbnCloseOff.CheckedChanged += new System.EventHandler(this.rbnCloseOff_CheckedChanged);
			// 
			// timerPopupKiller
			// 
			this.timerPopupKiller.Interval = 11000;
			this.timerPopupKiller.Tick += new System.EventHandler(this.timerPopupKiller_Tick);
			// 
			// timerProcessKiller
			// 
			this.timerProcessKiller.Interval = 21000;
			this.timerProcessKiller.Tick += new System.EventHandler(this.timerProcessKiller_Tick);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 554);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(688, 22);
			this.statusBar1.TabIndex = 24;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(16, 528);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(648, 16);
			this.progressBar1.TabIndex = 25;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(688, 576);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtAvailMem);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.txtSystemSpeed);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.cbxUVKAVDFiles);
			this.Controls.Add(this.lblUVKAVDFiles);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lstPopups);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lstOptionalApps);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnXPScan);
			this.Controls.Add(this.btnZapSpyware);
			this.Controls.Add(this.btnUSS);
			this.Controls.Add(this.btnFirewallSettings);
			this.Controls.Add(this.btnXPAddApp);
			this.Controls.Add(this.btnXPTerminateApp);
			this.Controls.Add(this.btnXPRefreshOptionals);
			this.Controls.Add(this.btnXPEditPopup);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "UltimateVK";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
