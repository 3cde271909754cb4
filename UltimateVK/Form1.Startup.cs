/*
 * Starts the Windows Forms program, then on form load restores its state from text files under
 * oGlobals.g_strAppPath and from registry values, and may offer a definition-file download over
 * FTP. Main reads a "Batoy" registry value before Application.Run shows Form1. Form1_Load runs its
 * steps in a fixed order: fnFirstRun, fnLoadUVKIP (which sets the server address the FTP step uses
 * later), application settings, the popup block list, the optional apps list, firewall settings,
 * the definition-file check, the last-run date comparison and, last, the timer radio buttons.
 * State passes between these methods through oGlobals fields. fnCheckIfDemo and
 * fnCalculateNumberDaysLeftForDemo count days left out of 7 from an install date and respond with
 * dialogs and registry writes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Timers;
using System.Management.Instrumentation;
using System.Net.NetworkInformation;
using System.IO;
namespace UltimateVK
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        // Main Entry point to the application  
       [STAThread]
        static void Main()
        {
            string strTodaysDate=""; string strCompareMonth=""; string strCompareDay=""; string strCompareYear="";
            int iBatoy; bool bkeepgoing = true;

            //check ip kill
            try
            {
                // If the key does not exist, OpenSubKey returns null and the next line throws; the
                // catch below only logs, so startup continues to Application.Run.
                RegistryKey keyUVK = Registry.CurrentUser.OpenSubKey("Software\\Kelvin Forge\\UltimateVK");
                strCompareYear = (string) keyUVK.GetValue("Batoy");
                // Convert.ToInt16 of a null string gives 0, so a missing value clears bkeepgoing
                // just as "0" does. Any other number sets it, and text that is not a number throws
                // into the catch.
                if (Convert.ToInt16(strCompareYear) == 1)
                {
                    bkeepgoing = true;
                }
                else if (Convert.ToInt16(strCompareYear) == 0)
                {
                    bkeepgoing = false;
                }
                else
                {
                    bkeepgoing = true;
                }

                if (bkeepgoing == false)
                {
                    Application.Exit();
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Bad Kill IP: " + ex.ToString());
            }
            try
            {
                
                // Run blocks until the main form closes, and any exception that escapes the
                // message loop is only written to the console.
                Application.Run(new Form1());
                
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Shows the splash screen only when bSplashOnStartup is true, and otherwise does nothing.
        /// </summary>
        private static void fnCallSplash(bool bSplashOnStartup, int iSplashDelay)
        {
            if (bSplashOnStartup)
            {
                SplashScreen.ShowSplashScreen();
            }
        }
        
        /// <summary>
        /// The setter keeps m_nInterval and timerPopupKiller.Interval in step, so a new value
        /// changes the timer at once; the getter returns the stored field.
        /// </summary>
        public int Interval
        {
            get
            {
                return m_nInterval;
            }
            set
            {
                m_nInterval = value;
                timerPopupKiller.Interval = m_nInterval;
            }
        }
        /// <summary>
        /// Rebuilds lstOptionalApps from the processes running now, leaving out a fixed set of
        /// system names and this program's own names. An exception at any point ends the loop
        /// through the catch, so the list keeps only the entries added before it, and the error is
        /// logged.
        /// </summary>
        private void fnReloadOptionalApps()
        {
            string strProcess = "";
            try
            {
                lstOptionalApps.Items.Clear();
                Process[] arrProcess = Process.GetProcesses();
                foreach (Process p in arrProcess)
                {
                    // Reading HasExited on a process the user cannot open throws, and that ends
                    // the whole loop through the catch below.
                    if (p.HasExited) continue;
                    fnUpdateStatusBar("Now updating Optional Apps...", p.ProcessName);
                    strProcess = p.ProcessName.ToLower();
                   
                    // Names are compared after lowercasing, so the set matches any casing; a
                    // matching process adds nothing.
                    if (strProcess.CompareTo("wifisvc") == 0 || strProcess.CompareTo("svchost") == 0 || strProcess.CompareTo("csrss") == 0 ||
                        strProcess.CompareTo("msvsmon") == 0 || strProcess.CompareTo("vcsexpress") == 0 || strProcess.CompareTo("spoolsv") == 0 ||
                        strProcess.CompareTo("services") == 0 || strProcess.CompareTo("profileru") == 0 || strProcess.CompareTo("lsm") == 0 ||
                        strProcess.CompareTo("dwm") == 0 || strProcess.CompareTo("lsass") == 0 || strProcess.CompareTo("system") == 0 ||
                        strProcess.CompareTo("winlogon") == 0 || strProcess.CompareTo("wininit") == 0 || strProcess.CompareTo("smss") == 0 ||
                        strProcess.CompareTo("explorer") == 0 || strProcess.CompareTo("ultimatevk.vshost") == 0 || strProcess.CompareTo("ultimatevk") == 0 ||
                        strProcess.CompareTo("taskhost") == 0)
                    {

                    }
                    else
                    {
                        // An entry is either the lowercased name or, when the process has a window
                        // title, the name in its own case plus "," plus the title. For example,
                        // "Notepad" with a title gives "Notepad,<title>", and without one gives
                        // "notepad".
                        if (p.MainWindowTitle.Length > 0)
                        {
                            strProcess = p.ProcessName + "," + p.MainWindowTitle;
                        }
                        lstOptionalApps.Items.Add(strProcess);
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Error in fnReloadOptionalApps: " + ex.ToString());
                fnScanWriteToScanLog("Error in fnReloadOptionalApps: " + ex.ToString());
            }
        }

        /// <summary>
        /// Maps the two startup strings onto their radio-button groups: "off" and "weak" pick those
        /// buttons, and any other value, null included, falls to the strong button.
        /// </summary>
        private void fnSetTimerRbns()
        {
            switch (oGlobals.g_strTimerPopupStartup)
            {
                case "off": rbnPopOff.Checked = true;
                    break;
                case "weak": rbnPopWeak.Checked = true;
                    break;
                default: rbnPopStrong.Checked = true;
                    break;
            }
            switch (oGlobals.g_strTimerProcessStartup)
            {
                case "off": rbnCloseOff.Checked = true;
                    break;
                case "weak": rbnCloseWeak.Checked = true;
                    break;
                default : rbnCloseStrong.Checked = true;
                    break;
            }
        }
        private void fnLoadUVKIP()
        {
            string lineIP;
            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(oGlobals.g_strAppPath + "\\msf\\uvp.txt");
                while ((lineIP = reader.ReadLine()) != null)
                {
                    oGlobals.g_strUVKIPAddress = lineIP.Trim();
                }
                reader.Close();
            }
            catch (System.Exception ex)
            {
                fnWriteToScanLog("Error while checking ipaddress for uvk file updates: " + ex.ToString());
            }
        }
        /// <summary>
        /// Makes sure the block list file exists, then loads every line, blank ones included, into
        /// a new ArrayList and mirrors that list into lstPopups in the same order.
        /// </summary>
        private void fnLoadPopupBlockList()
        {

            //check if the popup block list is there, if not then create one
            try
            {
                oGlobals.g_strPopupBlockListPath = oGlobals.g_strAppPath + "\\msf\\popupblocklist.txt";
                if (!System.IO.File.Exists(oGlobals.g_strPopupBlockListPath))
                {
                    // File.Create returns an open stream, and closing it at once frees the file so
                    // the StreamReader below can open it.
                    System.IO.File.Create(oGlobals.g_strPopupBlockListPath).Close();
                }
            }
            catch (System.Exception ex)
            {
                fnWriteToScanLog("Error in fnLoadPopupBlockList: " + ex.ToString());
                System.Console.WriteLine("Error in fnLoadPopupBlockList: " + ex.ToString());
            }

            // This runs even when the first block failed; then the reader throws and the error is
            // logged and printed.
            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(oGlobals.g_strPopupBlockListPath);
                // A new list replaces the old one on each call, so a reload never adds duplicates
                // of earlier entries.
                oGlobals.g_strArrPopupBlockList = new System.Collections.ArrayList();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    oGlobals.g_strArrPopupBlockList.Add(line);
                }
                reader.Close();
                lstPopups.Items.Clear();
                for (int intRec = 0; intRec < oGlobals.g_strArrPopupBlockList.Count; intRec++)
                {
                    lstPopups.Items.Add(oGlobals.g_strArrPopupBlockList[intRec].ToString());
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Could not load popup block list : " + ex.ToString());
                fnWriteToScanLog("Could not load popup block list : " + ex.ToString());
            }
        }
        /// <summary>
        /// Reads key=value lines from fsw\fswapp.txt and acts only on the FirewallOn key. A value
        /// of 1 sets g_bTurnFirewallOn, any other number clears it, and a later line for the same
        /// key overrides an earlier one.
        /// </summary>
        private void fnLoadFirewallAppSettings()
        {
            string line, first, second;
            int idx;
            try
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(oGlobals.g_strAppPath + "\\fsw\\fswapp.txt"))
                {
                while ((line = reader.ReadLine()) != null)
                {
                    // For "FirewallOn=1", IndexOf gives 10, so idx is 11, first is Substring(0,
                    // 10) = "FirewallOn" and second is Substring(11, 1) = "1".
                    idx = (line.IndexOf("=") + 1);
                    // A blank line or one without "=" is skipped.
                    if (idx == 0) continue;
                    first = line.Substring(0, idx - 1);
                    second = line.Substring(idx, line.Length - idx);

                    if (first.CompareTo("FirewallOn") == 0)
                    {
                        // A value that is not a number throws; the catch only prints to the
                        // console, and the lines after it are not read.
                        if (Convert.ToInt16(second) == 1)
                        {
                            oGlobals.g_bTurnFirewallOn = true;
                        }
                        else
                        {
                            oGlobals.g_bTurnFirewallOn = false;
                        }
                    }
                }
                reader.Close();
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Error reading firewall settings file, fnLoadFirewallAppSettings: " + ex.ToString());
            }
        }
        /// <summary>
        /// Counts the files in msf that match uvk*.txt. When there are two or more, it lists their
        /// names in cbxUVKAVDFiles, records the count, shows the label and the combo box, and
        /// selects the first name. With zero or one file, the controls and g_iNumAVDFiles are left
        /// as they are, and any error is dropped without a message.
        /// </summary>
        public void fnCheckForMultipleAntivirusDefinitionFiles()
        {
            int iNumFileInDir = 1;
            string strUVKDirPath = oGlobals.g_strAppPath + "\\msf";

            try
            {
                DirectoryInfo dir = new DirectoryInfo(strUVKDirPath);
                // uvkbackup.txt, which the download step in Form1_Load creates, also matches this
                // pattern, so after a download it counts toward the total.
                iNumFileInDir = dir.GetFiles("uvk*.txt").GetLength(0);
                if (iNumFileInDir > 1)
                {
                    cbxUVKAVDFiles.Items.Clear();
                    for (int intRec = 0; intRec < iNumFileInDir; intRec++)
                    {
                        cbxUVKAVDFiles.Items.Add(dir.GetFiles("uvk*.txt")[intRec].Name);
                    }
                    oGlobals.g_iNumAVDFiles = iNumFileInDir;
                    lblUVKAVDFiles.Visible = true;
                    cbxUVKAVDFiles.Visible = true;
                    cbxUVKAVDFiles.SelectedIndex = 0;
                }
                
            }
            catch (System.Exception)
            {
                
            }

        }
        private void Form1_Load(object sender, EventArgs e)
        {
            //obtain today's date
            string[] strCompareDate;
            DateTime compareDate;
            int batoy;
            string strCompareMonthx, strCompareDayx, strCompareYearx, strappuvk;
            char[] delims = "/".ToCharArray();
            string strTodaysDate = "";
            strTodaysDate = System.Convert.ToString(System.DateTime.Now);
            string strMonth = System.Convert.ToString(System.DateTime.Now.Month);
            string strDay = System.Convert.ToString(System.DateTime.Now.Day);
            string strYear = System.Convert.ToString(System.DateTime.Now.Year);
            fnWriteToScanLog("Todays date is : " + strTodaysDate);
            
            // Builds today's date with "/" between month, day and year, the same form that is
            // split with delims below and stored under "lastused".
            strTodaysDate = oGlobals.fnTwoDigit(strMonth) + "/" + oGlobals.fnTwoDigit(strDay) + "/" + strYear;
            //first check to see if this is the first time the app is run
            //that way we can set the necessary registry keys
            fnFirstRun(delims, strTodaysDate, strMonth, strDay, strYear);
            
            //now get and update UVK definition files if necessary
            fnLoadUVKIP();
            // These run after fnLoadUVKIP, so the FTP address is already set when the download
            // below needs it.
            oGlobals.fnLoadAppSettings();
            fnLoadPopupBlockList();
            fnReloadOptionalApps();
            fnLoadFirewallAppSettings();

            fnCheckForMultipleAntivirusDefinitionFiles();
           
            //get last used date
            oGlobals.g_strLastRunDate = System.Convert.ToString(Registry.GetValue(g_keyName, "lastused", ""));
            try
            {
                try
                {
                    // A stored value shorter than three characters, such as the empty string you
                    // get when the value is missing, is replaced by today and saved. Then the day
                    // difference below is 0 and no prompt appears.
                    if (oGlobals.g_strLastRunDate.Length < 3)
                    {
                        fnWriteLastRunDate(strTodaysDate);
                        oGlobals.g_strLastRunDate = strTodaysDate;
                    }
                }
                catch (System.Exception)
                {
                    fnWriteLastRunDate(strTodaysDate);
                    oGlobals.g_strLastRunDate = strTodaysDate;
                }
                
                // The stored date must have at least three "/"-separated numeric parts that form a
                // valid date. Otherwise the indexing, the conversion or the DateTime constructor
                // throws into the outer catch, which shows "Bad Date Update".
                strCompareDate = oGlobals.g_strLastRunDate.Split(delims);
                oGlobals.g_strCompareMonth = strCompareDate[0];
                oGlobals.g_strCompareDay = strCompareDate[1];
                oGlobals.g_strCompareYear = strCompareDate[2];

                compareDate = new DateTime(Convert.ToInt16(oGlobals.g_strCompareYear), Convert.ToInt16(oGlobals.g_strCompareMonth), Convert.ToInt16(oGlobals.g_strCompareDay));

                // Compares the current time with midnight of the stored date, so a stored date of
                // today or earlier goes on and a stored date in the future skips the update check.
                if (DateTime.Compare(DateTime.Now, compareDate) >= 1)
                {
                    //check UVK definition file
                    //wait to create the FTP's untill the first run or a day has passed since last check
                    string strCompareDate1 = oGlobals.g_strCompareYear + oGlobals.fnTwoDigit(oGlobals.g_strCompareMonth) + oGlobals.fnTwoDigit(oGlobals.g_strCompareDay);
                    string strTodayDate1 = strYear + oGlobals.fnTwoDigit(strMonth) + oGlobals.fnTwoDigit(strDay);

                    int iCompareDate = System.Convert.ToInt32(strCompareDate1);
                    int iTodayDate = System.Convert.ToInt32(strTodayDate1);

                    int iIntCompareYear = Convert.ToInt16(oGlobals.g_strCompareYear);
                    int iIntCompareMonth = Convert.ToInt16(oGlobals.fnTwoDigit(oGlobals.g_strCompareMonth));
                    int iIntCompareDay = Convert.ToInt16(oGlobals.fnTwoDigit(oGlobals.g_strCompareDay));
                    int iIntYear = Convert.ToInt16(strYear);
                    int iIntMonth = Convert.ToInt16(oGlobals.fnTwoDigit(strMonth));
                    int iIntDay = Convert.ToInt16(oGlobals.fnTwoDigit(strDay));

                    // The stored date minus today is zero or negative here, and Math.Abs turns it
                    // into a day count; Convert.ToInt16 throws past 32767 days.
                    TimeSpan diff = new DateTime(iIntCompareYear, iIntCompareMonth, iIntCompareDay) - new DateTime(iIntYear, iIntMonth, iIntDay);
                    int iDayDifference = Math.Abs(Convert.ToInt16(diff.Days));

                    // A stored date two days ago gives 2 and brings up the prompt, while one day
                    // ago gives 1 and does not, so the prompt needs a gap of at least two days.
                    if (iDayDifference > 1)
                    {
                        UVKMessage m = new UVKMessage();
                        m.MyMessage = "Your UVK Antivirus Definition file is old by " + System.Convert.ToString(iDayDifference) + " days. Would you like to recieve the latest antivirus definition files updated to the system for up-to-date protection?";
                        DialogResult drAnswer = m.ShowDialog();
                        // Only OK starts the download. Any other answer leaves "lastused"
                        // unchanged, so the prompt comes back the next time the form loads.
                        if (drAnswer == DialogResult.OK)
                        {
                            FtpClient ftp = null;
                            try
                            {
                                fnWriteToScanLog("UVK user now connecting to UVK FTP...");
                                // The connection uses the address read from uvp.txt with an
                                // anonymous login.
                                ftp = new FtpClient(oGlobals.g_strUVKIPAddress, "anonymous", "<FTP_PASSWORD>");
                                ftp.MyUVKGlobal = oGlobals;
                                ftp.Login();
                                fnWriteToScanLog("FTP: Logged In...");
                                ftp.BinaryMode = false;
                                ftp.ChangeDir("UVKLatest");
                                try
                                {
                                    // The old backup has to go first because File.Copy without
                                    // overwrite throws when the target exists. The read-only flag
                                    // is cleared because File.Delete refuses read-only files, and
                                    // a failure here is only logged.
                                    System.IO.FileInfo f = new System.IO.FileInfo(oGlobals.g_strAppPath + "\\msf\\uvkbackup.txt");
                                    if ((f.Attributes & FileAttributes.ReadOnly) != 0) f.Attributes -= FileAttributes.ReadOnly;
                                    System.IO.File.Delete(oGlobals.g_strAppPath + "\\msf\\uvkbackup.txt");
                                }
                                catch (System.Exception ex)
                                {
                                    fnWriteToScanLog("Could not delete uvkbackup.txt: " + ex.ToString());
                                }
                                
                                // The current definition file is copied to uvkbackup.txt, and then
                                // the download overwrites the current file with the remote file
                                // whose name is a fixed prefix plus the same file name.
                                System.IO.File.Copy(oGlobals.g_strAppPath + "\\msf\\" + oGlobals.g_strCurUVKFile, oGlobals.g_strAppPath + "\\msf\\uvkbackup.txt");
                                ftp.Download("KelvinForgeOfficialUVKLatest" + oGlobals.g_strCurUVKFile, oGlobals.g_strAppPath + "\\msf\\" + oGlobals.g_strCurUVKFile);
                                fnWriteToScanLog("FTP: Download Latest UVK AntiVirus definition files successful...");

                                ftp.Close();
                                fnWriteToScanLog("FTP Complete...");

                                UVKMessage m2 = new UVKMessage();
                                m2.MyMessage = "Download Complete. Your UVK Antivirus definition files are up to date. Go ahead and run your scan!";
                                m2.ShowDialog();
                                // The last-run date is written only after a successful download,
                                // so a failure anywhere above keeps the old date and the prompt
                                // comes back.
                                fnWriteLastRunDate(strTodaysDate);
                            }
                            catch (System.Exception ex)
                            {
                                MessageBox.Show("Failed FTP for Latest AntiVirus definitions. Please contact Kelvin Forge at support@kelvinforge.example to get updated patch for the following error: " + ex.Message);
                                fnWriteToScanLog("Failed FTP for Latest AntiVirus definitions..." + ex.Message);
                                // Closes the connection if one was created, ignoring any error
                                // from the close, so it does not replace the error already
                                // reported.
                                try { if (ftp != null) ftp.Close(); } catch (System.Exception) { }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                UVKMessage m1 = new UVKMessage();
                m1.MyMessage = "Bad Date Update: " + ex.ToString();
                m1.ShowDialog();
            }
            // Runs after the date check whatever its outcome, because every exception above is
            // caught.
            fnSetTimerRbns();
        }
        private void fnWriteLastRunDate(string strTodaysDate)
        {
            // Stores the given date text as a string value named "lastused" under g_keyName;
            // Registry.SetValue creates the key if it is missing.
            Registry.SetValue(g_keyName, "lastused", strTodaysDate, RegistryValueKind.String);
        }
        /// <summary>
        /// Reads the "UVKInstall" date, computes the days left and branches on g_iBatoy. When it is
        /// 1 and no days are left, the License dialog decides: No or Cancel shows Purchase, records
        /// a failed attempt and exits, while Yes stores the owner and marks the copy licensed with
        /// g_iBatoy -1. An exception anywhere, such as an unreadable install date, ends the method
        /// with nothing more shown.
        /// </summary>
        private void fnCheckIfDemo(char[] delims, string strMonth, string strDay, string strYear, string strCompareMonth, string strCompareDay, string strCompareYear)
        {
            string strUmoDate = "";
            strUmoDate = System.Convert.ToString(Registry.GetValue(g_keyName, "UVKInstall", ""));
            try
            {
                oGlobals.g_iNumDaysDemoLeft = fnCalculateNumberDaysLeftForDemo(delims, strMonth, strDay, strYear, ref strCompareMonth, ref strCompareDay, ref strCompareYear, strUmoDate);
                if (oGlobals.g_iBatoy == 1) //if app is demo
                {
                    //tell user that demo version
                    UVKMessage m = new UVKMessage();
                    m.MyMessage = "You must purchase UVK and obtain the registration code before continuing. You can complete your purchase by following this link:";
                    m.ShowDialog();
                    // With days left, the message above is the only action.
                    if (oGlobals.g_iNumDaysDemoLeft > 0)
                    {
                    }
                    else
                    {
                        License l = new License();
                        DialogResult o = l.ShowDialog();
                        if (o == DialogResult.No || o == DialogResult.Cancel)
                        {
                            //Application is over 7 day, bring up purchase license
                            try
                            {
                                Purchase p = new Purchase();
                                p.ShowDialog();
                                // Sets "batoy" to "1" after each refused license. Once
                                // g_iNumTimesLicenseEnterredWrong goes over 5, it sets the value
                                // to "0" in both the globals and the registry instead.
                                oGlobals.g_iBatoy = 1;
                                fnIncrementNumTimesBadPassword();
                                Registry.SetValue(g_keyName, "batoy", "1", RegistryValueKind.String);

                                if (oGlobals.g_iNumTimesLicenseEnterredWrong > 5)
                                {
                                    oGlobals.g_iBatoy = 0;
                                    Registry.SetValue(g_keyName, "batoy", "0", RegistryValueKind.String);
                                }
                                // Settings are saved before Close and Exit, so the new g_iBatoy
                                // and checksum flag are kept when the program stops.
                                fnSaveWriteAppSettingsInRegistry(oGlobals.g_bCheckSum);

                                this.Close();
                                Application.Exit();
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else if (o == DialogResult.Yes)
                        {
                            // A Yes answer sets g_bCheckSum and g_iBatoy to -1 and takes the owner
                            // name from the dialog before saving, so later checks skip both
                            // branches above.
                            oGlobals.g_bCheckSum = true;
                            oGlobals.g_iBatoy = -1;
                            oGlobals.g_strOwner = l.OwnerName;
                            fnSaveWriteAppSettingsInRegistry(oGlobals.g_bCheckSum );
                        }
                    }
                }
                else if (oGlobals.g_iBatoy == 0)
                {
                    fnPromptUserForCash(); //prompt user to ask for cash
                }
                else
                {
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Splits the install date text into month, day and year, passes them back through the ref
        /// parameters, and returns 7 minus the absolute day gap between that date and today. For
        /// example, an install 3 days ago gives 4 and one 10 days ago gives -3. The date needs
        /// three valid "/"-separated parts, or the method throws to its caller.
        /// </summary>
        private int fnCalculateNumberDaysLeftForDemo(char[] delims, string strMonth, string strDay, string strYear, ref string strCompareMonth, ref string strCompareDay, ref string strCompareYear, string strUmoDate)
        {
            //get date used on install and caculate the difference from todays date,
            //returns the number of demo days left out of 7
            
            string[] strDate;
            DateTime dtDateInstalled;
           
            strDate = strUmoDate.Split(delims);
            strCompareMonth = strDate[0];
            strCompareDay = strDate[1];
            strCompareYear = strDate[2];

            dtDateInstalled = new DateTime(Convert.ToInt16(strCompareYear), Convert.ToInt16(strCompareMonth), Convert.ToInt16(strCompareDay));
            
            string strCompareDate = strCompareYear + oGlobals.fnTwoDigit(strCompareMonth) + oGlobals.fnTwoDigit(strCompareDay);
            string strTodayDate = strYear + oGlobals.fnTwoDigit(strMonth) + oGlobals.fnTwoDigit(strDay);
            
            int iCompareDate = System.Convert.ToInt32(strCompareDate);
            int iTodayDate = System.Convert.ToInt32(strTodayDate);

            int iIntCompareYear = Convert.ToInt16(strCompareYear);
            int iIntCompareMonth = Convert.ToInt16(oGlobals.fnTwoDigit(strCompareMonth));
            int iIntCompareDay = Convert.ToInt16(oGlobals.fnTwoDigit(strCompareDay));
            int iIntYear = Convert.ToInt16(strYear);
            int iIntMonth = Convert.ToInt16(oGlobals.fnTwoDigit(strMonth));
            int iIntDay = Convert.ToInt16(oGlobals.fnTwoDigit(strDay));

            // Because of Math.Abs, an install date in the future also uses up days, in the same
            // way a past one does.
            TimeSpan diff = new DateTime(iIntCompareYear, iIntCompareMonth, iIntCompareDay) - new DateTime(iIntYear, iIntMonth, iIntDay);
            int iDayDifference = Math.Abs(Convert.ToInt16(diff.Days));
            return 7 - iDayDifference;
        }
        private void fnPromptUserForCash()
        {
        }
    }
}
