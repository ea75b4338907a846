using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace svnbox.Tests
{
    /// <summary>
    /// The program itself, copied into a folder of its own and started there as the README
    /// starts it, for what only a whole process shows (start, exit, a second start).
    /// </summary>
    public sealed class ProgramCopy : IDisposable
    {
        public readonly string Folder;
        public Process Process;

        public ProgramCopy(string folder)
        {
            Folder = folder;
            if (File.Exists(Path.Combine(folder, "svnbox.exe"))) return;
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(Directory.GetFiles(bin, "svnbox.exe*")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        }

        /// <summary>Writes the one profile the program will load.</summary>
        public void WriteProfile(string text)
        {
            Directory.CreateDirectory(Path.Combine(Folder, "Profile"));
            File.WriteAllText(Path.Combine(Folder, "Profile", "p.ini"), text);
        }

        public string Log
        {
            get
            {
                string log = Path.Combine(Folder, "Logs", "activity.log");
                return File.Exists(log) ? File.ReadAllText(log) : "";
            }
        }

        /// <summary>Starts it, through the command given (a shell line) or plainly with mono.</summary>
        public Process Start(string command = "exec mono svnbox.exe")
        {
            ProcessStartInfo start = new ProcessStartInfo("sh", "-c '" + command + "'")
            {
                UseShellExecute = false,
                WorkingDirectory = Folder
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process = Process.Start(start);
            return Process;
        }

        /// <summary>Runs xdotool against the display the tests run on; gives what it prints.</summary>
        public static string XDoTool(string arguments)
        {
            return SvnServer.Output("xdotool", arguments).Trim();
        }

        /// <summary>The shown windows of the running program whose title matches, as xdotool finds them.</summary>
        public string Windows(string title)
        {
            return XDoTool("search --onlyvisible --pid " + Process.Id + " --name \"" + title + "\"");
        }

        public void Dispose()
        {
            if (Process != null && !Process.HasExited) Process.Kill();
        }
    }
}
