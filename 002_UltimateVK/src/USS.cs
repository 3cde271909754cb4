using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace UltimateVK
{
	/// <summary>
	/// Lets the user pick a service configuration from the fixed-width table in uss.txt, shows
	/// each service's startup type under it, and applies it through sc.
	/// </summary>
	public class USS : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblUSSConfig;
		private System.Windows.Forms.ComboBox cbxUSSConfig;
		private System.Windows.Forms.ListBox lstUSSServices;
		private PinkieControls.ButtonXP btnXPApply;
		private PinkieControls.ButtonXP btnXPClose;
		private System.ComponentModel.Container components = null;
		private UVKGlobals oGlobals;

		// Column titles as they appear in the first header line; configurations start at the
		// DEFAULT Home column.
		private static readonly string[] g_strArrUSSColumns = new string[] {
			"Description", "Service Name (Registry)", "Windows7", "Vista", "XP",
			"DEFAULT Home", "DEFAULT MCE 2005", "DEFAULT Pro", "Tablet PC Edition 2005",
			"\"SAFE\"", "Tweaked", "Bare-bones" };
		private const int g_iServiceNameColumn = 1;
		private const int g_iFirstConfigColumn = 5;

		public ArrayList g_strArrUSSConfigs = new ArrayList();
		private ArrayList g_arrUSSRows = new ArrayList();

		public UVKGlobals MyUVKGlobal
		{
			get {return oGlobals;}
			set {oGlobals = value;}
		}

		public USS()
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
			this.lblUSSConfig = new System.Windows.Forms.Label();
			this.cbxUSSConfig = new System.Windows.Forms.ComboBox();
			this.lstUSSServices = new System.Windows.Forms.ListBox();
			this.btnXPApply = new PinkieControls.ButtonXP();
			this.btnXPClose = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// lblUSSConfig
			// 
			this.lblUSSConfig.Location = new System.Drawing.Point(16, 19);
			this.lblUSSConfig.Name = "lblUSSConfig";
			this.lblUSSConfig.Size = new System.Drawing.Size(120, 16);
			this.lblUSSConfig.TabIndex = 0;
			this.lblUSSConfig.Text = "Service configuration:";
			// 
			// cbxUSSConfig
			// 
			this.cbxUSSConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxUSSConfig.Location = new System.Drawing.Point(144, 16);
			this.cbxUSSConfig.Name = "cbxUSSConfig";
			this.cbxUSSConfig.Size = new System.Drawing.Size(256, 21);
			this.cbxUSSConfig.TabIndex = 1;
			this.cbxUSSConfig.SelectedIndexChanged += new System.EventHandler(this.cbxUSSConfig_SelectedIndexChanged);
			// 
			// lstUSSServices
			// 
			this.lstUSSServices.HorizontalScrollbar = true;
			this.lstUSSServices.Location = new System.Drawing.Point(16, 48);
			this.lstUSSServices.Name = "lstUSSServices";
			this.lstUSSServices.Size = new System.Drawing.Size(384, 290);
			this.lstUSSServices.TabIndex = 2;
			// 
			// btnXPApply
			// 
			this.btnXPApply.DefaultScheme = true;
			this.btnXPApply.Hint = "";
			this.btnXPApply.Location = new System.Drawing.Point(240, 352);
			this.btnXPApply.Name = "btnXPApply";
			this.btnXPApply.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPApply.Size = new System.Drawing.Size(75, 23);
			this.btnXPApply.TabIndex = 3;
			this.btnXPApply.Text = "&Apply";
			this.btnXPApply.Click += new System.EventHandler(this.btnXPApply_Click);
			// 
			// btnXPClose
			// 
			this.btnXPClose.DefaultScheme = true;
			this.btnXPClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnXPClose.Hint = "";
			this.btnXPClose.Location = new System.Drawing.Point(325, 352);
			this.btnXPClose.Name = "btnXPClose";
			this.btnXPClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnXPClose.Size = new System.Drawing.Size(75, 23);
			this.btnXPClose.TabIndex = 4;
			this.btnXPClose.Text = "&Close";
			this.btnXPClose.Click += new System.EventHandler(this.btnXPClose_Click);
			// 
			// USS
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnXPClose;
			this.ClientSize = new System.Drawing.Size(416, 388);
			this.Controls.Add(this.btnXPClose);
			this.Controls.Add(this.btnXPApply);
			this.Controls.Add(this.lstUSSServices);
			this.Controls.Add(this.cbxUSSConfig);
			this.Controls.Add(this.lblUSSConfig);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "USS";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ultimate Service Settings";
			this.Load += new System.EventHandler(this.USS_Load);
			this.ResumeLayout(false);
		}

		public ArrayList fnLoadUSSTable(string strPath)
		{
			ArrayList arrRows = new ArrayList();
			g_strArrUSSConfigs = new ArrayList();
			int[] iArrStarts = null;

			foreach (string strLine in File.ReadAllLines(strPath))
			{
				if (strLine.Trim().Length == 0)
					continue;
				if (iArrStarts == null)
				{
					// Rows before the first header cannot be split, so they are skipped.
					if (!strLine.TrimStart().StartsWith("Description"))
						continue;
					iArrStarts = new int[g_strArrUSSColumns.Length];
					int iSearchFrom = 0;
					for (int i = 0; i < g_strArrUSSColumns.Length; i++)
					{
						iArrStarts[i] = strLine.IndexOf(g_strArrUSSColumns[i], iSearchFrom, StringComparison.Ordinal);
						if (iArrStarts[i] >= 0)
							iSearchFrom = iArrStarts[i] + g_strArrUSSColumns[i].Length;
					}
					g_strArrUSSConfigs.Add("default");
					for (int i = g_iFirstConfigColumn; i < g_strArrUSSColumns.Length; i++)
					{
						if (iArrStarts[i] >= 0)
							g_strArrUSSConfigs.Add(g_strArrUSSColumns[i]);
					}
					continue;
				}

				string[] strArrCells = new string[g_strArrUSSColumns.Length];
				for (int i = 0; i < strArrCells.Length; i++)
				{
					strArrCells[i] = "";
					if (iArrStarts[i] < 0 || iArrStarts[i] >= strLine.Length)
						continue;
					int iEnd = strLine.Length;
					for (int j = i + 1; j < iArrStarts.Length; j++)
					{
						if (iArrStarts[j] >= 0)
						{
							iEnd = Math.Min(iArrStarts[j], strLine.Length);
							break;
						}
					}
					strArrCells[i] = strLine.Substring(iArrStarts[i], iEnd - iArrStarts[i]).Trim();
				}
				// The second header line has the same layout and is skipped like the first.
				if (strArrCells[0] == "Description")
					continue;
				arrRows.Add(strArrCells);
			}
			g_arrUSSRows = arrRows;
			return arrRows;
		}

		public string fnGetStartupType(string[] row, string strConfig)
		{
			if (row == null || strConfig == null)
				return "";
			int iColumn = -1;
			if (String.Equals(strConfig.Trim(), "default", StringComparison.OrdinalIgnoreCase))
			{
				iColumn = g_iFirstConfigColumn;
			}
			else
			{
				for (int i = g_iFirstConfigColumn; i < g_strArrUSSColumns.Length; i++)
				{
					if (String.Equals(strConfig.Trim(), g_strArrUSSColumns[i], StringComparison.OrdinalIgnoreCase))
					{
						iColumn = i;
						break;
					}
				}
			}
			if (iColumn < 0 || iColumn >= row.Length || row[iColumn] == null)
				return "";
			return row[iColumn];
		}

		public void fnApplyUSSConfig(string strConfig)
		{
			if (g_arrUSSRows.Count == 0 && oGlobals != null)
			{
				try
				{
					fnLoadUSSTable(oGlobals.g_strUSSPath);
				}
				catch (Exception ex)
				{
					Console.WriteLine("Error reading service table " + oGlobals.g_strUSSPath + ": " + ex.Message);
				}
			}
			if (oGlobals != null)
				oGlobals.g_strUSSConfig = strConfig;
			try
			{
				Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\LansaTix\UltimateVK", "USSConfig", strConfig, RegistryValueKind.String);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error saving USSConfig in the registry: " + ex.Message);
			}

			foreach (string[] row in g_arrUSSRows)
			{
				string strServiceName = row[g_iServiceNameColumn].Replace("\"", "");
				string strType = fnGetStartupType(row, strConfig);
				string strStart = "";
				if (strServiceName.Length == 0 || strType.Length == 0
					|| strType.IndexOf("Not Installed") >= 0 || strType.IndexOf("Not Available") >= 0)
					continue;
				if (strType.IndexOf("Automatic") >= 0)
					strStart = "auto";
				else if (strType.IndexOf("Manual") >= 0)
					strStart = "demand";
				else if (strType.IndexOf("Disabled") >= 0)
					strStart = "disabled";
				else if (strType.IndexOf("Boot") >= 0)
					strStart = "boot";
				else
					continue;
				try
				{
					System.Diagnostics.Process proc = new System.Diagnostics.Process();
					proc.EnableRaisingEvents = false;
					proc.StartInfo.FileName = "sc";
					proc.StartInfo.Arguments = "config \"" + strServiceName + "\" start= " + strStart;
					proc.Start();
				}
				catch (Exception ex)
				{
					Console.WriteLine("Error setting start type of service " + strServiceName + " to " + strStart + ": " + ex.Message);
				}
			}
		}

		private void USS_Load(object sender, System.EventArgs e)
		{
			lstUSSServices.Items.Clear();
			cbxUSSConfig.Items.Clear();
			if (oGlobals == null)
				return;
			try
			{
				fnLoadUSSTable(oGlobals.g_strUSSPath);
			}
			catch (Exception ex)
			{
				lstUSSServices.Items.Add("Could not read " + oGlobals.g_strUSSPath + ": " + ex.Message);
				btnXPApply.Enabled = false;
				return;
			}
			int iSelected = 0;
			for (int i = 0; i < g_strArrUSSConfigs.Count; i++)
			{
				cbxUSSConfig.Items.Add(g_strArrUSSConfigs[i]);
				if (String.Equals((string)g_strArrUSSConfigs[i], oGlobals.g_strUSSConfig, StringComparison.OrdinalIgnoreCase))
					iSelected = i;
			}
			if (cbxUSSConfig.Items.Count > 0)
				cbxUSSConfig.SelectedIndex = iSelected;
		}

		private void cbxUSSConfig_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lstUSSServices.BeginUpdate();
			lstUSSServices.Items.Clear();
			if (cbxUSSConfig.SelectedItem != null)
			{
				string strConfig = cbxUSSConfig.SelectedItem.ToString();
				foreach (string[] row in g_arrUSSRows)
				{
					lstUSSServices.Items.Add(row[g_iServiceNameColumn] + ": " + fnGetStartupType(row, strConfig));
				}
			}
			lstUSSServices.EndUpdate();
		}

		private void btnXPApply_Click(object sender, System.EventArgs e)
		{
			string strConfig = "default";
			if (cbxUSSConfig.SelectedItem != null)
				strConfig = cbxUSSConfig.SelectedItem.ToString();
			fnApplyUSSConfig(strConfig);
			UVKMessage msg = new UVKMessage();
			msg.MyMessage = "The service settings of the configuration " + strConfig + " were applied.";
			msg.ShowDialog();
		}

		private void btnXPClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
