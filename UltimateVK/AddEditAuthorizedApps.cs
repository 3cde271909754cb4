/*
 * Lists installed programs that the Windows Firewall does not yet authorize and saves a chosen or
 * typed path as an Apps line in the watch-list file. The constructor fills
 * g_arrStrCurrentAuthorizedApps from the firewall first, then loads the file's apps and port lines
 * into two arrays with counts. The Load handler reads both registry Uninstall keys, hides entries
 * whose Program Files (x86) folder name appears in a firewall line, and logs and lists the rest.
 * Add formats the text-box value, appends it in memory and rewrites the whole file from both
 * arrays.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using NetFwTypeLib;

namespace UltimateVK
{
    /// <summary>
    /// Dialog that offers installed programs not yet in the firewall's authorized list and appends
    /// the chosen program to the watch list in fsw\authapps.txt.
    /// </summary>
    public class AddEditAuthorizedApps : Form
    {
        /// <summary>
        /// Lines from the load check are appended to this log file.
        /// </summary>
        public string g_strLogPath;

        /// <summary>
        /// The authorised apps and ports arrays have a fixed size of 100, so a 101st entry throws
        /// IndexOutOfRangeException. The firewall's current list is sized to its count.
        /// </summary>
        private string[] g_arrStrCurrentAuthorizedApps;
        /// <summary>
        /// Filled slots in g_arrStrAuthorizedPorts, counted from file lines whose key is port; it
        /// bounds the second write-back loop in Add.
        /// </summary>
        private int g_iAuthorizedPortsCount = 0;
        /// <summary>
        /// Filled slots in g_arrStrAuthorizedApps: the file's apps lines plus one for each
        /// successful format in Add.
        /// </summary>
        private int g_iAuthorizedAppsCount = 0;
        /// <summary>
        /// Filled slots in g_arrStrCurrentAuthorizedApps; the filter loops only this far, so if the
        /// firewall read throws before its first entry the count stays 0 and no installed entry is
        /// hidden.
        /// </summary>
        private int g_iCurrentAuthorizedAppsCount = 0;

        /// <summary>
        /// Raw file lines, key included, kept in file order so Add can write them back unchanged.
        /// </summary>
        private string[] g_arrStrAuthorizedApps;
        private string[] g_arrStrAuthorizedPorts;
        private int m_iFormFunction = 0;

        private int m_iFunctionSelectedIndex = 0;
        private string m_strFunctionString = "";

        private ArrayList m_arrPopupArrayList;
        private UVKGlobals oGlobals = new UVKGlobals();

        private System.Windows.Forms.ListBox lstInstalledApps;
        private PinkieControls.ButtonXP btnXPValidText;
        private PinkieControls.ButtonXP btnXPClose;
        private PinkieControls.ButtonXP btnXPAdd;
        private PinkieControls.ButtonXP btnXPEdit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAppPath;
        private System.Windows.Forms.Label label2;
        private PinkieControls.ButtonXP btnBrowse;
        private System.ComponentModel.Container components = null;

        public UVKGlobals MyUVKGlobal
        {
            get { return oGlobals; }
            // Add reads g_strAppPath at click time, so a replaced instance redirects the write,
            // while the log path and the lines already loaded still come from the instance used in
            // the constructor.
            set { oGlobals = value; }
        }
        public ArrayList ArrPopupArray
        {
            get { return m_arrPopupArrayList; }
            set { m_arrPopupArrayList = value; }
        }
        public int FunctionSelectedIndex
        {
            get { return m_iFunctionSelectedIndex; }
            set { m_iFunctionSelectedIndex = value; }
        }
        /// <summary>
        /// Setting 1 swaps the Add button for the Enter button, which sits at the same position;
        /// other values leave the buttons unchanged.
        /// </summary>
        public int FormFunction
        {
            get { return m_iFormFunction; }
            set
            {
                m_iFormFunction = value;
                if (m_iFormFunction == 1)
                {
                    btnXPAdd.Visible = false;
                    btnXPEdit.Visible = true;
                }
            }
        }


        public AddEditAuthorizedApps()
        {
            InitializeComponent();
            // oGlobals is read here, before the MyUVKGlobal setter can be called on a new
            // instance, so it starts as a fresh UVKGlobals whose g_strAppPath is the application
            // folder.
            g_strLogPath = oGlobals.g_strAppPath + @"\msf\ultimatevklog.txt";

            // This 100-slot array is replaced by one sized to the firewall count, so it only
            // remains if the firewall read throws before that resize.
            g_arrStrCurrentAuthorizedApps = new string[100];
            g_arrStrAuthorizedApps = new string[100];
            g_arrStrAuthorizedPorts = new string[100];

            // The firewall list is loaded first because the Load handler filters installed
            // programs against it.
            fnAddWindowsCurrentAuthorizedApps();
            // Its read errors reach only the console; lines read before an error stay loaded, and
            // with no file both counts stay 0.
            fnLoadAuthorizedApps();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditAuthorizedApps));
            this.lstInstalledApps = new System.Windows.Forms.ListBox();
            this.btnXPValidText = new PinkieControls.ButtonXP();
            this.btnXPClose = new PinkieControls.ButtonXP();
            this.btnXPAdd = new PinkieControls.ButtonXP();
            this.btnXPEdit = new PinkieControls.ButtonXP();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAppPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBrowse = new PinkieControls.ButtonXP();
            this.SuspendLayout();
            // 
            // lstInstalledApps
            // 
            this.lstInstalledApps.FormattingEnabled = true;
            this.lstInstalledApps.HorizontalScrollbar = true;
            this.lstInstalledApps.ItemHeight = 12;
            this.lstInstalledApps.Location = new System.Drawing.Point(135, 21);
            this.lstInstalledApps.Name = "lstInstalledApps";
            this.lstInstalledApps.ScrollAlwaysVisible = true;
            this.lstInstalledApps.Size = new System.Drawing.Size(309, 208);
            this.lstInstalledApps.TabIndex = 30;
            this.lstInstalledApps.SelectedIndexChanged += new System.EventHandler(this.lstInstalledApps_SelectedIndexChanged);
            // 
            // btnXPValidText
            // 
            this.btnXPValidText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnXPValidText.DefaultScheme = true;
            this.btnXPValidText.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnXPValidText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnXPValidText.Hint = "";
            this.btnXPValidText.Location = new System.Drawing.Point(356, 282);
            this.btnXPValidText.Name = "btnXPValidText";
            this.btnXPValidText.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnXPValidText.Size = new System.Drawing.Size(88, 25);
            this.btnXPValidText.TabIndex = 28;
            this.btnXPValidText.Text = "&Help (Valid Text)";
            this.btnXPValidText.Click += new System.EventHandler(this.btnXPValidText_Click);
            // 
            // btnXPClose
            // 
            this.btnXPClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnXPClose.DefaultScheme = true;
            this.btnXPClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnXPClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnXPClose.Hint = "";
            this.btnXPClose.Location = new System.Drawing.Point(248, 282);
            this.btnXPClose.Name = "btnXPClose";
            this.btnXPClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnXPClose.Size = new System.Drawing.Size(88, 25);
            this.btnXPClose.TabIndex = 26;
            this.btnXPClose.Text = "&Cancel";
            this.btnXPClose.Click += new System.EventHandler(this.btnXPClose_Click);
            // 
            // btnXPAdd
            // 
            this.btnXPAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnXPAdd.DefaultScheme = true;
            this.btnXPAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnXPAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnXPAdd.Hint = "";
            this.btnXPAdd.Location = new System.Drawing.Point(137, 282);
            this.btnXPAdd.Name = "btnXPAdd";
            this.btnXPAdd.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnXPAdd.Size = new System.Drawing.Size(88, 25);
            this.btnXPAdd.TabIndex = 25;
            this.btnXPAdd.Text = "&Add";
            this.btnXPAdd.Click += new System.EventHandler(this.btnXPAdd_Click_1);
            // 
            // btnXPEdit
            // 
            this.btnXPEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnXPEdit.DefaultScheme = true;
            this.btnXPEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnXPEdit.Hint = "";
            this.btnXPEdit.Location = new System.Drawing.Point(137, 282);
            this.btnXPEdit.Name = "btnXPEdit";
            this.btnXPEdit.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnXPEdit.Size = new System.Drawing.Size(88, 24);
            this.btnXPEdit.TabIndex = 29;
            this.btnXPEdit.Text = "&Enter";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(32, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 48);
            this.label1.TabIndex = 27;
            this.label1.Text = "Valid Apps to Add to Firewall Watch";
            // 
            // txtAppPath
            // 
            this.txtAppPath.Location = new System.Drawing.Point(135, 245);
            this.txtAppPath.Name = "txtAppPath";
            this.txtAppPath.Size = new System.Drawing.Size(309, 18);
            this.txtAppPath.TabIndex = 31;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(32, 226);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 48);
            this.label2.TabIndex = 32;
            this.label2.Text = "If App is not on the list, type the name here, or select the .exe via \"Browse\"";
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnBrowse.DefaultScheme = true;
            this.btnBrowse.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Hint = "";
            this.btnBrowse.Location = new System.Drawing.Point(456, 241);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnBrowse.Size = new System.Drawing.Size(88, 25);
            this.btnBrowse.TabIndex = 33;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // AddEditAuthorizedApps
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 11);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(577, 348);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAppPath);
            this.Controls.Add(this.lstInstalledApps);
            this.Controls.Add(this.btnXPValidText);
            this.Controls.Add(this.btnXPClose);
            this.Controls.Add(this.btnXPAdd);
            this.Controls.Add(this.btnXPEdit);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddEditAuthorizedApps";
            this.Text = "AddEditAuthorizedApps";
            this.Load += new System.EventHandler(this.AddEditAuthorizedApps_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonXP1_Click(object sender, EventArgs e)
        {
            Close();
            this.Dispose();
        }
        /// <summary>
        /// Shows the help dialog modally; this dialog waits until it closes.
        /// </summary>
        private void btnXPValidText_Click(object sender, EventArgs e)
        {
            HelpValidPopupText tFormValidPopup = new HelpValidPopupText();
            tFormValidPopup.ShowDialog();
        }
        /// <summary>
        /// Builds a watch-list line of the form "Apps:&lt;short name&gt;Image:&lt;full input&gt;".
        /// </summary>
        private string fnFormatToAuthorizedApp(string strInStr)
        {
            string ResultStr = "Apps:";
            string strTrade = "";

            // Matching is case-sensitive and tied to drive C:, so "c:\program files (x86)\..."
            // typed in lower case falls through to the first-space rule.
            int indx = strInStr.IndexOf("C:\\Program Files (x86)\\Common Files");
            if (indx >= 0)
            {
                strTrade = strInStr.Substring(indx);

                // 36 is the length of the Common Files prefix plus its trailing backslash, so the
                // folder name that follows it is taken, up to the next backslash or the end.
                strTrade = strTrade.Substring(36).Split('\\')[0];
            }
            // The plain Program Files (x86) prefix also matches Common Files paths, so the indx ==
            // -1 test keeps the folder name found above from being replaced.
            int indx2 = strInStr.IndexOf("C:\\Program Files (x86)");

            if (indx2 >= 0 && indx == -1)
            {
                strTrade = strInStr.Substring(indx2);
                // 23 skips "C:\Program Files (x86)\", so "C:\Program Files (x86)\Foo\a.exe" yields
                // "Foo".
                strTrade = strTrade.Substring(23).Split('\\')[0];
            }
            else if (indx == -1)
            {
                // Other paths are named by the text before the first space.
                strTrade = strInStr;

                // A space at position 0 fails the > 0 test, so the whole input is kept as the
                // short name.
                int locofSp = strTrade.IndexOf(" ");
                if (locofSp > 0)
                {
                    strTrade = strTrade.Substring(0, locofSp);
                }
            }

            // No separator is added, so "D:\My Tools\x.exe" gives "Apps:D:\MyImage:D:\My
            // Tools\x.exe".
            ResultStr = ResultStr + strTrade + "Image:" + strInStr;
            return ResultStr;
        }
        private void fnLoadAuthorizedApps()
        {
            try
            {
                string tStrTemp;
                string tStrSubs;
                string tStrSubs2;
                int tPost = 0;

                // A missing file throws here and is caught below, so the dialog opens with empty
                // lists and Add later creates the file if the fsw folder exists.
                using (StreamReader tStreamReader = new StreamReader(oGlobals.g_strAppPath + @"\fsw\authapps.txt"))
                {
                while ((tStrTemp = tStreamReader.ReadLine()) != null)
                {
                    // A line with no colon is skipped.
                    tPost = tStrTemp.IndexOf(":") + 1;
                    if (tPost == 0) continue;
                    // Only the first colon splits: "Apps:C:\x.exe" gives tPost 5 and key "Apps",
                    // so the drive colon stays in the value.
                    tStrSubs = tStrTemp.Substring(0, tPost - 1);
                    tStrSubs2 = tStrTemp.Substring(tPost, tStrTemp.Length - tPost);

                    // The key before the colon is compared without regard to case; lines with any
                    // other key are dropped and are not written back on Add.
                    if (tStrSubs.ToLower().CompareTo("apps") == 0)
                    {
                        // The whole line is stored, key included, so Add writes it back unchanged.
                        g_arrStrAuthorizedApps[g_iAuthorizedAppsCount] = tStrTemp;
                        g_iAuthorizedAppsCount++;
                    }
                    if (tStrSubs.ToLower().CompareTo("port") == 0)
                    {
                        g_arrStrAuthorizedPorts[g_iAuthorizedPortsCount] = tStrTemp;
                        g_iAuthorizedPortsCount++;
                    }
                }

                tStreamReader.Close();
                }
            }
            catch (Exception tX)
            {
                Console.WriteLine("Error reading authapps file, fnLoadAuthorizedApps: " + tX.ToString());
            }
        }
        private void btnXPAdd_Click_1(object sender, EventArgs e)
        {
            try
            {
                if (txtAppPath.Text.Length > 0)
                {
                    // Nothing compares the new line with existing ones, so adding the same path
                    // twice writes two identical lines.
                    g_arrStrAuthorizedApps[g_iAuthorizedAppsCount] = fnFormatToAuthorizedApp(txtAppPath.Text);
                    g_iAuthorizedAppsCount++;

                    // The file is overwritten, not appended: all apps lines are written first,
                    // then all port lines.
                    StreamWriter tWriter = new StreamWriter(oGlobals.g_strAppPath + @"\fsw\authapps.txt");
                    int kk = 0;
                    for (kk = 0; kk < g_iAuthorizedAppsCount; kk++)
                    {
                        tWriter.WriteLine(g_arrStrAuthorizedApps[kk]);

                    }
                    for (kk = 0; kk < g_iAuthorizedPortsCount; kk++)
                    {
                        tWriter.WriteLine(g_arrStrAuthorizedPorts[kk]);

                    }
                    tWriter.Close();
                }
                // With an empty text box nothing is written and the dialog stays open.
                else
                {
                    return;
                }
                // The confirmation shows the raw text-box value, not the formatted line.
                UVKMessage tMsg = new UVKMessage();
                tMsg.MyMessage = txtAppPath.Text + " has been added to firewall watch list.";
                tMsg.ShowDialog();
                // A caller using ShowDialog sees OK only after the file was written and the
                // message closed.
                this.DialogResult = DialogResult.OK;
                this.Dispose();
                Close();
            }
            catch (Exception tX)
            {
                // A formatting error leaves the count unchanged; a write error comes after the
                // count was raised, so the new line stays in memory and is written on the next
                // successful Add.
                UVKMessage tMsg = new UVKMessage();
                tMsg.MyMessage = "Error in btnXPAdd_Click1:" + tX.ToString();
                tMsg.ShowDialog();
            }
        }
        public static INetFwMgr WinFirewallManager()
        {
            // Creates the Windows Firewall manager COM object from its class id.
            Type objectType = Type.GetTypeFromCLSID(new Guid("{304CE942-6E39-40D8-943A-B913C40C9CD4}"));
            // GetTypeFromCLSID and CreateInstance run outside the callers' try blocks, so a
            // failure here propagates out of the constructor or the Load handler.
            return Activator.CreateInstance(objectType) as INetFwMgr;
        }
        private void fnAddWindowsCurrentAuthorizedApps()
        {
            INetFwMgr fwManager = UltimateVK.AddEditAuthorizedApps.WinFirewallManager();
            // Reset before the try so a failed read leaves no count from an earlier call.
            g_iCurrentAuthorizedAppsCount = 0;
            
            try
            {
                //Iterate through the collection
                int count = fwManager.LocalPolicy.CurrentProfile.AuthorizedApplications.Count;
                // Sized to the reported Count; the index stays in range as long as enumeration
                // yields no more entries than Count said.
                g_arrStrCurrentAuthorizedApps = new string[count];
                INetFwAuthorizedApplications allAuthApps = fwManager.LocalPolicy.CurrentProfile.AuthorizedApplications;

                foreach (INetFwAuthorizedApplication aa in allAuthApps)
                    {
                    // Each authorized application becomes one text line, and the filter below
                    // searches these lines for a folder name.
                    g_arrStrCurrentAuthorizedApps[g_iCurrentAuthorizedAppsCount] = "Current:" + aa.Name.ToString() + ",Image:" + aa.ProcessImageFileName.ToString() + ",IpVersion:" + aa.IpVersion.ToString() + ",RemoteAddress:" + aa.RemoteAddresses.ToString();

                    g_iCurrentAuthorizedAppsCount++;

                }
            }
            catch (Exception ex)
            {
                // The error is shown and the constructor still goes on to load the watch-list
                // file.
                UVKMessage tMsg = new UVKMessage();
                tMsg.MyMessage = "Error in fnAddWindowsCurrentAuthorizedApps: " + ex.ToString();
                tMsg.ShowDialog();
            }
        }
        private void AddEditAuthorizedApps_Load(object sender, EventArgs e)
        {
            INetFwMgr fwManager = UltimateVK.AddEditAuthorizedApps.WinFirewallManager();


            try
            {
                string keyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                // Starts at 100 slots; each hive that has the key grows it to fit its subkeys.
                string[] InstalledApplicationsArray = new string[100];
                int nItemCount = 0;


                string keyNameNoWow6432Node = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";


                // Programs installed for all users are under the local machine's Uninstall key and
                // per-user ones under the current user's; a hive without the key is skipped.
                foreach (RegistryKey hive in new RegistryKey[] { Registry.LocalMachine, Registry.CurrentUser })
                using (RegistryKey rk = hive.OpenSubKey(keyNameNoWow6432Node))
                {
                    if (rk == null) continue;
                    // With 100 slots, 0 items and 150 machine subkeys the array grows to 150; 20
                    // user subkeys then give Max(150, 170) = 170, and Math.Max never shrinks it.
                    Array.Resize(ref InstalledApplicationsArray, Math.Max(InstalledApplicationsArray.Length, nItemCount + rk.SubKeyCount));
                    foreach (string skName in rk.GetSubKeyNames())
                    {
                        // A null subkey, or a value that cannot be cast to string, throws inside
                        // the try below; with no catch there it escapes to the outer catch, ending
                        // the scan before anything is listed.
                        RegistryKey sk = rk.OpenSubKey(skName);
                        {

                            try
                            {
                                // A missing DisplayName or InstallLocation becomes an empty string
                                // in the concatenation, which still leaves at least the comma.
                                InstalledApplicationsArray[nItemCount] = (string)sk.GetValue("DisplayName") + "," + (string)sk.GetValue("InstallLocation");
                                nItemCount++;

                            }
                            finally
                            {
                                // The subkey is disposed even when reading its values throws.
                                if (sk != null) sk.Dispose();
                            }
                        }
                    }
                }
                // Only the nItemCount filled slots are checked; the remaining slots of the resized
                // array are null.
                for (int kk = 0; kk < nItemCount; kk++)
                {
                    try
                    {
                        // Only entries that fail the check are listed, which means entries whose
                        // folder already appears in the firewall list are hidden.
                        if ((!fnCheckIfValidAuthorizedApp(InstalledApplicationsArray[kk])))
                        {
                            lstInstalledApps.Items.Add(InstalledApplicationsArray[kk]);
                            // Each listed entry is appended to the log, opening and closing the
                            // file once per line.
                            fnWriteToScanLog("AddEditAuthorizedApps:" + InstalledApplicationsArray[kk]);
                        }
                    }
                    catch (Exception ee)
                    {
                        // A failure on one entry, such as a Substring throw in the check, is
                        // printed and the loop moves to the next entry.
                        Console.WriteLine(ee.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message, not the stack, goes to the trace listeners.
                Trace.Write(ex.Message);
            }
        }
        private bool fnCheckIfValidAuthorizedApp(string inStr)
        {
            // Only entries containing C:\Program Files (x86) can be hidden; any other entry longer
            // than 3 characters returns false and is listed.
            bool bRet = false;

            // Strings of 3 characters or fewer count as valid and so are never listed; a bare ","
            // from empty registry values falls here.
            if (inStr.Length > 3)
            {
                string strTemp;
                int indx = inStr.IndexOf("C:\\Program Files (x86)\\Common Files");

                if (indx >= 0)
                {
                    strTemp = inStr.Substring(indx);
                    // Same 36-character skip as in fnFormatToAuthorizedApp, taking the folder name
                    // after Common Files.
                    strTemp = strTemp.Substring(36).Split('\\')[0];
                    for (int iyu = 0; iyu < g_iCurrentAuthorizedAppsCount; iyu++)
                    {
                        // IndexOf > 0 ignores a match at position 0, but every firewall line
                        // starts with "Current:", so a real name match is never at position 0.
                        if (g_arrStrCurrentAuthorizedApps[iyu].IndexOf(strTemp) > 0)
                        {
                            // The loop keeps going after a hit; later matches only set the same
                            // flag.
                            bRet = true;
                        }
                    }
                }

                int indx2 = inStr.IndexOf("C:\\Program Files (x86)");
                if (indx2 >= 0 && indx == -1)
                {
                    strTemp = inStr.Substring(indx2);
                    // "Foo,C:\Program Files (x86)\Foo\" gives "Foo", and the case-sensitive
                    // substring search also matches a firewall line containing "FooBar"; an empty
                    // name gives IndexOf 0 and never hides the entry.
                    strTemp = strTemp.Substring(23).Split('\\')[0];
                    for (int iyu = 0; iyu < g_iCurrentAuthorizedAppsCount; iyu++)
                    {
                        if (g_arrStrCurrentAuthorizedApps[iyu].IndexOf(strTemp) > 0)
                        {
                            bRet = true;
                        }
                    }
                }
            }
            else
            {
                bRet = true;
            }
            return bRet;
        }
        private void fnWriteToScanLog(string strInString)
        {
            try
            {
                // The true argument appends and creates the file if missing; a missing msf folder
                // throws, and that error reaches only the console.
                StreamWriter tWriter = new StreamWriter(g_strLogPath, true);
                tWriter.WriteLine(strInString);
                tWriter.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
        public bool AuthorizeProgram(string title, string path, NET_FW_SCOPE_ scope, NET_FW_IP_VERSION_ ipver)
        {
            Type appType = Type.GetTypeFromProgID("HNetCfg.FwAuthorizedApplication");
            return true;
        }
        private void btnXPClose_Click(object sender, EventArgs e)
        {
            this.Dispose();
            Close();
        }
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog tOFD = new OpenFileDialog();

            // FilterIndex 2 preselects All files, so non-.exe files show by default;
            // RestoreDirectory resets the process's current directory when the dialog closes.
            tOFD.InitialDirectory = @"c:\Program Files" ;
            tOFD.Filter = "Application files (*.exe)|*.exe|All files (*.*)|*.*";
            tOFD.FilterIndex = 2;
            tOFD.RestoreDirectory = true;


            if (tOFD.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result replaces the text box; cancelling keeps whatever was typed or
                // selected.
                txtAppPath.Text = tOFD.FileName;
            }
        }
        private void lstInstalledApps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem can be null when the selection is cleared, which makes this line throw.
            txtAppPath.Text = lstInstalledApps.SelectedItem.ToString();
        }
    }
}
