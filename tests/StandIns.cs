using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace LorlaRio.Tests
{
    /// <summary>
    /// The stand-ins of stubs/ as the tests start them: servers on free 127.0.0.1 ports, programs linked under the names the launcher starts.
    /// </summary>
    public static class StandIns
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

        public static int FreePort(SocketType type, ProtocolType protocol)
        {
            using (var s = new Socket(AddressFamily.InterNetwork, type, protocol))
            {
                s.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                return ((IPEndPoint)s.LocalEndPoint).Port;
            }
        }

        /// <summary>Starts python3 with these arguments; the server stand-ins and http.server print one line once they listen.</summary>
        public static Process Python(string args)
        {
            var p = Process.Start(new ProcessStartInfo("python3", "-u " + args) { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadLine();
            return p;
        }

        /// <summary>Links stubs/standin under the given path.</summary>
        public static string Link(string path)
        {
            Process.Start("ln", "-s \"" + Path.Combine(Stubs, "standin") + "\" \"" + path + "\"").WaitForExit();
            return path;
        }

        /// <summary>Waits up to 5 s for the linked stand-in's first start: its name, working directory and arguments.</summary>
        public static string[] WaitForStart(string path)
        {
            for (int i = 0; i < 50 && !File.Exists(path + ".log"); i++) Thread.Sleep(100);
            return File.ReadAllText(path + ".log").TrimEnd('\n').Split('\t');
        }
    }
}
