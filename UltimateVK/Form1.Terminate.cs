/*
 * Sets up the program's per-user registry settings on first run and closes listed processes on
 * request. fnFirstTimeArcticUVKRegistry treats a missing or empty "UVKInstall" value as the sign
 * of a first run and writes a full set of default settings. fnTerminateProcess and
 * btnXPTerminate_Click use the same matching rule: a list entry is compared with a process name
 * with ".exe" removed, or, if the entry holds a comma, with that name plus "," and the main window
 * title. Each closes a match politely first and by force if that fails, then counts it and updates
 * the statistics. Both pause timerProcessKiller while they run and restart it afterwards.
 * fnWriteToScanLog appends to the log file at g_strLogPath, while fnScanWriteToScanLog writes
 * through the shared writer g_swWriteLog.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Runtime.InteropServices;    //for DLLs 
using System.Security.Cryptography;
using System.Diagnostics;                //for Processes
using System.Security.Principal;          // Allow to get to the Administrator
using System.ServiceProcess;              //for services
using Microsoft.Win32;                    //Registry
using NetFwTypeLib;



namespace UltimateVK {
    public partial class Form1 : System.Windows.Forms.Form {
        
        /// <summary>
        /// Works in two phases: it makes sure the parent key under HKEY_CURRENT_USER\Software
        /// exists, then reads "UVKInstall" from g_keyName and writes the first-run defaults only
        /// when that value is empty. strTodaysDate is stored as given, as both the install date and
        /// "lastused".
        /// </summary>
        public void fnFirstTimeArcticUVKRegistry(string strTodaysDate){
            bool bCommandRun = false;
            try {
                // Failures here are ignored, so g_strOS keeps whatever value it had before.
                oGlobals.g_strOS = oGlobals.fnGetOS().Trim();
            } catch (System.Exception) {
            }
            
            {
                RegistryKey oRK, key;
            
                // OpenSubKey opens the key read-only and returns null when it is absent, so the
                // null test decides whether the key must be created.
                try {
                //if the master key does not exist then create it!
                  oRK = Registry.CurrentUser.OpenSubKey("Software\\Northwind Labs");
                  // Both branches close their handle right away because this method only needs the
                  // key to exist.
                  if (oRK != null) {
                   //do nothing, as the master key exists
                   oRK.Close();
                } else {
                   //create the master key
                   key = Registry.CurrentUser.CreateSubKey("Software\\Northwind Labs");
                   key.Close();
                }
            
                } catch (Exception e) {
                     Console.WriteLine(e.ToString());
                }
                
                // Convert.ToString turns a null from Registry.GetValue (key missing) into an empty
                // string, and a missing value returns the "" default. Both cases therefore lead
                // into the first-run branch below.
                string strInputUVKInstallDate = "";
                
                try {
                    //get the current contents of the key
                    strInputUVKInstallDate = Convert.ToString(Registry.GetValue(g_keyName,"UVKInstall",""));
                    
                    //detect if this is the first time we are running!
                         //we can determine this because the UVKInstall key will not exist.
                         //at the end of this if-else, we will commit the new Today's date
                         //to the UVKInstall Date.  Put all of your First-Time-Code in this if! 
                    if (strInputUVKInstallDate.Length == 0) {
                        // ShowDialog is modal, so the defaults are written only after the user
                        // closes the message window.
                        UVKMessage oUVKForm = new UVKMessage();
                            oUVKForm.MyMessage = "Running UltimateVK for the first time...";
                        oUVKForm.ShowDialog();
                      
                     
                        
                        // Set before any registry write, so the flag stays true even if a later
                        // SetValue throws and the rest of the block is skipped.
                        oGlobals.g_bFirstTimeRunning = true;
                        //add all the ultimatevk starting values here - for first time
                        
                            Registry.SetValue(g_keyName,"UVKInstall",strTodaysDate,RegistryValueKind.String);
                            // Every default is stored as a REG_SZ string, numeric and on/off
                            // settings included, so readers must parse them from text.
                            Registry.SetValue(g_keyName,"LicenseType","demo",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"Owner","",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"uvp","",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"batoy","0",RegistryValueKind.String);
                            // Records the machine's host name as resolved by Dns.GetHostName when
                            // the first run happens.
                            Registry.SetValue(g_keyName,"batoyip",Dns.GetHostName(),RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"numtimeslicenseenterredwrong","0",RegistryValueKind.String);		
                            // The path is built from g_strAppPath, so it points inside the folder
                            // the program ran from on its first run.
                            Registry.SetValue(g_keyName,"VirusDefFile",oGlobals.g_strAppPath + "\\msf\\uvk.cfg",RegistryValueKind.String);   
                            Registry.SetValue(g_keyName,"PromptForQuarantine","0",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"OS","",RegistryValueKind.String);   
                            Registry.SetValue(g_keyName,"Flavor","",RegistryValueKind.String); 
                            Registry.SetValue(g_keyName,"Browser","",RegistryValueKind.String); 
                            Registry.SetValue(g_keyName,"SpwaFolder","",RegistryValueKind.String); 
                            Registry.SetValue(g_keyName,"UserName","",RegistryValueKind.String); 
                            Registry.SetValue(g_keyName,"MachineName","",RegistryValueKind.String); 
                            Registry.SetValue(g_keyName,"NETFramework","",RegistryValueKind.String); 
                            Registry.SetValue(g_keyName,"USSConfig","default",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"AutoUpdateVirusDefs","0",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"ScanLevel","0",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"AutoReportToCops","0",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"AutoMonitorStartups","0",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"ComprehensiveScan","0",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"DisplayPromptOnScan","0",RegistryValueKind.String);
                            // The two intervals and the "strong"/"weak" choices below are stored
                            // as plain strings, to be read back by other code.
                            Registry.SetValue(g_keyName,"TimerStrongInterval","11000",RegistryValueKind.String);   
                            Registry.SetValue(g_keyName,"TimerWeakInterval","21000",RegistryValueKind.String);   
                            Registry.SetValue(g_keyName,"StartupPopupTimer","strong",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"StartupProcessTimer","weak",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"ScanForSpyware","1",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"AutoBlockPopups","1",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"SplashOnStartup","1",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"ShadowUVK","0",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"FightingForce","0",RegistryValueKind.String);
                            Registry.SetValue(g_keyName,"CheckSum","0",RegistryValueKind.String);    
                            Registry.SetValue(g_keyName,"SplashDelay","0",RegistryValueKind.String);
                            // Also sets "lastused" to the same date as "UVKInstall", so both match
                            // after a first run.
                            oGlobals.g_bFirstTimeRunning = true;
                            //last used is stamped on the first run only; fnWriteLastRunDate stamps it after a download
                            Registry.SetValue(g_keyName,"lastused",strTodaysDate,RegistryValueKind.String);
                    }
                //update lastip

                Registry.SetValue(g_keyName,"lastip","",RegistryValueKind.String);		
                
                } catch (Exception e) {
                 }
                
            }
        }
        
        /// <summary>
        /// Returns the text after the last backslash, or the input unchanged if it has no
        /// backslash. Example: "C:\tools\app.exe" has a backslash at index 2, its last one is at
        /// index 8, so Substring(9) returns "app.exe". A trailing backslash returns "". A null
        /// argument throws.
        /// </summary>
        public string fnGrabFileNameOnly(string strFullPathFileName) {
            string strOnlyFileName = strFullPathFileName;
            // This search only decides whether any backslash exists. The cut point comes from
            // LastIndexOf below.
            int iMatchingSlashIndex = strFullPathFileName.IndexOf(@"\",0);
            
            if (iMatchingSlashIndex >= 0) {
                strOnlyFileName = strFullPathFileName.Substring(strFullPathFileName.LastIndexOf(@"\") + 1);
            }
            return strOnlyFileName;
        }
        
        
        /// <summary>
        /// Looks for processes matching strLine in the snapshot g_oRunningProcesses instead of
        /// taking a fresh list. The loop keeps going after a match, so every matching process in
        /// the snapshot gets closed.
        /// </summary>
        private void fnTerminateProcess(string strLine) {
            // Stopping the timer keeps its tick from running while this scan closes processes. It
            // is started again at the end, whether or not an exception occurred.
            this.timerProcessKiller.Stop();
            try {
                System.Diagnostics.Process[] procs;
                
                bool bIsDuo = false;
                int iPid = 0;
                
            
            //scanning the operation system processes for the offending one
                iPid = 0;
            
                //get a list of running processes
                procs = g_oRunningProcesses;
                    // If reading a process property throws, control jumps to the outer catch, and
                    // the processes left in the snapshot are not examined.
                    foreach (Process proc in procs) {
                        // The snapshot may hold processes that have ended since it was taken.
                        // Those are skipped before any of their properties are read.
                        if (proc.HasExited) continue;
                        string strNm = "";
                        string strTrimmedNm = "";
                        strNm = proc.ProcessName;
                             strTrimmedNm = strNm;
                             // Replace removes every ".exe" in the name, not just a final one.
                             // "setup.exe" becomes "setup". The > 0 test ignores a name that
                             // starts with ".exe".
                             if (strNm.IndexOf(".exe") > 0) {
                               
                               strTrimmedNm = proc.ProcessName.Replace(".exe","");
                             }
                             
                             
                             
                             
                             // A comma in the entry means it names a process together with its
                             // window title, so the title is added to the candidate before
                             // comparing.
                             if (strLine.Contains(",")) {
                                   bIsDuo = true;
                                   strLine.Trim();
                                   
                                   
                                   // Example: process "notepad" with title "Untitled - Notepad"
                                   // becomes "notepad,Untitled - Notepad", which matches only an
                                   // entry in exactly that form.
                                   strTrimmedNm += "," + proc.MainWindowTitle.Trim();            //add the title bar part 
                             } else {
                                 bIsDuo = false;
                             }
                                
                             // CompareTo returns zero only when the two strings are equal under
                             // the current culture's comparison, so case and spacing must match.
                             if (strLine.CompareTo(strTrimmedNm) == 0) {    
                    {
                      
                        bool bProcCanBeClosed = false;
                        bool bTerminatedSuccess = false;
                        
                              
                              // Saved before any close attempt so that the log messages and
                              // taskkill can still name the process.
                              iPid = proc.Id;
                              
                              fnWriteToScanLog("Now Closing App: " + proc.ProcessName);
                              // CloseMainWindow sends a close request and returns false when the
                              // process has no main window or the window cannot take the request.
                              // Only then do the forced steps below run.
                              bProcCanBeClosed = proc.CloseMainWindow();
                              
                              try {
                                  // If the close request succeeded, this block does nothing and
                                  // the process counts as terminated, though it only received a
                                  // request.
                                  if (!bProcCanBeClosed) {
                                       proc.Kill();
                                       proc.Close();
                                  }
                                  bTerminatedSuccess = true;
                              }
                              catch (System.Exception es3) {
                                 bTerminatedSuccess = false;
                                 System.Console.WriteLine(es3.ToString());
                                 fnWriteToScanLog("Terminate problem: " + iPid.ToString() + " " + es3.ToString());
                              }
                              
                              
                              //Hard kill using taskkill
                              try {
                                   // Runs taskkill /F against the saved pid after Kill, even when
                                   // Kill already succeeded, and waits for taskkill to finish.
                                   if (!bProcCanBeClosed) {
                                    System.Diagnostics.Process oProcess;
                                    oProcess = new Process();
                                    oProcess.EnableRaisingEvents=false;
                                    oProcess.StartInfo.FileName = "taskkill";
                                    oProcess.StartInfo.Arguments = @"/F /pid " + iPid.ToString();
                                    oProcess.Start();
                                    oProcess.WaitForExit();
                                    oProcess.Dispose();
                                   }
                                  // This assignment replaces the result of the Kill step, so
                                  // success here depends only on whether taskkill could be started
                                  // and waited on.
                                  bTerminatedSuccess = true;
                              } catch (System.Exception es2) {
                                  bTerminatedSuccess = false;
                                  System.Console.WriteLine(es2.ToString());
                                  fnWriteToScanLog("Terminate problem with Hard Kill for pid " + iPid.ToString() + ": " + es2.ToString());
                              }
                            
                              // On success the entry is removed from lstOptionalApps, the global
                              // count of closed processes goes up, and the statistics display is
                              // refreshed.
                              if (bTerminatedSuccess) {
                                    lstOptionalApps.Items.Remove(strLine);
                                    oGlobals.g_iBadProcsFoundAndClosed++;
                                    fnUpdateStatistics();
                              } else {
                                  
                              }
                       
                       
                    
                          
                    }
                    
                    
                    
                }
                
                
            }
                // Reached once the whole snapshot has been checked, whether or not anything
                // matched.
                fnUpdateStatusBar("","Termination Completed.");

            } catch (System.Exception ex) {
             Console.WriteLine("Error in fnTerminateProcess " + ex.ToString());
             fnWriteToScanLog("Error in fnTerminateProcess " + ex.ToString());
            }
        
            
            // Restarts the paused timer after the try/catch, so it runs again even after an error.
            this.timerProcessKiller.Start();
        }
        
        
        /// <summary>
        /// Works like fnTerminateProcess, but takes a fresh process list, uses the item the user
        /// selected, stops after the first successful close, and then rebuilds the list.
        /// </summary>
        private void btnXPTerminate_Click(object sender, System.EventArgs e) {
            this.timerProcessKiller.Stop();
            try {
                System.Diagnostics.Process[] procs;
                
                string strLine;
                bool bIsDuo = false;
                int iPid = 0;
                
            
            //scanning the operation system processes for the offending one
                //get the text that the user clicked on
                if (lstOptionalApps.Items.Count > 0) {
                   // The count check only makes sure the list is not empty. The selected item is
                   // converted to a string and used as the text to match.
                   strLine = lstOptionalApps.SelectedItem.ToString();
                iPid = 0;
            
                //get a list of running processes
                    procs = System.Diagnostics.Process.GetProcesses();
                    // GetProcesses takes a new snapshot on each click, unlike the stored list that
                    // fnTerminateProcess uses.
                    foreach (Process proc in procs) {
                        if (proc.HasExited) continue;
                        // Shows each process name in the status bar as the scan goes through the
                        // list.
                        fnUpdateStatusBar("Now scanning Operating System processes...", proc.ProcessName);
                        string strNm = "";
                        string strTrimmedNm = "";
                        strNm = proc.ProcessName;
                             strTrimmedNm = strNm;
                             if (strNm.IndexOf(".exe") > 0) {
                               
                               strTrimmedNm = proc.ProcessName.Replace(".exe","");
                             }
                             
                             
                             
                             
                             if (strLine.Contains(",")) {
                                   bIsDuo = true;
                                   strLine.Trim();
                                   
                                   
                                   strTrimmedNm += "," + proc.MainWindowTitle.Trim();            //add the title bar part 
                             } else {
                                 bIsDuo = false;
                             }
                                
                             // Uses the same comparison as fnTerminateProcess: process name
                             // without ".exe", plus ",title" when the entry has a comma.
                             if (strLine.CompareTo(strTrimmedNm) == 0) {    
                    {
                      
                        bool bProcCanBeClosed = false;
                        bool bTerminatedSuccess = false;
                        
                              
                              iPid = proc.Id;
                              
                              fnWriteToScanLog("Now Closing Optional App: " + proc.ProcessName);
                              bProcCanBeClosed = proc.CloseMainWindow();
                              
                              try {
                                  if (!bProcCanBeClosed) {
                                       proc.Kill();
                                       proc.Close();
                                  }
                                  bTerminatedSuccess = true;
                              }
                              catch (System.Exception es3) {
                                 bTerminatedSuccess = false;
                                 System.Console.WriteLine(es3.ToString());
                                 fnWriteToScanLog("Terminate problem: " + iPid.ToString() + " " + es3.ToString());
                              }
                              
                              
                              //Hard kill using taskkill
                              try {
                                   if (!bProcCanBeClosed) {
                                    System.Diagnostics.Process oProcess;
                                    oProcess = new Process();
                                    oProcess.EnableRaisingEvents=false;
                                    oProcess.StartInfo.FileName = "taskkill";
                                    oProcess.StartInfo.Arguments = @"/F /pid " + iPid.ToString();
                                    oProcess.Start();
                                    oProcess.WaitForExit();
                                    oProcess.Dispose();
                                   }
                                  bTerminatedSuccess = true;
                              } catch (System.Exception es2) {
                                  bTerminatedSuccess = false;
                                  System.Console.WriteLine(es2.ToString());
                                  fnWriteToScanLog("Terminate problem with Hard Kill for pid " + iPid.ToString() + ": " + es2.ToString());
                              }
                            
                              if (bTerminatedSuccess) {
                                    lstOptionalApps.Items.Remove(strLine);
                                    oGlobals.g_iBadProcsFoundAndClosed++;
                                    fnUpdateStatistics();
                                       // Ends the scan after the first successful close, so any
                                       // other process matching the same entry stays running.
                                       break;  
                              } else {
                                  
                              }
                       
                       
                    
                          
                    }
                    
                    
                    
                }
                
                
            }
                     // Shown only when the list had items. After this, btnXPRefreshOptionals_Click
                     // is called with the same sender and arguments to rebuild the list.
                     fnUpdateStatusBar("","Termination Completed.");
                }
            
                //refresh the reallt list for optional processes
                 btnXPRefreshOptionals_Click(sender, e);
                
            } catch (System.Exception ex) {
             Console.WriteLine("Error in btnXPTerminate_Click " + ex.ToString());
             fnWriteToScanLog("Error in btnXPTerminate_Click " + ex.ToString());
            }
        
            
            // Runs after the try/catch, so the timer resumes even when an error ended the scan
            // early.
            this.timerProcessKiller.Start();
        }
        
        
        //writelog definition
        private void fnScanWriteToScanLog(string strInString) {
                try {
                   // Writes through the shared writer g_swWriteLog, which must already be open.
                   // This method neither opens nor closes it.
                   oGlobals.g_swWriteLog.WriteLine(strInString);
                   // Every logged line is also shown in the status bar with the prefix "Log
                   // update: ".
                   fnUpdateStatusBar("Log update: ",strInString);

               } catch (System.Exception ex) {
                      // Any failure, such as the writer not being open, is only printed to the
                      // console, so the caller carries on.
                      Console.WriteLine(ex.ToString());
                }
        }
        
        //writelog definition
        private void fnWriteToScanLog(string strInString) {
                try {
                   
                 // Opens the file at g_strLogPath in append mode on each call, so lines from
                 // earlier runs are kept and the file is released between writes.
                 StreamWriter logswrite = new StreamWriter(oGlobals.g_strLogPath, true);
                    logswrite.WriteLine(strInString);
                    fnUpdateStatusBar("Log update: ",strInString);

                  
                   // Closing flushes the line to disk. This is reached only if the write and the
                   // status bar update did not throw.
                   logswrite.Close();

               } catch (System.Exception ex) {
                      Console.WriteLine(ex.ToString());
                }
        }
    }
    
}
