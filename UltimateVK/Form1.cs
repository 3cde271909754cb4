/*
 * Main window of the application. The constructor runs in a fixed order: it logs the date, runs
 * first-run setup, switches the UI culture, loads settings from the per-user registry key
 * (creating defaults if the key is missing), builds the controls and then runs the license check
 * and the optional splash screen. Settings live in the shared oGlobals object.
 * fnSaveWriteAppSettingsInRegistry copies them into the registry only when the key does not exist
 * yet, and oGlobals.fnLoadAppSettings reads them back. A static helper stops a Windows service
 * through the sc command.
 */
#region "Includes"
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Diagnostics;
using Microsoft.Win32;
#endregion //Includes

namespace UltimateVK
{
	#region "FORM1.CS"

	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// g_keyName is a full path with the hive name in front, as Registry.SetValue expects; it
		/// names the same key that the relative path under Registry.CurrentUser opens elsewhere,
		/// since registry key names are case-insensitive.
		/// </summary>
		private const string g_userRoot			= @"HKEY_CURRENT_USER\SOFTWARE\LansaTix";
		private const string g_subkey			= @"UltimateVK";
		private const string g_keyName			= g_userRoot + "\\" + g_subkey;
		
		/// <summary>
		/// Shared settings object; the constructor creates it before anything else because every
		/// later step reads or writes its fields.
		/// </summary>
		UVKGlobals oGlobals;
		
		#region "IMPORTS"
	
		/// <summary>
		/// SetLastError lets a caller read the Win32 error with Marshal.GetLastWin32Error when this
		/// returns false; the window handle is passed as a plain int.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PostMessage", SetLastError = true)]
		public static extern bool PostMessage(int hWnd, uint Msg, int wParam, int lParam);	

		#endregion //IMPORTS

		#region "FORM VARIABLES"
		public System.Diagnostics.Process[] g_oRunningProcesses;
		private System.Windows.Forms.StatusBar statusBar1;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		DateTime m_dt = new DateTime();

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox lstOptionalApps;
		private System.Windows.Forms.TextBox txtProcsScanned;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtBadProcsFound;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtVirusesFound;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtRegEntriesScanned;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtRegEntriesFixed;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtSpyFound;
		int m_nInterval = 0;
		#endregion
		
		#region "SCAN BUTTON TIMER VARS, FORM 3 RELATED"
		private bool bBrowserScanOnce;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtFoldersScanned;
		private System.Windows.Forms.TextBox txtFoldersFixed;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtWormsFound;
		private PinkieControls.ButtonXP btnXPScan;
		private PinkieControls.ButtonXP buttonXPPotentialHoles;
		private PinkieControls.ButtonXP btnXPReportVirus;
		private PinkieControls.ButtonXP btnXPAddApp;
		private PinkieControls.ButtonXP btnXPExitApp;
		private System.Windows.Forms.ListBox lstPopups;
		private System.Windows.Forms.Label label14;
		private PinkieControls.ButtonXP btnXPAddPopupBlock;
		private PinkieControls.ButtonXP btnXPRemovePopup;
		private PinkieControls.ButtonXP btnXPEditPopup;
		private PinkieControls.ButtonXP btnXPVirusCategories;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem App_About;
		private System.Windows.Forms.MenuItem App_Show;
		private System.Windows.Forms.MenuItem App_Hide;
		private System.Windows.Forms.MenuItem App_Exit;
		private System.Windows.Forms.MenuItem App_Scan;
		private PinkieControls.ButtonXP btnXPMinimize;
		private System.Windows.Forms.TextBox txtPopups;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtBrowserScanned;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtFilesScanned;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.Panel panel2;
		private PinkieControls.ButtonXP btnXPTerminateApp;
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.TextBox txtFirewallStatus;
		private System.Windows.Forms.MenuItem menuItem25;
		private PinkieControls.ButtonXP btnFirewallSettings;
		private PinkieControls.ButtonXP btnFireAlarm;
		private System.Windows.Forms.TextBox txtPopupStatus;
		private System.Windows.Forms.MenuItem menuItem26;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem startVirusScanToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem advancedOptionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem uVKFirewallToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addVirusDefinitionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewScanLogToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem obtainLatestVirusDefinitionFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem updateAntiSpywareDefinitionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem updatePopupBlockListToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem getAllUpdatesIncludingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem howToUseAntiVirusKillerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem howToHaveASafeAndSecureComputerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem howToUseAdvancedFeaturesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contactToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sendUVKYourScanlogsForTroubleshootingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fightHijacksToolStripMenuItem;
		private System.Windows.Forms.PictureBox pictureBox1;
		private PinkieControls.ButtonXP btnZapSpyware;
		private System.Windows.Forms.ToolStripMenuItem purchaseUVKFullNonTrialVersionToolStripMenuItem;
		private System.Windows.Forms.Timer timerPopupKiller;
		private System.Windows.Forms.Timer timerProcessKiller;
		private PinkieControls.ButtonXP btnUSS;
		private System.Windows.Forms.ToolStripMenuItem uSSServiceSettingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem firewallActivityToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBox1;
		private PinkieControls.ButtonXP btnXPRefresh;
		private System.Windows.Forms.RadioButton rbnPopOff;
		private System.Windows.Forms.RadioButton rbnPopWeak;
		private System.Windows.Forms.RadioButton rbnPopStrong;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbnCloseOff;
		private System.Windows.Forms.RadioButton rbnCloseWeak;
		private System.Windows.Forms.RadioButton rbnCloseStrong;
		private PinkieControls.ButtonXP btnXPRefreshOptionals;
		private System.Windows.Forms.TextBox txtSystemSpeed;
		private System.Windows.Forms.TextBox txtAvailMem;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.ToolStripMenuItem manualServiceShutdownToolStripMenuItem;
		private System.Windows.Forms.Label lblUVKAVDFiles;
		private System.Windows.Forms.ComboBox cbxUVKAVDFiles;
		private System.Windows.Forms.TextBox txtNumUVKAVDFiles;

		/// <summary>
		/// Looks up resources at call time for the thread's current UI culture, so lookups made
		/// after the constructor sets the culture to German resolve against German resources first.
		/// </summary>
		private System.Resources.ResourceManager resourceMgr = new System.Resources.ResourceManager(typeof(Form1));
		private System.Windows.Forms.ToolStripMenuItem configStatisticsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem whatIsCausingMyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem systemAnalyzerToolStripMenuItem;
		private bool	m_bLayoutCalled = false;
		/// <summary>
		/// Processor time is a rate counter, so its first NextValue call returns 0 and only later
		/// calls give a real percentage; "_Total" sums all processors.
		/// </summary>
		PerformanceCounter theCPUCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
		/// <summary>
		/// Available MBytes is an instantaneous reading in megabytes, so a single NextValue call is
		/// meaningful.
		/// </summary>
		PerformanceCounter theMemCounter = new PerformanceCounter("Memory", "Available MBytes");

		#endregion //FORM VARIABLES

		#region "CONSTRUCTOR, SET UP STUFF"
		/// <summary>
		/// The order of the steps below matters: settings must be loaded before the license check
		/// reads them, and the controls only exist after InitializeComponent, so no control may be
		/// touched before it.
		/// </summary>
		public Form1()
		{
			#region "SET SOME VARIABLES AT ONSTART"

			oGlobals = new UVKGlobals();

			string strDateAndTime = "";
			// Converted with the current culture's format, so this log text can differ between
			// machines.
			strDateAndTime = System.Convert.ToString( System.DateTime.Now );

			// Month and day come out without padding, e.g. month 3 and day 7 give "3" and "7"; the
			// joined string below passes each through fnTwoDigit.
			string strMonth = System.Convert.ToString( System.DateTime.Now.Month );
			string strDay = System.Convert.ToString( System.DateTime.Now.Day );
			string strYear = System.Convert.ToString( System.DateTime.Now.Year );
			fnWriteToScanLog( "Todays date is : " + strDateAndTime );

			#endregion

			#region "CREATE CONFIG REGISTRY FOR FIRST TIME RUNNING, CONFIGURES APP WITH THIS USER'S CONFIG."
			RegistryKey regkey;

			String strFormattedDateAndTime;
			// Always joined in month/day/year order with slashes, whatever the machine's date
			// format; the delimiter array lets fnFirstRun split it on the same character.
			strFormattedDateAndTime = oGlobals.fnTwoDigit(strMonth)+"/"+oGlobals.fnTwoDigit(strDay)+"/"+strYear;
			char [] chDateDelim;
			chDateDelim = "/".ToCharArray();

			fnFirstRun( chDateDelim, strFormattedDateAndTime, strMonth, strDay, strYear );
			#endregion

			#region "SP 3.06 - INTERNATIONAL REQUEST - MULTI-LANGUAGES"
			// Sets the UI culture for this thread only, so only resource lookups on the UI thread
			// that come after this line are affected.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
			#endregion 

			#region "SP 2.04 - RETRIEVE CONFIG DATA AND SET DEFAULTS IF NO REGISTRY"

			try
			{
				// OpenSubKey returns null when the key is missing and opens read-only, so this
				// call only tests whether settings exist.
				regkey = Registry.CurrentUser.OpenSubKey( @"Software\LansaTix\UltimateVK" );

				if ( regkey == null )
				{
					// No key means no saved settings: write the defaults first so that the load
					// that follows finds every value.
					fnFirstTimeCreateRegistryAppSettings(oGlobals.g_bCheckSum);
					oGlobals.fnLoadAppSettings();
				}
				else
				{
					// The handle is needed only for the existence test, so it is released before
					// loading.
					regkey.Close();
					oGlobals.fnLoadAppSettings();
				}
			}
			catch(Exception err)
			{
				// Any failure while checking or loading ends up here; the message box appears
				// before the form itself is built.
				UVKMessage oMessage = new UVKMessage();
				oMessage.MyMessage = "Error reading app config settings from registry, fnLoadAppSettings: " + err.ToString();
				oMessage.ShowDialog();
				
				// The save inside writes nothing when the key already exists, so this recovery
				// only recreates the settings if the key is missing.
				fnFirstTimeCreateRegistryAppSettings(oGlobals.g_bCheckSum);
				System.Console.WriteLine("Error reading app config settings from registry, fnLoadAppSettings: " + err.ToString());
			}
			#endregion //SP 2.04 - RETRIEVE CONFIG DATA AND SET DEFAULTS IF NO REGISTRY

			#region "INITIALIZE WINDOWS COMPONENT"
			// Creates every control field; before this call they are all null.
			InitializeComponent();
			#endregion

			#region "DISABLE STUFF THAT IS GREYED OUT, CLEAR VARIABLES"

			// The edit-popup button starts disabled.
			btnXPEditPopup.Enabled = false;

			// Loads again because the catch path above never calls the load, so after this line
			// oGlobals holds registry values on both paths.
			oGlobals.fnLoadAppSettings();

			// A value of -1 is what an accepted license sets, so the license prompt is skipped for
			// a licensed install.
			if (oGlobals.g_iBatoy == -1)
			{
				// BATOY CODE for License
			}
			else
			{
				// The result goes back into g_bCheckSum; it becomes true only when the license
				// dialog is accepted.
				oGlobals.g_bCheckSum=fnCheckForLicenseKey(oGlobals.g_bCheckSum);
			}
			
			fnCheckBatoy();

			#endregion

			#region "CALL SPLASH SCREEN IF MY OPTION IS ON"

			// Passes the stored on/off flag and delay straight through to the splash routine.
			fnCallSplash(oGlobals.g_bSplashOnStartup, oGlobals.g_iSplashDelay );
			#endregion
		}
		#endregion //CONSTRUCTOR, SET UP STUFF
		
		#region "BATOY CODE"
		/// <summary>
		/// Returns false on every call.
		/// </summary>
		private bool fnCheckBatoy()
		{
			bool bReturn = false;
			return bReturn;
		}
		#endregion //BATOY CODE

		#region "CHECK LICENSE KEY"
		/// <summary>
		/// Keeps the in-memory counter and the registry value in step; Registry.SetValue with a
		/// full path creates the key if it does not exist, and the count is stored as a decimal
		/// string.
		/// </summary>
		private void fnIncrementNumTimesBadPassword()
		{

			oGlobals.g_iNumTimesLicenseEnterredWrong++;
			Registry.SetValue( g_keyName, "numtimeslicenseenterredwrong", System.Convert.ToString( oGlobals.g_iNumTimesLicenseEnterredWrong ), RegistryValueKind.String );

		}
		
		// CHECK LICENSE KEY

		public bool fnCheckForLicenseKey( bool bCheckSum )
		{
			// The prompt appears only when all three hold: no valid checksum, not the first run,
			// and not already marked licensed. For example, on a first run the method returns
			// bCheckSum unchanged without showing anything.
			if ( (bCheckSum == false) && (oGlobals.g_bFirstTimeRunning == false) && (oGlobals.g_iBatoy != -1) )
			{
					License frmLicense = new License();
					// The license dialog works on the same settings object as this form.
					frmLicense.MyUVKGlobal = oGlobals;
					DialogResult drAnswer = frmLicense.ShowDialog();

					// Only Cancel or No count as refusal; any other result, such as OK, is taken
					// as an accepted license.
					if ((drAnswer == DialogResult.Cancel) || (drAnswer == DialogResult.No))
					{
						try
						{
							// On refusal the purchase dialog is shown modally, the failure is
							// counted, the settings are saved and the application exits; any
							// exception in this sequence is swallowed, so the method then simply
							// returns false.
							Purchase p = new Purchase();
							p.ShowDialog();

							fnIncrementNumTimesBadPassword();
							fnSaveWriteAppSettingsInRegistry( bCheckSum );

							this.Close();
							Application.Exit();
						}
						catch (System.Exception)
						{
							
						}
					}
					else
					{
						// Acceptance sets the checksum and marks batoy -1, so the conditions here
						// and in the constructor skip the prompt from then on.
						bCheckSum = true;
						oGlobals.g_iBatoy = -1;

						oGlobals.g_strOwner = frmLicense.OwnerName;
					
						fnSaveWriteAppSettingsInRegistry( bCheckSum );
					}
				
			}
			// Returns the updated or unchanged flag; the caller stores it, because this method
			// does not write g_bCheckSum itself.
			return bCheckSum;
		}

		#endregion

		#region "STOP WINDOWS SERVICE"
		/// <summary>
		/// Starts "sc stop" as a separate process and does not wait for it, so the service may
		/// still be stopping when this returns and the exit code is never read.
		/// </summary>
		public static void fnStopService( string serviceName )
		{
			try
			{
				System.Diagnostics.Process proc = new System.Diagnostics.Process();

				proc.EnableRaisingEvents = false;
				proc.StartInfo.FileName = "sc";
				// Null becomes an empty name, and removing double quotes keeps the name a single
				// quoted argument; for example, a name given as My"Svc turns into stop "MySvc".
				string strSafeServiceName = ( serviceName ?? "" ).Replace( "\"", "" );
				proc.StartInfo.Arguments = "stop \"" + strSafeServiceName + "\"";
				proc.Start();
				// Dispose releases only this object's handle to the process; it does not stop sc.
				proc.Dispose();
			}
			catch(System.Exception err)
			{
				// Failures, for example when sc cannot be started, are only written to the
				// console; callers never see an exception.
				Console.WriteLine( "Error closing windows service: " + serviceName + " " + err.ToString() );
			}
		}
		#endregion

		#region "FIRST TIME CREATE REGISTRY APP SETTINGS"
		/// <summary>
		/// Builds the same date pieces as the constructor and runs first-run setup again before
		/// saving, so when called from the constructor the date is logged a second time.
		/// </summary>
		private void fnFirstTimeCreateRegistryAppSettings( bool bCheckSum )
		{
			string strDateAndTime = "";
			strDateAndTime = System.Convert.ToString( System.DateTime.Now );
			
			string strMonth = System.Convert.ToString( System.DateTime.Now.Month );
			string strDay = System.Convert.ToString( System.DateTime.Now.Day );
			string strYear = System.Convert.ToString( System.DateTime.Now.Year );
			fnWriteToScanLog( "Todays date is : " + strDateAndTime );
			
			String strFormattedDateAndTime;
			strFormattedDateAndTime = oGlobals.fnTwoDigit(strMonth)+"/"+oGlobals.fnTwoDigit(strDay)+"/"+strYear;
			char [] chDateDelim;
			chDateDelim = "/".ToCharArray();
			fnFirstRun( chDateDelim, strFormattedDateAndTime, strMonth, strDay, strYear );

			fnSaveWriteAppSettingsInRegistry( bCheckSum );
		}
		#endregion //FIRST TIME CREATE REGISTRY APP SETTINGS

		#region "SAVE WRITE APP SETTIGS IN REGISTRY"
		/// <summary>
		/// Writes only when the key is absent: an existing key is closed and nothing is changed, so
		/// later changes in oGlobals are not saved by this method. The bCheckSum parameter is not
		/// read; the CheckSum value comes from oGlobals.
		/// </summary>
		private void fnSaveWriteAppSettingsInRegistry( bool bCheckSum )
		{
			try
			{
				RegistryKey regFormer1 = Registry.CurrentUser.OpenSubKey( @"Software\LansaTix\UltimateVK" );
				
				if ( regFormer1 != null )
				{
					regFormer1.Close();
				}
				else
				{
					// CreateSubKey creates the missing key and returns it writable.
					RegistryKey regFormer2 = Registry.CurrentUser.CreateSubKey( @"Software\LansaTix\UltimateVK" );

					// The definition file path is built as the application path, then the msf
					// folder, then the current file name.
					regFormer2.SetValue( "VirusDefFile", oGlobals.g_strAppPath + "\\msf\\" + oGlobals.g_strCurUVKFile );
					
					// Booleans are stored as the strings "1" and "0", not as DWORD values.
					if ( oGlobals.g_bPromptForQuarantine )
						regFormer2.SetValue( "PromptForQuarantine", "1" );
					else
						regFormer2.SetValue( "PromptForQuarantine", "0" );

					regFormer2.SetValue( "OS", oGlobals.g_strOS );
					regFormer2.SetValue( "Browser", oGlobals.g_strBrowser );
					regFormer2.SetValue( "SpwaFolder", oGlobals.g_strSpywareFolder );
					regFormer2.SetValue( "UserName", oGlobals.g_strUserName );
					regFormer2.SetValue( "MachineName", oGlobals.g_strMachineName );
					regFormer2.SetValue( "NETFramework", oGlobals.g_strNETFolder );
					regFormer2.SetValue( "USSConfig", oGlobals.g_strUSSConfig );

					if ( oGlobals.g_bAutoUpdateVirusDefs )
						regFormer2.SetValue( "AutoUpdateVirusDefs", "1" );
					else
						regFormer2.SetValue( "AutoUpdateVirusDefs", "0" );

					// Numbers such as the scan level, the timer intervals and the splash delay are
					// stored as decimal strings.
					regFormer2.SetValue( "ScanLevel", System.Convert.ToString( oGlobals.g_iScanLevel ) );

					if ( oGlobals.g_bAutoReportToCops )
						regFormer2.SetValue( "AutoReportToCops", "1" );
					else
						regFormer2.SetValue( "AutoReportToCops", "0" );

					if ( oGlobals.g_bAutoMonitorStartups )
						regFormer2.SetValue( "AutoMonitorStartups", "1" );
					else
						regFormer2.SetValue( "AutoMonitorStartups", "0" );
					if ( oGlobals.g_bIsComprehensive )
						regFormer2.SetValue( "ComprehensiveScan", "1" );
					else
						regFormer2.SetValue( "ComprehensiveScan", "0" );

					if ( oGlobals.g_bDisplayPromptOnScan )
						regFormer2.SetValue( "DisplayPromptOnScan", "1" );
					else
						regFormer2.SetValue ( "DisplayPromptOnScan", "0" );

					regFormer2.SetValue( "TimerStrongInterval", oGlobals.g_iTimerStrongInterval.ToString() );
					regFormer2.SetValue( "TimerWeakInterval", oGlobals.g_iTimerWeakInterval.ToString() );
					regFormer2.SetValue( "StartupPopupTimer", oGlobals.g_strTimerPopupStartup );
					regFormer2.SetValue( "StartupProcessTimer", oGlobals.g_strTimerProcessStartup );

					if ( oGlobals.g_bScanForSpyware )
						regFormer2.SetValue( "ScanForSpyware", "1" );
					else
						regFormer2.SetValue( "ScanForSpyware", "0" );

					if ( oGlobals.g_bBlockPopupsAutomatically )
						regFormer2.SetValue( "AutoBlockPopups", "1" );
					else
						regFormer2.SetValue( "AutoBlockPopups", "0" );
					
					if ( oGlobals.g_bSplashOnStartup )
						regFormer2.SetValue( "SplashOnStartup", "1" );
					else
						regFormer2.SetValue( "SplashOnStartup", "0" );

					if ( oGlobals.g_bShadowUVK )
						regFormer2.SetValue( "ShadowUVK", "1" );
					else
						regFormer2.SetValue( "ShadowUVK", "0" );
			

					if ( oGlobals.g_bFightingForce )
						regFormer2.SetValue( "FightingForce", "1" );
					else
						regFormer2.SetValue( "FightingForce", "0" );


					if ( oGlobals.g_bCheckSum )				
						regFormer2.SetValue( "CheckSum", "1" );
					else
						regFormer2.SetValue( "CheckSum", "0" );
			
					regFormer2.SetValue( "SplashDelay", System.Convert.ToString( oGlobals.g_iSplashDelay ) );
					// The value kind is set explicitly, so these values are always written as
					// REG_SZ.
					regFormer2.SetValue( "Owner", oGlobals.g_strOwner, RegistryValueKind.String );
					regFormer2.SetValue( "batoy", oGlobals.g_iBatoy.ToString(), RegistryValueKind.String );
					regFormer2.SetValue( "lastip", System.Convert.ToString( oGlobals.g_strBatoyip ), RegistryValueKind.String );
					
					// Closing flushes and releases the writable key.
					regFormer2.Close();
				}
			}
			catch(System.Exception err)
			{
				// Any failure, such as denied registry access, is only printed to the console, so
				// settings may be left partly written.
				System.Console.WriteLine( err.ToString() );
			}
		}
		#endregion //SAVE WRITE APP SETTIGS IN REGISTRY

		#region "FORM1.DISPOSE"

		/// <summary>
		/// The designer container disposes the components it tracks; base.Dispose then handles the
		/// form and its child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion //FORM1.DISPOSE
	}//FORM 1
	#endregion //FORM1.CS
}
