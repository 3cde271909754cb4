/*
 * Part of the main form that mirrors the shared scan counters in oGlobals onto the status bar and
 * statistic boxes, finds process definition lines, and closes popup windows by title. The same
 * oGlobals object is handed to each firewall, authorized-app and definition dialog, so changes
 * they make are visible here. Counters go up in the scan and popup code, so fnUpdateStatistics
 * must be called again to show new values.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace UltimateVK
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private void fnUpdateStatusBar(string strAction, string strItem)
		{
			// The two parts are joined with no separator, so strAction must carry its own trailing
			// space or colon.
			statusBar1.Text = strAction + strItem;
		}

		private void fnUpdateStatistics()
		{
			// Each box gets a snapshot of its counter taken at this call.
			txtProcsScanned.Text = oGlobals.g_iProcessesScanned.ToString();
			txtBadProcsFound.Text = oGlobals.g_iBadProcsFoundAndClosed.ToString();
			txtVirusesFound.Text = oGlobals.g_iVirusesFoundAndKilled.ToString();
			txtRegEntriesScanned.Text = oGlobals.g_iRegistryEntriesScanned.ToString();
			txtRegEntriesFixed.Text = oGlobals.g_iRegistryEntriesFixed.ToString();
			txtSpyFound.Text = oGlobals.g_iSpyAdFoundAndTerminated.ToString();
			txtFoldersScanned.Text = oGlobals.g_iFoldersScanned.ToString();
			txtFoldersFixed.Text = oGlobals.g_iBadPathsFixed.ToString();
			txtWormsFound.Text = oGlobals.g_iWormsKilled.ToString();
			txtPopups.Text = oGlobals.g_iPopupsBlocked.ToString();
			txtBrowserScanned.Text = oGlobals.g_iBrowserWindowsScanned.ToString();
			txtFilesScanned.Text = oGlobals.g_iFilesScanned.ToString();
		}

		/// <summary>
		/// As fnFindBadProcessExeInArray, over the &lt;Process Name&gt; lines: on a match the line
		/// index goes to g_iUVKFilePos, where the registry and folder lookups start.
		/// </summary>
		private bool fnFindBadProcessInArray(string inStrBadProcess)
		{
			string sPathEnd = "";
			for (int i = 0; i < oGlobals.g_strArrVirusDefinitions.Count; i++)
			{
				// The files-scanned counter goes up once for every definition line visited,
				// whether or not it is a process line.
				oGlobals.g_iFilesScanned++;
				string virus_line = oGlobals.g_strArrVirusDefinitions[i].ToString();
				// lowindex is one past the first '>' and highindex one past the first '/' after
				// it; a line with no '>' gives lowindex 0, an empty tag, and no match.
				int lowindex = virus_line.IndexOf(">", 0) + 1;
				int highindex = virus_line.IndexOf("/", lowindex) + 1;
				if (virus_line.Substring(0, lowindex).CompareTo("<Process Name>") == 0)
				{
					try
					{
						// For "<Process Name>abc.exe</Process Name>" lowindex is 14 and highindex
						// 23, so the length is 23-14-2 = 7 and sPathEnd is "abc.exe". A failed
						// Substring is written to the console and does not stop the loop.
						sPathEnd = virus_line.Substring(lowindex, highindex - lowindex - 2);
					}
					catch (Exception lrp)
					{
						Console.WriteLine(lrp.ToString());
					}
					// CompareTo is case-sensitive, so "ABC.exe" does not match "abc.exe"; the
					// first matching line wins.
					if (inStrBadProcess.CompareTo(sPathEnd) == 0)
					{
						oGlobals.g_iUVKFilePos = i;
						return true;
					}
				}
			}
			return false;
		}

		private void btnXPRefreshOptionals_Click(object sender, EventArgs e)
		{
			fnReloadOptionalApps();
		}

		private void DisableTimer()
		{
			timerPopupKiller.Stop();
		}

		private void EnableTimer()
		{
			timerPopupKiller.Start();
		}

		/// <summary>
		/// Closes every process main window whose title is a line of the popup block list.
		/// </summary>
		private void FindPopupToKill()
		{
			foreach (Process p in Process.GetProcesses())
			{
				// A process that ended after the snapshot was taken is skipped.
				if (p.HasExited) continue;
				string strTitle = p.MainWindowTitle;
				// Processes with no main window have an empty title; they are skipped and are not
				// counted as scanned.
				if (String.IsNullOrEmpty(strTitle))
					continue;
				oGlobals.g_iBrowserWindowsScanned++;
				// The whole title must equal a list entry, so part of a title never matches.
				if (oGlobals.g_strArrPopupBlockList.Contains(strTitle))
				{
					// The window is only asked to close; the popup is counted and logged whether
					// or not it actually closes.
					p.CloseMainWindow();
					oGlobals.g_iPopupsBlocked++;
					fnWriteToScanLog("Popup blocked: " + strTitle);
				}
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnFirewallActivity_Click(object sender, EventArgs e)
		{
			FirewallActivity oActivity = new FirewallActivity();
			// The dialog shares this form's globals object rather than getting its own.
			oActivity.MyUVKGlobal = oGlobals;
			oActivity.ShowDialog();
		}

		private void btnFirewallSettings_Click(object sender, EventArgs e)
		{
			FirewallSettings oSettings = new FirewallSettings();
			oSettings.MyUVKGlobal = oGlobals;
			oSettings.ShowDialog();
		}

		private void uVKFirewallToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The menu item opens the same settings dialog as the button.
			btnFirewallSettings_Click(sender, e);
		}

		private void btnXPAddApp_Click(object sender, EventArgs e)
		{
			AddEditAuthorizedApps oAddApp = new AddEditAuthorizedApps();
			oAddApp.MyUVKGlobal = oGlobals;
			oAddApp.ShowDialog();
		}

		private void addVirusDefinitionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AddEntries oAddEntryForm = new AddEntries();
			oAddEntryForm.MyUVKGlobal = oGlobals;
			oAddEntryForm.ShowDialog();
		}
	}
}
