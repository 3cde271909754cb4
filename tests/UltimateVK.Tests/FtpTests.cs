using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace UltimateVK.Tests
{
    /// <summary>
    /// An FTP server on this machine (Debian's pyftpdlib, anonymous with write access) serving
    /// Root on 127.0.0.1:21, the port the program uses.
    /// </summary>
    public sealed class FtpServer : IDisposable
    {
        /// <summary>
        /// Root is deleted and recreated by each constructor, so files from an earlier run never
        /// reach a test; xunit builds one FtpServer for the whole FtpTests class, so its tests
        /// share this folder.
        /// </summary>
        public const string Root = "/tmp/uvk-ftp";
        private readonly Process m_server;

        public FtpServer()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Directory.CreateDirectory(Root + "/UVKLatest");
            // Standard error is redirected and drained by the empty handler below, so the server's
            // output is read and discarded and does not fill the pipe.
            m_server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 21 -w -d " + Root) { UseShellExecute = false, RedirectStandardError = true });
            m_server.ErrorDataReceived += delegate { };
            m_server.BeginErrorReadLine();
            // Up to 100 tries 100 ms apart, about 10 s in all; the first connect that succeeds
            // returns from the constructor, and the exception below is reached only if every try
            // fails.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", 21)) return; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            throw new Exception("The FTP server did not start on 127.0.0.1:21");
        }

        /// <summary>
        /// Runs after the last test of the class; a server that has already exited is left alone.
        /// </summary>
        public void Dispose()
        {
            if (!m_server.HasExited) m_server.Kill();
        }
    }

    public class FtpTests : IClassFixture<FtpServer>
    {
        const string SettingsKey = @"HKEY_CURRENT_USER\Software\LansaTix\UltimateVK";
        /// <summary>
        /// The file the form fetches. It sits in UVKLatest, below Root, so the top-level *uvk.txt
        /// cleanup in the upload test leaves it in place.
        /// </summary>
        const string Latest = FtpServer.Root + "/UVKLatest/KelvinForgeOfficialUVKLatestuvk.txt";

        static string Msf(string name)
        {
            return Path.Combine(Fixture.AppPath, "msf", name);
        }

        [Fact]
        public void ClientLogsInChangesDirAndMovesFilesBothWays()
        {
            // LF-only text, so the exact comparison below shows that a binary-mode download keeps
            // the bytes unchanged.
            File.WriteAllText(Latest, "<Antivirus>\n</Antivirus>\n");
            string local = Path.Combine(Path.GetTempPath(), "uvk-ftp-down.txt");
            FtpClient ftp = new FtpClient("127.0.0.1", "anonymous", "guest");
            ftp.Login();
            ftp.BinaryMode = true;
            ftp.ChangeDir("UVKLatest");
            ftp.Download("KelvinForgeOfficialUVKLatestuvk.txt", local);
            Assert.Equal("<Antivirus>\n</Antivirus>\n", File.ReadAllText(local));

            // Upload is given only a local path; the file arrives as uvk-ftp-down.txt in the
            // current remote directory, UVKLatest.
            File.WriteAllText(local, "sent");
            ftp.Upload(local);
            Assert.Equal("sent", File.ReadAllText(FtpServer.Root + "/UVKLatest/uvk-ftp-down.txt"));
            // A missing directory makes ChangeDir throw with the server's reply as its message, so
            // the message starts with the 550 reply code.
            Exception missing = Assert.ThrowsAny<Exception>(() => ftp.ChangeDir("NoSuchDir"));
            Assert.StartsWith("550", missing.Message);
            ftp.Close();

            Assert.ThrowsAny<SocketException>(() => new FtpClient("127.0.0.2", "anonymous", "guest").Login());
        }

        [Fact]
        public void StartDownloadsTheLatestDefinitionsWhenTheyAreDaysOld()
        {
            Fixture.FreshStart();
            File.WriteAllText(Latest, "<Antivirus>\r\n<Process Name>fresh</Process Name>\r\n</Antivirus>\r\n");
            using (DialogAnswerer dialogs = new DialogAnswerer(DialogResult.OK))
            {
                Form1 form = new Form1();
                // The constructor's own definitions, kept to compare with the backup the download
                // makes.
                string old = File.ReadAllText(Msf("uvk.txt"));
                // uvp.txt holds the address the form connects to for the download.
                File.WriteAllText(Msf("uvp.txt"), "127.0.0.1");
                // lastused is written as MM/dd/yyyy in the invariant culture, three days back; the
                // question asserted below quotes that 3-day difference.
                Registry.SetValue(SettingsKey, "lastused", DateTime.Now.AddDays(-3).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                form.Show();

                Assert.Contains("Your UVK Antivirus Definition file is old by 3 days. Would you like to recieve the latest antivirus definition files updated to the system for up-to-date protection?", dialogs.Messages);
                // The download replaces uvk.txt with the server's copy and keeps the previous
                // content in uvkbackup.txt.
                Assert.Equal(File.ReadAllText(Latest), File.ReadAllText(Msf("uvk.txt")));
                Assert.Equal(old, File.ReadAllText(Msf("uvkbackup.txt")));
                Assert.StartsWith("Download Complete.", dialogs.Messages.Last());
                // A successful download stamps lastused with today's date; the failure test checks
                // that the old date stays.
                Assert.Equal(DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), Registry.GetValue(SettingsKey, "lastused", null));
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void AServerDownIsReportedAndFightingForceUploadsADatedCopyAfterAScan()
        {
            Fixture.FreshStart();
            // GetFiles is not recursive, so only uploads left in Root by earlier runs go, and
            // Assert.Single below counts this run's upload alone.
            foreach (string f in Directory.GetFiles(FtpServer.Root, "*uvk.txt")) File.Delete(f);
            using (DialogAnswerer dialogs = new DialogAnswerer(DialogResult.OK))
            {
                Form1 form = new Form1();
                File.WriteAllText(Msf("uvp.txt"), "127.0.0.2");
                // With FightingForce set to "1", a scan also uploads a copy of the definitions.
                Registry.SetValue(SettingsKey, "FightingForce", "1");
                string lastUsed = DateTime.Now.AddDays(-3).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                Registry.SetValue(SettingsKey, "lastused", lastUsed);
                form.Show();
                // The failed download is written to the log only: no completion message appears
                // and lastused keeps its old date.
                Assert.Contains("Failed FTP for Latest AntiVirus definitions...", File.ReadAllText(Msf("ultimatevklog.txt")));
                Assert.DoesNotContain(dialogs.Messages, m => m.StartsWith("Download Complete."));
                Assert.Equal(lastUsed, Registry.GetValue(SettingsKey, "lastused", null));

                Button scan = (Button)Fixture.Get(form, "btnXPScan");
                scan.PerformClick();
                // The scan still ends with "Scan Complete." when its upload cannot connect, and
                // logs "Failed FTP...".
                Assert.Contains("Failed FTP...", File.ReadAllText(Msf("ultimatevklog.txt")));
                Assert.Equal("Scan Complete.", dialogs.Messages.Last());

                ((UVKGlobals)Fixture.Get(form, "oGlobals")).g_strUVKIPAddress = "127.0.0.1";
                // The upload takes its address from the shared globals changed above, not from
                // uvp.txt, so this second scan reaches the server.
                scan.PerformClick();

                string[] uploaded = Directory.GetFiles(FtpServer.Root, "*uvk.txt");
                Assert.Single(uploaded);
                // The uploaded name is twelve digits followed by uvk.txt.
                Assert.Matches(@"^\d{12}uvk\.txt$", Path.GetFileName(uploaded[0]));
                // The server's copy has CRLF endings, so it is converted to Environment.NewLine
                // before it is compared line for line with the local file.
                Assert.Equal(File.ReadAllText(Msf("uvk.txt")), File.ReadAllText(uploaded[0]).Replace("\r\n", Environment.NewLine));
                // The copy with the digit prefix is not left in msf; uvk.txt is the only file
                // there that matches.
                Assert.Equal(new[] { Msf("uvk.txt") }, Directory.GetFiles(Path.Combine(Fixture.AppPath, "msf"), "*uvk.txt"));
                form.Close();
                form.Dispose();
            }
        }
    }
}
