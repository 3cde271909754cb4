/*
 * Prepares the program's working folders and seed data files whenever they are missing. It first
 * passes today's date to a registry routine, then stores the executable's folder and a set of file
 * paths on the shared oGlobals object and makes sure the msf and fsw subfolders exist. Each data
 * file is then written only if File.Exists reports it absent. Three files get built-in content: a
 * tag-per-line list of threat records, a short list of caption-like strings, and a fixed-width
 * table of Windows service start-up settings; five more are created empty. Existing files are left
 * as they are, so changes made to them survive later runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace UltimateVK
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sets up the global paths, the two subfolders and the seed files. strTodaysDate is passed
        /// straight on to the registry routine at the top. Every disk step below sits behind an
        /// existence check, so calling this when everything is already in place writes nothing to
        /// disk here, though the registry routine still runs and the path fields are still
        /// reassigned. There is no try/catch, so an IOException or UnauthorizedAccessException from
        /// creating a folder or opening a writer ends the method at that step and reaches the
        /// caller.
        /// </summary>
        private void fnFirstRun(char[] delims, string strTodaysDate, string strMonth, string strDay, string strYear)
        {
            // Runs before any path field is assigned in this method and receives only the date
            // string. Because it sits outside every existence check below, it runs on each call,
            // including calls where every folder and file already exists. Moving it below the path
            // assignments would change nothing it is handed, since none of those values are passed
            // to it.
            fnFirstTimeArcticUVKRegistry(strTodaysDate);
            oGlobals.g_strAppPath = Application.StartupPath;
            // Only the bare file name is stored here; the next line builds the full path from it.
            // The concatenation happens once, at this point, so assigning a different name to
            // g_strCurUVKFile later does not change g_strCfgFilePath unless that path is rebuilt
            // as well.
            oGlobals.g_strCurUVKFile = "uvk.txt";
            // The threat-record file lives in the msf subfolder. Its existence decides, further
            // down, whether the long block of built-in records gets written, so this path has to
            // be assigned before that check. The @ prefix makes the segment a verbatim string;
            // without it, \m would be an unrecognised escape and the literal would not compile.
            oGlobals.g_strCfgFilePath = oGlobals.g_strAppPath + @"\msf\" + oGlobals.g_strCurUVKFile;
            // Path of the log file. The file is created empty near the end of this method if it is
            // absent, so once this method returns without throwing, code that opens the log can
            // rely on the file being there.
            oGlobals.g_strLogPath = oGlobals.g_strAppPath + @"\msf\ultimatevklog.txt";
            // Path of a file in msf that this method creates empty when missing; no content is
            // seeded for it here.
            oGlobals.g_strUVKSpwa = oGlobals.g_strAppPath + @"\msf\ultimatespwa.txt";
            // Another msf path whose file is only created empty when absent; this method writes
            // nothing into it.
            oGlobals.g_strUVKIP = oGlobals.g_strAppPath + @"\msf\uvp.txt";
            // Path of the list seeded with four caption-like strings further down when the file is
            // missing.
            oGlobals.g_strPopupBlockListPath = oGlobals.g_strAppPath + @"\msf\popupblocklist.txt";
            // Path of the fixed-width service table. Like the other msf files it is written only
            // when it does not exist, using the long block of padded rows further down.
            oGlobals.g_strUSSPath = oGlobals.g_strAppPath + @"\msf\uss.txt";
            // Entered when either the startup folder or its msf subfolder is missing. On a normal
            // launch the startup folder already exists, because the executable runs from it, so in
            // practice this branch is reached when msf is absent. Directory.CreateDirectory does
            // nothing for a folder that already exists, so the three calls inside are harmless for
            // whichever of the three folders is already in place.
            if (!Directory.Exists(oGlobals.g_strAppPath) || !Directory.Exists(oGlobals.g_strAppPath + @"\msf"))
            {
                // Creating the parent first gives the two subfolder calls somewhere to live;
                // CreateDirectory would also build any missing parent folders on its own, so this
                // order is not required for the calls below to succeed.
                Directory.CreateDirectory(oGlobals.g_strAppPath);
                Directory.CreateDirectory(oGlobals.g_strAppPath + @"\msf");
                // fsw is created in the same branch even though the condition only tested the
                // startup folder and msf, so a first run comes out of this block with both
                // subfolders present.
                Directory.CreateDirectory(oGlobals.g_strAppPath + @"\fsw");
            }
            // Makes sure msf exists before any file in it is opened below. StreamWriter does not
            // create missing folders; opening a path whose folder is absent throws
            // DirectoryNotFoundException, so every msf file write further down depends on this
            // folder being there.
            if (!Directory.Exists(oGlobals.g_strAppPath + @"\msf"))
            {
                Directory.CreateDirectory(oGlobals.g_strAppPath + @"\msf");
            }
            // Needed separately because the combined branch above runs only when msf or the
            // startup folder is missing. Trace: with msf present and fsw deleted, that branch is
            // skipped, the msf check finds nothing to do, and this is the step that recreates fsw,
            // which the last two files in the method need as their parent folder.
            if (!Directory.Exists(oGlobals.g_strAppPath + @"\fsw"))
            {
                Directory.CreateDirectory(oGlobals.g_strAppPath + @"\fsw");
            }
            // One writer variable is reused for every seeded file. Each use opens a new
            // StreamWriter on a path and closes it before the next file is opened, so this method
            // holds at most one of these files open at any moment.
            StreamWriter streamWriter;
            // The whole record list is written only when uvk.txt does not exist. Any existing
            // file, whatever its size or content, makes this block skip, so records added or
            // changed in the file are kept across runs, and deleting the file is what brings the
            // built-in list back on the next call.
            if (!File.Exists(oGlobals.g_strCfgFilePath))
            {
                // This StreamWriter constructor creates the file, or truncates an existing one,
                // and writes UTF-8 without a byte-order mark. Truncation cannot occur here because
                // of the existence check just above, so the constructor only ever creates.
                streamWriter = new StreamWriter(oGlobals.g_strCfgFilePath);
                // Each record opens with an Antivirus tag on its own line and ends with the
                // matching end tag; every field between them sits on a single line as opening tag,
                // value and closing tag. Tag names such as Virus Name contain a space, which XML
                // element names do not allow, so this is a line-oriented tag format rather than
                // XML and has to be edited as plain lines.
                streamWriter.WriteLine("<Antivirus>");
                // Virus Name is the record's display name. In this first record it equals the
                // Process Name value, a pattern many records follow; later records show that
                // Process Name may be missing, may appear several times, or may differ from Virus
                // Name.
                streamWriter.WriteLine("<Virus Name>LimeWire</Virus Name>");
                streamWriter.WriteLine("<Process Name>LimeWire</Process Name>");
                // Type takes one of two values in this list, Process or App, and several records
                // leave it out entirely.
                streamWriter.WriteLine("<Type>Process</Type>");
                // Category is free text. Values written in this list include Adware, Malware,
                // Virus, Worm, Trojan Virus, Bad Process, Fake Program and Malicious Software,
                // each spelled out as display text rather than a code.
                streamWriter.WriteLine("<Category>Adware</Category>");
                // In C# source the doubled backslash is one escaped backslash, so the file
                // receives a single backslash between each part of the key. RegLocation names a
                // registry key by its full path, with the hive written out in long form,
                // HKEY_LOCAL_MACHINE, rather than an abbreviation.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\LimeWire</RegLocation>");
                // Closes the first record. Nothing sits between this end tag and the next opening
                // tag, and the same holds between every pair of records in the list.
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>SearchMiracle.EliteBar</Virus Name>");
                streamWriter.WriteLine("<Process Name>SearchMiracle.EliteBar</Process Name>");
                // Field order inside a record is not fixed: here RegLocation comes before Type and
                // Category, while the previous record put it after them. Fields in this format are
                // identified by their tag, not by their position in the record.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\SearchMiracle</RegLocation>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Adware</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>ZToolBar</Virus Name>");
                streamWriter.WriteLine("<Process Name>ZToolBar</Process Name>");
                streamWriter.WriteLine("<Type>Process</Type>");
                // Location holds a file-system path. Here it is a folder, whereas later records
                // point at single files, so the tag alone does not say which kind of path it
                // carries.
                streamWriter.WriteLine("<Location>C:\\Program Files\\ZToolBar</Location>");
                streamWriter.WriteLine("<Category>Malware</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>ISTbar</Virus Name>");
                streamWriter.WriteLine("<Process Name>ISTbar</Process Name>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Malware</Category>");
                // This record carries both a registry key and a folder path, showing that one
                // record can combine several kinds of evidence about the same item.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\ISTbar</RegLocation>");
                // The folder name differs in letter case from the name in the RegLocation just
                // above; each value is written with its own casing as given.
                streamWriter.WriteLine("<Location>C:\\Program Files\\ISTBar</Location>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // A minimal record with name, process, type and category, and no path or registry
                // key.
                streamWriter.WriteLine("<Virus Name>birdihny32</Virus Name>");
                streamWriter.WriteLine("<Process Name>birdihny32</Process Name>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Virus</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>SpySheriff</Virus Name>");
                streamWriter.WriteLine("<Process Name>SpySheriff</Process Name>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\SpySheriff</RegLocation>");
                // Type App appears here for the first time; like Process it is plain text inside
                // the tags.
                streamWriter.WriteLine("<Type>App</Type>");
                // Unlike the earlier Location, this one is a full file path ending in an
                // executable name rather than a folder.
                streamWriter.WriteLine("<Location>C:\\Program Files\\SpySheriff\\SpySheriff.exe</Location>");
                // Category text can contain a space, as here; the whole text between the tags is
                // the value, so splitting on whitespace would break it into two words.
                streamWriter.WriteLine("<Category>Fake Program</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>aim</Virus Name>");
                streamWriter.WriteLine("<Process Name>aim</Process Name>");
                streamWriter.WriteLine("<Type>Process</Type>");
                // Bad Process is another category value; like the others it is descriptive text
                // with no numeric code behind it.
                streamWriter.WriteLine("<Category>Bad Process</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // Process Exe holds an executable file name including its extension, whereas
                // Process Name in most records carries the name without .exe. This record has no
                // Virus Name, so a record can exist without a display name.
                streamWriter.WriteLine("<Process Exe>jusched.exe</Process Exe>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Bad Process</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>HelpSvc</Virus Name>");
                streamWriter.WriteLine("<Process Name>HelpSvc</Process Name>");
                // This record sets all three process identifiers together: display name, process
                // name without extension and executable name with extension.
                streamWriter.WriteLine("<Process Exe>HelpSvc.exe</Process Exe>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Bad Process</Category>");
                streamWriter.WriteLine("</Antivirus>");
                // A record can be as small as one field; the next one gives only an executable
                // name, with no type, category or display name.
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>YPager.exe</Process Exe>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>AdskScSrv</Virus Name>");
                streamWriter.WriteLine("<Process Name>AdskScSrv</Process Name>");
                streamWriter.WriteLine("<Process Exe>AdskScSrv.exe</Process Exe>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Bad Process</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // Here Process Name carries the .exe extension, unlike most records, which keep
                // the extension in Process Exe only. The value is written exactly as given.
                streamWriter.WriteLine("<Process Name>AcroRd32.exe</Process Name>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Bad Process</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>HelpSvc</Virus Name>");
                streamWriter.WriteLine("<Process Name>HelpSvc</Process Name>");
                streamWriter.WriteLine("<Process Exe>HelpSvc.exe</Process Exe>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Bad Process</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>jusched.exe</Process Exe>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Bad Process</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Name>jusched</Process Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>AcroRd32.exe</Process Exe>");
                streamWriter.WriteLine("<Category>Bad Process</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>AdskScSrv.exe</Process Exe>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Bad Process</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // A record that pairs the three process identifiers with Type and Category, the
                // fullest process-only layout in the list.
                streamWriter.WriteLine("<Virus Name>InCDsrv</Virus Name>");
                streamWriter.WriteLine("<Process Name>InCDsrv</Process Name>");
                streamWriter.WriteLine("<Process Exe>InCDsrv.exe</Process Exe>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Category>Bad Process</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>W32.Loxbox.D</Virus Name>");
                // Date is free-form text. Across this list it appears both in month-name form and
                // in slash-separated numeric form, sometimes with a space before or after the
                // value inside the tags, so it is display text rather than something a single date
                // format could parse.
                streamWriter.WriteLine("<Date>January 6, 2006</Date>");
                streamWriter.WriteLine("<Process Exe>lockbar.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>lockbar</Process Name>");
                // A record may hold several Location lines; each is written on its own line, so a
                // record's paths form a list in file order. This first one is a batch file in the
                // drive root.
                streamWriter.WriteLine("<Location>C:\\xz.bat</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\lockbar.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\msdirectx.sys</Location>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                // RegFix names a registry value and the data for it: the key path, a backslash,
                // the value name, an equals sign and the data. Here the key ends in SharedAccess,
                // the value name is EnableFirewall and the data is the digit 1.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\SharedAccess\\EnableFirewall=1</RegFix>");
                // The escaped quote in the source writes one double-quote character straight after
                // the equals sign, so this line in the file ends with an equals sign, a single
                // quote character and then the closing tag. The value sits under the machine-wide
                // Run key.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\freexstyle=\"</RegFix>");
                // Same value name as the previous line but under RunServices instead of Run; each
                // RegFix line stands on its own and names one value.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunServices\\freexstyle=\"</RegFix>");
                // Service appears only in this record of the list; it names a Windows service by
                // its short name rather than by a path or registry key.
                streamWriter.WriteLine("<Service>msdirectx</Service>");
                // Description is prose written on a single line; its text contains no line break,
                // which keeps the one-field-per-line layout intact.
                streamWriter.WriteLine("<Description>W32.Loxbot.D   - opens a back door on the compromised computer allowing a remote attacker to issue various commands and spreads using AOL Instant Messenger. The worm also uses rootkit capabilities to hide its process in memory.</Description>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>W32.Looksky.G@mm</Virus Name>");
                // Two Process Name lines followed by two Process Exe lines: a record can list
                // several processes, and here each name is later repeated with its .exe form in
                // the same order.
                streamWriter.WriteLine("<Process Name>netsh</Process Name>");
                streamWriter.WriteLine("<Process Name>acc_info9</Process Name>");
                streamWriter.WriteLine("<Process Exe>netsh.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>acc_info9.exe</Process Exe>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Location>C:\\Windows\\sachostx.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\attrib.ini</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\hard.lck</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\msvcrl.dll</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\sachostc.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\sachostp.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\sachosts.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\sachostw.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\sachostb.exe</Location>");
                // The asterisk is written literally into the path, so this Location is a wildcard
                // pattern rather than one concrete file name.
                streamWriter.WriteLine("<Location>C:\\Windows\\TEMP\\tmx*.exe</Location>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\HostSrv=\"</RegFix>");
                streamWriter.WriteLine("<Description>W32.Looksky.G@mm is a worm that lowers security settings, opens a back door, and causes mass mailing havoc on the computer.</Description>");
                streamWriter.WriteLine("<Date>January 08, 2006 </Date>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>W32.Dabora.B@mm</Virus Name>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                // Tag order shifts again: Category and Process Exe come before Process Name in
                // this record.
                streamWriter.WriteLine("<Process Exe>spvspool.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>spvspool</Process Name>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\spvspool.exe</Location>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\wnxpupdate=\"</RegFix>");
                streamWriter.WriteLine("<Description>A worm that mimics email notifications saying the user has received an online postcard or online music and mass mails.</Description>");
                streamWriter.WriteLine("<Date>December 30, 2005 </Date>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>I Love You Virus</Virus Name>");
                streamWriter.WriteLine("<Date>5/4/2000</Date>");
                // Several Location entries in one record mix upper- and lower-case folder names,
                // each kept exactly as written.
                streamWriter.WriteLine("<Location>C:\\Windows\\Win32dll.vbs</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\LOVE-LETTER-FOR-YOU.TXT.vbs</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\LOVE-LETTER-FOR-YOU.HTM</Location>");
                streamWriter.WriteLine("<Location>C:\\WINDOWS\\Downloaded Program Files\\LOVE-LETTER-FOR-YOU.HTM</Location>");
                streamWriter.WriteLine("<Location>C:\\WINDOWS\\Downloaded Program Files\\WIN-BUGSFIX.EXE</Location>");
                streamWriter.WriteLine("<Location>C:\\WINDOWS\\Downloaded Program Files\\WINFAT32.EXE</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\MSKernel32.vbs</Location>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Description>Distributed via email with the subject line \"I Love You\", including variants. Modifies files by attaching extension .vbs to the end. Other damages.</Description>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>Melissa</Virus Name>");
                // The hive is written in mixed case here, unlike the upper-case form used
                // elsewhere. Windows registry key names are case-insensitive, so both spellings
                // name the same hive. The trailing question mark is part of the written key text.
                streamWriter.WriteLine("<RegLocation>HKEY_Current_User\\Software\\Microsoft\\Office\\Melissa?</RegLocation>");
                streamWriter.WriteLine("<Date>March 26 1999</Date>");
                streamWriter.WriteLine("<Description>Microsoft Word 97 and Word 2000 macro virus which is propagating via email attachments. User opening an infected Word document is required for this virus to propagate.</Description>");
                streamWriter.WriteLine("<Category>Virus</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>W32.Imav.A</Virus Name>");
                streamWriter.WriteLine("<Description>Worm that spreads via ICQ messages. Disables security-related apps. Sometimes arrives as a .zip file downloaded from the Internet. </Description>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\im_1.exe</Location>");
                streamWriter.WriteLine("<Process Exe>im_1.exe</Process Exe>");
                // RegLocation and the RegFix on the next line point at the same Run entry: one
                // names the value as a location, the other gives it data.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\im_autorn</RegLocation>");
                // As in the earlier Run entries, the data part is a single double-quote character
                // after the equals sign.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\im_autorn=\"</RegFix>");
                // A second RegLocation in the same record; like Location, this tag can be
                // repeated.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\IME</RegLocation>");
                streamWriter.WriteLine("<Date>January 26, 2006</Date>");
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>W32.Sygyp.A@mm</Virus Name>");
                streamWriter.WriteLine("<Description>Mass-mailing worm that spreads through file-sharing networks and compromises security settings.</Description>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                // The value ends with a space before the closing tag; that space is written into
                // the file as part of the path text.
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\Regverif32.exe </Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\GoogleEarthSetup.exe</Location>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\RegVfy32=\"</RegFix>");
                // This record holds two RegFix lines for the same value, DisableTaskmgr, both with
                // data 0, so the task manager is enabled whichever a reader applies last.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\DisableTaskmgr=0</RegFix>");
                // Data is the digit 0 with no type suffix. A later record writes the same value
                // name with a |DWORD suffix after the data, so the suffix is optional in this
                // format.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\DisableRegistryTools=0</RegFix>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Gypsy\\W32.Gypsy</RegLocation>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\DisableTaskmgr=0</RegFix>");
                streamWriter.WriteLine("<Date>January 21, 2006</Date>");
                streamWriter.WriteLine("<Process Exe>Regverif32.exe</Process Exe>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>W32.Looksky.H@mm</Virus Name>");
                streamWriter.WriteLine("<Date>January 17, 2006</Date>");
                streamWriter.WriteLine("<Description>Mass-mailing worm that has keylogging capabilities.</Description>");
                // Process Exe lines in this record are split around the Location and RegFix lines
                // rather than grouped, another case of tag order carrying no meaning.
                streamWriter.WriteLine("<Process Exe>sachostx.exe</Process Exe>");
                // Trailing space inside the Location tag, as in the previous record; it stays part
                // of the written value.
                streamWriter.WriteLine("<Location>C:\\Windows\\sachostx.exe </Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\attrib.ini</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\msvcrl.dll</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\sachostb.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\sachostp.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\sachostw.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\Windows\\System32\\sachostm.exe</Location>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\HostSrv=\"</RegFix>");
                // The remaining executables for this record come after its RegFix line; all of
                // them still belong to the same record because the end tag has not yet been
                // written.
                streamWriter.WriteLine("<Process Exe>sachostp.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>sachostm.exe</Process Exe>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>Blaster</Virus Name>");
                streamWriter.WriteLine("<Process Exe>blaster</Process Exe>");
                streamWriter.WriteLine("<Process Name>blaster</Process Name>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Blaster</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\Blaster</Location>");
                streamWriter.WriteLine("<Category>Virus</Category>");
                streamWriter.WriteLine("<Description>The blaster virus.</Description>");
                // A RegFix whose data is a plain number after the equals sign; the value name
                // Enabled sits under the same key that this record's RegLocation names.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Blaster\\Enabled=0</RegFix>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>W32/Netsky.j@MM</Virus Name>");
                streamWriter.WriteLine("<Process Exe>WINLOGON.EXE</Process Exe>");
                streamWriter.WriteLine("<Process Name>WINLOGON</Process Name>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\ICQ Net</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\windows\\WINLOGON.EXE</Location>");
                streamWriter.WriteLine("<Location>C:\\winnt\\WINLOGON.EXE</Location>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Date>03/08/2004</Date>");
                streamWriter.WriteLine("<Virus Name>W32/Netsky.j@MM</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // Two executables and two process names in one record, listed executables first
                // and then names, in matching order.
                streamWriter.WriteLine("<Process Exe>ntldr0.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>boot32.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>ntldr0</Process Name>");
                streamWriter.WriteLine("<Process Name>boot32</Process Name>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\ntldr0.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\boot32.exe</Location>");
                // Trojan Virus is a two-word category, written as given.
                streamWriter.WriteLine("<Category>Trojan Virus</Category>");
                streamWriter.WriteLine("<Description>A Trojan Horse that downloads and execute files</Description>");
                streamWriter.WriteLine("<Date>07/18/2006</Date>");
                // Virus Name comes last in this record and in several that follow, after Date; its
                // position differs from the earlier records, where it usually opened the record.
                streamWriter.WriteLine("<Virus Name>Trojan.Gobrena.B</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Name>BraveSentry</Process Name>");
                // The executable name here ends in .bs rather than .exe; Process Exe stores
                // whatever file name is given.
                streamWriter.WriteLine("<Process Exe>BraveSentry.bs</Process Exe>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\BraveSentry</Location>");
                streamWriter.WriteLine("<Category>Virus</Category>");
                streamWriter.WriteLine("<Date>07/22/2006</Date>");
                streamWriter.WriteLine("<Virus Name>BraveSentry</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>Cowabanga.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>Cowabanga</Process Name>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Cowabanga</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\Cowabanga</Location>");
                streamWriter.WriteLine("<Category>Virus</Category>");
                streamWriter.WriteLine("<Date>07/22/2006</Date>");
                streamWriter.WriteLine("<Virus Name>Cowabanga</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // Hyphens and digits in process names are kept exactly; nothing in this method
                // alters the names it writes.
                streamWriter.WriteLine("<Process Exe>mc-0-0-0.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>mc-0-0-0</Process Name>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\InetGet2</Location>");
                streamWriter.WriteLine("<Category>Virus</Category>");
                streamWriter.WriteLine("<Date>07/22/2006</Date>");
                streamWriter.WriteLine("<Virus Name>InetGet2</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>optimize.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>optimize</Process Name>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\Internet Optimizer</Location>");
                streamWriter.WriteLine("<Date>07/22/2006</Date>");
                streamWriter.WriteLine("<Virus Name>Internet Optimizer</Virus Name>");
                streamWriter.WriteLine("<Category>Fake Program</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>Sd2006.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>Sd2006</Process Name>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\SystemDoctor 2006 Free</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\SystemDoctor 2006 Free</Location>");
                streamWriter.WriteLine("<Category>Malicious Software</Category>");
                streamWriter.WriteLine("<Date>07/22/2006</Date>");
                streamWriter.WriteLine("<Virus Name>System Doctor</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>tclock.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>tclock</Process Name>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\TClock</Location>");
                streamWriter.WriteLine("<Category>Malicious Software</Category>");
                streamWriter.WriteLine("<Date>07/22/2006</Date>");
                streamWriter.WriteLine("<Virus Name>Tclock</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                // This record has no process fields at all and identifies its target only by a
                // folder path and a display name.
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\Soulseek-Test</Location>");
                streamWriter.WriteLine("<Category>Malicious Software</Category>");
                streamWriter.WriteLine("<Date>07/22/2006</Date>");
                streamWriter.WriteLine("<Virus Name>Soulseek-Test</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>Activate.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>Activate</Process Name>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\ToolBar888</Location>");
                streamWriter.WriteLine("<Category>Malicious Software</Category>");
                streamWriter.WriteLine("<Date>07/22/2006</Date>");
                streamWriter.WriteLine("<Virus Name>ToolBar888</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // Three executables listed under one record, followed by a single Process Name
                // that matches only the last of them.
                streamWriter.WriteLine("<Process Exe>whSurvey.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>whInstaller.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>whagent.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>whagent</Process Name>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\webHancer</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\webHancer</Location>");
                streamWriter.WriteLine("<Category>Malicious Software</Category>");
                streamWriter.WriteLine("<Date>07/22/2006</Date>");
                streamWriter.WriteLine("<Virus Name>webHancer</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                // This record has three RegLocation lines and no Category, Type or process fields,
                // so records do not all carry the same set of tags.
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>BadRegLocations</Virus Name>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\edonkey2000</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\FullCircle</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Xolox</RegLocation>");
                streamWriter.WriteLine("<Date>07/22/2006</Date>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>CMFWVLOG.EXE</Process Exe>");
                streamWriter.WriteLine("<Process Name>CMFWVLOG</Process Name>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\CMF</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\CMF</Location>");
                streamWriter.WriteLine("<Category>Virus</Category>");
                streamWriter.WriteLine("<Date>8/5/2006</Date>");
                streamWriter.WriteLine("<Virus Name>W32/Jeefo</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // The |DWORD suffix after the data is written as part of the RegFix text. It is
                // one of two suffixes in the list, |DWORD here and |String further down, both
                // placed after the data and separated from it by a vertical bar.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\DisableRegistryTools=0|DWORD</RegFix>");
                // Virus Name follows the RegFix; the record contains nothing else.
                streamWriter.WriteLine("<Virus Name>RegistryFix for Common Windows Tasks</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>PE.EXE</Process Exe>");
                streamWriter.WriteLine("<Process Exe>SVCHOST.EXE</Process Exe>");
                streamWriter.WriteLine("<Process Name>PE</Process Name>");
                streamWriter.WriteLine("<Process Name>SVCHOST</Process Name>");
                // This RegFix ends in a bare equals sign with nothing after it, and the text
                // before the equals sign contains spaces; the line is written exactly as shown.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Run Domain Manager=</RegFix>");
                streamWriter.WriteLine("<Location>C:\\svchost.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\httpext.dll</Location>");
                streamWriter.WriteLine("<Location>C:\\D.VBS</Location>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Description>Worm that targets web sites by infecting IIS and disabling web security. Attacks random IP addresses.</Description>");
                streamWriter.WriteLine("<Date>09/07/2001</Date>");
                streamWriter.WriteLine("<Virus Name>IIS-Worm.BlueCode</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>svchost.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>svchost</Process Name>");
                // Here the equals sign follows the key name RunServices directly, so there is no
                // separate value-name segment before it, and the data is one double-quote
                // character.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunServices=\"</RegFix>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Windows\\svchost.exe</Location>");
                streamWriter.WriteLine("<Category>Virus</Category>");
                streamWriter.WriteLine("<Date>6/7/2003</Date>");
                streamWriter.WriteLine("<Virus Name>Win32.Jeefo.A</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // A record with only Description, Date and Virus Name: no process, path or
                // registry data.
                streamWriter.WriteLine("<Description>Exploits the Microsoft Windows Server Service Buffer Overflow MS06-040 against Windows 2000 machines.</Description>");
                streamWriter.WriteLine("<Date>08/12/2006 </Date>");
                streamWriter.WriteLine("<Virus Name>IRC-Mocbot!MS06-040</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>Bhui.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>Arpa.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>Bhui</Process Name>");
                streamWriter.WriteLine("<Process Name>Arpa</Process Name>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Category>Adware</Category>");
                streamWriter.WriteLine("<Description>Creates adware files.</Description>");
                streamWriter.WriteLine("<Date>6/14/2006</Date>");
                streamWriter.WriteLine("<Virus Name>Adware.ClickDLoader</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>winsaver.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>winsaver</Process Name>");
                // A Run value is named by RegLocation, while the record's Location points at a
                // file in the drive root.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\Winprofile</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\command.exe</Location>");
                streamWriter.WriteLine("<Category>Trojan Virus</Category>");
                streamWriter.WriteLine("<Description>Infects DOS .exe files, causing the trojan virus to spread throught the intranet, internet, or email.</Description>");
                streamWriter.WriteLine("<Date>6/21/1999</Date>");
                streamWriter.WriteLine("<Virus Name>AOL.Infostealer.32512</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // Eight Process Exe lines and no Process Name: a record can list executables
                // without their extension-less names.
                streamWriter.WriteLine("<Process Exe>disp1150.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>disp2000.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>SupportInstall.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>Webcpr0.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>Webcpr1.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>WebRebates0.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>WebRebates1.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>WebRebates2.exe</Process Exe>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Category>Adware</Category>");
                streamWriter.WriteLine("<Description>Tracks user internet activity and displays rebate messages for its web sites.</Description>");
                streamWriter.WriteLine("<Date>8/29/2005</Date>");
                streamWriter.WriteLine("<Virus Name>Adware.WebRebates</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>setupex.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>TBPS.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>WSG.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>WSup.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>WToolsA.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>WToolsS.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>websearch.exe</Process Exe>");
                // Virus Name sits in the middle of this record, between the process lines and the
                // Description.
                streamWriter.WriteLine("<Virus Name>Adware.Websearch</Virus Name>");
                streamWriter.WriteLine("<Description>Adware component that modifies Internet Explorer's default home page and search settings. Adds a toolbar and icons to the system tray. Also sends user information to its websites.</Description>");
                streamWriter.WriteLine("<Date>6/20/2006</Date>");
                // The longest run of RegLocation lines in the list starts here and spans three
                // hives, current user, classes root and local machine. Each line names one key
                // path, and the hive prefix is always written in full.
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Setup\\RC</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\MSIETS</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\Toolbar</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\WinTools</RegLocation>");
                // HKEY_CLASSES_ROOT appears for the first time here; the key names under it are
                // dotted names with no further path below them.
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\Radio.RadioPlayer</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\TBPS.PluginConfig</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\TBPS.PluginDown</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\TBPS.PluginEvents</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\TBPS.PluginInst</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\TBPS.PluginServer</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\TBPS.ToolbarScript</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\toolbar.IToolbarScriptClass</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\toolbar.ResProtocol</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\WSG.WSGObj</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CLASSES_ROOT\\WToolsB.ResProtocol</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Installer\\UserData\\STO</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\TTOOL_UNINSTALL</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\WinTools</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Toolbar</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\WinTools</RegLocation>");
                // Keys under the local machine SYSTEM branch are mixed into the same list as
                // software keys; the tag does not separate them.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Enum\\Root\\LEGACY_TBPSSVC</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Enum\\Root\\LEGACY_WINTOOLSSVC</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\websearch</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Internet Explorer\\Main\\CustomizeSearch</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Internet Explorer\\Main\\SearchAssistant</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\BTIEIN</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\BTIEIN</RegLocation>");
                streamWriter.WriteLine("<Category>Adware</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>search.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>whse.exe</Process Exe>");
                // A long Description is still written as one line, whatever its length.
                streamWriter.WriteLine("<Description>Desktop toolbar that monitors internet traffic, collects profiles, and executes malicious code. Also displays offers, coupons, and advertising at annoying times.</Description>");
                streamWriter.WriteLine("<Date>5/31/2005</Date>");
                streamWriter.WriteLine("<Virus Name>Adware.WhenUSearchBar</Virus Name>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\WhenUSearch</Location>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\WhenUSearch</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\WhenUSearchWHSE</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\WhenUSearch</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\WhenUSearchB</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\WhenUSearchF</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Category>Adware</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>wys.exe</Process Exe>");
                streamWriter.WriteLine("<Description>Adware that displays a large number of advertisements in Internet Explorer.</Description>");
                streamWriter.WriteLine("<Date>6/28/2005</Date>");
                streamWriter.WriteLine("<Virus Name>Adware.WhileUSurf</Virus Name>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\Spool</RegLocation>");
                // Key names with spaces are written with the spaces intact and no quoting.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\SCSI Drive Hash</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\While You Surf</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Category>Adware</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Process Exe>svcc.exe</Process Exe>");
                // The Description text itself contains a URL scheme with colon and slashes,
                // showing that such characters need no escaping inside a field value.
                streamWriter.WriteLine("<Description>Adware that changes the default prefix of Internet Explorer such that any URL's typed wthout http:// will be redirected to its location.</Description>");
                streamWriter.WriteLine("<Virus Name>WorldSearch</Virus Name>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Category>Adware</Category>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\ControlPanel</RegLocation>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\URL\\DefaultPrefix\\Default=http://</RegFix>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\URL\\Prefixes\\www=http://</RegFix>");
                streamWriter.WriteLine("<Date>6/4/2005</Date>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                // Type is the first field in this record, another variation in field order.
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Description>Permits a remote operator to control an infected system.</Description>");
                streamWriter.WriteLine("<Category>Trojan Virus</Category>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\UDP Ports</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunServices\\Winport.com</RegLocation>");
                streamWriter.WriteLine("<Location>C:\\Program Files\\WinPort</Location>");
                // Process Name here holds a dotted name rather than the stem of an executable
                // file.
                streamWriter.WriteLine("<Process Name>Backdoor.Acropolis</Process Name>");
                streamWriter.WriteLine("<Date>February 16, 2001</Date>");
                streamWriter.WriteLine("<Virus Name>Acropolis</Virus Name>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>Agent.B</Virus Name>");
                streamWriter.WriteLine("<Date>July 21, 2004</Date>");
                streamWriter.WriteLine("<Category>Trojan Virus</Category>");
                streamWriter.WriteLine("<Description>Installs a malicious dll file when a user visits certain Web sites.</Description>");
                // The value-name part is a quoted placeholder describing a pattern in words, with
                // an asterisk and angle-bracketed text, and a space follows the closing quote
                // before the end tag. The whole text is written verbatim.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\\"*<1-5 random characters>\" </RegLocation>");
                // |String suffix, the second of the two type suffixes; the data in front of it is
                // a single double-quote character.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Windows NT\\CurrentVersion\\Windows\\AppInit_DLLs=\"|String</RegFix>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>W32.Wargbot</Virus Name>");
                streamWriter.WriteLine("<Date>August 12, 2006</Date>");
                streamWriter.WriteLine("<Description>Opens an IRC back door on the computer and spreads by exploiting the Microsoft Windows Server Service Remote Buffer Overflow Vulnerability.</Description>");
                // From here some RegFix lines use a different spelling: the value name in double
                // quotes, spaces around the equals sign, and the data also in quotes. Each \"
                // escape in the source writes one quote character, so the file holds the quoted
                // value name, a spaced equals sign and the quoted letter n inside the tag.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Ole\\\"enabledcom\" = \"n\"</RegFix>");
                // Same quoted spelling with numeric data held as quoted text.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\Lsa\\\"restrictanonymous\" = \"1\"</RegFix>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\Lsa\\\"restrictanonymoussam\" = \"1\"</RegFix>");
                // The key path here ends at services and the quoted value name follows it, so the
                // value sits directly under that key.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\services\\\"autoshareserver\" = \"0\"</RegFix>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\services\\\"autosharewks\" = \"0\"</RegFix>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\wgareg</RegLocation>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>Hiween</Virus Name>");
                streamWriter.WriteLine("<Category>Trojan Virus</Category>");
                streamWriter.WriteLine("<Date>September 7, 2006</Date>");
                streamWriter.WriteLine("<Description>Creates copies of itself and disables various system and security-related programs.</Description>");
                // RegLocation entries in this record quote the value name after the key path, the
                // same quoting used by the quoted RegFix lines in the previous record.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\\"mig2\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\\"MSMSGS\"</RegLocation>");
                // [USERNAME] is written as literal text inside the quoted value name; this method
                // performs no substitution on it.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\\"Services[USERNAME]\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\\"Logon[USERNAME]\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\\"System Monitoring\"</RegLocation>");
                // A quoted value name under a SafeBoot key, following the same quoted pattern as
                // the Run entries above.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\SafeBoot\\\"AlternateShell\"</RegLocation>");
                // The path uses an 8.3 short name with a tilde, written as given.
                streamWriter.WriteLine("<Location>C:\\WINDOWS\\System32\\MRHELL~1.SCR</Location>");
                // Process Exe holds a full path here rather than a bare file name, so the tag does
                // not always carry just a file name.
                streamWriter.WriteLine("<Process Exe>C:\\Windows\\mig2.exe</Process Exe>");
                streamWriter.WriteLine("<Location>C:\\Windows\\mig2.exe</Location>");
                // Quoted form whose data is two adjacent quote characters, followed by the |String
                // suffix, so the type suffix also appears with the quoted spelling.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon\\\"Userinit\" = \"\"|String</RegFix>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon\\\"Shell\" = \"\"|String</RegFix>");
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon\\\"Debugger\" = \"\"|String</RegFix>");
                // A space sits between the closing quote and the end tag and is kept in the file
                // as part of the value.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\\"DisableCMD\" </RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\\"DisableTaskMgr\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\\"DisableRegistryTools\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\\"DisableTaskMgr\"</RegLocation>");
                // The same quoted value name is listed under both the local machine and current
                // user hives on consecutive lines.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\Explorer\\\"NoFolderOptions\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\Explorer\\\"NoFolderOptions\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\SystemRestore\\\"DisableConfig\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\SystemRestore\\\"DisableSR\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\Installer\\\"LimitSystemRestoreCHeckpointing\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\Installer\\\"DisableMSI\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\CabinetState\\\"FullPathAddress\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\\"HideFileExt\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\\"Hidden\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\\"ShowSuperHidden\"</RegLocation>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>W32.Areses.Q@mm</Virus Name>");
                streamWriter.WriteLine("<Date>September 5, 2006</Date>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Description>Mass-mailing worm that opens a back door on the compromised computer and may download files.</Description>");
                // Quoted value name under a current-user key.
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\Microsoft\\Windows NT\\CurrentVersion\\Devices\\\"Application\"</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                // A key name containing a dot is written inside the path with no quoting; only the
                // trailing value name is quoted.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Image File Execution Options\\explorer.exe\\\"Debugger\"</RegLocation>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>Womble</Virus Name>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Date>August 28, 2006</Date>");
                streamWriter.WriteLine("<Description>A mass-mailing worm that gathers email addresses from the compromised computer and spreads by exploiting the Microsoft Windows Graphics Rendering Engine WMF SetAbortProc Code Execution vulnerability .</Description>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\\"ms_net_update\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Run\\\"ms_net_update\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\WinUpdate\\\"Version\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\LanmanServer\\Shares\\\"dvd\"</RegLocation>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>CodeRed</Virus Name>");
                // Alias is another tag, holding other names for the threat as one comma-separated
                // line; the spacing after the commas is not uniform.
                streamWriter.WriteLine("<Alias>CodeRed II, W32.Bady.C,CodeRed.C</Alias>");
                streamWriter.WriteLine("<Date>August 4, 2001</Date>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Description>Uses same \"buffer overflow\" exploit to propagate to other Web servers. Caused a Denial of Service (DoS) attack on the White House Web server.</Description>");
                // Locations on two drive letters, C and D, and in upper and lower case, each
                // written as a separate line.
                streamWriter.WriteLine("<Location>C:\\explorer.exe</Location>");
                streamWriter.WriteLine("<Location>d:\\explorer.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\Inetpub\\Scripts\\Root.exe </Location>");
                streamWriter.WriteLine("<Location>D:\\Inetpub\\Scripts\\Root.exe </Location>");
                // Progra~1 and Common~1 are 8.3 short folder names, written as given.
                streamWriter.WriteLine("<Location>C:\\Progra~1\\Common~1\\System\\MSADC\\Root.exe</Location>");
                streamWriter.WriteLine("<Location>D:\\Progra~1\\Common~1\\System\\MSADC\\Root.exe</Location>");
                // A forward slash is allowed inside a registry key name, unlike a backslash, so /C
                // here is written as part of the last key name.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\/C</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\/D</RegLocation>");
                // The value name /MSADC contains a slash and the data 201 is numeric text; the key
                // path includes a space in Virtual Roots.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\Services\\W3SVC\\Parameters\\Virtual Roots\\/MSADC=201</RegFix>");
                // WinLogon is capitalised differently from Winlogon elsewhere in the list;
                // registry names are case-insensitive, so both name the same key.
                streamWriter.WriteLine("<RegFix>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\WinLogon\\SFCDisable=0</RegFix>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>Toyep</Virus Name>");
                // Alias with a single name on the line.
                streamWriter.WriteLine("<Alias>W32.Toyep.A@mm</Alias>");
                streamWriter.WriteLine("<Date>August 16, 2006</Date>");
                streamWriter.WriteLine("<Description>Mass-mailing worm that downloads threats onto the computer.</Description>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\\\"mfcapi32u\"</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_CURRENT_USER\\Software\\MailPeyot</RegLocation>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>Stration</Virus Name>");
                streamWriter.WriteLine("<Alias>W32.Stration.A@mm</Alias>");
                // The Date text begins with a space inside the tag.
                streamWriter.WriteLine("<Date> August 18, 2006</Date>");
                streamWriter.WriteLine("<Description>Mass-mailing worm that gathers email addresses from the computer.</Description>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Type>App</Type>");
                streamWriter.WriteLine("<Location>C:\\Windows\\svchost32.exe</Location>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>DollarRevenue</Virus Name>");
                streamWriter.WriteLine("<Date>9/12/2006</Date>");
                streamWriter.WriteLine("<Category>Trojan Virus</Category>");
                // Type Process appears here in a record whose Category is Trojan Virus; Type and
                // Category vary independently.
                streamWriter.WriteLine("<Type>Process</Type>");
                streamWriter.WriteLine("<Process Exe>drsmartload.exe</Process Exe>");
                streamWriter.WriteLine("<Process Name>drsmartload</Process Name>");
                streamWriter.WriteLine("<Location>C:\\drsmartload.exe</Location>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>Digispid</Virus Name>");
                // Two Alias lines in one record: the first holds one name, the second a
                // comma-separated list, so this tag appears both repeated and with several names
                // per line.
                streamWriter.WriteLine("<Alias>Digispid.B.Worm</Alias>");
                streamWriter.WriteLine("<Alias>JS_SQLSpida.B, Hacktool.IPStealer, JS.Spida.B, JS/SQLSpida.b.worm, SQLSnake, SQLSpida, MS SQL Worm</Alias>");
                streamWriter.WriteLine("<Date>May 21, 2002</Date>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Description>Spreads to computers that are running Microsoft SQL Server and which have a blank SQL administrator password. It copies files to the infected computer and changes the SQL administrator password to a string of four random characters.</Description>");
                streamWriter.WriteLine("<Process Exe>Clemail.exe</Process Exe>");
                streamWriter.WriteLine("<Process Exe>Pwdump2.exe</Process Exe>");
                // Locations with upper-case folder names; the file keeps each path's case as
                // written.
                streamWriter.WriteLine("<Location>C:\\WINDOWS\\SYSTEM32\\Drivers\\Services.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\WINDOWS\\SYSTEM32\\Drivers\\Clemail.exe</Location>");
                streamWriter.WriteLine("<Location>C:\\WINDOWS\\SYSTEM32\\Drivers\\Timer.dll</Location>");
                streamWriter.WriteLine("<Location>C:\\WINDOWS\\SYSTEM32\\Drivers\\Samdump.dll</Location>");
                streamWriter.WriteLine("<Location>C:\\WINDOWS\\SYSTEM32\\Drivers\\Pwdump2.exe</Location>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>DMsetup</Virus Name>");
                streamWriter.WriteLine("<Alias>DMsetup.IRC.Worm</Alias>");
                streamWriter.WriteLine("<Alias>IRC-Worm.DmSetup.c</Alias>");
                streamWriter.WriteLine("<Description>IRC worm that sends itself to other users in the IRC channel. It creates the Godicq.ini file in the \\Mirc folder.</Description>");
                streamWriter.WriteLine("<Date>June 21, 2001</Date>");
                streamWriter.WriteLine("<Category>Worm</Category>");
                streamWriter.WriteLine("<Location>C:\\Mirc\\Godicq.ini</Location>");
                // Trailing spaces inside Location tags again, on this line and the next.
                streamWriter.WriteLine("<Location>C:\\Mirc\\Lim.ini </Location>");
                streamWriter.WriteLine("<Location>C:\\Ni.cfg </Location>");
                streamWriter.WriteLine("<Location>C:\\Mirc\\Bakupwrks.ini</Location>");
                streamWriter.WriteLine("</Antivirus>");
                streamWriter.WriteLine("<Antivirus>");
                streamWriter.WriteLine("<Virus Name>DonaldD</Virus Name>");
                streamWriter.WriteLine("<Alias>DonaldD.Trojan</Alias>");
                streamWriter.WriteLine("<Description>Enables others to gain full access to the system through a network connection. </Description>");
                streamWriter.WriteLine("<Date>September 28, 1999</Date>");
                streamWriter.WriteLine("<Category>Trojan Virus</Category>");
                // This last record lists RegLocation keys only, with no process or path fields.
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\Services\\VxD\\VMLDR</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\Control\\Session Manager\\Pdata0</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\Control\\Session Manager\\Pdata1</RegLocation>");
                streamWriter.WriteLine("<RegLocation>HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\Control\\Session Manager\\Pdata1</RegLocation>");
                streamWriter.WriteLine("</Antivirus>");
                // Close flushes the buffered text and releases the file. Without it the records
                // could stay in the writer's buffer and the file could remain locked until the
                // writer is finalised.
                streamWriter.Close();
            }
            // The caption list is seeded independently of uvk.txt: each file has its own existence
            // check, so deleting one file regenerates only that file on the next call.
            if (!File.Exists(oGlobals.g_strPopupBlockListPath))
            {
                // One entry per line, four lines in all.
                streamWriter = new StreamWriter(oGlobals.g_strPopupBlockListPath);
                // Entries are written exactly, including spaces, hyphens and punctuation, with no
                // wildcard markers; some end in a separator followed by a browser name.
                streamWriter.WriteLine("Werbung - Windows Internet Explorer");
                streamWriter.WriteLine("Message from webpage");
                streamWriter.WriteLine("My Web Face!! - Windows Internet Explorer");
                streamWriter.WriteLine("NetFlix - Windows Internet Explorer");
                // Closing here puts the list on disk before the same variable is reused for the
                // service table.
                streamWriter.Close();
            }
            // The service table is checked and written the same way, only when the file is absent.
            if (!File.Exists(oGlobals.g_strUSSPath))
            {
                // Every row below is padded with spaces to fixed column positions, so the file is
                // laid out by character offset rather than by delimiters: several cells contain
                // spaces, such as descriptions and values like Automatic (Started), and would
                // break apart under a whitespace split.
                streamWriter = new StreamWriter(oGlobals.g_strUSSPath);
                // First header row. Columns: Description at offsets 0 to 53, Service Name at 54 to
                // 88, three flag columns headed Windows7 at 89, Vista at 103 and XP at 114, then
                // seven start-up columns from 126. Trace on the first data row: its description is
                // 35 characters plus 19 spaces, so the service name starts at 54, and the Windows7
                // flag 1 sits 35 characters later at 89.
                streamWriter.WriteLine("Description                                           Service Name (Registry)            Windows7      Vista      XP          DEFAULT Home             DEFAULT MCE 2005          DEFAULT Pro             Tablet PC Edition 2005       \"SAFE\"               Tweaked               Bare-bones       ");
                // A second header with the same widths but Vista edition names over the four
                // DEFAULT columns; the asterisk after Vista belongs to the header text. Both
                // headers are written before any data row.
                streamWriter.WriteLine("Description                                           Service Name (Registry)            Windows7      Vista*     XP          DEFAULT Vista Home Basic DEFAULT Vista Home Prem   DEFAULT Vista Business  DEFAULT Vista Ultimate       \"SAFE\"               Tweaked               Bare-bones       ");
                // A Windows7/Vista row: a 1 at the Windows7 offset and another at the Vista
                // offset, spaces in the XP column. The seven cells from offset 126 are 25, 26, 24,
                // 29, 21, 22 and 17 characters wide, so each Disabled is padded to its column's
                // width and the row ends at offset 290.
                streamWriter.WriteLine("1394 OHCI Compliant Host Controller                   1394ohci                           1             1                      Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("Microsoft ACPI Driver                                 ACPI                               1             1                      Boot                     Boot                      Boot                    Boot                         Boot                 Boot                  Boot             ");
                streamWriter.WriteLine("ACPI Power Meter Driver                               AcpiPmi                            1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Alerter                                               Alerter                            1             1                      Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                // Cells can end in a space and an asterisk, as in Disabled *; the marker is part
                // of the cell text and fits inside the column's padding.
                streamWriter.WriteLine("Application Experience                                AeLookupSvc                        1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Disabled *            Disabled *       ");
                streamWriter.WriteLine("Application Information                               Appinfo                            1             1                      Manual (Started)         Manual (Started)          Manual (Started)        Manual (Started)             Manual               Manual                Manual           ");
                // In the SAFE column this row's cell reads (Started) Manual, with the parenthesis
                // first; cells are free text, not a fixed set of words.
                streamWriter.WriteLine("Application Layer Gateway Service                     ALG                                1             1                      Manual                   Manual (Started)          Manual (Started)        Manual (Started)             (Started) Manual     Manual                Disabled *       ");
                // An XP-only row: the Windows7 and Vista columns are blank and the 1 sits at the
                // XP offset, 114. The same service name appears on the next row as a
                // Windows7/Vista row with different cells, so one service can have a row for each
                // layout.
                streamWriter.WriteLine("Application Management                                AppMgmt                                                     1           Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Application Management                                AppMgmt                            1             1                      Not Available            Not Available             Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Automatic Updates                                     wuauserv                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Background Intelligent Transfer Service               BITS                                                        1           Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                // Automatic (DS, Started) is 23 characters, leaving two spaces in a 25-wide column
                // and one space in the 24-wide Pro column, the closest any value here comes to
                // filling its cell.
                streamWriter.WriteLine("Background Intelligent Transfer Service               BITS                               1             1                      Automatic (DS, Started)  Automatic (DS, Started)   Automatic (DS, Started) Automatic (DS, Started)      Automatic (DS)       Automatic (DS)        Automatic (DS)   ");
                streamWriter.WriteLine("Base Filtering Engine                                 BFE                                1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Block Level Backup Engine Service                     wbengine                           1             1                      Not Available            Not Available             Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Certificate Propagation                               CertPropSvc                        1             1                      Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                // XP-only rows put a single 1 at offset 114 followed by eleven spaces before the
                // first start-up cell at 126.
                streamWriter.WriteLine("ClipBook                                              ClipSrv                                                     1           Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("CNG Key Isolation                                     KeyIso                             1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("COM+ Event System                                     EventSystem                        1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("COM+ System Application                               COMSysApp                          1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("COM+ Event System                                     EventSystem                                                 1           Manual (Started)         Manual (Started)          Manual (Started)        Manual (Started)             Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("COM+ System Application                               COMSysApp                                                   1           Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Computer Browser                                      Browser                                                     1           Automatic (Not Started)  Automatic (Not Started)   Automatic (Not Started) Automatic (Not Started)      Automatic            Automatic             Disabled *       ");
                // Double asterisks after a cell are another marker kept as text; here they widen
                // the cell text to 22 characters inside its column.
                streamWriter.WriteLine("Computer Browser                                      Browser                            1             1                      Automatic (Started)      Automatic (Started) **    Automatic (Started) **  Automatic (Started) **       Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Cryptographic Services                                CryptSvc                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("DCOM Server Process Launcher                          DcomLaunch                         1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Cryptographic Services                                CryptSvc                                                    1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("DCOM Server Process Launcher                          DcomLaunch                                                  1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Desktop Window Manager Session Manager                UxSms                              1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("DHCP Client                                           Dhcp                                                        1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("DHCP Client                                           Dhcp                               1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Diagnostic Policy Service                             DPS                                1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Diagnostic Service Host                               WdiServiceHost                     1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Diagnostic System Host                                WdiSystemHost                      1             1                      Manual (Started)         Manual (Started)          Manual (Started)        Manual (Started)             Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Distributed Link Tracking Client                      TrkWks                                                      1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic (Started)  Automatic (Started)   Automatic        ");
                streamWriter.WriteLine("Distributed Transaction Coordinator                   MSDTC                                                       1           Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Distributed Link Tracking Client                      TrkWks                             1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic (Started)  Automatic (Started)   Automatic        ");
                streamWriter.WriteLine("Distributed Transaction Coordinator                   MSDTC                              1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("DNS Client                                            Dnscache                                                    1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("DNS Client                                            Dnscache                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Error Reporting Service                               ERSvc                                                       1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Event Log                                             Eventlog                                                    1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                // The service-name cell itself can carry a marker, here two asterisks after the
                // name, so the cell's text is not the bare service name.
                streamWriter.WriteLine("Extensible Authentication Protocol Service            EapHost **                                                  1           Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Extensible Authentication Protocol                    EapHost                            1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Fax                                                   Fax                                1             1                      Not Available            Not Available             Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                // This service name is 30 characters long and still fits the 35-character column
                // with padding to spare.
                streamWriter.WriteLine("Fast User Switching Compatibility                     FastUserSwitchingCompatibility                              1           Manual (Started)         Manual (Started)          Manual (Started)        Manual (Started)             Manual               Disabled *            Disabled *       ");
                // Not Installed is another cell value, distinct from Not Available; both are
                // written as plain text.
                streamWriter.WriteLine("Fax                                                   Fax                                                         1           Not Installed            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("FTP Publishing                                        MSFtpsvc                                                    1           Not Available            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("Function Discovery Provider Host                      fdPHost                            1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Function Discovery Resource Publication               FDResPub                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Disabled *            Disabled *       ");
                streamWriter.WriteLine("Group Policy Client                                   gpsvc                              1             1                      Automatic                Automatic                 Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Health Key and Certificate Management Service         hkmsvc                                                      1           Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Health Key and Certificate Management                 hkmsvc                             1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Help and Support                                      helpsvc                                                     1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Manual *             Disabled *            Disabled *       ");
                streamWriter.WriteLine("HTTP SSL                                              HTTPFilter                                                  1           Manual (Started)         Manual (Started)          Manual                  Manual (Started)             Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Human Interface Device Access                         HidServ                                                     1           Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("Human Interface Device Access                         hidserv                            1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("IKE and AuthIP IPsec Keying Modules                   IKEEXT                             1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("IIS Admin                                             IISADMIN                                                    1           Not Available            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("IMAPI CD-Burning COM Service                          ImapiService                                                1           Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                // Here the marker comes before the service name inside its cell.
                streamWriter.WriteLine("Interactive Services Detection                        ** UI0Detect                       1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Internet Connection Sharing (ICS)                     SharedAccess                       1             1                      Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("IPSEC Services                                        PolicyAgent                                                 1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Disabled *            Disabled *       ");
                streamWriter.WriteLine("IP Helper                                             iphlpsvc                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("IPsec Policy Agent                                    PolicyAgent                        1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("KtmRm for Distributed Transaction Coordinator         KtmRM                              1             1                      Automatic (DS, Started)  Automatic (DS, Started)   Automatic (DS, Started) Automatic (DS, Started)      Automatic (DS)       Automatic             Disabled *       ");
                streamWriter.WriteLine("IPv6 Helper Service                                   6to4                                                        1           Not Installed            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("Link-Layer Topology Discovery Mapper                  lltdsvc                            1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Logical Disk Manager                                  dmserver                                                    1           Manual                   Automatic (Started)       Automatic (Started)     Automatic (Started)          Manual *             Manual *              Disabled *       ");
                streamWriter.WriteLine("Logical Disk Manager Administrative Service           dmadmin                                                     1           Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Media Center Receiver Service                         ehRecvr                                                     1           Not Available            Automatic (Started)       Not Available           Not Available                Automatic            Disabled *            Disabled *       ");
                streamWriter.WriteLine("Media Center Scheduler Service                        ehSched                                                     1           Not Available            Automatic (Started)       Not Available           Not Available                Automatic            Disabled *            Disabled *       ");
                // A service name with dots and an underscore, 27 characters, inside the
                // 35-character column.
                streamWriter.WriteLine("Microsoft .NET Framework NGEN v2.0.50727              clr_optimization_v2.0.50727        1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Microsoft iSCSI Initiator Service                     MSiSCSI                            1             1                      Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Microsoft Software Shadow Copy Provider               swprv                              1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Multimedia Class Scheduler                            MMCSS                              1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Messenger                                             Messenger                                                   1           Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("MHN                                                   MHN                                                         1           Not Available            Manual                    Not Available           Not Available                Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("MS Software Shadow Copy Provider                      SwPrv                                                       1           Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Net Logon                                             Netlogon                                                    1           Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Net.Tcp Port Sharing Service                          NetTcpPortSharing                  1             1                      Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("Netlogon                                              Netlogon                           1             1                      Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Network Access Protection Agent                       napagent                           1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Network Connections                                   Netman                             1             1                      Manual (Started)         Manual (Started)          Manual (Started)        Manual (Started)             Manual               Manual                Manual           ");
                streamWriter.WriteLine("Network List Service                                  netprofm                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Network Location Awareness                            NlaSvc                             1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Network Store Interface Service                       nsi                                1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Offline Files                                         CscService                         1             1                      Not Available            Not Available             Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Parental Controls                                     WPCSvc                             1             1                      Manual                   Manual                    Not Installed           Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Peer Name Resolution Protocol                         PNRPsvc                            1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Peer Networking Grouping                              p2psvc                             1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Peer Networking Identity Manager                      p2pimsvc                           1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Performance Logs & Alerts                             pla                                1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Plug and Play                                         PlugPlay                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("PnP-X IP Bus Enumerator                               IPBusEnum                          1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("PNRP Machine Name Publication Service                 PNRPAutoReg                        1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Portable Device Enumerator Service                    WPDBusEnum                         1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Disabled *            Disabled *       ");
                streamWriter.WriteLine("Print Spooler                                         Spooler                            1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Problem Reports and Solutions Control Panel Support   wercplsupport                      1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Program Compatibility Assistant Service               PcaSvc                             1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Protected Storage                                     ProtectedStorage                   1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Quality Windows Audio Video Experience                QWAVE                              1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("ReadyBoost                                            EMDMgmt                            1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Remote Access Auto Connection Manager                 RasAuto                            1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Remote Access Connection Manager                      RasMan                             1             1                      Manual                   Manual                    Manual (Started) **     Manual (Started) **          Manual               Manual                Manual           ");
                streamWriter.WriteLine("Remote Procedure Call (RPC)                           RpcSs                              1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Remote Procedure Call (RPC) Locator                   RpcLocator                         1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Remote Registry                                       RemoteRegistry                     1             1                      Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Routing and Remote Access                             RemoteAccess                       1             1                      Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("Secondary Logon                                       seclogon                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                // A marker can follow the service name with no space between them.
                streamWriter.WriteLine("Secure Socket Tunneling Protocol Service              SstpSvc**                          1             1                      Manual                   Manual (Started)          Manual (Started)        Manual (Started)             Manual               Manual                Manual           ");
                streamWriter.WriteLine("Security Accounts Manager                             SamSs                              1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Security Center                                       wscsvc                             1             1                      Automatic                Automatic                 Automatic               Automatic                    Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Server                                                LanmanServer                       1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Shell Hardware Detection                              ShellHWDetection                   1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Simple TCP/IP Services                                simptcp                            1             1                      Automatic                Automatic                 Automatic               Automatic                    Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("SL UI Notification Service                            SLUINotify                         1             1                      Manual (Started)         Manual (Started)          Manual (Started)        Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Smart Card                                            SCardSvr                           1             1                      Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Smart Card Removal Policy                             SCPolicySvc                        1             1                      Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("SNMP Trap                                             SNMPTRAP                           1             1                      Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Software Licensing                                    slsvc                              1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("SSDP Discovery                                        SSDPSRV                            1             1                      Manual (Started)         Manual (Started)          Manual (Started)        Manual (Started)             Manual               Manual                Manual           ");
                streamWriter.WriteLine("Superfetch                                            SysMain                            1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("System Event Notification Service                     SENS                               1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Tablet PC Input Service                               TabletInputService                 1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Task Scheduler                                        Schedule                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("TCP/IP NetBIOS Helper                                 lmhosts                            1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Telephony                                             TapiSrv                            1             1                      Manual                   Manual                    Manual (Started)        Manual (Started)             Manual               Manual                Manual           ");
                streamWriter.WriteLine("Terminal Services                                     TermService                        1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Terminal Services Configuration                       SessionEnv                         1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Terminal Services UserMode Port Redirector            UmRdpService                       1             1                      Not Available            Not Available             Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Themes                                                Themes                             1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Thread Ordering Server                                THREADORDER                        1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                // Each of the seven start-up cells on this row ends in an asterisk marker, one or
                // two.
                streamWriter.WriteLine("TPM Base Services                                     TBS                                1             1                      Automatic (DS) **        Automatic (DS) **         Automatic (DS) **       Automatic (DS) **            Manual *             Manual *              Manual *         ");
                streamWriter.WriteLine("UPnP Device Host                                      upnphost                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("User Profile Service                                  ProfSvc                            1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Virtual Disk                                          vds                                1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Volume Shadow Copy                                    VSS                                1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("WebClient                                             WebClient                          1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Audio                                         AudioSrv                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Windows Audio Endpoint Builder                        AudioEndpointBuilder               1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Windows Backup                                        SDRSVC                             1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Windows CardSpace                                     idsvc                              1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Color System                                  WcsPlugInService                   1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Windows Connect Now - Config Registrar                wcncsvc                            1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Defender                                      WinDefend                          1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                // The description fills its 54-character column exactly, so the service name
                // follows with no space; only slicing at offset 54 separates the two, whereas
                // splitting on whitespace would fuse the last word of the description with the
                // service name.
                streamWriter.WriteLine("Windows Driver Foundation - User-mode Driver Frameworkwudfsvc                            1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Windows Error Reporting Service                       WerSvc                             1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Event Collector                               Wecsvc                             1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Windows Event Log                                     Eventlog                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Windows Firewall                                      MpsSvc                             1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Windows Image Acquisition (WIA)                       stisvc                             1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Installer                                     msiserver                          1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Windows Management Instrumentation                    Winmgmt                            1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Windows Media Center Extender Service                 Mcx2Svc                            1             1                      Not Available            Disabled                  Not Installed           Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("Windows Media Center Receiver Service                 ehRecvr                            1             1                      Not Available            Manual                    Not Installed           Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Media Center Scheduler Service                ehSched                            1             1                      Not Available            Manual                    Not Installed           Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Media Center Service Launcher                 ehstart                            1             1                      Not Available            Automatic (DS)            Not Installed           Automatic (DS)               Automatic (DS)       Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Media Player Network Sharing Service          WMPNetworkSvc                      1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Modules Installer                             TrustedInstaller                   1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Windows Presentation Foundation Font Cache 3.0.0.0    FontCache3.0.0.0                   1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Windows Remote Management (WS-Management)             WinRM                              1             1                      Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Search                                        Wsearch                            1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Time                                          W32Time                            1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Windows Update                                        wuauserv                           1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("WinHTTP Web Proxy Auto-Discovery Service              WinHttpAutoProxySvc                1             1                      Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Wired AutoConfig                                      dot3svc                            1             1                      Automatic                Automatic                 Automatic               Automatic                    Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("WLAN AutoConfig                                       Wlansvc                            1             1                      Automatic                Automatic                 Automatic               Automatic                    Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("WMI Performance Adapter                               wmiApSrv                           1             1                      Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Workstation                                           LanmanWorkstation                  1             1                      Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("World Wide Web Publishing Service                     W3SVC                              1             1                      Automatic                Automatic                 Automatic               Automatic                    Automatic            Automatic             Automatic        ");
                // The table switches back to XP-only rows after the run of Windows7/Vista rows.
                // Rows of both layouts are interleaved rather than grouped, so the flag columns,
                // not a row's position, tell which layout a row belongs to.
                streamWriter.WriteLine("NetMeeting Remote Desktop Sharing                     mnmsrvc                                                     1           Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Network Access Protection Agent                       napagent **                                                 1           Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Network Connections                                   Netman                                                      1           Manual (Started)         Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Network DDE                                           NetDDE                                                      1           Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("Network DDE DSDM                                      NetDDEdsdm                                                  1           Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("Network Location Awareness (NLA)                      Nla                                                         1           Manual (Started)         Manual (Started)          Manual (Started)        Manual (Started)             Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Network Provisioning Service                          xmlprov                                                     1           Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("NT LM Security Support Provider                       NtLmSsp                                                     1           Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                // A row with Not Installed in all seven start-up cells.
                streamWriter.WriteLine("Peer Name Resolution Protocol                         PNRPSvc                                                     1           Not Installed            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("Peer Networking                                       p2psvc                                                      1           Not Installed            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("Peer Networking Group Authentication                  p2pgasvc                                                    1           Not Installed            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("Peer Networking Identity Manager                      p2pimsvc                                                    1           Not Installed            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("Performance Logs and Alerts                           SysmonLog                                                   1           Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Plug and Play                                         PlugPlay                                                    1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Portable Media Serial Number Service                  WmdmPmSN                                                    1           Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Print Spooler                                         Spooler                                                     1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Protected Storage                                     ProtectedStorage                                            1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Disabled *            Disabled *       ");
                streamWriter.WriteLine("QoS RSVP                                              RSVP                                                        1           Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Remote Access Auto Connection Manager                 RasAuto                                                     1           Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Remote Access Connection Manager                      RasMan                                                      1           Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Remote Desktop Help Session Manager                   RDSessMgr                                                   1           Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Remote Procedure Call (RPC)                           RpcSs                                                       1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Remote Procedure Call (RPC) Locator                   RpcLocator                                                  1           Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Remote Registry                                       RemoteRegistry                                              1           Not Available            Automatic (Started)       Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Routing and Remote Access                             RemoteAccess                                                1           Disabled                 Disabled                  Disabled                Disabled                     Disabled             Disabled              Disabled         ");
                streamWriter.WriteLine("Secondary Logon                                       seclogon                                                    1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Security Accounts Manager                             SamSs                                                       1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Security Center                                       wscsvc                                                      1           Automatic                Automatic                 Automatic               Automatic                    Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Server                                                lanmanserver                                                1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Shell Hardware Detection                              ShellHWDetection                                            1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Simple Mail Transport Protocol (SMTP)                 SMTPSVC                                                     1           Not Available            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("Simple TCP/IP Services                                SimpTcp                                                     1           Automatic                Automatic                 Automatic               Automatic                    Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Smart Card                                            SCardSvr                                                    1           Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("SNMP Service                                          SNMP                                                        1           Not Installed            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("SNMP Trap Service                                     SNMPTRAP                                                    1           Not Installed            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("SSDP Discovery Service                                SSDPSRV                                                     1           Manual (Started)         Manual (Started)          Manual (Started)        Manual (Started)             Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("System Event Notification                             SENS                                                        1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Disabled *            Disabled *       ");
                streamWriter.WriteLine("System Restore Service                                srservice                                                   1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Disabled *            Disabled *       ");
                streamWriter.WriteLine("Task Scheduler                                        Schedule                                                    1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("TCP/IP NetBIOS Helper Service                         LmHosts                                                     1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("TCP/IP Printer Server                                 LPDSVC                                                      1           Not Installed            Not Installed             Not Installed           Not Installed                Not Installed        Not Installed         Not Installed    ");
                streamWriter.WriteLine("Telephony                                             TapiSrv                                                     1           Manual                   Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Terminal Services                                     TermService                                                 1           Manual (Started)         Manual (Started)          Manual (Started)        Manual (Started)             Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Themes                                                Themes                                                      1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Uninterruptible Power Supply                          UPS                                                         1           Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Universal Plug and Play Device Host                   upnphost                                                    1           Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Volume Shadow Copy                                    VSS                                                         1           Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("WebClient                                             WebClient                                                   1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Audio                                         AudioSrv                                                    1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Windows Firewall / Internet Connection Sharing        SharedAccess                                                1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Disabled *       ");
                streamWriter.WriteLine("Windows Image Acquisition (WIA)                       stisvc                                                      1           Manual                   Manual                    Manual                  Manual                       Manual               Disabled *            Disabled *       ");
                streamWriter.WriteLine("Windows Installer                                     MSIServer                                                   1           Manual                   Manual                    Manual                  Manual                       Manual               Manual                Manual           ");
                streamWriter.WriteLine("Windows Management Instrumentation                    winmgmt                                                     1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                // Not Available in the first start-up cell and values in the rest, so one row can
                // mix availability text with start modes.
                streamWriter.WriteLine("Windows Management Instrumentation Driver Extension   Wmi                                                         1           Not Available            Manual                    Manual                  Manual                       Manual               Manual                Disabled *       ");
                streamWriter.WriteLine("Windows Time                                          W32Time                                                     1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Disabled *           Disabled *            Disabled *       ");
                // Two spaces come before the ** marker inside this service-name cell.
                streamWriter.WriteLine("Wired AutoConfig                                      Dot3svc  **                                                 1           Automatic                Automatic                 Automatic               Automatic                    Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("Wireless Zero Configuration                           WZCSVC                                                      1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Disabled *            Disabled *       ");
                streamWriter.WriteLine("WMI Performance Adapter                               WmiApSrv                                                    1           Manual                   Manual                    Manual                  Manual                       Disabled *           Disabled *            Disabled *       ");
                streamWriter.WriteLine("Workstation                                           lanmanworkstation                                           1           Automatic (Started)      Automatic (Started)       Automatic (Started)     Automatic (Started)          Automatic            Automatic             Automatic        ");
                streamWriter.WriteLine("World Wide Web Publishing                             w3svc                                                       1           Automatic                Automatic                 Automatic               Automatic                    Automatic            Automatic             Automatic        ");
                // Closes the table file, which now holds two header rows followed by the data rows
                // in the order written.
                streamWriter.Close();
            }
            // The log file is created empty if absent. A StreamWriter opened and closed without
            // writes leaves a zero-byte file, since its default UTF-8 encoding writes no
            // byte-order mark.
            if (!File.Exists(oGlobals.g_strLogPath))
            {
                streamWriter = new StreamWriter(oGlobals.g_strLogPath);
                // Closing at once releases the handle, so later code can open the log for writing
                // or reading without a sharing conflict with this writer.
                streamWriter.Close();
            }
            // Same create-if-missing step for the file at g_strUVKSpwa; its content is left for
            // other code to write.
            if (!File.Exists(oGlobals.g_strUVKSpwa))
            {
                streamWriter = new StreamWriter(oGlobals.g_strUVKSpwa);
                streamWriter.Close();
            }
            // Same create-if-missing step for the file at g_strUVKIP.
            if (!File.Exists(oGlobals.g_strUVKIP))
            {
                streamWriter = new StreamWriter(oGlobals.g_strUVKIP);
                streamWriter.Close();
            }
            // The two fsw files are addressed by paths built inline rather than through oGlobals
            // fields, so their names appear only here in this method. They depend on the fsw
            // folder created near the top, since StreamWriter does not create missing folders.
            if (!File.Exists(oGlobals.g_strAppPath + @"\fsw\uvknet.txt"))
            {
                // Opening a missing file creates it; the existence check above keeps this from
                // truncating a file that already holds data.
                streamWriter = new StreamWriter(oGlobals.g_strAppPath + @"\fsw\uvknet.txt");
                streamWriter.Close();
            }
            // Last seeded file. When the method gets past this check without throwing, both
            // subfolders and all eight files exist, each either freshly created or left as it was.
            if (!File.Exists(oGlobals.g_strAppPath + @"\fsw\authapps.txt"))
            {
                // Created empty and closed straight away, like the other empty files above.
                streamWriter = new StreamWriter(oGlobals.g_strAppPath + @"\fsw\authapps.txt");
                streamWriter.Close();
            }
        }
    }
}
