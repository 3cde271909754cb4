/*
 * Handlers for the main form's buttons, menu items, radio buttons and timers, all sharing state
 * through the oGlobals object. The scan reads every file in a folder, which defaults to the user's
 * cookies folder. From each file it keeps the first dotted fragment ending in ".com" or ".net",
 * then deletes the file, writes the kept fragments to a report file and shows them in a dialog.
 * Two timers run popup closing and optional-app reloading, and radio buttons set their intervals.
 * The other handlers open dialogs, several of them handed oGlobals.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;


using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using NetFwTypeLib;

using System.Security.Cryptography;
using PinkieControls;
using System.Timers;
using System.Security.Permissions;



namespace UltimateVK
{
    public partial class Form1 : Form
    {
        private void btnZapSpyware_Click(object sender, EventArgs e)
        {
            string strErrors = "";
            // The report path is rebuilt on each run under the application folder's msf subfolder,
            // and the fragment list is replaced so the report holds only this run's results.
            oGlobals.g_strSpywareSourceReport = oGlobals.g_strAppPath + "\\msf\\uvkspwasrc.txt";
            oGlobals.g_strArrSpywareSrc = new ArrayList();
            fnWriteToScanLog("Now scanning for spyware to reportfile: " + oGlobals.g_strSpywareSourceReport);
            try
            {
                // An empty folder setting falls back to the cookies folder, and the fallback is
                // stored back into oGlobals so later runs and other code see it.
                if (oGlobals.g_strSpywareFolder.Length <= 0)
                {
                    oGlobals.g_strSpywareFolder = Environment.GetFolderPath(Environment.SpecialFolder.Cookies); 
                }

                if (Directory.Exists(oGlobals.g_strSpywareFolder))
                {
                    fnWriteToScanLog("Now scanning for spyware from: " + oGlobals.g_strSpywareFolder);
                    string[] FileList = Directory.GetFiles(oGlobals.g_strSpywareFolder);
                    strErrors = "";
                    foreach (string TheFile in FileList)
                    {
                        // Counted before the file is opened, so files that later fail to read or
                        // delete are still included.
                        oGlobals.g_iSpywareCookiesScanned++;
                        try
                        {
                            StreamReader sr = new StreamReader(TheFile);
                            string strTemporaryText = "";
                            fnWriteToScanLog("Found Spyware file: " + TheFile);

                            while ((strTemporaryText = sr.ReadLine()) != null)
                            {
                                // Each test is "> 0", so a match at index 0 of the line is
                                // ignored. When both ".com" and ".net" appear, ".com" is used.
                                int iAtCom = strTemporaryText.IndexOf(".com");
                                int iAtNet = strTemporaryText.IndexOf(".net");
                                int iAtDot = strTemporaryText.IndexOf(".");
                                if (iAtCom > 0 || iAtNet > 0)
                                {
                                    if (iAtCom <= 0)
                                    {
                                        // Then use NET instead
                                        iAtCom = iAtNet;
                                    }
                                    string strSpywareAdSource = "";
                                    try
                                    {
                                        // The fragment runs from the line's first dot through the
                                        // end of the matched suffix. For "ads.site.com", iAtDot=3
                                        // and iAtCom=8, so the length is 8-3+4=9, giving
                                        // ".site.com". Any failure leaves the fragment empty.
                                        strSpywareAdSource = strTemporaryText.Substring(iAtDot, iAtCom - iAtDot + 4);
                                    }
                                    catch (Exception )
                                    {
                                    }

                                    // Only the Add depends on this check. The log line below runs
                                    // even for an empty fragment.
                                    if (strSpywareAdSource.Length > 1) 
                                    oGlobals.g_strArrSpywareSrc.Add(strSpywareAdSource);
                                    fnWriteToScanLog("g_strArrSpywareSrc adding:" + strSpywareAdSource);
                                    // Stops at the first matching line, so each file adds at most
                                    // one fragment.
                                    break;

                                }
                            }
                            sr.Close();
                            // Incremented for every file that was read, whether or not a fragment
                            // was found.
                            oGlobals.g_iSpyAdFoundAndTerminated++;
                            fnWriteToScanLog("Spyware found from: " + TheFile);
                            fnUpdateStatistics();
                            // Deletion comes after Close because the open reader holds the file; a
                            // failure here lands in the per-file catch and is added to strErrors.
                            File.Delete(TheFile);
                        }
                        catch (Exception ex)
                        {
                            fnWriteToScanLog("General error in Spyware scan: " + ex.ToString());
                            strErrors += ex.ToString() + ";";
                        }


                    } // End of Foreach FileList


                    // Write the Spyware Source List - Report
                    StreamWriter sw1 = new StreamWriter(oGlobals.g_strSpywareSourceReport);
                    // A write failure for one entry is logged and the loop goes on with the rest.
                    for (int i = 0; i < oGlobals.g_strArrSpywareSrc.Count; i++)
                    {
                        try
                        {
                            fnWriteToScanLog("Now writing to report:" + oGlobals.g_strArrSpywareSrc[i].ToString());
                            sw1.WriteLine(oGlobals.g_strArrSpywareSrc[i].ToString());
                            
                        }
                        catch (Exception ex)
                        {
                            fnWriteToScanLog("Error in btnZapSpyware_Click, while writing report:" + ex.ToString());
                        }

                    }
                    sw1.Close();
                    // The dialog gets the shared globals and is modal, so the error check below
                    // runs only after the user closes it.
                    SpywareSourceLog ssl = new SpywareSourceLog();
                    ssl.MyUVKGlobal = oGlobals;
                    ssl.ShowDialog();

                    // Errors gathered from the per-file catch are thrown into the outer catch.
                    // That shows the failure message and returns before the "Spyware Cleared."
                    // message.
                    if (strErrors.Length > 0)
                    {
                        fnWriteToScanLog("General Error in Spyware scan:" + strErrors);
                        // Rethrown only after the report dialog closes; the outer catch logs it
                        // and tells the user.
                        throw new Exception(strErrors);
                    }
                }

                else
                {
                    // A folder that does not exist ends the scan with a message, and no report is
                    // written.
                    UVKMessage msg = new UVKMessage();
                    msg.MyMessage = "Spyware folder " + oGlobals.g_strSpywareFolder + " is not valid. Please set your Operating System first, in the Advanced Options menu (under Preferences).";
                    fnWriteToScanLog("Spyware folder " + oGlobals.g_strSpywareFolder + " is not valid. Please set your Operating System first, in the Advanced Options menu (under Preferences).");
                    msg.ShowDialog();
                    return;
                }

            }
            catch (Exception ex)
            {
                fnWriteToScanLog("Error trying to delete files in btnZapSpyware: " + ex.ToString());
                UVKMessage error = new UVKMessage();
                error.MyMessage = "Spyware could not be cleared: " + ex.Message;
                error.ShowDialog();
                return;
            }
            // Shown only when every file was read and deleted.
            UVKMessage final = new UVKMessage();
            final.MyMessage = "Spyware Cleared.";
            final.ShowDialog();




        }

        private void updateAntiSpywareDefinitionsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void updatePopupBlockListToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void obtainLatestVirusDefinitionFileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void howToUseAdvancedFeaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void howToHaveASafeAndSecureComputerToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void sendUVKYourScanlogsForTroubleshootingToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void purchaseUVKFullNonTrialVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the purchase page in Internet Explorer, given as the program name with the
            // address as its argument. EnableRaisingEvents is off, so no Exited event is raised.
            Process myProc = new Process();
            myProc.EnableRaisingEvents = false;
            myProc.StartInfo.FileName = "iexplore";
            myProc.StartInfo.Arguments = "http://shop.lansatix.example/Ultimate-Virus-Killer-00000001.htm";
            myProc.Start();
        }

        private void Form1_MinimumSizeChanged(object sender, EventArgs e)
        {

        }

        #region OnTimerKillPopup

        /// <summary>
        /// The tick only forwards to OnTimerKillPopup, which does the work.
        /// </summary>
        private void timerPopupKiller_Tick(object sender, EventArgs e)
        {
            OnTimerKillPopup(sender, e);
        }

        /// <summary>
        /// The timer is stopped while the work runs so a slow tick cannot overlap the next one. If
        /// anything throws, the error is logged and the timer is started again.
        /// </summary>
        private void OnTimerKillPopup(object sender, EventArgs e)
        {
            try
            {
                DisableTimer();
               

                // Popup closing and the statistics refresh run only while automatic blocking is
                // on. The speed and memory refresh below runs on every tick.
                if (oGlobals.g_bBlockPopupsAutomatically == true)
                {
                    bool bKilledAd = false;
    
                    FindPopupToKill();
                    fnUpdateStatistics();
                }

                fnUpdateSystemSpeedAndMem();
                EnableTimer();
            }
            catch (Exception ex)
            {
                fnWriteToScanLog("Error in OnTimerKillPopup: " + ex.ToString());
                EnableTimer();
            }

        }


        /// <summary>
        /// Shows each counter's next sample as raw text with no formatting or units.
        /// </summary>
        public void fnUpdateSystemSpeedAndMem()
        {
            txtSystemSpeed.Text = theCPUCounter.NextValue().ToString();
            txtAvailMem.Text = theMemCounter.NextValue().ToString();
        }

        #endregion

        /// <summary>
        /// Each tick of the process timer reloads the optional-applications list, and nothing else
        /// runs here.
        /// </summary>
        private void timerProcessKiller_Tick(object sender, EventArgs e)
        {
            fnReloadOptionalApps();
        }

        private void btnUSS_Click(object sender, EventArgs e)
        {
            // The USS dialog is given the shared globals before it is shown modally. The menu item
            // below does the same.
            USS sys = new USS();
            sys.MyUVKGlobal = oGlobals;
          
            sys.ShowDialog();
        }



        private void uSSServiceSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            USS sys = new USS();
            sys.MyUVKGlobal = oGlobals;
            sys.ShowDialog();
        }

        private void firewallActivityToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The menu item reuses the button handler, so both give the same behaviour.
            btnFirewallActivity_Click(sender, e);

        }

        /// <summary>
        /// Windows Forms timer intervals are in milliseconds, so strong mode ticks every 11 seconds
        /// and weak mode every 21 seconds. Stop then Start restarts the countdown from the new
        /// interval.
        /// </summary>
        private void rbnPopStrong_Click(object sender, EventArgs e)
        {
            timerPopupKiller.Stop();
            timerPopupKiller.Interval = 11000;
            timerPopupKiller.Start();
        }

        /// <summary>
        /// Off only stops the timer and leaves its interval as it was, so the next Start uses the
        /// last value.
        /// </summary>
        private void rbnPopOff_CheckedChanged(object sender, EventArgs e)
        {
            timerPopupKiller.Stop();
        }

        private void rbnPopWeak_CheckedChanged(object sender, EventArgs e)
        {
            timerPopupKiller.Stop();
            timerPopupKiller.Interval = 21000;
            timerPopupKiller.Start();
        }

        /// <summary>
        /// Sets the process timer's interval like the popup options: 11 seconds for strong, 21 for
        /// weak, and stopped for off.
        /// </summary>
        private void rbnCloseStrong_CheckedChanged(object sender, EventArgs e)
        {
            timerProcessKiller.Stop();
            timerProcessKiller.Interval = 11000;
            timerProcessKiller.Start();
        }

        private void rbnCloseWeak_CheckedChanged(object sender, EventArgs e)
        {
            timerProcessKiller.Stop();
            timerProcessKiller.Interval = 21000;
            timerProcessKiller.Start();
        }

        private void rbnCloseOff_CheckedChanged(object sender, EventArgs e)
        {
            timerProcessKiller.Stop();

        }

        /// <summary>
        /// Sets the same 11-second interval as the Click handler above, so the strong setting
        /// applies whether it comes from a click or a change in checked state.
        /// </summary>
        private void rbnPopStrong_CheckedChanged(object sender, EventArgs e)
        {
            timerPopupKiller.Stop();
            timerPopupKiller.Interval = 11000;
            timerPopupKiller.Start();
        }

        private void systemAnalyzerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Summary sum = new Summary();
            sum.ShowDialog();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }



        private void manualServiceShutdownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManualServiceShutdown serv = new ManualServiceShutdown();
            serv.ShowDialog();
        }

        #region OnRefreshAV
        private void cbxUVKAVDFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The count is reset, then recounted from the chosen file under the msf folder. That
            // file also becomes the active config path in oGlobals.
            oGlobals.g_iNumAntivirusDefinitions = 0;
            oGlobals.g_strCfgFilePath = oGlobals.g_strAppPath + "\\msf\\" + cbxUVKAVDFiles.SelectedItem.ToString();
            oGlobals.g_iNumAntivirusDefinitions = oGlobals.fnCountNumAntivirusDefinitionsInFile(oGlobals.g_strCfgFilePath);
            
            // The status bar shows the count as "TN:" followed by the number of definitions, for
            // example "TN:42".
            statusBar1.Text = "TN:" + oGlobals.g_iNumAntivirusDefinitions.ToString();
        }
        #endregion

        private void configStatisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The statistics dialog is given the shared globals so it reads the same counters this
            // form updates.
            ConfigStats stat = new ConfigStats();
            stat.MyUVKGlobal = oGlobals;
            stat.ShowDialog();
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void whatIsCausingMyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This menu item runs the full scan, which deletes files and writes the report, and is
            // not a read-only analysis.
            btnZapSpyware_Click(sender, e);
    
        }



    }
}
