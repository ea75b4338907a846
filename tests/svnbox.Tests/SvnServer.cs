using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace svnbox.Tests
{
    /// <summary>
    /// A repository made by the program's Svn.CreateRepository in a temporary folder, served by
    /// svnserve on 127.0.0.1 and a free port, with one user.
    /// </summary>
    public sealed class SvnServer : IDisposable
    {
        public const string User = "alice";
        public const string Password = "secret";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "svnbox-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string Url;
        Process server;

        public SvnServer()
        {
            Directory.CreateDirectory(Root);
            Create();
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server = Process.Start(new ProcessStartInfo("svnserve",
                "-d --foreground --listen-host 127.0.0.1 --listen-port " + port + " -r " + Root) { UseShellExecute = false });
            Url = "svn://127.0.0.1:" + port + "/repo";
            for (int i = 0; i < 50; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        /// <summary>Makes the repository (anew, when it exists), open to the one user.</summary>
        public void Create()
        {
            string repo = Path.Combine(Root, "repo");
            if (Directory.Exists(repo)) Directory.Delete(repo, true);
            svnbox.Svn.CreateRepository(repo);
            File.WriteAllText(Path.Combine(repo, "conf", "svnserve.conf"),
                "[general]\nanon-access = none\nauth-access = write\npassword-db = passwd\n");
            File.WriteAllText(Path.Combine(repo, "conf", "passwd"), "[users]\n" + User + " = " + Password + "\n");
        }

        /// <summary>A new empty folder under the server's temporary folder.</summary>
        public string NewFolder()
        {
            string path = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Runs svn from outside the program, as the server's user; gives what it prints.</summary>
        public string Svn(string arguments)
        {
            return Output("svn", arguments + " --non-interactive --no-auth-cache --username " + User + " --password " + Password);
        }

        /// <summary>Runs a program to its end; gives what it prints.</summary>
        public static string Output(string program, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        public void Dispose()
        {
            try { server.Kill(); } catch (InvalidOperationException) { }
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
