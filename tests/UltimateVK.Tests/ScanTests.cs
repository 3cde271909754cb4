using System.Diagnostics;
using System.IO;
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
            string work = "/tmp/uvkscan";
            if (Directory.Exists(work)) Directory.Delete(work, true);
            Directory.CreateDirectory(work + "/badapp");
            File.WriteAllText(work + "/badapp/payload", "x");
            Directory.CreateDirectory(work + "/spy");
            File.WriteAllText(work + "/spy/track.ads", "x");
            File.WriteAllText(work + "/spy/keep.txt", "x");
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\UVKTestBad\Inner").SetValue("v", "1");
            Process sleeper = Process.Start("sleep", "300");
            try
            {
                using (DialogAnswerer dialogs = new DialogAnswerer(DialogResult.OK))
                {
                    Form1 form = new Form1();
                    form.Show();
                    Registry.SetValue(SettingsKey, "SpwaFolder", work + "/spy");
                    Registry.SetValue(SettingsKey, "ComprehensiveScan", "1");
                    File.WriteAllLines(Path.Combine(Fixture.AppPath, "msf/uvk.txt"), new[] {
                        "<Antivirus>", "<Virus Name>Sleeper</Virus Name>", "<Process Name>sleep</Process Name>",
                        @"<RegLocation>HKEY_LOCAL_MACHINE\SOFTWARE\UVKTestBad</RegLocation>",
                        @"<Location>\tmp\uvkscan\badapp</Location>", "</Antivirus>" });
                    File.WriteAllLines(Path.Combine(Fixture.AppPath, "msf/ultimatespwa.txt"), new[] { "*.ads" });

                    ((Button)Fixture.Get(form, "buttonXP1")).PerformClick();

                    Assert.Equal("Scan Complete.", dialogs.Messages[dialogs.Messages.Count - 1]);
                    Assert.Null(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\UVKTestBad"));
                    Assert.False(Directory.Exists(work + "/badapp"));
                    Assert.False(File.Exists(work + "/spy/track.ads"));
                    Assert.True(File.Exists(work + "/spy/keep.txt"));
                    string log = File.ReadAllText(Path.Combine(Fixture.AppPath, "msf/ultimatevklog.txt"));
                    Assert.Contains("***************NEW SCAN*****************", log);
                    Assert.Contains("Found proc badregandpath: sleep", log);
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
    }
}
