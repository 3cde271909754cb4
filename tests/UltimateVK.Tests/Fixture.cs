using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace UltimateVK.Tests
{
    /// <summary>
    /// A fresh start: no settings key (the test host's HOME is a folder of its own, see
    /// tests.runsettings) and no msf\ or fsw\ files beside the program.
    /// </summary>
    static class Fixture
    {
        public static string AppPath { get { return Application.StartupPath; } }

        public static void FreshStart()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\LansaTix", false);
            foreach (string dir in new[] { "msf", "fsw" })
                if (Directory.Exists(Path.Combine(AppPath, dir)))
                    Directory.Delete(Path.Combine(AppPath, dir), true);
            // The test host, not UltimateVK.exe, is the started program, so what ships beside
            // UltimateVK.exe is put beside the host.
            string built = Path.GetDirectoryName(new System.Uri(typeof(Fixture).Assembly.CodeBase).LocalPath);
            File.Copy(Path.Combine(built, "scanimage.gif"), Path.Combine(AppPath, "scanimage.gif"), true);
            Directory.CreateDirectory(Path.Combine(AppPath, "fsw"));
            File.Copy(Path.Combine(built, "fsw/IPSeccmd.exe"), Path.Combine(AppPath, "fsw/IPSeccmd.exe"), true);
        }

        /// <summary>
        /// The command lines IPSeccmd was given, once the expected number has arrived.
        /// </summary>
        public static string[] IPSecCommands(int expected)
        {
            return LogLines(Path.Combine(AppPath, "fsw/ipseccmd.log"), expected);
        }

        /// <summary>
        /// The lines of a stand-in's log, once the expected number has arrived. The stand-ins that
        /// the program starts by bare name are found in the working directory and log beside it.
        /// </summary>
        public static string[] LogLines(string log, int expected)
        {
            for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < expected); i++)
                System.Threading.Thread.Sleep(50);
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        /// <summary>
        /// A copy of sleep under a name of the test's own, so no other program's sleep is closed.
        /// </summary>
        public static Process StartSleeper(string name)
        {
            Directory.CreateDirectory("/tmp/uvkproc");
            if (!File.Exists("/tmp/uvkproc/" + name))
                File.Copy("/bin/sleep", "/tmp/uvkproc/" + name);
            return Process.Start("/tmp/uvkproc/" + name, "300");
        }

        public static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
    }
}
