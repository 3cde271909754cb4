/*
 * Tests the tools reached from the main form's buttons and menus: the spyware zap, the
 * optional-app list and termination, the two timers, the USS service configurations and the system
 * analyzer. Each dialog form is passed to the DialogAnswerer function as it opens, where the test
 * reads its list boxes. Where the test must act inside a dialog, it posts a click with BeginInvoke
 * and returns None. Programs the form starts by bare name, such as sc, log their arguments in the
 * working directory, and Fixture.LogLines waits for those lines.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace UltimateVK.Tests
{
    public class ToolTests
    {
        const string SettingsKey = @"HKEY_CURRENT_USER\Software\LansaTix\UltimateVK";

        /// <summary>
        /// Turns list box items into strings with ToString, so they can be compared to expected
        /// text.
        /// </summary>
        static List<string> Items(object listBox)
        {
            return ((ListBox)listBox).Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

        /// <summary>
        /// SpwaFolder is set after the constructor and before Show, so the folder the test passes
        /// is the one the later clicks use; null leaves what the constructor set.
        /// </summary>
        static Form1 StartedForm(string spywareFolder)
        {
            Form1 form = new Form1();
            if (spywareFolder != null)
                Registry.SetValue(SettingsKey, "SpwaFolder", spywareFolder);
            form.Show();
            return form;
        }

        [Fact]
        public void SpywareZapReportsTheAdSourcesAndDeletesTheFiles()
        {
            Fixture.FreshStart();
            string spy = "/tmp/uvkspy";
            if (Directory.Exists(spy)) Directory.Delete(spy, true);
            Directory.CreateDirectory(spy);
            // One source is reported per file, the text from the first dot to the slash: a.txt
            // gives ".ads.example.com", and y.other.com/ on the line after it is not reported.
            File.WriteAllLines(spy + "/a.txt", new[] { "no source here", "x.ads.example.com/", "y.other.com/" });
            File.WriteAllLines(spy + "/b.txt", new[] { "t.track.example.net/" });
            File.WriteAllLines(spy + "/c.txt", new[] { "s.net.example.com/path" });
            List<string> shown = null;
            using (DialogAnswerer dialogs = new DialogAnswerer(f =>
            {
                // The list is copied while the SpywareSourceLog dialog is open, before it closes.
                if (f is SpywareSourceLog) shown = Items(Fixture.Get(f, "lstSpywareSources"));
                return DialogResult.OK;
            }))
            {
                Form1 form = StartedForm(spy);
                ((Button)Fixture.Get(form, "btnZapSpyware")).PerformClick();

                List<string> expected = new List<string> { ".ads.example.com", ".track.example.net", ".net.example.com" };
                // The files are read in the folder's order.
                Assert.Equal(expected.OrderBy(x => x), shown.OrderBy(x => x));
                // The saved uvkspwasrc.txt holds the same sources in the order shown.
                Assert.Equal(shown, File.ReadAllLines(Path.Combine(Fixture.AppPath, "msf/uvkspwasrc.txt")).ToList());
                // Every file in the folder is deleted, including lines that gave no source.
                Assert.Empty(Directory.GetFiles(spy));
                Assert.Equal("Spyware Cleared.", dialogs.Messages.Last());
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void SpywareZapWithAMissingFolderSaysItIsNotValid()
        {
            Fixture.FreshStart();
            using (DialogAnswerer dialogs = new DialogAnswerer(DialogResult.OK))
            {
                Form1 form = StartedForm("/tmp/uvk-no-such-folder");
                ((ToolStripMenuItem)Fixture.Get(form, "whatIsCausingMyToolStripMenuItem")).PerformClick();
                // A missing folder ends in this message only: nothing is cleared and no
                // SpywareSourceLog dialog opens.
                Assert.StartsWith("Spyware folder /tmp/uvk-no-such-folder is not valid.", dialogs.Messages.Last());
                Assert.DoesNotContain("Spyware Cleared.", dialogs.Messages);
                Assert.DoesNotContain("SpywareSourceLog", dialogs.Titles);
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void OptionalAppsSkipSystemProcessesAndTerminateTheSelectedOne()
        {
            Fixture.FreshStart();
            // A process named like a system one is left off the list.
            Process system = Fixture.StartSleeper("svchost");
            Process app = Fixture.StartSleeper("uvksleeper");
            try
            {
                using (new DialogAnswerer(DialogResult.OK))
                {
                    Form1 form = StartedForm(null);
                    Button refresh = (Button)Fixture.Get(form, "btnXPRefreshOptionals");
                    refresh.PerformClick();
                    ListBox apps = (ListBox)Fixture.Get(form, "lstOptionalApps");
                    // Each list line starts with the process name, and the selection below uses
                    // the exact line text.
                    string line = Items(apps).First(i => i.StartsWith("uvksleeper"));
                    Assert.DoesNotContain(Items(apps), i => i.StartsWith("svchost"));

                    apps.SelectedItem = line;
                    ((Button)Fixture.Get(form, "btnXPTerminateApp")).PerformClick();
                    // Terminate ends the selected process within 5 s and leaves the svchost copy
                    // running.
                    Assert.True(app.WaitForExit(5000));
                    Assert.False(system.HasExited);
                    form.Close();
                    form.Dispose();
                }
            }
            finally
            {
                foreach (Process p in new[] { system, app })
                    if (!p.HasExited) p.Kill();
            }
        }

        [Fact]
        public void TimersFollowTheRadioButtonsAndThePopupTickShowsSpeedAndMemory()
        {
            Fixture.FreshStart();
            using (new DialogAnswerer(DialogResult.OK))
            {
                Form1 form = StartedForm(null);
                Timer popups = (Timer)Fixture.Get(form, "timerPopupKiller");
                Timer closer = (Timer)Fixture.Get(form, "timerProcessKiller");
                Assert.True(popups.Enabled);
                // Strong is 11000 ms and weak 21000 ms; the close timer starts on weak.
                Assert.Equal(11000, popups.Interval);
                Assert.Equal(21000, closer.Interval);

                ((RadioButton)Fixture.Get(form, "rbnPopWeak")).PerformClick();
                Assert.Equal(21000, popups.Interval);
                ((RadioButton)Fixture.Get(form, "rbnCloseStrong")).PerformClick();
                Assert.Equal(11000, closer.Interval);
                Assert.True(closer.Enabled);
                ((RadioButton)Fixture.Get(form, "rbnCloseOff")).PerformClick();
                // Off disables the timer rather than changing its interval.
                Assert.False(closer.Enabled);

                // The tick handler is called directly by reflection, so the speed and memory boxes
                // fill without waiting 11 s; the tick leaves the timer enabled.
                Fixture.Call(form, "timerPopupKiller_Tick", popups, System.EventArgs.Empty);
                Assert.NotEqual("", ((TextBox)Fixture.Get(form, "txtSystemSpeed")).Text);
                Assert.NotEqual("", ((TextBox)Fixture.Get(form, "txtAvailMem")).Text);
                Assert.True(popups.Enabled);

                ((RadioButton)Fixture.Get(form, "rbnPopOff")).PerformClick();
                Assert.False(popups.Enabled);
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void UssShowsAConfigurationsStartupTypesAndAppliesIt()
        {
            Fixture.FreshStart();
            string log = Path.Combine(System.Environment.CurrentDirectory, "sc.log");
            File.Delete(log);
            List<string> defaults = null, tweaked = null;
            Form uss = null;
            using (new DialogAnswerer(f =>
            {
                // Any other dialog, such as a message from Apply, gets OK and posts a Close to the
                // USS window, so the USS dialog ends and the btnUSS click returns.
                if (!(f is USS))
                {
                    if (uss != null) uss.BeginInvoke(new MethodInvoker(uss.Close));
                    return DialogResult.OK;
                }
                uss = f;
                ComboBox configs = (ComboBox)Fixture.Get(f, "cbxUSSConfig");
                defaults = Items(Fixture.Get(f, "lstUSSServices"));
                // Choosing Tweaked refills lstUSSServices before the next line reads it.
                configs.SelectedItem = "Tweaked";
                tweaked = Items(Fixture.Get(f, "lstUSSServices"));
                // Apply is posted so that it runs in the USS dialog's own message loop.
                f.BeginInvoke(new MethodInvoker(((Button)Fixture.Get(f, "btnXPApply")).PerformClick));
                return DialogResult.None;
            }))
            {
                Form1 form = StartedForm(null);
                ((Button)Fixture.Get(form, "btnUSS")).PerformClick();

                Assert.Contains("AeLookupSvc: Automatic (Started)", defaults);
                // The default lines read "name: type (state)"; under Tweaked, AeLookupSvc shows
                // "Disabled *".
                Assert.Contains("AeLookupSvc: Disabled *", tweaked);
                Assert.Equal("Tweaked", Registry.GetValue(SettingsKey, "USSConfig", null));
                Assert.Equal("Tweaked", ((UVKGlobals)Fixture.Get(form, "oGlobals")).g_strUSSConfig);
                // One sc call per service that the column gives a start type.
                int typed = tweaked.Count(l => l.Contains("Automatic") || l.Contains("Manual") || l.Contains("Disabled") || l.Contains("Boot"));
                string[] calls = Fixture.LogLines(log, typed);
                Assert.Equal(typed, calls.Length);
                // Disabled is passed to sc as "disabled" and Manual as "demand".
                Assert.Contains("config AeLookupSvc start= disabled", calls);
                Assert.Contains("config ALG start= demand", calls);
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void UssTableColumnsComeFromEitherHeaderLayout()
        {
            Fixture.FreshStart();
            // The constructor after FreshStart writes msf/uss.txt; the form is disposed at once,
            // and only the file is used.
            using (new DialogAnswerer(DialogResult.OK))
                new Form1().Dispose();
            string[] table = File.ReadAllLines(Path.Combine(Fixture.AppPath, "msf/uss.txt"));
            string secondLayoutFirst = Path.GetTempFileName();
            // Dropping the first line makes a file that begins with the second header layout.
            File.WriteAllLines(secondLayoutFirst, table.Skip(1));

            foreach (string file in new[] { Path.Combine(Fixture.AppPath, "msf/uss.txt"), secondLayoutFirst })
            {
                USS uss = new USS();
                System.Collections.ArrayList rows = uss.fnLoadUSSTable(file);
                // Both files give table.Length - 2 rows: the full file has two header lines, and
                // the shorter copy has one header line and the same rows.
                Assert.Equal(table.Length - 2, rows.Count);
                string[] alg = rows.Cast<string[]>().First(r => r[1] == "ALG");
                // The column is chosen by configuration name, quotes included in "\"SAFE\"": ALG
                // gives "Manual" under default, "(Started) Manual" under SAFE and "Disabled *"
                // under Bare-bones.
                Assert.Equal("Manual", uss.fnGetStartupType(alg, "default"));
                Assert.Equal("(Started) Manual", uss.fnGetStartupType(alg, "\"SAFE\""));
                Assert.Equal("Disabled *", uss.fnGetStartupType(alg, "Bare-bones"));
                // Eight configurations are read from the header in either layout.
                Assert.Equal(8, uss.g_strArrUSSConfigs.Count);
            }
        }

        [Fact]
        public void SystemAnalyzerListsTheMachinesFacts()
        {
            Fixture.FreshStart();
            List<string> facts = null;
            using (new DialogAnswerer(f =>
            {
                if (f is Summary) facts = Items(Fixture.Get(f, "lstSummary"));
                return DialogResult.OK;
            }))
            {
                Form1 form = StartedForm(null);
                ((ToolStripMenuItem)Fixture.Get(form, "systemAnalyzerToolStripMenuItem")).PerformClick();
                // The summary list has at least six lines, including the machine name and the OS
                // version string.
                Assert.Contains(facts, l => l.Contains(System.Environment.MachineName));
                Assert.Contains(facts, l => l.Contains(System.Environment.OSVersion.VersionString));
                Assert.True(facts.Count >= 6);
                form.Close();
                form.Dispose();
            }
        }
    }
}
