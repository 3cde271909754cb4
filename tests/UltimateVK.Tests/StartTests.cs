/*
 * Checks the first start after FreshStart: constructing and showing Form1 announces the first run,
 * and no License dialog appears. It writes default settings and the data files under msf and fsw,
 * and fills the popup list from popupblocklist.txt. A walk over uvk.txt with an in-record flag
 * checks that every line sits inside exactly one record. The second test checks that the Exit menu
 * item disposes the window.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace UltimateVK.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartWritesDefaultsAndDataFilesAndFillsThePopupList()
        {
            Fixture.FreshStart();
            using (DialogAnswerer dialogs = new DialogAnswerer(DialogResult.OK))
            {
                Form1 form = new Form1();
                form.Show();
                // Handles any messages posted during Show before the asserts read the form.
                Application.DoEvents();

                Assert.Contains("Running UltimateVK for the first time...", dialogs.Messages);
                Assert.DoesNotContain("License", dialogs.Titles);
                const string key = @"HKEY_CURRENT_USER\Software\LansaTix\UltimateVK";
                // The "strong" default is the setting that rbnPopStrong, checked below, shows.
                Assert.Equal("strong", Registry.GetValue(key, "StartupPopupTimer", null));
                Assert.Equal("0", Registry.GetValue(key, "batoy", null));
                foreach (string file in new[] { @"msf/uvk.txt", @"msf/popupblocklist.txt", @"msf/uss.txt", @"msf/ultimatevklog.txt", @"fsw/authapps.txt" })
                    Assert.True(File.Exists(Path.Combine(Fixture.AppPath, file)), file);

                // Every line of the definitions file stands inside one record.
                bool inRecord = false;
                foreach (string line in File.ReadAllLines(Path.Combine(Fixture.AppPath, @"msf/uvk.txt")))
                {
                    // A line passes only when it is "<Antivirus>" outside a record or any other
                    // tag line inside one; two "<Antivirus>" lines in a row fail on the second,
                    // where opens and inRecord are both true.
                    bool opens = line == "<Antivirus>";
                    Assert.True(line.StartsWith("<") && opens != inRecord, line);
                    // Only the opening and closing tags change the flag; every other line keeps
                    // it.
                    if (opens || line == "</Antivirus>") inRecord = opens;
                    // Registry paths name real keys and the fixes undo the malware's settings.
                    Assert.False(line.Contains("Current Version") || line.Contains("Explorer\"") || line.Contains("DisableTaskmgr=1"), line);
                }

                string[] blockList = File.ReadAllLines(Path.Combine(Fixture.AppPath, @"msf/popupblocklist.txt"));
                ListBox lstPopups = (ListBox)Fixture.Get(form, "lstPopups");
                // The list box holds exactly the file's lines, in the same order.
                Assert.Equal(blockList, new System.Collections.Generic.List<string>(System.Linq.Enumerable.Cast<string>(lstPopups.Items)));
                Assert.Contains("NetFlix - Windows Internet Explorer", blockList);
                Assert.True(((RadioButton)Fixture.Get(form, "rbnPopStrong")).Checked);
                // The process-close setting starts on weak while popups start on strong.
                Assert.True(((RadioButton)Fixture.Get(form, "rbnCloseWeak")).Checked);
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void MenuExitClosesTheMainWindow()
        {
            Fixture.FreshStart();
            using (new DialogAnswerer(DialogResult.OK))
            {
                Form1 form = new Form1();
                form.Show();
                ((ToolStripMenuItem)Fixture.Get(form, "exitToolStripMenuItem")).PerformClick();
                // Exit disposes the form, so hiding it would fail this assert.
                Assert.True(form.IsDisposed);
            }
        }
    }
}
