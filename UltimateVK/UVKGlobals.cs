/*
 * Holds the state the forms share as plain public fields: file paths, settings, date parts, loaded
 * lists and scan counters. fnLoadAppSettings overwrites settings with values stored under the
 * current user's registry key. Each field keeps its initializer value when its registry value is
 * absent. The remaining methods are small helpers for padding numbers, reading the OS version, and
 * counting files and definitions.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;

namespace UltimateVK
{
	/// <summary>
	/// The state every form shares: paths, settings, scan counters and the lists loaded from the
	/// msf files. Form1 creates one and hands it to each dialog through MyUVKGlobal.
	/// </summary>
	public class UVKGlobals
	{
		#region "PATHS"
		/// <summary>
		/// Folder of the running executable, taken when the object is created.
		/// </summary>
		public string g_strAppPath = System.Windows.Forms.Application.StartupPath;
		public string g_strCurUVKFile = "uvk.txt";
		public string g_strCfgFilePath = "";
		public string g_strLogPath = "";
		public string g_strUVKSpwa = "";
		public string g_strUVKIP = "";
		public string g_strPopupBlockListPath = "";
		public string g_strUSSPath = "";
		public string g_strSpywareSourceReport = "";
		public string g_strUVKIPAddress = "";
		#endregion

		#region "SETTINGS"
		public string g_strOS = "";
		public string g_strBrowser = "";
		public string g_strSpywareFolder = "";
		public string g_strUserName = "";
		public string g_strMachineName = "";
		public string g_strNETFolder = "";
		/// <summary>
		/// Configuration the USS dialog preselects; "default" matches that dialog's first entry,
		/// the first configuration column.
		/// </summary>
		public string g_strUSSConfig = "default";
		public string g_strOwner = "";
		public string g_strBatoyip = "";
		public string g_strTimerPopupStartup = "strong";
		public string g_strTimerProcessStartup = "weak";
		public bool g_bPromptForQuarantine = false;
		public bool g_bAutoUpdateVirusDefs = false;
		public bool g_bAutoReportToCops = false;
		public bool g_bAutoMonitorStartups = false;
		public bool g_bIsComprehensive = false;
		public bool g_bDisplayPromptOnScan = false;
		public bool g_bScanForSpyware = true;
		public bool g_bBlockPopupsAutomatically = true;
		public bool g_bSplashOnStartup = true;
		public bool g_bShadowUVK = false;
		public bool g_bFightingForce = false;
		public bool g_bCheckSum = false;
		public bool g_bFirstTimeRunning = false;
		public bool g_bTurnFirewallOn = false;
		public int g_iScanLevel = 0;
		/// <summary>
		/// These defaults of 11000 and 21000 stay in force unless the registry holds
		/// TimerStrongInterval or TimerWeakInterval.
		/// </summary>
		public int g_iTimerStrongInterval = 11000;
		public int g_iTimerWeakInterval = 21000;
		public int g_iSplashDelay = 0;
		public int g_iBatoy = 0;
		public int g_iNumTimesLicenseEnterredWrong = 0;
		public int g_iNumDaysDemoLeft = 0;
		#endregion

		#region "DATES"
		public string g_strLastRunDate = "";
		public string g_strCompareMonth = "";
		public string g_strCompareDay = "";
		public string g_strCompareYear = "";
		#endregion

		#region "SCAN STATE AND COUNTERS"
		/// <summary>
		/// These lists start empty rather than null, so code that enumerates them before they are
		/// filled, such as the Load handler of SpywareSourceLog, finds no entries.
		/// </summary>
		public ArrayList g_strArrVirusDefinitions = new ArrayList();
		public ArrayList g_strArrPopupBlockList = new ArrayList();
		public ArrayList g_strArrSpywareSrc = new ArrayList();
		/// <summary>
		/// Null until assigned elsewhere; nothing in this class opens or closes it.
		/// </summary>
		public StreamWriter g_swWriteLog;
		public int g_iUVKFilePos = 0;
		public int g_iNumAVDFiles = 1;
		/// <summary>
		/// Running totals that start at zero; nothing in this class resets them.
		/// </summary>
		public int g_iNumAntivirusDefinitions = 0;
		public int g_iProcessesScanned = 0;
		public int g_iBadProcsFoundAndClosed = 0;
		public int g_iFilesScanned = 0;
		public int g_iSpyAdFoundAndTerminated = 0;
		public int g_iSpywareCookiesScanned = 0;
		public int g_iVirusesFoundAndKilled = 0;
		public int g_iRegistryEntriesScanned = 0;
		public int g_iRegistryEntriesFixed = 0;
		public int g_iFoldersScanned = 0;
		public int g_iBadPathsScanned = 0;
		public int g_iBadPathsFixed = 0;
		public int g_iWormsKilled = 0;
		public int g_iPopupsBlocked = 0;
		public int g_iBrowserWindowsScanned = 0;
		#endregion

		/// <summary>
		/// Pads a one-digit number with a leading zero, so "7" gives "07"; longer text is kept.
		/// </summary>
		public string fnTwoDigit(string strNumber)
		{
			// Only a length of exactly one is padded: "12" stays as it is, an empty string is
			// returned unchanged, and a null argument throws at the Length check.
			if (strNumber.Length == 1)
				return "0" + strNumber;
			return strNumber;
		}

		public string fnGetOS()
		{
			// VersionString combines platform, version number and service pack in one string.
			return Environment.OSVersion.VersionString;
		}

		/// <summary>
		/// Number of files directly inside the folder; 0 when the folder does not exist.
		/// </summary>
		public int fnCountFilesInFolder(string strFolder)
		{
			// Checking first avoids the exception GetFiles throws for a missing folder; files in
			// subfolders are not counted.
			if (!Directory.Exists(strFolder))
				return 0;
			return Directory.GetFiles(strFolder).Length;
		}

		/// <summary>
		/// Number of records in a definitions file, counted by their closing &lt;/Antivirus&gt;
		/// lines; 0 when the file cannot be read.
		/// </summary>
		public int fnCountNumAntivirusDefinitionsInFile(string strFilePath)
		{
			int iCount = 0;
			try
			{
				foreach (string line in File.ReadAllLines(strFilePath))
				{
					// The tag must begin at the first character of the line, so a line that has
					// spaces before it is not counted.
					if (line.StartsWith("</Antivirus>"))
						iCount++;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error counting definitions in " + strFilePath + ": " + ex.Message);
			}
			return iCount;
		}

		/// <summary>
		/// Reads the settings that fnFirstTimeArcticUVKRegistry and fnSaveWriteAppSettingsInRegistry
		/// write under HKCU\Software\LansaTix\UltimateVK. Flags are "1"/"0" text and numbers are
		/// text. A value that is absent leaves its field as it is. The paths set by fnFirstRun are
		/// not read back.
		/// </summary>
		public void fnLoadAppSettings()
		{
			// OpenSubKey opens the key read-only and returns null when it does not exist, so on a
			// machine without the key every field keeps its initializer value.
			RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\LansaTix\UltimateVK");
			if (regkey == null)
				return;
			try
			{
				// Each read passes the field's current value as its fallback; for example, when
				// ScanLevel is absent, g_iScanLevel stays 0.
				g_bPromptForQuarantine = fnReadFlag(regkey, "PromptForQuarantine", g_bPromptForQuarantine);
				g_strOS = fnReadString(regkey, "OS", g_strOS);
				g_strBrowser = fnReadString(regkey, "Browser", g_strBrowser);
				g_strSpywareFolder = fnReadString(regkey, "SpwaFolder", g_strSpywareFolder);
				g_strUserName = fnReadString(regkey, "UserName", g_strUserName);
				g_strMachineName = fnReadString(regkey, "MachineName", g_strMachineName);
				g_strNETFolder = fnReadString(regkey, "NETFramework", g_strNETFolder);
				g_strUSSConfig = fnReadString(regkey, "USSConfig", g_strUSSConfig);
				g_bAutoUpdateVirusDefs = fnReadFlag(regkey, "AutoUpdateVirusDefs", g_bAutoUpdateVirusDefs);
				g_iScanLevel = fnReadNumber(regkey, "ScanLevel", g_iScanLevel);
				g_bAutoReportToCops = fnReadFlag(regkey, "AutoReportToCops", g_bAutoReportToCops);
				g_bAutoMonitorStartups = fnReadFlag(regkey, "AutoMonitorStartups", g_bAutoMonitorStartups);
				g_bIsComprehensive = fnReadFlag(regkey, "ComprehensiveScan", g_bIsComprehensive);
				g_bDisplayPromptOnScan = fnReadFlag(regkey, "DisplayPromptOnScan", g_bDisplayPromptOnScan);
				g_iTimerStrongInterval = fnReadNumber(regkey, "TimerStrongInterval", g_iTimerStrongInterval);
				g_iTimerWeakInterval = fnReadNumber(regkey, "TimerWeakInterval", g_iTimerWeakInterval);
				g_strTimerPopupStartup = fnReadString(regkey, "StartupPopupTimer", g_strTimerPopupStartup);
				g_strTimerProcessStartup = fnReadString(regkey, "StartupProcessTimer", g_strTimerProcessStartup);
				g_bScanForSpyware = fnReadFlag(regkey, "ScanForSpyware", g_bScanForSpyware);
				g_bBlockPopupsAutomatically = fnReadFlag(regkey, "AutoBlockPopups", g_bBlockPopupsAutomatically);
				g_bSplashOnStartup = fnReadFlag(regkey, "SplashOnStartup", g_bSplashOnStartup);
				g_bShadowUVK = fnReadFlag(regkey, "ShadowUVK", g_bShadowUVK);
				g_bFightingForce = fnReadFlag(regkey, "FightingForce", g_bFightingForce);
				g_bCheckSum = fnReadFlag(regkey, "CheckSum", g_bCheckSum);
				g_iSplashDelay = fnReadNumber(regkey, "SplashDelay", g_iSplashDelay);
				g_strOwner = fnReadString(regkey, "Owner", g_strOwner);
				g_iBatoy = fnReadNumber(regkey, "batoy", g_iBatoy);
				g_strBatoyip = fnReadString(regkey, "lastip", g_strBatoyip);
				g_iNumTimesLicenseEnterredWrong = fnReadNumber(regkey, "numtimeslicenseenterredwrong", g_iNumTimesLicenseEnterredWrong);
			}
			finally
			{
				// The key is closed even when a conversion throws. That exception still reaches
				// the caller, and fields read before it keep their new values.
				regkey.Close();
			}
		}

		private static string fnReadString(RegistryKey regkey, string strName, string strCurrent)
		{
			object oValue = regkey.GetValue(strName);
			// Any value kind is turned into text; a DWORD 5 becomes "5".
			return oValue == null ? strCurrent : Convert.ToString(oValue);
		}

		private static bool fnReadFlag(RegistryKey regkey, string strName, bool bCurrent)
		{
			object oValue = regkey.GetValue(strName);
			// Only the exact text "1" counts as true, so "0", "true" or "yes" give false, while a
			// DWORD 1 converts to "1" and counts as true.
			return oValue == null ? bCurrent : Convert.ToString(oValue) == "1";
		}

		private static int fnReadNumber(RegistryKey regkey, string strName, int iCurrent)
		{
			object oValue = regkey.GetValue(strName);
			// Convert.ToInt32 accepts a DWORD or numeric text such as "11000"; text that is not a
			// number throws FormatException, which ends fnLoadAppSettings early.
			return oValue == null ? iCurrent : Convert.ToInt32(oValue);
		}
	}
}
