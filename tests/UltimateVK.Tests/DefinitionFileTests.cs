/*
 * Drives the main form through its definition-file features: choosing between files in the msf
 * folder, adding a virus record through the Add Entries dialog, and scanning with the result. Each
 * test calls Fixture.FreshStart and opens a DialogAnswerer so every modal dialog is answered. It
 * then shows a Form1, works its controls by name through Fixture.Get, and checks files, status
 * text or the values a dialog held. Dialog fields are read inside the answer callback, while that
 * dialog is still open.
 */
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace UltimateVK.Tests
{
    public class DefinitionFileTests
    {
        /// <summary>
        /// Writes a second definition file holding two Antivirus records, then shows a new main
        /// form.
        /// </summary>
        static Form1 StartedForm()
        {
            Form1 form = new Form1();
            // The file is written before Show, and the test expects the combo box to list it once
            // the form is shown.
            File.WriteAllLines(Path.Combine(Fixture.AppPath, "msf/uvk2.txt"), new[] {
                "<Antivirus>", "<Process Name>a</Process Name>", "</Antivirus>",
                "<Antivirus>", "<Process Name>b</Process Name>", "</Antivirus>" });
            form.Show();
            return form;
        }

        [Fact]
        public void ChoosingADefinitionFileCountsItAndConfigStatisticsShowsTheTotals()
        {
            Fixture.FreshStart();
            string[] stats = null;
            // Answers every dialog with OK, but first copies the three ConfigStats text boxes,
            // because after OK the dialog closes.
            using (new DialogAnswerer(f =>
            {
                if (f is ConfigStats)
                    stats = new[] { "txtCurAntivirusDefFile", "txtTotalNumAVDefsInFile", "txtTotalNumUVKAntivirusDefs" }
                        .Select(n => ((TextBox)Fixture.Get(f, n)).Text).ToArray();
                return DialogResult.OK;
            }))
            {
                Form1 form = StartedForm();
                ComboBox files = (ComboBox)Fixture.Get(form, "cbxUVKAVDFiles");
                Assert.True(files.Visible);
                Assert.Equal(new[] { "uvk.txt", "uvk2.txt" }, files.Items.Cast<object>().Select(o => o.ToString()));

                files.SelectedIndex = 1;
                // Selecting uvk2.txt is expected to put its record count, two, into the status
                // bar.
                Assert.Equal("TN:2", ((StatusBar)Fixture.Get(form, "statusBar1")).Text);

                ((ToolStripMenuItem)Fixture.Get(form, "configStatisticsToolStripMenuItem")).PerformClick();
                // Counting uvk.txt here keeps the test independent of what that file holds. If it
                // has 10 records, the total field must read "12".
                int first = new UVKGlobals().fnCountNumAntivirusDefinitionsInFile(Path.Combine(Fixture.AppPath, "msf/uvk.txt"));
                Assert.True(stats[0].EndsWith("uvk2.txt"), stats[0]);
                Assert.Equal("2", stats[1]);
                Assert.Equal((first + 2).ToString(), stats[2]);
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void AddVirusDefinitionAppendsARecordThatTheNextScanUses()
        {
            Fixture.FreshStart();
            string shownCount = null;
            using (DialogAnswerer dialogs = new DialogAnswerer(f =>
            {
                if (f is ConfigStats)
                    shownCount = ((TextBox)Fixture.Get(f, "txtTotalNumAVDefsInFile")).Text;
                if (!(f is AddEntries))
                    return DialogResult.OK;
                ((TextBox)Fixture.Get(f, "txtVirusName")).Text = "Sleeper";
                ((TextBox)Fixture.Get(f, "txtProcessName")).Text = "uvksleeper";
                ((TextBox)Fixture.Get(f, "txtCategory")).Text = "Bad Process";
                // The click is posted so it runs after this callback returns. The Add button then
                // closes the dialog itself, so no result is set.
                f.BeginInvoke(new MethodInvoker(((Button)Fixture.Get(f, "btnXPAdd")).PerformClick));
                return DialogResult.None;
            }))
            {
                Form1 form = new Form1();
                form.Show();
                string defs = Path.Combine(Fixture.AppPath, "msf/uvk.txt");
                // Taken before the menu click, so the check below shows that exactly one record
                // was added.
                int before = new UVKGlobals().fnCountNumAntivirusDefinitionsInFile(defs);

                ((ToolStripMenuItem)Fixture.Get(form, "addVirusDefinitionToolStripMenuItem")).PerformClick();

                string[] lines = File.ReadAllLines(defs);
                // The appended record is the file's last five lines, in the order virus name,
                // process name, category.
                Assert.Equal(new[] { "<Antivirus>", "<Virus Name>Sleeper</Virus Name>", "<Process Name>uvksleeper</Process Name>", "<Category>Bad Process</Category>", "</Antivirus>" },
                    lines.Skip(lines.Length - 5));
                Assert.Equal(before + 1, new UVKGlobals().fnCountNumAntivirusDefinitionsInFile(defs));

                // The scan is expected to end this process by its process name. The wait allows it
                // up to 5000 ms.
                System.Diagnostics.Process sleeper = Fixture.StartSleeper("uvksleeper");
                ((Button)Fixture.Get(form, "btnXPScan")).PerformClick();
                Assert.True(sleeper.WaitForExit(5000));
                Assert.Contains("Found proc badregandpath: uvksleeper", File.ReadAllText(Path.Combine(Fixture.AppPath, "msf/ultimatevklog.txt")));
                // The last UVKMessage the answerer closed must be the end-of-scan notice.
                Assert.Equal("Scan Complete.", dialogs.Messages[dialogs.Messages.Count - 1]);

                // Config Statistics counts the one file as it is now.
                ((ToolStripMenuItem)Fixture.Get(form, "configStatisticsToolStripMenuItem")).PerformClick();
                // shownCount was filled by the ConfigStats branch of the callback during this
                // click.
                Assert.Equal((before + 1).ToString(), shownCount);
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void ComprehensivePassKeepsShortSystemFolders()
        {
            Fixture.FreshStart();
            // Two folders that the rewritten definition file points at with backslash paths.
            Directory.CreateDirectory("/tmp/uvkg/system32");
            Directory.CreateDirectory("/tmp/uvkg/stale");
            using (new DialogAnswerer(DialogResult.OK))
            {
                Form1 form = new Form1();
                form.Show();
                // The comprehensive-scan setting is set in the registry after the form is shown
                // and before the scan runs.
                Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\Software\LansaTix\UltimateVK", "ComprehensiveScan", "1");
                // Replaces the definitions with a single record made only of Location entries.
                File.WriteAllLines(Path.Combine(Fixture.AppPath, "msf/uvk.txt"), new[] {
                    "<Antivirus>", @"<Location>\tmp\uvkg\system32</Location>", @"<Location>\tmp\uvkg\stale</Location>", "</Antivirus>" });

                ((Button)Fixture.Get(form, "btnXPScan")).PerformClick();

                Assert.True(Directory.Exists("/tmp/uvkg/system32"));
                // The scan removes the stale folder but keeps the one named system32.
                Assert.False(Directory.Exists("/tmp/uvkg/stale"));
                form.Close();
                form.Dispose();
            }
        }
    }
}
