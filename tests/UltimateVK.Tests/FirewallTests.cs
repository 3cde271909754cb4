/*
 * Tests the firewall dialogs against their files in the fsw folder and against the commands sent
 * to IPSeccmd, which writes each command line it runs to a log that Fixture.IPSecCommands reads
 * back. Most tests open FirewallSettings through ShowSettings. The DialogAnswerer callback posts
 * the test's actions onto the open dialog and answers any child dialog with OK. The
 * authorized-apps test builds its dialog with no constructor run and sets private fields by
 * reflection. The activity test opens a real loopback TCP connection so that the connection list
 * has a known entry to block.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace UltimateVK.Tests
{
    public class FirewallTests
    {
        /// <summary>
        /// The three IPSeccmd argument lines the reset is expected to write. Only the two inbound
        /// rules end in -x.
        /// </summary>
        static readonly string[] FactoryRules = {
            "-w REG -p \"Block UDP 1434 Filter\" -r \"Block Inbound UDP 1434 Rule\" -f *=0:1434:UDP -n BLOCK -x",
            "-w REG -p \"Block TCP 80 Filter\" -r \"Block Inbound TCP 80 Rule\" -f *=0:80:TCP -n BLOCK -x",
            "-w REG -p \"Block UDP 1434 Filter\" -r \"Block Outbound UDP 1434 Rule\" -f 0=*:1434:UDP -n BLOCK" };

        static string FswFile(string name)
        {
            return Path.Combine(Fixture.AppPath, "fsw", name);
        }

        /// <summary>
        /// Returns the rule list box items as text, in list order.
        /// </summary>
        static List<string> Rules(Form settings)
        {
            return ((ListBox)Fixture.Get(settings, "lstFirewallRules")).Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

        /// <summary>
        /// Posts the click to the form's message loop so it runs after the answer callback has
        /// returned.
        /// </summary>
        static void Click(Form f, string button)
        {
            f.BeginInvoke(new MethodInvoker(((Button)Fixture.Get(f, button)).PerformClick));
        }

        /// <summary>
        /// Shows Firewall Settings over the rules given and lets act work in it. With
        /// closeAfterChild, the window is closed once a dialog it opened has been answered.
        /// </summary>
        static void ShowSettings(string[] rules, System.Action<FirewallSettings> act, bool closeAfterChild = false)
        {
            // Passing null keeps the rules file from the previous call, so a second call sees what
            // the first one saved.
            if (rules != null)
                File.WriteAllLines(FswFile("fswlog.txt"), rules);
            FirewallSettings settings = new FirewallSettings();
            settings.MyUVKGlobal = new UVKGlobals();
            // FirewallSettings itself gets the test's action, and any dialog it opens gets OK.
            using (new DialogAnswerer(f =>
            {
                // Posted, not run inline, because the callback is still inside the timer tick that
                // found the window.
                if (f is FirewallSettings)
                    settings.BeginInvoke(new MethodInvoker(() => act(settings)));
                else if (closeAfterChild)
                    settings.BeginInvoke(new MethodInvoker(settings.Close));
                // None leaves the settings window open for act. Every other dialog is closed with
                // OK.
                return f is FirewallSettings ? DialogResult.None : DialogResult.OK;
            }))
            {
                // Blocks until act or the closeAfterChild branch closes the window. The answerer
                // is disposed only after that.
                settings.ShowDialog();
            }
        }

        [Fact]
        public void ResetWritesTheFactoryRulesAndRunsThemThroughIPSeccmd()
        {
            Fixture.FreshStart();
            List<string> confirmations = null;
            using (DialogAnswerer dialogs = new DialogAnswerer(f =>
            {
                // Presses the reset button on the settings dialog, and the confirmation it raises
                // is answered OK.
                if (f is FirewallSettings) { Click(f, "btnRestoreFactorySettings"); return DialogResult.None; }
                return DialogResult.OK;
            }))
            {
                Form1 form = new Form1();
                form.Show();
                ((Button)Fixture.Get(form, "btnFirewallSettings")).PerformClick();
                confirmations = dialogs.Messages;
                form.Close();
                form.Dispose();
            }
            // The reset asks for confirmation, and this must be the last UVKMessage closed.
            Assert.StartsWith("This will reset all the firewall rules", confirmations.Last());
            Assert.Equal(FactoryRules, File.ReadAllLines(FswFile("fswlog.txt")));
            // The apply run takes the mode from the radio buttons, none of which is checked here.
            Assert.Equal(6, File.ReadAllLines(FswFile("fswapp.txt")).Length);
            // The factory defaults reach the controls that the apply run reads.
            Assert.Contains("FirewallOn=1", File.ReadAllLines(FswFile("fswapp.txt")));
            // Expected are two "-u" commands plus each of the three factory rules twice: 2 + 3 × 2
            // = 8 commands.
            string[] sent = Fixture.IPSecCommands(8);
            Assert.Equal(2, sent.Count(c => c == "-u"));
            foreach (string rule in FactoryRules)
                Assert.Equal(2, sent.Count(c => c == rule));
        }

        [Fact]
        public void ApplyRewritesPassAndBlockByTheChosenMode()
        {
            Fixture.FreshStart();
            // One rule ends in PASS and the other in Pass, to show that the rewrite keeps each
            // rule's letter case.
            string[] rules = { "-w REG -p \"A\" -r \"R\" -f *=0:80:TCP -n PASS", "-w REG -p \"B\" -r \"R\" -f *=0:81:TCP -n Pass" };
            ShowSettings(rules, f =>
            {
                ((Button)Fixture.Get(f, "btnXPSwitchAllow")).PerformClick();
                ((RadioButton)Fixture.Get(f, "rbnDeny")).Checked = true;
                ((Button)Fixture.Get(f, "btnApplySettings")).PerformClick();
            });
            // In deny mode, PASS becomes BLOCK and Pass becomes Block.
            Assert.Equal(new[] { "-w REG -p \"A\" -r \"R\" -f *=0:80:TCP -n BLOCK", "-w REG -p \"B\" -r \"R\" -f *=0:81:TCP -n Block" }, File.ReadAllLines(FswFile("fswlog.txt")));
            // IPSeccmd logs its arguments joined by spaces and quotes only those that contain a
            // space, so the one-word names B and R show up unquoted.
            Assert.Contains("-w REG -p B -r R -f *=0:81:TCP -n Block", Fixture.IPSecCommands(3));

            // The deny panel opens now; the allow-only mode rewrites only the selected rule.
            ShowSettings(null, f =>
            {
                ((Button)Fixture.Get(f, "btnXPSwitchAllow")).PerformClick();
                ((RadioButton)Fixture.Get(f, "rbnAllow2")).Checked = true;
                ((ListBox)Fixture.Get(f, "lstFirewallRules")).SetSelected(1, true);
                ((Button)Fixture.Get(f, "btnApplySettings")).PerformClick();
            });
            // Only the selected rule B goes back to Pass. Rule A keeps BLOCK from the first pass.
            Assert.Equal(new[] { "-w REG -p \"A\" -r \"R\" -f *=0:80:TCP -n BLOCK", "-w REG -p \"B\" -r \"R\" -f *=0:81:TCP -n Pass" }, File.ReadAllLines(FswFile("fswlog.txt")));
            Assert.Contains("AllowOnly=1", File.ReadAllLines(FswFile("fswapp.txt")));
        }

        [Fact]
        public void SavedModeComesBackOnLoadAndSwitchFlipsThePanels()
        {
            Fixture.FreshStart();
            string caption = null;
            bool denyShown = false, allowShownAfterSwitch = false, denyOnly = false, firewallOn = false;
            // The first pass sets the public mode flags and saves them through the private
            // fnSaveSettings. The second pass reads back what the dialog shows on load.
            ShowSettings(new string[0], f =>
            {
                f.g_bDenyOnly = true;
                f.g_bShadowActivity = true;
                f.g_bTurnFirewallOn = true;
                Fixture.Call(f, "fnSaveSettings");
            });
            // The Help click opens a dialog, and closeAfterChild closes settings once that dialog
            // has been answered.
            ShowSettings(null, f =>
            {
                caption = ((Button)Fixture.Get(f, "btnXPSwitchAllow")).Text;
                denyShown = ((Panel)Fixture.Get(f, "pnlDeny")).Visible;
                denyOnly = ((RadioButton)Fixture.Get(f, "rbnDeny2")).Checked;
                firewallOn = ((CheckBox)Fixture.Get(f, "chkTurnOn")).Checked;
                ((Button)Fixture.Get(f, "btnXPSwitchAllow")).PerformClick();
                allowShownAfterSwitch = ((Panel)Fixture.Get(f, "pnlAllow")).Visible && !((Panel)Fixture.Get(f, "pnlDeny")).Visible;
                ((Button)Fixture.Get(f, "btnXPHelp")).PerformClick();
            }, true);
            // While the deny panel is shown, the switch button is expected to offer Allow.
            Assert.Equal("&Switch to Allow", caption);
            Assert.True(denyShown && denyOnly && firewallOn && allowShownAfterSwitch);
        }

        [Fact]
        public void RemoveTakesOutEachSelectedRuleAndItsPolicy()
        {
            Fixture.FreshStart();
            List<string> left = null;
            // The rules at indexes 1 and 3 have policy names containing a space, which affects how
            // they appear in the log.
            string[] rules = { "-w REG -p \"P0\" -r \"R\" -n BLOCK", "-w REG -p \"P1 Filter\" -r \"R\" -n BLOCK", "-w REG -p \"P2\" -r \"R\" -n BLOCK", "-w REG -p \"P3 Filter\" -r \"R\" -n BLOCK" };
            ShowSettings(rules, f =>
            {
                ListBox list = (ListBox)Fixture.Get(f, "lstFirewallRules");
                // Two rules are selected at once, so the removal must handle a multiple selection.
                list.SetSelected(1, true);
                list.SetSelected(3, true);
                ((Button)Fixture.Get(f, "btnXPRemove")).PerformClick();
                left = Rules(f);
                f.Close();
            });
            Assert.Equal(new List<string> { rules[0], rules[2] }, left);
            // Each removed rule sends one "-o" command naming its policy. They are sorted because
            // the test does not rely on the order they were sent in.
            Assert.Equal(new[] { "-w REG -p \"P1 Filter\" -o", "-w REG -p \"P3 Filter\" -o" }, Fixture.IPSecCommands(2).OrderBy(c => c));
        }

        [Fact]
        public void AuthorizedAppsReadPastALineWithoutAColonAndMatchAFolderWithoutATrailingBackslash()
        {
            Fixture.FreshStart();
            // The dialog creates the Windows firewall manager, which Mono lacks, so its parts are
            // run on an instance that skips the constructor.
            AddEditAuthorizedApps apps = (AddEditAuthorizedApps)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(AddEditAuthorizedApps));
            // Writes a private instance field by name, standing in for the constructor's setup.
            System.Action<string, object> set = (name, value) =>
                typeof(AddEditAuthorizedApps).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(apps, value);
            set("oGlobals", new UVKGlobals());
            set("g_arrStrAuthorizedApps", new string[100]);
            set("g_arrStrAuthorizedPorts", new string[100]);
            set("g_arrStrCurrentAuthorizedApps", new[] { @"Current:Foo,Image:C:\Program Files (x86)\Foo\foo.exe,IpVersion:2,RemoteAddress:*" });
            set("g_iCurrentAuthorizedAppsCount", 1);
            // Two Apps lines and one Port line, with a colon-less line between the first and
            // second Apps lines.
            File.WriteAllLines(FswFile("authapps.txt"), new[] { "Apps:AImage:a.exe", "no colon", "Apps:BImage:b.exe", "Port:80" });

            Fixture.Call(apps, "fnLoadAuthorizedApps");

            // Both Apps lines are counted, so the colon-less line is passed over and does not end
            // the read.
            Assert.Equal(2, Fixture.Get(apps, "g_iAuthorizedAppsCount"));
            Assert.Equal(1, Fixture.Get(apps, "g_iAuthorizedPortsCount"));
            // The folder is given without its trailing backslash and must still match the image
            // path C:\Program Files (x86)\Foo\foo.exe.
            Assert.True((bool)Fixture.Call(apps, "fnCheckIfValidAuthorizedApp", @"Foo,C:\Program Files (x86)\Foo"));
        }

        [Fact]
        public void FirewallActivityListsConnectionsAndKillIPAddsABlockRule()
        {
            Fixture.FreshStart();
            // Port 0 lets the system pick a free port, which the next line reads back.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            using (TcpClient client = new TcpClient())
            {
                // The connection made here gives the activity list an entry with a known remote
                // end.
                client.Connect(IPAddress.Loopback, port);
                List<string> settingsRules = null;
                bool listed = false;
                Form activity = null;
                using (DialogAnswerer dialogs = new DialogAnswerer(f =>
                {
                    if (f is FirewallActivity)
                    {
                        activity = f;
                        ListBox list = (ListBox)Fixture.Get(f, "lstConnections");
                        int i = list.Items.Cast<object>().ToList().FindIndex(o => o.ToString().Contains("-> 127.0.0.1:" + port));
                        // The list must also hold no entry ending in " Listen", so listening
                        // sockets are expected to be left out.
                        listed = i >= 0 && !list.Items.Cast<object>().Any(o => o.ToString().EndsWith(" Listen"));
                        list.SelectedIndex = i;
                        Click(f, "btnXPKillIP");
                        return DialogResult.None;
                    }
                    if (f is FirewallSettings)
                    {
                        settingsRules = Rules(f);
                        // The settings rules are copied before Cancel closes that window.
                        return DialogResult.Cancel;
                    }
                    // Any other dialog, here the block notice, also closes the activity window so
                    // that the menu click returns.
                    if (activity != null)
                        activity.BeginInvoke(new MethodInvoker(activity.Close));
                    return DialogResult.OK;
                }))
                {
                    Form1 form = new Form1();
                    form.Show();
                    ((ToolStripMenuItem)Fixture.Get(form, "firewallActivityToolStripMenuItem")).PerformClick();
                    Assert.True(listed);
                    Assert.Equal("127.0.0.1 has been blocked.", dialogs.Messages.Last());
                    ((ToolStripMenuItem)Fixture.Get(form, "uVKFirewallToolStripMenuItem")).PerformClick();
                    form.Close();
                    form.Dispose();
                }
                // The block rule is expected to carry the address with an empty port field, and to
                // be the only rule in the list.
                string rule = "-w REG -p \"Block 127.0.0.1 Filter\" -r \"Block Inbound 127.0.0.1 Rule\" -f 127.0.0.1=0::TCP -n BLOCK -x";
                Assert.Equal(new List<string> { rule }, settingsRules);
                // The same rule line must also have been sent to IPSeccmd.
                Assert.Contains(rule, Fixture.IPSecCommands(1));
            }
            // Stopped after the client has been disposed.
            listener.Stop();
        }
    }
}
