/*
 * Speaks FTP over one control connection that Login opens; every other method uses its reader and
 * writer, so Login must come first. Each command goes through fnCommand, which writes one line,
 * reads the full reply and checks its three-digit code, throwing with the reply text if the code
 * is not one of those accepted. Download and Upload each open a new passive data connection, send
 * the transfer command, copy the bytes, close the data socket and only then read the completion
 * reply. Close sends QUIT and drops the connection.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace UltimateVK
{
	/// <summary>
	/// A small FTP client over a TCP control connection, using passive mode for each transfer.
	/// Every unexpected reply throws an Exception carrying the server's reply text.
	/// </summary>
	public class FtpClient
	{
		private UVKGlobals oGlobals;
		public UVKGlobals MyUVKGlobal { get {return oGlobals;} set {oGlobals = value;} }

		private string m_strHost;
		private string m_strUser;
		private string m_strPassword;
		/// <summary>
		/// The control connection always uses port 21.
		/// </summary>
		private const int m_iPort = 21;
		private bool m_bBinaryMode = false;
		private TcpClient m_tcpControl;
		private StreamReader m_srControl;
		private StreamWriter m_swControl;

		public bool BinaryMode
		{
			get { return m_bBinaryMode; }
			set
			{
				m_bBinaryMode = value;
				// Before Login the mode is only stored; Login itself sends no TYPE command.
				if (m_tcpControl != null)
					fnCommand(value ? "TYPE I" : "TYPE A", 200);
			}
		}

		public FtpClient(string host, string user, string password)
		{
			m_strHost = host;
			m_strUser = user;
			m_strPassword = password;
		}

		public void Login()
		{
			// If the connect fails it throws here, before any reader or writer exists.
			m_tcpControl = new TcpClient(m_strHost, m_iPort);
			try
			{
				// Reads and writes on the control connection give up after 30 seconds.
				m_tcpControl.ReceiveTimeout = 30000;
				m_tcpControl.SendTimeout = 30000;
				NetworkStream ns = m_tcpControl.GetStream();
				m_srControl = new StreamReader(ns, Encoding.ASCII);
				m_swControl = new StreamWriter(ns, Encoding.ASCII);
				// Each command must end in CRLF and leave at once, or reading the reply would wait
				// for a command the server never got.
				m_swControl.NewLine = "\r\n";
				m_swControl.AutoFlush = true;
				fnExpect(fnReadReply(), 220);
				// 230 means no password is needed; 331 asks for one, and PASS then accepts 230 or
				// 202.
				string strReply = fnCommand("USER " + m_strUser, 230, 331);
				if (strReply.StartsWith("331"))
					fnCommand("PASS " + m_strPassword, 230, 202);
			}
			catch
			{
				// On any failure the socket is closed and the field cleared, so a later Close
				// sends no QUIT.
				m_tcpControl.Close();
				m_tcpControl = null;
				throw;
			}
		}

		public void ChangeDir(string dir)
		{
			fnCommand("CWD " + dir, 250);
		}

		public void Download(string remote, string local)
		{
			using (TcpClient tcpData = fnOpenPassive())
			{
				fnCommand("RETR " + remote, 150, 125);
				using (NetworkStream nsData = tcpData.GetStream())
				using (FileStream fsLocal = new FileStream(local, FileMode.Create, FileAccess.Write))
				{
					// Copies until the server closes the data connection at the end of the file.
					nsData.CopyTo(fsLocal);
				}
			}
			// The 226 or 250 completion reply is read only after the data socket is closed.
			fnExpect(fnReadReply(), 226, 250);
		}

		public void Upload(string localPath)
		{
			using (FileStream fsLocal = new FileStream(localPath, FileMode.Open, FileAccess.Read))
			{
				using (TcpClient tcpData = fnOpenPassive())
				{
					// Only the file name is sent, so "C:\logs\scan.txt" is stored as "scan.txt" in
					// the current remote directory.
					fnCommand("STOR " + Path.GetFileName(localPath.Replace('\\', '/')), 150, 125);
					using (NetworkStream nsData = tcpData.GetStream())
					{
						// Closing the data stream at the end of this block is what marks the end
						// of the file for the server.
						fsLocal.CopyTo(nsData);
					}
				}
			}
			fnExpect(fnReadReply(), 226, 250);
		}

		public void Close()
		{
			try
			{
				// QUIT is sent only when connected, and the finally block closes the socket even
				// if QUIT throws, so Close can be called again.
				if (m_tcpControl != null)
					fnCommand("QUIT", 221);
			}
			finally
			{
				if (m_tcpControl != null)
					m_tcpControl.Close();
				m_tcpControl = null;
			}
		}

		// Sends PASV and connects to the address and port in the "227 ... (h1,h2,h3,h4,p1,p2)" reply.
		private TcpClient fnOpenPassive()
		{
			string strReply = fnCommand("PASV", 227);
			int iStart = strReply.IndexOf('(');
			int iEnd = strReply.IndexOf(')', iStart + 1);
			if (iStart < 0 || iEnd < 0)
				throw new Exception("Bad PASV reply: " + strReply);
			string[] aParts = strReply.Substring(iStart + 1, iEnd - iStart - 1).Split(',');
			if (aParts.Length != 6)
				throw new Exception("Bad PASV reply: " + strReply);
			string strHost = aParts[0].Trim() + "." + aParts[1].Trim() + "." + aParts[2].Trim() + "." + aParts[3].Trim();
			int iPort = int.Parse(aParts[4].Trim()) * 256 + int.Parse(aParts[5].Trim());
			TcpClient tcpData = new TcpClient(strHost, iPort);
			tcpData.ReceiveTimeout = 30000;
			tcpData.SendTimeout = 30000;
			return tcpData;
		}

		private string fnCommand(string strCommand, params int[] aCodes)
		{
			m_swControl.WriteLine(strCommand);
			return fnExpect(fnReadReply(), aCodes);
		}

		private string fnExpect(string strReply, params int[] aCodes)
		{
			// The first three characters of the reply are the status code; the reply has already
			// been checked to start with digits.
			int iCode = int.Parse(strReply.Substring(0, 3));
			if (Array.IndexOf(aCodes, iCode) < 0)
				throw new Exception(strReply);
			return strReply;
		}

		// Reads one reply; a "123-" first line continues until a line starting "123 ".
		private string fnReadReply()
		{
			string strLine = m_srControl.ReadLine();
			if (strLine == null || strLine.Length < 3)
				throw new Exception("FTP connection closed by " + m_strHost);
			string strReply = strLine;
			// For a first line "211-Status" the loop reads on until a line starting "211 ", or a
			// bare "211", and joins all lines with CRLF.
			if (strLine.Length > 3 && strLine[3] == '-')
			{
				string strEnd = strLine.Substring(0, 3) + " ";
				do
				{
					strLine = m_srControl.ReadLine();
					if (strLine == null)
						throw new Exception("FTP connection closed by " + m_strHost);
					strReply += "\r\n" + strLine;
				} while (!strLine.StartsWith(strEnd) && strLine != strEnd.Trim());
			}
			int iCode;
			// A first line whose first three characters are not a number is refused here.
			if (!int.TryParse(strReply.Substring(0, 3), out iCode))
				throw new Exception("Bad FTP reply: " + strReply);
			return strReply;
		}
	}
}
