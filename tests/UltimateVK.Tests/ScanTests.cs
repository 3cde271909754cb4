using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace UltimateVK.Tests
{
    public class ScanTests
    {
        const string SettingsKey = @"HKEY_CURRENT_USER\Software\LansaTix\UltimateVK";

        [Fact]
        public void ScanFixesTheRecordOfARunningProcessAndDeletesSpyware()
        {
            Fixture.FreshStart();
            // The work folder is rebuilt on each run so that the deletion checks start from known
            // files.
            string work = "/tmp/uvkscan";
            if (Directory.Exists(work)) Directory.Delete(work, true);
            Directory.CreateDirectory(work + "/badapp");
            File.WriteAllText(work + "/badapp/payload", "x");
            Directory.CreateDirectory(work + "/spy");
            File.WriteAllText(work + "/spy/track.ads", "x");
            File.WriteAllText(work + "/spy/keep.txt", "x");
            // The key is made under HKEY_CURRENT_USER although the record names
            // HKEY_LOCAL_MACHINE, and the assert below checks for its removal there.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\UVKTestBad\Inner").SetValue("v", "1");
            Process sleeper = Fixture.StartSleeper("uvksleeper");
            try
            {
                using (DialogAnswerer dialogs = new DialogAnswerer(DialogResult.OK))
                {
                    Form1 form = new Form1();
                    form.Show();
                    // SpwaFolder points the spyware pass at work/spy, and ComprehensiveScan "1"
                    // turns on the extra pass.
                    Registry.SetValue(SettingsKey, "SpwaFolder", work + "/spy");
                    Registry.SetValue(SettingsKey, "ComprehensiveScan", "1");
                    File.WriteAllLines(Path.Combine(Fixture.AppPath, "msf/uvk.txt"), new[] {
                        "<Antivirus>", "<Virus Name>Sleeper</Virus Name>", "<Process Name>uvksleeper</Process Name>",
                        @"<RegLocation>HKEY_LOCAL_MACHINE\SOFTWARE\UVKTestBad</RegLocation>",
                        @"<Location>\tmp\uvkscan\badapp</Location>", "</Antivirus>" });
                    // ultimatespwa.txt lists file patterns: track.ads matches *.ads and is
                    // deleted, while keep.txt stays.
                    File.WriteAllLines(Path.Combine(Fixture.AppPath, "msf/ultimatespwa.txt"), new[] { "*.ads" });

                    ((Button)Fixture.Get(form, "btnXPScan")).PerformClick();

                    Assert.Equal("Scan Complete.", dialogs.Messages[dialogs.Messages.Count - 1]);
                    // Because the running process matched, both its record's RegLocation tree and
                    // its Location folder are removed.
                    Assert.Null(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\UVKTestBad"));
                    Assert.False(Directory.Exists(work + "/badapp"));
                    Assert.False(File.Exists(work + "/spy/track.ads"));
                    Assert.True(File.Exists(work + "/spy/keep.txt"));
                    string log = File.ReadAllText(Path.Combine(Fixture.AppPath, "msf/ultimatevklog.txt"));
                    Assert.Contains("***************NEW SCAN*****************", log);
                    Assert.Contains("Found proc badregandpath: uvksleeper", log);
                    // The scanned-process count is not "0" and the progress bar is at Maximum,
                    // which shows the scan walked the process list to its end.
                    Assert.NotEqual("0", ((TextBox)Fixture.Get(form, "txtProcsScanned")).Text);
                    ProgressBar bar = (ProgressBar)Fixture.Get(form, "progressBar1");
                    Assert.Equal(bar.Maximum, bar.Value);
                    form.Close();
                    form.Dispose();
                }
            }
            finally
            {
                if (!sleeper.HasExited) sleeper.Kill();
            }
        }

        [Fact]
        public void ScanRepairsValuesWhoseDataIsAPathAndSparesASystemFolderWithATrailingBackslash()
        {
            Fixture.FreshStart();
            // Removes any key left by an earlier run; false means a missing key does not throw.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\UVKTestFix", false);
            // The record's Location points at this folder with a trailing backslash, and the
            // folder must still exist after the scan.
            Directory.CreateDirectory("/tmp/uvkggg/system32");
            Process sleeper = Fixture.StartSleeper("uvksleeper");
            try
            {
                using (DialogAnswerer dialogs = new DialogAnswerer(DialogResult.OK))
                {
                    Form1 form = new Form1();
                    form.Show();
                    Registry.SetValue(SettingsKey, "ComprehensiveScan", "1");
                    // The process loop takes the first record's value and folder, the comprehensive
                    // pass both records' values and the folder again.
                    File.WriteAllLines(Path.Combine(Fixture.AppPath, "msf/uvk.txt"), new[] {
                        "<Antivirus>", "<Process Name>uvksleeper</Process Name>",
                        @"<RegFix>HKEY_LOCAL_MACHINE\SOFTWARE\UVKTestFix\first=\tmp\bad\first.exe</RegFix>",
                        @"<Location>\tmp\uvkggg\system32\</Location>", "</Antivirus>",
                        "<Antivirus>", @"<RegFix>HKEY_LOCAL_MACHINE\SOFTWARE\UVKTestFix\second=\tmp\bad\second.exe</RegFix>", "</Antivirus>" });

                    ((Button)Fixture.Get(form, "btnXPScan")).PerformClick();

                    Assert.Equal("Scan Complete.", dialogs.Messages[dialogs.Messages.Count - 1]);
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\UVKTestFix"))
                    {
                        // A RegFix whose data after '=' is a path sets that value to the path; the
                        // second record's value is written too, in the comprehensive pass.
                        Assert.Equal(@"\tmp\bad\first.exe", key.GetValue("FIRST"));
                        Assert.Equal(@"\tmp\bad\second.exe", key.GetValue("SECOND"));
                    }
                    Assert.True(Directory.Exists("/tmp/uvkggg/system32"));
                    form.Close();
                    form.Dispose();
                }
            }
            finally
            {
                if (!sleeper.HasExited) sleeper.Kill();
            }
        }

        [Fact]
        public void ScanThatCannotReadItsDefinitionsStillWritesItsLog()
        {
            Fixture.FreshStart();
            using (new DialogAnswerer(DialogResult.OK))
            {
                Form1 form = new Form1();
                form.Show();
                // uvk.txt is deleted after the start, so the scan cannot read its definitions, and
                // the FileNotFoundException comes out of PerformClick.
                File.Delete(Path.Combine(Fixture.AppPath, "msf/uvk.txt"));

                Assert.Throws<FileNotFoundException>(() => ((Button)Fixture.Get(form, "btnXPScan")).PerformClick());

                // The NEW SCAN marker is in the log even though the scan threw, so it is written
                // before the definitions are read.
                Assert.Contains("***************NEW SCAN*****************", File.ReadAllText(Path.Combine(Fixture.AppPath, "msf/ultimatevklog.txt")));
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void ScanOutlivesProcessesThatEndWhileItRuns()
        {
            Fixture.FreshStart();
            Process sleeper = Fixture.StartSleeper("uvksleeper");
            // Short processes start and end for the whole scan, so its process list always
            // holds some that have ended before the scan reads their names.
            bool scanning = true;
            // Starts "sleep 0.02" every 5 ms until scanning turns false, so processes keep ending
            // while the scan reads the process list.
            Thread churn = new Thread(() => { while (scanning) { Process.Start("sleep", "0.02"); Thread.Sleep(5); } });
            try
            {
                using (DialogAnswerer dialogs = new DialogAnswerer(DialogResult.OK))
                {
                    Form1 form = new Form1();
                    form.Show();
                    File.WriteAllLines(Path.Combine(Fixture.AppPath, "msf/uvk.txt"), new[] {
                        "<Antivirus>", "<Virus Name>Sleeper</Virus Name>", "<Process Name>uvksleeper</Process Name>", "</Antivirus>" });
                    churn.Start();
                    // Gives the churn 100 ms to start before the scan reads the process list.
                    Thread.Sleep(100);

                    ((Button)Fixture.Get(form, "btnXPScan")).PerformClick();

                    Assert.Equal("Scan Complete.", dialogs.Messages[dialogs.Messages.Count - 1]);
                    // The sleeper is still matched and ended even though other processes vanish
                    // during the scan; the wait allows up to 5 s.
                    Assert.True(sleeper.WaitForExit(5000));
                    form.Close();
                    form.Dispose();
                }
            }
            finally
            {
                // Stops the churn loop even if an assert failed; the thread ends at its next check
                // of the flag.
                scanning = false;
                if (!sleeper.HasExited) sleeper.Kill();
            }
        }
    }
}
