/*
 * Runs a malware scan from one button click, driven by a definitions file read into
 * oGlobals.g_strArrVirusDefinitions, where each line starts with a tag such as <Process Exe>,
 * <Location>, <RegLocation>, <Service> or </Antivirus> followed by a value. The click handler
 * first checks running processes against those lines. For each match it asks the process's main
 * window to close, then starts from the index that fnFindBadProcessExeInArray stores in
 * g_iUVKFilePos, so fnFindNextBadRegLocation and fnFindNextBadAppLocation can pick the registry
 * entry and path listed after the match. Optional passes then delete spyware files matched by
 * wildcard and, in comprehensive mode, walk every definition line. Counters in oGlobals feed
 * fnUpdateStatistics throughout, each step is written to the log held in g_swWriteLog, and when
 * g_bFightingForce is set a dated copy of a scan file is uploaded over FTP.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.ServiceProcess;
using NetFwTypeLib;
using System.Collections;
using System.Security.Principal;
using System.Drawing;
using System.IO;

namespace UltimateVK
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs the whole scan synchronously inside the click handler, in this order: settings,
		/// definitions, the process pass, the optional spyware and comprehensive passes, and the
		/// optional upload. Counters are reset first so the statistics describe this scan, except
		/// where g_bFirstTimeRunning gates them.
		/// </summary>
		private void btnXPScan_Click(object sender, System.EventArgs e)
		{
			// Image.FromFile throws if scanimage.gif is missing from the application folder; this
			// happens before the log is opened, so such a failure writes no log line.
			pictureBox1.Image = Image.FromFile(Path.Combine(oGlobals.g_strAppPath, "scanimage.gif"));

			// Settings are reloaded at the start of each scan, before any of the oGlobals flags
			// below are read.
			oGlobals.fnLoadAppSettings();

			// This snapshot is kept in the form field g_oRunningProcesses; the process pass itself
			// walks a second snapshot taken further down.
			g_oRunningProcesses = Process.GetProcesses();

			oGlobals.g_iNumAntivirusDefinitions = 0;

			bool bFoundProcess = false;
			int iGetProcsFrequency=0;
			oGlobals.g_iNumAntivirusDefinitions = 0;
			oGlobals.g_iProcessesScanned = 0;
			oGlobals.g_iBadProcsFoundAndClosed = 0;
			oGlobals.g_iFilesScanned = 0;
			oGlobals.g_iSpyAdFoundAndTerminated = 0;
			oGlobals.g_iVirusesFoundAndKilled =0;
			oGlobals.g_iRegistryEntriesScanned = 0;
			oGlobals.g_iRegistryEntriesFixed = 0;
			oGlobals.g_iFoldersScanned = 0;
			oGlobals.g_iBadPathsScanned = 0;
			oGlobals.g_iBadPathsFixed = 0;
			oGlobals.g_iWormsKilled=0;
			oGlobals.g_iPopupsBlocked=0;
			oGlobals.g_iBrowserWindowsScanned=0;
			bBrowserScanOnce = false;
			// Progress starts from zero; its Maximum is set once the amount of work has been
			// estimated below.
			progressBar1.Value = 0;

			// The log is opened in append mode so each scan adds to the earlier ones. It is closed
			// in the finally at the end of this method.
			oGlobals.g_swWriteLog = new StreamWriter(oGlobals.g_strLogPath,true);
			try
			{
			fnScanWriteToScanLog("***************NEW SCAN*****************");

			// Reads the definitions file line by line into a fresh list, replacing any earlier
			// one. The helper methods at the end of this class index this list, so it must be
			// filled before any of them is called.
			System.IO.StreamReader myFile = new System.IO.StreamReader(oGlobals.g_strCfgFilePath);
            
			oGlobals.g_strArrVirusDefinitions = new System.Collections.ArrayList();
			
			string virus_line;    
			while((virus_line = myFile.ReadLine()) != null)
			{
				try
				{
					//Add the virus definition to the array of the entire Virus Definitions
					//Adding now to memory for quicker and easier scanning.
					oGlobals.g_strArrVirusDefinitions.Add(virus_line);
				}
				catch(Exception se)
				{
				
				}
			}    
			myFile.Close();
			
			//Adding up the progress bar example
			lstOptionalApps.Items.Clear();

			// The progress estimate is one tick per process in this snapshot, plus a share for the
			// spyware and comprehensive passes when they are enabled.
			Process[] localprocesses = Process.GetProcesses();
			int Iprogressbarmax = localprocesses.GetLength(0);
			FileInfo f = new FileInfo(oGlobals.g_strUVKSpwa);
			// Example: a 5000-byte spyware definitions file adds 100 to the maximum.
			// ProgressBar.Increment stops at Maximum, so an estimate that is too low only makes
			// the bar reach the end early.
			if(oGlobals.g_bScanForSpyware)
			{
				// The size is read even when spyware scanning is off, so the file must exist.
				Iprogressbarmax+= Convert.ToInt32(f.Length)/50;
			}
			
			// The definitions file size divided by 47 is added the same way, for instance 4700
			// bytes add 100. A failure while reading the size leaves the estimate without this
			// share.
			if(oGlobals.g_bIsComprehensive == true)
			{
				FileInfo fi = new FileInfo(oGlobals.g_strCfgFilePath);
				try
				{
					Iprogressbarmax+= Convert.ToInt32(fi.Length)/47;
				}
				catch(Exception prge)
				{
				}
			}
			progressBar1.Maximum = Iprogressbarmax;

			fnScanWriteToScanLog("Checking processes...");
			//Starting to scan down the list
			foreach(Process proc in localprocesses) {
				// Processes that have ended since the snapshot are skipped and do not advance the
				// progress bar; the bar is set to Maximum at the end anyway.
				if (proc.HasExited) continue;

				// Each live process counts as one process and one file scanned.
				oGlobals.g_iProcessesScanned++;
				oGlobals.g_iFilesScanned++;
				fnUpdateStatistics();
				
				fnUpdateStatusBar("Now scanning Operating System processes...",proc.ProcessName);
				fnWriteToScanLog("Now scanning Operating System processes..." + proc.ProcessName);
				// These are exact, case-sensitive name matches. They are listed in
				// lstOptionalApps, which was cleared above, and the scan goes on with them like
				// any other process.
				if(proc.ProcessName.CompareTo("YPager") ==0 || proc.ProcessName.CompareTo("IEXPLORE") == 0 || proc.ProcessName.CompareTo("notepad") == 0)
					lstOptionalApps.Items.Add(proc.ProcessName);

				//Gotta test to see if a .exe is running as a Process, ie. Spybot.exe
				string proc_name = ""; 
				string proc_new_name = "";
				proc_name = proc.ProcessName;
				bool bExeChecked = false;
			
				//Test for process exe name
				if(proc_name.IndexOf(".exe") >0)
				{
					// A name containing ".exe" is first matched against the <Process Exe> entries.
					// Only on a hit is it tried again without ".exe" through
					// fnFindBadProcessInArray, and that second result decides.
					bFoundProcess = fnFindBadProcessExeInArray(proc_name);
					fnWriteToScanLog("Found bad process exe in array: " + proc_name);
					if(bFoundProcess == true)
					{
						//edit out the ".exe" now and try again
						proc_new_name = proc.ProcessName.Replace(".exe","");
						bFoundProcess = fnFindBadProcessInArray(proc_new_name);
						bExeChecked = true;
					}
				}
				// Otherwise the bare name is tried first and then the name with ".exe" appended,
				// so both spellings get a lookup.
				if(!bExeChecked)
				{
					bFoundProcess = fnFindBadProcessInArray(proc.ProcessName);
					if(!bFoundProcess)
						bFoundProcess = fnFindBadProcessInArray(proc.ProcessName+ ".exe");
				}
			
	 			// A match runs three steps in this order: close the window, fix the registry entry
	 			// listed after the match, then delete the path listed after it. The last two
	 			// depend on g_iUVKFilePos still pointing at the matched definition.
	 			if(bFoundProcess == true)
				{
					bool	bcloseWin;
					bcloseWin = false;
					// ShowDialog is modal, so with prompts turned on the scan pauses until each
					// message is dismissed.
					if(oGlobals.g_bDisplayPromptOnScan == true)
					{
						UVKMessage myMessage = new UVKMessage();
						myMessage.MyMessage = "Found one: " + proc.ProcessName +  " Now closing...";
						myMessage.ShowDialog();
					}
					fnScanWriteToScanLog("Found proc badregandpath: " + proc.ProcessName + " Now closing...");
					// CloseMainWindow returns false for processes without a main window. The Close
					// call below releases this component's handle and does not end the process, so
					// only a successful CloseMainWindow is counted.
					bcloseWin = proc.CloseMainWindow();
					if(bcloseWin)
					{
						// A closed process counts toward the totals only on the first scan of the
						// session; g_bFirstTimeRunning is cleared near the end of this method.
						if(oGlobals.g_bFirstTimeRunning == true)
						{
							oGlobals.g_iBadProcsFoundAndClosed+=1;
							oGlobals.g_iVirusesFoundAndKilled+=1;
							fnUpdateStatistics();
						}
							
						fnScanWriteToScanLog("CloseMain was successful");
					}
					else
					{
						fnScanWriteToScanLog("CloseMain FAILED");
					}
											
					try
					{
						proc.Close();
										
						fnScanWriteToScanLog("Soft Close was successful");
					}
					catch(Exception fe)
					{
						fnScanWriteToScanLog("Soft Close FAILED" + fe.ToString());
					}
				
					//delete associated reg and apps out of bad process list
					string regpath = fnFindNextBadRegLocation();
					// The lookup starts at g_iUVKFilePos and returns "" when no usable registry
					// line follows. The hive prefix is removed, so
					// "HKEY_LOCAL_MACHINE\SOFTWARE\Bad" becomes "SOFTWARE\Bad".
					regpath = regpath.Replace("HKEY_LOCAL_MACHINE\\","");
				
					oGlobals.g_iRegistryEntriesScanned++;
					fnUpdateStatistics();
				
					if(regpath.CompareTo("") != 0)
					{
						ModifyRegistry rSubKey = new ModifyRegistry();
					
						int firsteq = 0;
						int lastslash=0;
						// A path with "=" is treated as a value to rewrite, and a path without "="
						// as a key tree to delete. The key ends at the last backslash before the
						// "=", so data holding a path keeps its backslashes.
						firsteq = regpath.IndexOf("=");
						// Example: "SOFTWARE\Foo\Run\bad=C:\x.exe" gives firsteq 20 and lastslash
						// 17, so the key is "SOFTWARE\Foo\Run\", the value name is "bad" and the
						// data is "=C:\x.exe". Without an "=", lastslash is computed from the
						// whole path but is not used.
						lastslash = (firsteq == -1 ? regpath : regpath.Substring(0, firsteq)).LastIndexOf("\\") + 1;
						if(firsteq == -1)
						{
							rSubKey.SubKey = regpath;
							rSubKey.ShowError=true;
							if(oGlobals.g_bDisplayPromptOnScan == true)
							{
								UVKMessage myMessage = new UVKMessage();
								myMessage.MyMessage = rSubKey.SubKey;
								myMessage.ShowDialog();
								fnScanWriteToScanLog("RegKey to close: " + rSubKey.SubKey);
							}
							// The result of DeleteSubKeyTree is kept in deleted; the quote branch
							// below does not change it.
							bool deleted= rSubKey.DeleteSubKeyTree();
							// A path holding double quotes gets a second attempt.
							// DeleteSubKeyValue is called with the quotes removed, then DeleteKey
							// is called with the original text.
							if(regpath.IndexOf("\"")>=0)
							{
							
								rSubKey.SubKey = regpath.Replace("\"","");
								rSubKey.DeleteSubKeyValue();
								rSubKey.DeleteKey(regpath);
							}
							fnScanWriteToScanLog("Registry Subkey Deleted: " + regpath);
						
							// On the first scan, the key branch adds one to the total whether or
							// not the deletion succeeded.
							if(oGlobals.g_bFirstTimeRunning == true)
							{
								oGlobals.g_iVirusesFoundAndKilled+=1;
								fnUpdateStatistics();
							}
						
							if(deleted == true)
							{
								// An entry counts as fixed only when the deletion reported success
								// and Read then returns a non-empty string; the ?. operator treats
								// a null result like an empty one.
								if (rSubKey.Read(regpath)?.Length > 0)
								{           
									oGlobals.g_iRegistryEntriesFixed+=1;
									fnUpdateStatistics();
								}
							}
						}
						else
						{
							string subpath="";
							subpath = regpath.Substring(lastslash, firsteq-lastslash);
							rSubKey.SubKey = regpath.Substring(0,lastslash);
							rSubKey.ShowError=true;
						
							if(oGlobals.g_bDisplayPromptOnScan == true)
							{
								UVKMessage myMessage = new UVKMessage();
								myMessage.MyMessage = regpath;
								myMessage.ShowDialog();
								fnWriteToScanLog("Found bad reg path: " + regpath);
							}
							// Write gets the value name and the text from the "=" onward, so the
							// written data starts with "=".
							bool written = rSubKey.Write(subpath, regpath.Substring(firsteq, regpath.Length- firsteq));
							fnScanWriteToScanLog("Registry Subkey Fix: " + subpath + " to " + regpath);
							if(written == true)
							{
								// The fix is counted only when Write succeeded and a Read of the
								// full path returns text.
								if (rSubKey.Read(regpath).Length > 0)
								{           
									oGlobals.g_iRegistryEntriesFixed+=1;
									fnUpdateStatistics();
								}
							}
							if(oGlobals.g_bFirstTimeRunning == true)
							{
								oGlobals.g_iVirusesFoundAndKilled+=1;
								fnUpdateStatistics();
							}
						}
					}
				
					//delete associated folders of the reg/path
					fnWriteToScanLog("Now deleting bad app folders of bad paths...");	
					// A trailing backslash is dropped, so "C:\WINDOWS\" meets the system-folder guard
					// below as "C:\WINDOWS".
					string strDelBadPath = fnFindNextBadAppLocation().TrimEnd('\\');
					// The folder and file counters rise even when no bad path is found.
					oGlobals.g_iFoldersScanned++;
					oGlobals.g_iFilesScanned++;
					// The path needs a backslash after its first character, so "" and bare names
					// are skipped. The files of the parent folder are then added to the scanned
					// count; for "C:\Bad\x.exe", the files in "C:\Bad" are counted.
					if(strDelBadPath.Length >0 && strDelBadPath.LastIndexOf("\\") > 0)
					{
						string strDynamicFolder = strDelBadPath.Substring(0, strDelBadPath.LastIndexOf("\\"));
						oGlobals.g_iFilesScanned += oGlobals.fnCountFilesInFolder(strDynamicFolder);
						fnUpdateStatistics();

						if(strDelBadPath.CompareTo("") != 0)
						{
							try
							{
						
								// A dot anywhere after the first character marks the path as a
								// single file. A folder whose name contains a dot is therefore
								// only checked with File.Exists and never goes to the directory
								// branch.
								if(strDelBadPath.IndexOf(".") > 0)
								{
									oGlobals.g_iFilesScanned++;
									oGlobals.g_iFoldersScanned++;
									fnUpdateStatistics();
							
									if (System.IO.File.Exists(strDelBadPath))
									{
										// File exists
										if(oGlobals.g_bDisplayPromptOnScan == true)
										{
											UVKMessage myMessage = new UVKMessage();
											myMessage.MyMessage = strDelBadPath;
											myMessage.ShowDialog();
											fnWriteToScanLog(strDelBadPath);
										}
										// ReadOnly is cleared first because File.Delete throws
										// UnauthorizedAccessException on a read-only file.
										FileInfo fi = new FileInfo(strDelBadPath);

										//delete readonly file attributes, if any
										if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
											fi.Attributes -= FileAttributes.ReadOnly;

										System.IO.File.Delete(strDelBadPath);
										fnScanWriteToScanLog("Bad Path deleted: " + strDelBadPath);

										oGlobals.g_iBadPathsFixed +=1;
										fnUpdateStatistics();
									}	
								}
								else
								{
									//only delete directory for bad paths which have no "." value, anything else just delete the one file only
									oGlobals.g_iFoldersScanned++;
									oGlobals.g_iFilesScanned++;
									oGlobals.g_iBadPathsScanned++;
									fnUpdateStatistics();
							
									// The guard is case-insensitive through ToLower. Examples:
									// "C:" (shorter than 3), "C:\WINDOWS" (10), "C:\WINNT" (8) and
									// "C:\WINDOWS\system32" (19) are left alone. "C:\WINDOWS\Temp"
									// (15) passes, because it is longer than 10 and contains
									// neither "winnt" nor "system32".
									if(strDelBadPath.Length < 3 || (strDelBadPath.ToLower().IndexOf("windows") != -1 && strDelBadPath.Length <=10) || (strDelBadPath.ToLower().IndexOf("winnt") != -1 && strDelBadPath.Length <=8) || (strDelBadPath.ToLower().IndexOf("system32") != -1 && strDelBadPath.Length <=20))
									{
										//system folders are left alone
									}
									else
									{
										if (System.IO.Directory.Exists(strDelBadPath))
										{
											// File exists
											if(oGlobals.g_bDisplayPromptOnScan == true)
											{
												UVKMessage myMessage = new UVKMessage();
												myMessage.MyMessage = strDelBadPath;
												myMessage.ShowDialog();
												fnWriteToScanLog("Nested folder of bad app path:" + strDelBadPath);
											}
											FileInfo fi = new FileInfo(strDelBadPath);

											//delete readonly file attributes, if any
											if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
												fi.Attributes -= FileAttributes.ReadOnly;

											// The recursive delete removes the folder with
											// everything in it; if the delete throws, the catch
											// below logs the failure and the loop continues.
											System.IO.Directory.Delete(strDelBadPath, true);
											fnScanWriteToScanLog("Bad directory deleted: " + strDelBadPath);
											oGlobals.g_iBadPathsFixed +=1;
											fnUpdateStatistics();
										}
									}
								}
							}
							catch (Exception eDel)
							{
								// Any failure in the path step is written to the console and the
								// log, and the loop moves on to the next process.
								Console.WriteLine(eDel.ToString());
								fnScanWriteToScanLog("Bad path could not be deleted: " + strDelBadPath + " " + eDel.ToString());
							}
						} // if(strDelBadPath...
					} 
				}

			// One tick is added for each live process.
			progressBar1.Increment(1);
			}//ending foreach on the processes being scanned

			// Without comprehensive mode, the status shows completion here, even though the
			// optional spyware pass still runs after it.
			if (oGlobals.g_bIsComprehensive == false)
			{
				fnUpdateStatusBar("", "Scan Completed.");
			}
			
			if(oGlobals.g_bScanForSpyware)
			{
				fnUpdateStatusBar("Now Scanning for ", "Spyware...");
				fnScanWriteToScanLog("Now Scanning for Spyware");
				System.IO.StreamReader srSpywareDefs = new System.IO.StreamReader(oGlobals.g_strUVKSpwa);
				
				// Matches are searched in the Cookies special folder unless g_strSpywareFolder
				// names a folder that exists; an override naming a missing folder is ignored and
				// nothing is logged.
				string sSPYPath = Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
						
				if(oGlobals.g_strSpywareFolder.Length > 0)
				{
					if(System.IO.Directory.Exists(oGlobals.g_strSpywareFolder))
					{
						fnScanWriteToScanLog("Spyware folder override from " + sSPYPath + " to " + oGlobals.g_strSpywareFolder);
						sSPYPath = oGlobals.g_strSpywareFolder;
					}
				}
				string spyware_line; 
				string sIndFile="";
				ArrayList arrSpywareLines = new ArrayList();
				char[] tok = "*".ToCharArray();
				try
				{
					// All definition lines are read before anything is deleted; a read error is
					// logged and the lines read so far are kept.
					while((spyware_line = srSpywareDefs.ReadLine()) != null)
					{
						arrSpywareLines.Add(spyware_line);
						iGetProcsFrequency++;
					}
				}
				catch(Exception re)
				{
					Console.WriteLine(re.ToString());
					fnScanWriteToScanLog(re.ToString());
				}
				srSpywareDefs.Close();
				try
				{
				if(arrSpywareLines.Count >0)
				{
					for(int i=0;i<arrSpywareLines.Count;i++)
					{
						oGlobals.g_iProcessesScanned++;
						progressBar1.Increment(1);
						fnUpdateStatistics();
						this.Refresh();
						sIndFile=arrSpywareLines[i].ToString();

						//only wildcard entries are searched for
						string[] sParts = sIndFile.Split(tok);
						// Only lines containing "*" are used, and the whole line becomes the
						// GetFiles pattern. For example, "*ads*" finds every file in the top
						// folder whose name contains "ads". Lines without "*" are skipped but
						// still advance the bar.
						if(sParts.Length >= 2)
						{
							//Directory.GetFiles returns files that exist in that directory and match the search pattern
							string[] spyFile = Directory.GetFiles(sSPYPath,sIndFile);

							for(int mycount =0;mycount<spyFile.Length;mycount++)
							{
								string spyware_file_delete = spyFile[mycount];
								// Each match is counted as found and terminated before the delete,
								// so a failed delete still raises the counters and is only logged.
								try
								{
									progressBar1.Increment(1);
									fnUpdateStatistics();
									this.Refresh();

									oGlobals.g_iSpywareCookiesScanned++;
									fnUpdateStatistics();
									fnUpdateStatusBar("Found a spyware...", fnGrabFileNameOnly(spyware_file_delete));
									fnScanWriteToScanLog("Found a spyware..." + fnGrabFileNameOnly(spyware_file_delete));
									oGlobals.g_iSpyAdFoundAndTerminated+=1;
									oGlobals.g_iVirusesFoundAndKilled+=1;
									fnUpdateStatistics();
		
									FileInfo fi = new FileInfo(spyware_file_delete);
									// delete readonly file attributes, if any
									if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
										fi.Attributes -= FileAttributes.ReadOnly;

									System.IO.File.Delete(spyware_file_delete);
								}
								catch(Exception eee)
								{
									Console.WriteLine(eee.ToString());
									fnScanWriteToScanLog(eee.ToString());
								}
							} //for each actual spyware found
						}
					} // for each spyware definition
				}
				}
				catch(Exception f1)
				{
					// An error outside a single file, such as GetFiles on a missing folder, ends
					// the whole spyware pass and is written only to the console.
					Console.WriteLine(f1.Message);
				}
			}

			if (oGlobals.g_bIsComprehensive)
			{
				string sIndFile="";
				string sPathEnd="";
				string sPathBeginning="";
				int lowindex=0;
				int highindex=0;
				int virusDefinitionIterator=0;
				bool bInAntiVirus=false;
				string sScrubbedPath="";
				fnUpdateStatusBar("Now doing comprehensive scan...", "");
				fnWriteToScanLog("Now doing comprehensive scan...");

				// Walks every definition line once. Each line is handled in its own try, so a
				// failure is logged and the next line still runs.
				for(virusDefinitionIterator=0;virusDefinitionIterator< oGlobals.g_strArrVirusDefinitions.Count;virusDefinitionIterator++)
				{
				try
				{
				virus_line = oGlobals.g_strArrVirusDefinitions[virusDefinitionIterator].ToString();
      
				sPathEnd="";
				sPathBeginning="";
				lowindex=0;
				highindex=0;

				bInAntiVirus = false;
				sIndFile=virus_line;
				sScrubbedPath="";
				// Parse example: "<Location>C:\Bad\x.exe</Location>" gives lowindex 10 and the tag
				// "<Location>". The first "/" after the tag is at 23, so highindex is 24, and
				// Substring with length 24-10-2 yields "C:\Bad\x.exe". A line with no ">" gives an
				// empty tag and matches nothing; a value containing "/" is cut at that character.
				sPathBeginning = sIndFile.Substring(0,lowindex=sIndFile.IndexOf(">",0)+1);
				highindex=sIndFile.IndexOf("/", lowindex)+1;

				if(sPathBeginning.CompareTo("</Antivirus>")==0)
				{
					// Each line starting with "</Antivirus>" adds one to
					// g_iNumAntivirusDefinitions, which was reset to zero at the start of the
					// scan.
					oGlobals.g_iNumAntivirusDefinitions = oGlobals.g_iNumAntivirusDefinitions+1;
					bInAntiVirus=true;
				}

				if(sPathBeginning.CompareTo("<Service>") == 0)
				{
					// The service name is the line with both tags removed. The kill counter rises
					// after fnStopService without checking any outcome, and the same holds for
					// fnTerminateProcess below.
					sScrubbedPath=virus_line.Replace("<Service>","");
					sScrubbedPath=sScrubbedPath.Replace("</Service>","");
					fnUpdateStatusBar("Shutting down service: ", sScrubbedPath);
					fnScanWriteToScanLog("Shutting down service: " + sScrubbedPath);
					oGlobals.g_iProcessesScanned++;
					fnStopService(sScrubbedPath);
					oGlobals.g_iVirusesFoundAndKilled+=1;
					fnUpdateStatistics();
				}
				if(sPathBeginning.CompareTo("<Process Name>") == 0)
				{
					sScrubbedPath=virus_line.Replace("<Process Name>","");
					sScrubbedPath=sScrubbedPath.Replace("</Process Name>","");
					fnUpdateStatusBar("Shutting down exe: ", sScrubbedPath);
					fnScanWriteToScanLog("Shutting down exe: " + sScrubbedPath);
					oGlobals.g_iProcessesScanned++;
					//Now we want to Terminate the process
					fnTerminateProcess(sScrubbedPath);
					oGlobals.g_iVirusesFoundAndKilled+=1;
					fnUpdateStatistics();
				}
			
				if(sPathBeginning.CompareTo("<Location>") == 0)
				{
					sScrubbedPath=virus_line.Replace("<Location>","");
					sScrubbedPath=sScrubbedPath.Replace("</Location>","");
					fnScanWriteToScanLog("Checking: " + sScrubbedPath);
					oGlobals.g_iFoldersScanned++;
					fnUpdateStatistics();
					if(bInAntiVirus == false)
					{
						try
						{
							// sPathEnd is set only from the parsed span; a parse failure leaves it
							// empty, so the deletion block below is skipped.
							sPathEnd= sIndFile.Substring(lowindex, highindex-lowindex-2);
						}
						catch(Exception lsp1)
						{
							Console.WriteLine(lsp1.ToString());
						}
					}
				}
				// Paths of one character or less are ignored.
				if(sPathEnd.Length >1 && sPathBeginning.CompareTo("<Location>") == 0)
				{
					try
					{
						//Interior possible files
						//now we want to record all these files interiorly, even if they are not "bad files"
						string sPathDynamicDir = sPathEnd.TrimEnd('\\');
						//find out if the path has filenames at the end
						int finddot =0;
						// This uses the same file-or-folder split as the process pass: a dot after
						// the first character means a single file.
						finddot=sPathDynamicDir.IndexOf(".");
						oGlobals.g_iFilesScanned++; //count for the filename.
						oGlobals.g_iFoldersScanned++;
						oGlobals.g_iFilesScanned += oGlobals.fnCountFilesInFolder(sPathDynamicDir);

						if((finddot > 0))
						{
							fnUpdateStatistics();
							if (System.IO.File.Exists(sPathDynamicDir))
							{
								// File exists
								if(oGlobals.g_bDisplayPromptOnScan == true)
								{
									UVKMessage myMessage = new UVKMessage();
									myMessage.MyMessage = sPathDynamicDir;
									myMessage.ShowDialog();
								}
								FileInfo fi = new FileInfo(sPathDynamicDir);

								//Delete ReadOnly file attributes, if any
								if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
									fi.Attributes -= FileAttributes.ReadOnly;

								//DynamicFile count the files in directory, for number of files scanned count
								string sDynamicFolder = sPathDynamicDir.Substring(0, sPathDynamicDir.LastIndexOf("\\"));
								// The files of the parent folder are counted before the file is
								// deleted. A path without a backslash makes Substring throw here,
								// and the catch below logs it.
								oGlobals.g_iFilesScanned += oGlobals.fnCountFilesInFolder(sDynamicFolder);

								//now delete the DynamicFile
								System.IO.File.Delete(sPathDynamicDir);
								oGlobals.g_iVirusesFoundAndKilled++;
								fnUpdateStatistics();
								fnScanWriteToScanLog("Bad file deleted..." + sPathDynamicDir);
							}
						}
						else
						{
							//only delete directory for bad paths which have no "." value, anything else just delete the one file only
							oGlobals.g_iFilesScanned++;
							oGlobals.g_iBadPathsScanned++;
							fnUpdateStatistics();
							// This is the same system-folder guard as in the process pass, with
							// the same length limits.
							if(sPathDynamicDir.Length < 3 || (sPathDynamicDir.ToLower().IndexOf("windows") != -1 && sPathDynamicDir.Length <=10) || (sPathDynamicDir.ToLower().IndexOf("winnt") != -1 && sPathDynamicDir.Length <=8) || (sPathDynamicDir.ToLower().IndexOf("system32") != -1 && sPathDynamicDir.Length <=20))
							{
								//system folders are left alone
							}
							else
							{
								if (System.IO.Directory.Exists(sPathDynamicDir))
								{
									// File exists
									if(oGlobals.g_bDisplayPromptOnScan == true)
									{
										UVKMessage myMessage = new UVKMessage();
										myMessage.MyMessage = sPathDynamicDir;
										myMessage.ShowDialog();
									}
									FileInfo fi = new FileInfo(sPathDynamicDir);

									//Delete ReadOnly file attributes, if any
									if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
										fi.Attributes -= FileAttributes.ReadOnly;

									System.IO.Directory.Delete(sPathDynamicDir, true);
									fnScanWriteToScanLog("Bad directory deleted: " + sPathDynamicDir);
									oGlobals.g_iBadPathsFixed +=1;
									fnUpdateStatistics();
								}
								oGlobals.g_iFilesScanned += oGlobals.fnCountFilesInFolder(sPathDynamicDir);
								fnUpdateStatistics();
							}

						}
					}
					catch(Exception eArrayPath)
					{
						fnScanWriteToScanLog("Comprehensive scan error: " + eArrayPath.ToString());
						Console.WriteLine(eArrayPath.ToString());
					}
				}

				// <RegFixKey> lines are counted and logged here, but the block below acts only on
				// <RegLocation> and <RegFix> lines.
				if(sPathBeginning.CompareTo("<RegLocation>") == 0 || sPathBeginning.CompareTo("<RegFix>") == 0 || sPathBeginning.CompareTo("<RegFixKey>") == 0)
				{
					sScrubbedPath=virus_line.Replace("<RegLocation>","");
					sScrubbedPath=sScrubbedPath.Replace("</RegLocation>","");
					sScrubbedPath=sScrubbedPath.Replace("</RegFix>","");
					sScrubbedPath=sScrubbedPath.Replace("<RegFix>","");
					fnUpdateStatusBar("Checking registry item: ", sScrubbedPath);
					fnScanWriteToScanLog("Checking registry item: " + sScrubbedPath);
					oGlobals.g_iRegistryEntriesScanned++;
					fnUpdateStatistics();
					if(bInAntiVirus == false)
					{
						try
						{
							sPathEnd= sIndFile.Substring(lowindex, highindex-lowindex-2);
						}
						catch(Exception er)
						{
							Console.WriteLine(er.ToString());
							fnScanWriteToScanLog(er.ToString());
						}
					}
				}
				//Loop through each of the locations in the virus def file, as we find matching
				//entries we will delete them after finding them
				if(sPathEnd.Length >1 && (sPathBeginning.CompareTo("<RegLocation>") == 0 || sPathBeginning.CompareTo("<RegFix>") == 0)  )
				{
					// This follows the same key-or-value rule as the process pass: a path without
					// "=" deletes a key tree, and a path with "=" writes a value. deleted holds
					// the result of whichever call ran.
					bool deleted = false;
					fnScanWriteToScanLog("REGFix Scan for Reg Path at..." + virusDefinitionIterator.ToString() + " out of " + oGlobals.g_strArrVirusDefinitions.Count.ToString());
					
					{
						oGlobals.g_iRegistryEntriesScanned++;
					
						sScrubbedPath = sPathEnd.Replace("HKEY_LOCAL_MACHINE\\","");
						if(sScrubbedPath.CompareTo("") != 0)
						{
							ModifyRegistry rSubKey = new ModifyRegistry();

							// Save any string (as value data) in Registry key
							int firsteq = 0;
							int lastslash = 0;
							firsteq = sScrubbedPath.IndexOf("=");
							lastslash = (firsteq == -1 ? sScrubbedPath : sScrubbedPath.Substring(0, firsteq)).LastIndexOf("\\") + 1;
							if(firsteq == -1)
							{
								rSubKey.SubKey = sScrubbedPath;
								rSubKey.ShowError=true;
								oGlobals.g_iRegistryEntriesScanned++;
								fnUpdateStatistics();
								if(oGlobals.g_bDisplayPromptOnScan == true)
								{
									UVKMessage myMessage = new UVKMessage();
									myMessage.MyMessage = rSubKey.SubKey;
									myMessage.ShowDialog();
								}
								fnWriteToScanLog("Now deleting bad reg: " + rSubKey.SubKey);
								deleted= rSubKey.DeleteSubKeyTree();
								
								if(sScrubbedPath.IndexOf("\"")>=0)
								{
									//use the subkeyvalue
									rSubKey.SubKey = sScrubbedPath.Replace("\"","");
									rSubKey.DeleteSubKeyValue();
									rSubKey.DeleteKey(sScrubbedPath);
								}

								if(deleted == true)
								{
									try
									{
										// A failing Read is swallowed, so the line still reaches
										// its log entry.
										if (rSubKey.Read(sScrubbedPath).Length > 0)
										{           
											oGlobals.g_iRegistryEntriesFixed+=1;
										}
									}
									catch(Exception)
									{
									}
								}
								fnScanWriteToScanLog("Bad Registry Path deleted..." + sScrubbedPath);
							}
							else
							{
								string subpath="";
								subpath = sScrubbedPath.Substring(lastslash, firsteq-lastslash);
								rSubKey.SubKey = sScrubbedPath.Substring(0,lastslash);
								rSubKey.ShowError=true;
								if(oGlobals.g_bDisplayPromptOnScan == true)
								{
									UVKMessage myMessage = new UVKMessage();
									myMessage.MyMessage = sScrubbedPath;
									myMessage.ShowDialog();
								}
								// As in the process loop, the value name sits between the last
								// backslash before the "=" and the "=", and the data written keeps the "=".
								deleted = rSubKey.Write(subpath, sScrubbedPath.Substring(firsteq, sScrubbedPath.Length-firsteq));
								if(deleted == true)
								{
									// Only the text before the first "|" is read back to confirm
									// the write; a path without "|" is read whole.
									string[] parts = sScrubbedPath.Split('|');
									try
									{
										if (rSubKey.Read(parts[0]).Length > 0)
										{           
											oGlobals.g_iRegistryEntriesFixed+=1;
										}
									}
									catch(Exception)
									{
									}
								}
								fnScanWriteToScanLog("Bad Registry subkey fixed, for " + subpath + " with " + sScrubbedPath.Substring(firsteq, sScrubbedPath.Length - firsteq));
							}

							// On the first scan, a successful delete or write adds one more to
							// g_iRegistryEntriesFixed, on top of the one counted after Read above,
							// and one to the total.
							if(deleted == true)
							{
								fnUpdateStatusBar("Found Bad Registry Location and fixing...", sScrubbedPath);
								fnScanWriteToScanLog("Found Bad Registry Location and fixing..." + sScrubbedPath);
								if(oGlobals.g_bFirstTimeRunning == true)
								{
									oGlobals.g_iRegistryEntriesFixed+=1;
									oGlobals.g_iVirusesFoundAndKilled+=1;
									fnUpdateStatistics();
								}
							}
							fnUpdateStatistics();
						}
						
					}

				}
				}
				catch(Exception re)
				{
					fnScanWriteToScanLog("Error in Comprehensive Registry Scan: " + re.ToString());
					Console.WriteLine(re.ToString());
				}
				// The reset, progress tick and repaint run after the try, so every definition line
				// advances the bar, even a line that fails.
				bInAntiVirus=false;
				progressBar1.Increment(1);
				fnUpdateStatistics();
				this.Refresh();
				}
			
				fnScanWriteToScanLog("Scan Completed.");
				fnUpdateStatusBar("", "Scan Completed.");
			}  // bIsComprehensive

			// The grand total adds the bad paths fixed only on the first scan of the session; closed
			// processes and spyware were added as they were found. The flag is then cleared, so
			// later scans leave these counters where the increments put them.
			if(oGlobals.g_bFirstTimeRunning == true)
			{
				oGlobals.g_iVirusesFoundAndKilled = oGlobals.g_iVirusesFoundAndKilled + oGlobals.g_iBadPathsFixed;
				oGlobals.g_bFirstTimeRunning = false;
			}

			// The bar is forced to full because the estimate made at the start need not match the
			// ticks actually made.
			progressBar1.Value = progressBar1.Maximum;
			
			// When g_bFightingForce is set, a dated copy of the current scan file in the msf
			// folder is uploaded with BinaryMode turned off, then the local copy is deleted.
			if(oGlobals.g_bFightingForce)
			{
				FtpClient c = null;
				try
				{
					fnScanWriteToScanLog("Fighting Force member now connecting to UVK FTP...");
					c = new FtpClient(oGlobals.g_strUVKIPAddress,"anonymous", "<ftp-password>");
					c.MyUVKGlobal = oGlobals;
					c.Login();
					fnWriteToScanLog("FTP: Logged In...");
					c.BinaryMode = false;

					// Builds a stamp from year, month and day with "/" and spaces removed,
					// followed by the hour and minute passed through fnTwoDigit. The stamp is
					// placed between the owner name and the file name, so copies made in different
					// minutes get different names.
					string strTime = DateTime.Now.ToString("yyyy/MM/dd");
					strTime = strTime.Replace("/","");
					strTime = strTime.Replace(" ","");
					strTime = strTime + oGlobals.fnTwoDigit(DateTime.Now.Hour.ToString()) + oGlobals.fnTwoDigit(DateTime.Now.Minute.ToString());

					string sCurMsfFile = oGlobals.g_strAppPath + "\\msf\\" + oGlobals.g_strOwner + strTime + oGlobals.g_strCurUVKFile;

					// File.Copy without overwrite throws if a file with that name already exists
					// in the msf folder, and the catch below then reports the failure.
					File.Copy(oGlobals.g_strAppPath + "\\msf\\" + oGlobals.g_strCurUVKFile,sCurMsfFile);

					c.Upload(sCurMsfFile);
					fnScanWriteToScanLog("FTP: Upload successful...");
					c.Close();

					// The local copy is removed only after a successful upload; if an earlier step
					// fails, it stays in the msf folder.
					FileInfo fi = new FileInfo(sCurMsfFile);

					// Delete ReadOnly file attributes, if any
					if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
						fi.Attributes -= FileAttributes.ReadOnly;

					//delete dated copy of the scan file
					File.Delete(sCurMsfFile);
					fnScanWriteToScanLog("Dated helper files deleted...");
					fnScanWriteToScanLog("Fighting Force FTP Complete...");
				}
				catch(Exception fttp)
				{
                                    
					MessageBox.Show("Failed FTP for Fighting Force sends. Please contact Northwind Labs at support@northwind.example to get updated patch for the following error: " + fttp.Message);
					fnScanWriteToScanLog("Failed FTP..." + fttp.Message);
					// Close is called again in the catch with its own errors swallowed, so a
					// second failure while closing cannot escape the handler.
					try { if (c != null) c.Close(); } catch (Exception) { }
				}
			}
			fnUpdateStatusBar("", "Scan Completed.");
			}
			finally
			{
				// The log is closed on every path, or appended lines stay unflushed and the file
				// stays open.
				oGlobals.g_swWriteLog.Close();
			}
			// This message appears only after the try completes. An exception that escapes the
			// scan still closes the log in the finally, but this message is skipped.
			UVKMessage myMessage1 = new UVKMessage();
			myMessage1.MyMessage = "Scan Complete.";
			myMessage1.ShowDialog();
		}

		private string fnFindNextBadAppLocation()
		{
			int iStartPos = oGlobals.g_iUVKFilePos;
			int iFinalPos = oGlobals.g_strArrVirusDefinitions.Count;
			string virus_line;
			string sPathBeginning = "";
			string sPathEnd = "";
			int lowindex = 0;
			int highindex = 0;
			bool bInAntiVirus = false;
			bool bInPath = false;

			for(int i=iStartPos;i<iFinalPos;i++)
			{

				virus_line = oGlobals.g_strArrVirusDefinitions[i].ToString();

				lowindex=0;
				highindex=0;
				sPathBeginning=virus_line.Substring(0,lowindex=virus_line.IndexOf(">",0)+1);
				highindex=virus_line.IndexOf("/", lowindex)+1;
				if(sPathBeginning.CompareTo("</Antivirus>") == 0)
				{
					bInAntiVirus = true;
					if(bInPath == true)
						break; //found reg after bad location
				}
     
				if(sPathBeginning.CompareTo("<Location>") == 0)
				{
					bInPath = true;
					if(bInAntiVirus == true)
						break;
					try
					{
						sPathEnd= virus_line.Substring(lowindex, highindex-lowindex-2);
    
					}
					catch(Exception lsp1)
					{
						Console.WriteLine(lsp1.ToString());
						continue;
					}
					break;
				}
			}
			
			return sPathEnd;
		}
		/// <summary>
		/// Performs the same bounded search as fnFindNextBadAppLocation, but for the first
		/// &lt;RegLocation&gt;, &lt;RegFix&gt; or &lt;RegFixKey&gt; line. Its value is returned
		/// with any hive prefix still in place; the caller removes it.
		/// </summary>
		private string fnFindNextBadRegLocation()
		{
			int iStartPos = oGlobals.g_iUVKFilePos;
			int iFinalPos = oGlobals.g_strArrVirusDefinitions.Count;
			string virus_line;
			string sPathBeginning = "";
			string sPathEnd = "";
			int lowindex = 0;
			int highindex = 0;
			bool bInAntiVirus = false;
			bool bInPath = false;

			for(int i=iStartPos;i<iFinalPos;i++)
			{
				virus_line = oGlobals.g_strArrVirusDefinitions[i].ToString();
				lowindex=0;
				highindex=0;
				sPathBeginning=virus_line.Substring(0,lowindex=virus_line.IndexOf(">",0)+1);
				highindex=virus_line.IndexOf("/", lowindex)+1;
				if(sPathBeginning.CompareTo("</Antivirus>") == 0)
				{
					bInAntiVirus = true;
					if(bInPath == true)
						break; //found reg after bad location
				}
				
				if(sPathBeginning.CompareTo("<RegLocation>") == 0 || sPathBeginning.CompareTo("<RegFix>") == 0 || sPathBeginning.CompareTo("<RegFixKey>") == 0)
				{
					bInPath = true;
					if(bInAntiVirus == true)
						break;
					try
					{
						sPathEnd= virus_line.Substring(lowindex, highindex-lowindex-2);
    
					}
					catch(Exception lrp)
					{
						Console.WriteLine(lrp.ToString());
						continue;
					}
					break;
				}
				  
			}
			return sPathEnd;
		}

		/// <summary>
		/// Searches linearly from the first definition for a &lt;Process Exe&gt; line whose value
		/// equals the given name under CompareTo, which is case-sensitive. A hit stores its index
		/// in g_iUVKFilePos for the two lookups above; a miss leaves g_iUVKFilePos as it was. Each
		/// line examined adds one to g_iFilesScanned.
		/// </summary>
		private bool fnFindBadProcessExeInArray(string inStrBadProcess)
		{
			int iFinalPos = oGlobals.g_strArrVirusDefinitions.Count;
			string virus_line;
			string sPathBeginning = "";
			string sPathEnd = "";
			int lowindex = 0;
			int highindex = 0;
			bool bFound = false;
		
			for(int i=0;i<iFinalPos;i++)
			{
				oGlobals.g_iFilesScanned++;

				virus_line = oGlobals.g_strArrVirusDefinitions[i].ToString();
				lowindex=0;
				highindex=0;
				sPathBeginning=virus_line.Substring(0,lowindex=virus_line.IndexOf(">",0)+1);
				highindex=virus_line.IndexOf("/", lowindex)+1;
				if(sPathBeginning.CompareTo("<Process Exe>") == 0)
				{
					try
					{
						sPathEnd= virus_line.Substring(lowindex, highindex-lowindex-2);
    
					}
					catch(Exception lrp)
					{
						Console.WriteLine(lrp.ToString());
					}
					if(inStrBadProcess.CompareTo(sPathEnd) == 0)
					{
						bFound = true;
						oGlobals.g_iUVKFilePos = i;
						break; 
						//zoom, we found it
					}
				}
				  
			}
			return bFound;
		}


	}
}
