// Stand-in for SharpSvn's SvnClient (the SharpSvn package can't run under Mono): only the members
// svnbox calls, each one running Debian's svn program with --non-interactive.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using SharpSvn.Security;

namespace SharpSvn
{
    public class SvnClient : IDisposable
    {
        public SvnAuthentication Authentication { get; } = new SvnAuthentication();

        public bool GetInfo(SvnTarget target, out SvnInfoEventArgs info)
        {
            info = null;
            XElement entry = Xml(Run(new SvnClientArgs(), true, "info", "--xml", target.Name), "entry").FirstOrDefault();
            if (entry == null) return false;
            info = new SvnInfoEventArgs((long)entry.Element("commit").Attribute("revision"));
            return true;
        }

        /// <summary>Null when the folder is not a working copy (E155007).</summary>
        public Uri GetUriFromWorkingCopy(string path)
        {
            try
            {
                XElement entry = Xml(Run(new SvnClientArgs(), true, "info", "--xml", path), "entry").First();
                return new Uri((string)entry.Element("url"));
            }
            catch (SvnException ex) when (ex.SvnErrorCode == SvnErrorCode.SVN_ERR_WC_NOT_WORKING_COPY)
            {
                return null;
            }
        }

        public bool CheckOut(SvnUriTarget url, string path)
        {
            return Run(new SvnClientArgs(), true, "checkout", url.Name, path) != null;
        }

        public bool Update(string path, SvnUpdateArgs args)
        {
            return Run(args, true, "update", path) != null;
        }

        /// <summary>The result stays null when there was nothing to commit.</summary>
        public bool Commit(string path, SvnCommitArgs args, out SvnCommitResult result)
        {
            result = null;
            string output = Run(args, true, "commit", path, "--depth", Depth(args.Depth), "-m", args.LogMessage ?? "");
            if (output == null) return false;
            Match m = Regex.Match(output, @"Committed revision (\d+)\.");
            if (m.Success) result = new SvnCommitResult(long.Parse(m.Groups[1].Value));
            return true;
        }

        public bool CleanUp(string path, SvnCleanUpArgs args)
        {
            return Run(args, false, "cleanup", path) != null;
        }

        public bool Add(string path)
        {
            return Add(path, new SvnAddArgs());
        }

        public bool Add(string path, SvnAddArgs args)
        {
            return Run(args, false, "add", path) != null;
        }

        public bool Delete(string path)
        {
            return Delete(path, new SvnDeleteArgs());
        }

        public bool Delete(string path, SvnDeleteArgs args)
        {
            return (args.Force ? Run(args, false, "delete", "--force", path) : Run(args, false, "delete", path)) != null;
        }

        /// <summary>Postpone leaves the conflict as it is; svn only checks that the path is versioned.</summary>
        public bool Resolve(string path, SvnAccept accept)
        {
            if (accept == SvnAccept.Postpone)
                return Run(new SvnClientArgs(), false, "info", path) != null;
            return Run(new SvnClientArgs(), false, "resolve", "--accept", "working", path) != null;
        }

        public bool Status(string path, SvnStatusArgs args, EventHandler<SvnStatusEventArgs> status)
        {
            List<string> argv = new List<string> { "status", "--xml", "--depth", Depth(args.Depth) };
            if (args.RetrieveRemoteStatus) argv.Add("-u");
            if (args.Revision != null) argv.AddRange(new[] { "-r", args.Revision.Name });
            argv.Add(path);
            string output = Run(args, args.RetrieveRemoteStatus, argv.ToArray());
            if (output == null) return false;
            foreach (XElement entry in Xml(output, "entry"))
                status(this, new SvnStatusEventArgs(
                    Path.GetFullPath((string)entry.Attribute("path")),
                    ToStatus(entry.Element("wc-status")),
                    ToStatus(entry.Element("repos-status"))));
            return true;
        }

        /// <summary>
        /// In this stub, Dispose only drops the credential handlers, because every command is its
        /// own svn process; SharpSvn's Dispose also frees the native Subversion client that the
        /// object wraps.
        /// </summary>
        public void Dispose()
        {
            Authentication.Clear();
        }

        static string Depth(SvnDepth depth)
        {
            return depth.ToString().ToLowerInvariant();
        }

        static SvnStatus ToStatus(XElement status)
        {
            string item = status == null ? "none" : (string)status.Attribute("item");
            return item == "unversioned" ? SvnStatus.NotVersioned : (SvnStatus)Enum.Parse(typeof(SvnStatus), item, true);
        }

        static IEnumerable<XElement> Xml(string output, string element)
        {
            return XDocument.Parse(output).Descendants(element);
        }

        /// <summary>
        /// Runs svn with the credentials the handlers give; a failure throws SvnException, or
        /// gives null when the arguments say ThrowOnError = false.
        /// </summary>
        string Run(SvnClientArgs args, bool network, params string[] argv)
        {
            List<string> all = new List<string>(argv) { "--non-interactive" };
            if (network)
            {
                SvnUserNamePasswordEventArgs login = Authentication.AskUserNamePassword();
                if (login != null)
                {
                    all.AddRange(new[] { "--username", login.UserName ?? "", "--password", login.Password ?? "" });
                    if (!login.Save) all.Add("--no-auth-cache");
                }
            }
            try
            {
                return SvnProcess.Run("svn", all);
            }
            catch (SvnException) when (!args.ThrowOnError)
            {
                return null;
            }
        }
    }

    /// <summary>Runs svn or svnadmin and turns the first "E&lt;code&gt;" it prints into an SvnException.</summary>
    static class SvnProcess
    {
        internal static string Run(string program, IEnumerable<string> argv)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, string.Join(" ", argv.Select(Quote)))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                StandardErrorEncoding = Encoding.UTF8
            };
            start.EnvironmentVariables["LC_ALL"] = "C.UTF-8";
            using (Process process = Process.Start(start))
            {
                // Its own thread, not the thread pool: the watcher's events can hold every pool thread.
                string error = null;
                Thread errorReader = new Thread(() => error = process.StandardError.ReadToEnd());
                errorReader.Start();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                errorReader.Join();
                if (process.ExitCode == 0) return output;
                Match code = Regex.Match(error, @"\bE(\d{6}):");
                throw new SvnException(error.Trim(), code.Success ? (SvnErrorCode)int.Parse(code.Groups[1].Value) : SvnErrorCode.SVN_NO_ERROR);
            }
        }

        // Mono splits the argument string the way a shell does inside double quotes.
        static string Quote(string arg)
        {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
