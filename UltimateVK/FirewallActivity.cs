/*
 * Lists this machine's non-listening TCP connections and blocks the remote address of the selected
 * one. fnLoadConnections runs on Load and on Refresh, and fills lstConnections and
 * m_arrRemoteAddresses in step, so a list index also indexes the stored address. Kill IP passes
 * that address to fnKillIP. fnKillIP builds one IPSeccmd argument string, appends it to
 * fsw\fswlog.txt under g_strAppPath, and starts fsw\IPSeccmd.exe with the same string. Errors from
 * the log write and from the process start are only written to the console, and the "blocked"
 * message is shown in either case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace UltimateVK
{
	/// <summary>
	/// The Firewall Activity screen: lists this machine's TCP connections and blocks the remote
	/// address of the selected one with an IPSeccmd BLOCK rule that is also saved to fswlog.txt.
	/// </summary>
	public class FirewallActivity : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblConnections;
		private System.Windows.Forms.ListBox lstConnections;
		private PinkieControls.ButtonXP btnXPRefresh;
		private PinkieControls.ButtonXP btnXPKillIP;
		private PinkieControls.ButtonXP btnXPClose;
		private System.ComponentModel.Container components = null;

		// Remote addresses in the same order as the lines of lstConnections.
		private ArrayList m_arrRemoteAddresses = new ArrayList();

		private UVKGlobals oGlobals;
		public UVKGlobals MyUVKGlobal { get {return oGlobals;} set {oGlobals = value;} }

		public FirewallActivity()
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
			this.lblConnections = new System.Windows.Forms.Label();
			this.lstConnections = new System.Windows.Forms.ListBox();
			this.btnXPRefresh = new PinkieControls.ButtonXP();
			this.btnXPKillIP = new PinkieControls.ButtonXP();
			this.btnXPClose = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// lblConnections
			// 
			this.lblConnections.Location = new System.Drawing.Point(16, 16);
			this.lblConnections.Name = "lblConnections";
			this.lblConnections.Size = new System.Drawing.Size(480, 16);
			this.lblConnections.TabIndex = 0;
			this.lblConnections.Text = "Active TCP connections (local -> remote state):";
			// 
			// lstConnections
			// 
			this.lstConnections.HorizontalScrollbar = true;
			this.lstConnections.Location = new System.Drawing.Point(16, 40);
			this.lstConnections.Name = "lstConnections";
			this.lstConnections.Size = new System.Drawing.Size(480, 264);
			this.lstConnections.TabIndex = 1;
			// 
			// btnXPRefresh
			// 
			this.btnXPRefresh.DefaultScheme = true;
			this.btnXPRefresh.Hint = "";
			this.btnXPRefresh.Location = new System.Drawing.Point(256, 320);
			this.btnXPRefresh.Name = "btnXPRefresh";
			this.btnXPRefresh.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPRefresh.Size = new System.Drawing.Size(75, 23);
			this.btnXPRefresh.TabIndex = 2;
			this.btnXPRefresh.Text = "&Refresh";
			this.btnXPRefresh.Click += new System.EventHandler(this.btnXPRefresh_Click);
			// 
			// btnXPKillIP
			// 
			this.btnXPKillIP.DefaultScheme = true;
			this.btnXPKillIP.Hint = "";
			this.btnXPKillIP.Location = new System.Drawing.Point(338, 320);
			this.btnXPKillIP.Name = "btnXPKillIP";
			this.btnXPKillIP.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPKillIP.Size = new System.Drawing.Size(75, 23);
			this.btnXPKillIP.TabIndex = 3;
			this.btnXPKillIP.Text = "&Kill IP";
			this.btnXPKillIP.Click += new System.EventHandler(this.btnXPKillIP_Click);
			// 
			// btnXPClose
			// 
			this.btnXPClose.DefaultScheme = true;
			this.btnXPClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnXPClose.Hint = "";
			this.btnXPClose.Location = new System.Drawing.Point(420, 320);
			this.btnXPClose.Name = "btnXPClose";
			this.btnXPClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPClose.Size = new System.Drawing.Size(75, 23);
			this.btnXPClose.TabIndex = 4;
			this.btnXPClose.Text = "&Close";
			// 
			// FirewallActivity
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnXPClose;
			this.ClientSize = new System.Drawing.Size(512, 360);
			this.Controls.Add(this.btnXPClose);
			this.Controls.Add(this.btnXPKillIP);
			this.Controls.Add(this.btnXPRefresh);
			this.Controls.Add(this.lstConnections);
			this.Controls.Add(this.lblConnections);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FirewallActivity";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Firewall Activity";
			this.Load += new System.EventHandler(this.FirewallActivity_Load);
			this.ResumeLayout(false);
		}

		private void FirewallActivity_Load(object sender, System.EventArgs e)
		{
			fnLoadConnections();
		}

		private void fnLoadConnections()
		{
			// Both collections are cleared together so their indexes stay aligned.
			lstConnections.Items.Clear();
			m_arrRemoteAddresses.Clear();
			try
			{
				TcpConnectionInformation[] aConnections = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections();
				foreach (TcpConnectionInformation oConnection in aConnections)
				{
					// Sockets in the Listen state have no peer, so they are skipped.
					if (oConnection.State == TcpState.Listen)
						continue;
					IPAddress oRemote = oConnection.RemoteEndPoint.Address;
					if (oRemote.IsIPv4MappedToIPv6)
						oRemote = oRemote.MapToIPv4();
					lstConnections.Items.Add(oConnection.LocalEndPoint.ToString() + " -> " + oConnection.RemoteEndPoint.ToString() + " " + oConnection.State.ToString());
					m_arrRemoteAddresses.Add(oRemote.ToString());
				}
			}
			catch (Exception ex)
			{
				// This error line has no stored address. If reading fails after n entries were
				// added, the error line sits at index n, which equals Count, so Kill IP ignores
				// it.
				lstConnections.Items.Add("Could not read TCP connections: " + ex.Message);
			}
		}

		private void btnXPRefresh_Click(object sender, System.EventArgs e)
		{
			fnLoadConnections();
		}

		private void btnXPKillIP_Click(object sender, System.EventArgs e)
		{
			int iIndex = lstConnections.SelectedIndex;
			// Rejects no selection (-1) and any line without a stored address.
			if (iIndex >= 0 && iIndex < m_arrRemoteAddresses.Count)
				fnKillIP(m_arrRemoteAddresses[iIndex].ToString());
		}

		public void fnKillIP(string strRemoteAddress)
		{
			string strRule = "-w REG -p \"Block " + strRemoteAddress + " Filter\" -r \"Block Inbound " + strRemoteAddress + " Rule\" -f " + strRemoteAddress + "=0::TCP -n BLOCK -x";

			try
			{
				// The line is appended before the process starts, so a rule is logged even when
				// starting the tool fails.
				StreamWriter swLogFile = new StreamWriter(oGlobals.g_strAppPath + "\\fsw\\fswlog.txt", true);
				swLogFile.WriteLine(strRule);
				swLogFile.Close();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}

			try
			{
				Process oIPSecProc = new Process();
				oIPSecProc.EnableRaisingEvents = false;
				oIPSecProc.StartInfo.FileName = oGlobals.g_strAppPath + "\\fsw\\IPSeccmd.exe";
				oIPSecProc.StartInfo.Arguments = strRule;
				// Start does not wait for the tool to exit, so the message that follows says
				// nothing about the tool's result.
				oIPSecProc.Start();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}

			UVKMessage oMsg = new UVKMessage();
			oMsg.MyMessage = strRemoteAddress + " has been blocked.";
			oMsg.ShowDialog();
		}
	}
}
