/*
 * Reads a fixed-width text table of services, at the path held in the shared UVKGlobals, into rows
 * of trimmed cells. Load parses the table and fills the combo box with "default" plus each column
 * title from index 5 on, preselecting the saved configuration. Changing the selection lists every
 * service with its startup type in that column. Apply stores the choice in the shared state and in
 * the registry, then starts sc config for each service whose type maps to auto, demand, disabled
 * or boot.
 */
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

		// Configurations start at the first DEFAULT column, which "default" names.
		private const int g_iServiceNameColumn = 1;
		/// <summary>
		/// Columns below this index are descriptive, and fnGetStartupType never returns them as
		/// startup types.
		/// </summary>
		private const int g_iFirstConfigColumn = 5;

		/// <summary>
		/// Titles of all columns in table order; fnGetStartupType finds a configuration's column by
		/// its position in this list.
		/// </summary>
		private ArrayList g_arrUSSColumnTitles = new ArrayList();
		/// <summary>
		/// Names for the combo box: "default" first, then the titles from g_iFirstConfigColumn on.
		/// The title at that index appears twice, as "default" and under its own name, and both
		/// resolve to the same column.
		/// </summary>
		public ArrayList g_strArrUSSConfigs = new ArrayList();
		/// <summary>
		/// Parsed data rows, each an array with one cell per column; fnLoadUSSTable replaces it on
		/// each call.
		/// </summary>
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

		/// <summary>
		/// Reads the table: the first header line gives the columns, each starting where its
		/// title starts; both header lines share that layout and are skipped. Each row becomes its
		/// trimmed cells.
		/// </summary>
		public ArrayList fnLoadUSSTable(string strPath)
		{
			ArrayList arrRows = new ArrayList();
			ArrayList arrStarts = new ArrayList();
			// Both lists are rebuilt here, so loading again does not add to earlier titles.
			g_arrUSSColumnTitles = new ArrayList();
			g_strArrUSSConfigs = new ArrayList();

			foreach (string strLine in File.ReadAllLines(strPath))
			{
				if (strLine.Trim().Length == 0)
					continue;
				if (strLine.StartsWith("Description"))
				{
					if (arrStarts.Count == 0)
					{
						// A title starts after two spaces; the second layout's "DEFAULT" titles
						// are set apart by one.
						for (int i = 0; i < strLine.Length; i++)
						{
							// For example, in "Description  Service Name  DEFAULT DEFAULT" the
							// starts are 0, 13, 27 and 35. "Service Name" stays one title because
							// its inner space is single and "Name" is not "DEFAULT". The second
							// "DEFAULT" starts a column after one space only because of the
							// literal match.
							if (strLine[i] != ' ' && (i == 0 || (i > 1 && strLine[i - 1] == ' ' && (strLine[i - 2] == ' ' || String.CompareOrdinal(strLine, i, "DEFAULT", 0, 7) == 0))))
								arrStarts.Add(i);
						}
						for (int i = 0; i < arrStarts.Count; i++)
						{
							// Each title runs up to the next start, and the last one runs to the
							// end of the line.
							int iEnd = i + 1 < arrStarts.Count ? (int)arrStarts[i + 1] : strLine.Length;
							g_arrUSSColumnTitles.Add(strLine.Substring((int)arrStarts[i], iEnd - (int)arrStarts[i]).Trim());
						}
						g_strArrUSSConfigs.Add("default");
						for (int i = g_iFirstConfigColumn; i < g_arrUSSColumnTitles.Count; i++)
							g_strArrUSSConfigs.Add(g_arrUSSColumnTitles[i]);
					}
					continue;
				}

				string[] strArrCells = new string[arrStarts.Count];
				for (int i = 0; i < strArrCells.Length; i++)
				{
					// Both ends are clamped to the line length, so a line that stops before a
					// column gives that column an empty cell rather than throwing. For example,
					// with starts 0, 13 and 27, a 15-character line yields an empty third cell.
					int iStart = Math.Min((int)arrStarts[i], strLine.Length);
					int iEnd = i + 1 < arrStarts.Count ? Math.Min((int)arrStarts[i + 1], strLine.Length) : strLine.Length;
					strArrCells[i] = strLine.Substring(iStart, iEnd - iStart).Trim();
				}
				arrRows.Add(strArrCells);
			}
			g_arrUSSRows = arrRows;
			return arrRows;
		}

		public string fnGetStartupType(string[] row, string strConfig)
		{
			// "default" maps straight to the first configuration column. Any other name is looked
			// up by title, and IndexOf gives -1 for an unknown one.
			int iColumn = strConfig == "default" ? g_iFirstConfigColumn : g_arrUSSColumnTitles.IndexOf(strConfig);
			// Unknown names, descriptive columns and rows too short to reach the column all give
			// an empty string, which fnApplyUSSConfig skips.
			if (iColumn < g_iFirstConfigColumn || iColumn >= row.Length)
				return "";
			return row[iColumn];
		}

		public void fnApplyUSSConfig(string strConfig)
		{
			// The shared state is set before the registry write, so the choice holds for this
			// session even if saving fails.
			oGlobals.g_strUSSConfig = strConfig;
			try
			{
				// Written as the USSConfig value under the current user's key, which
				// fnLoadAppSettings in UVKGlobals reads back.
				Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\LansaTix\UltimateVK", "USSConfig", strConfig, RegistryValueKind.String);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error saving USSConfig in the registry: " + ex.Message);
			}

			foreach (string[] row in g_arrUSSRows)
			{
				string strServiceName = row[g_iServiceNameColumn].Replace("\"", "").Trim('*', ' ');
				string strType = fnGetStartupType(row, strConfig);
				string strStart = "";
				// Rows with no name or no type, and services marked not installed or not
				// available, are left unchanged.
				if (strServiceName.Length == 0 || strType.Length == 0
					|| strType.IndexOf("Not Installed") >= 0 || strType.IndexOf("Not Available") >= 0)
					continue;
				// Matching is by substring and in this order, so a cell such as "Automatic
				// (Delayed Start)" still maps to auto; a type that matches none of the four is
				// skipped.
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
					// sc needs a space after "start=", giving for example: config "Name" start=
					// auto.
					proc.StartInfo.Arguments = "config \"" + strServiceName + "\" start= " + strStart;
					// The process is started without waiting for it, so the loop starts one sc per
					// service and no exit code is checked.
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
			try
			{
				// If the file is missing or cannot be read, the list shows the error instead of
				// services and Apply is disabled.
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
				// The saved name is compared ignoring case; if nothing matches, index 0,
				// "default", stays selected.
				if (String.Equals((string)g_strArrUSSConfigs[i], oGlobals.g_strUSSConfig, StringComparison.OrdinalIgnoreCase))
					iSelected = i;
			}
			if (cbxUSSConfig.Items.Count > 0)
				cbxUSSConfig.SelectedIndex = iSelected;
		}

		private void cbxUSSConfig_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// BeginUpdate and EndUpdate stop the list from redrawing once for every added row.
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
			// When nothing is selected, the default configuration is applied.
			string strConfig = "default";
			if (cbxUSSConfig.SelectedItem != null)
				strConfig = cbxUSSConfig.SelectedItem.ToString();
			fnApplyUSSConfig(strConfig);
			// The confirmation appears once the sc processes have been started, not once they have
			// finished.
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
