// Stand-in for IPSeccmd.exe, the Windows IPsec command-line tool (a host program). It changes no
// firewall; it appends each command line it is given to ipseccmd.log beside itself, so a run shows
// what the firewall was told.
using System;
using System.IO;
using System.Threading;

static class Program
{
    static int Main(string[] args)
    {
        string[] parts = new string[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            parts[i] = args[i].IndexOf(' ') >= 0 ? "\"" + args[i] + "\"" : args[i];
        }
        // The program is started by a backslash path, which Mono keeps in its own location.
        string strFolder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', Path.DirectorySeparatorChar));
        string strLog = Path.Combine(strFolder, "ipseccmd.log");
        // Several copies run at once; a lock file that only one can create keeps their lines whole.
        for (int iTry = 0; iTry < 250; iTry++)
        {
            try
            {
                using (File.Open(strLog + ".lock", FileMode.CreateNew))
                {
                }
            }
            catch (IOException)
            {
                Thread.Sleep(20);
                continue;
            }
            try
            {
                File.AppendAllText(strLog, string.Join(" ", parts) + Environment.NewLine);
            }
            finally
            {
                File.Delete(strLog + ".lock");
            }
            return 0;
        }
        return 1;
    }
}
