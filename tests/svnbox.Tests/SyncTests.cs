/*
 * Runs monitoring against the test svn server. StartSynced gives a checked-out folder whose status
 * reads up to date. The tests then change files locally or commit from a second working copy, and
 * wait for the repository, the folder, balloons or the status to catch up. StopMonitoring, used
 * between steps and in Dispose, lets later steps call the public Svn methods and the Monitor
 * handler directly with nothing running beside them. The last test runs a separate copy of the
 * program with no network.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace svnbox.Tests
{
    [Collection("App")]
    public class SyncTests : System.IDisposable
    {
        readonly AppHost host;

        public SyncTests(AppHost host)
        {
            this.host = host;
        }

        public void Dispose()
        {
            AppHost.Ui(() => App.Stop());
        }

        /// <summary>
        /// Gives the working copy's path once it is checked out and the status menu item reads
        /// Folder up to date.
        /// </summary>
        string StartSynced()
        {
            // StartMonitoring gives the profile's working copy folder, and the .svn folder shows
            // that the first checkout has made it one.
            string folder = host.StartMonitoring();
            Assert.True(AppHost.WaitFor(() => Directory.Exists(Path.Combine(folder, ".svn"))));
            // Started again on the checked-out folder, the first monitor pass compares revisions at once.
            StopMonitoring();
            // Clicking the monitor item while stopped starts monitoring again.
            AppHost.Ui(() => App.MainForm.MenuItemMonitor.PerformClick());
            Assert.True(AppHost.WaitFor(() => App.MainForm.MenuItemStatus.Text == "Folder up to date"));
            return folder;
        }

        /// <summary>Starts synced, lets the watcher commit a file of the text given, and stops monitoring.</summary>
        string SyncedWithFile(string name, string text = "x")
        {
            string folder = StartSynced();
            File.WriteAllText(Path.Combine(folder, name), text);
            // Waiting on svn ls makes sure the commit reached the server before monitoring is
            // stopped.
            Assert.True(AppHost.WaitFor(() => InRepository(name)));
            StopMonitoring();
            return folder;
        }

        /// <summary>Stops monitoring and gives a commit already running a moment to end.</summary>
        static void StopMonitoring()
        {
            AppHost.Ui(() => App.Stop());
            // Monitoring is stopped on the UI thread; the pause that follows lasts 1.5 seconds.
            Thread.Sleep(1500);
        }

        bool InRepository(string name)
        {
            // svn ls prints one entry per line, and only whole lines are matched, so a name counts
            // only as an entry at the repository's root.
            return host.Server.Svn("ls " + host.Server.Url).Split('\n').Contains(name);
        }

        [Fact]
        public void StartMonitoringLogsInAndStartsThreadAndWatcher()
        {
            StartSynced();
            Assert.True(App.IsRunning);
            Assert.Equal("Stop monitoring", App.MainForm.MenuItemMonitor.Text);
            // The pass's thread is alive while monitoring runs.
            Assert.True(App.Svn.thread.IsAlive);
            Assert.NotNull(App.Monitor);
        }

        [Fact]
        public void WrongPasswordKeepsMonitoringStopped()
        {
            host.StartMonitoring("wrong");
            // The monitor item is enabled again once the failed login ends, and only then is the
            // stopped state checked.
            Assert.True(AppHost.WaitFor(() => App.MainForm.MenuItemMonitor.Enabled));
            Assert.Equal("Start monitoring", App.MainForm.MenuItemMonitor.Text);
            Assert.False(App.IsRunning);
            Assert.False(App.Svn.IsAuthentication);
        }

        [Fact]
        public void FirstSyncChecksOutTheEmptyFolder()
        {
            string folder = host.StartMonitoring();
            Assert.True(AppHost.WaitFor(() => Directory.Exists(Path.Combine(folder, ".svn"))));
            // GetUriFromWC reads the address back from the new working copy; it must be the
            // server's.
            Assert.Equal(host.Server.Url, Svn.GetUriFromWC(folder));
        }

        [Fact]
        public void StopMonitoringFromTheMenuStopsThreadAndWatcher()
        {
            string folder = StartSynced();
            AppHost.Ui(() => App.MainForm.MenuItemMonitor.PerformClick());
            Assert.Equal("Start monitoring", App.MainForm.MenuItemMonitor.Text);
            Assert.False(App.IsRunning);
            // Stopping sets the thread to null; a file written afterwards gets three seconds and
            // must not reach the repository.
            Assert.Null(App.Svn.thread);
            File.WriteAllText(Path.Combine(folder, "after-stop.txt"), "x");
            Thread.Sleep(3000);
            Assert.False(InRepository("after-stop.txt"));
        }

        [Fact]
        public void PushCommitsCreatedChangedRenamedAndDeletedFiles()
        {
            string folder = StartSynced();
            // Only the watcher's events run here. One of their commands that meets the ten-second
            // pass's svn cleanup fails on the working copy's lock, and the root update after the
            // next commit brings a file whose delete failed back. The pass has its own tests.
            App.Svn.Stop();
            string file = Path.Combine(folder, "push.txt");
            File.WriteAllText(file, "one");
            Assert.True(AppHost.WaitFor(() => InRepository("push.txt")));
            // svn takes the file's size and time as the commit ends, and the root update after it
            // holds the working copy's lock: a change in that moment goes unseen or fails.
            Thread.Sleep(1500);
            File.WriteAllText(file, "two two");
            Assert.True(AppHost.WaitFor(() => host.Server.Svn("cat " + host.Server.Url + "/push.txt") == "two two"));
            Thread.Sleep(1500);
            File.Move(file, Path.Combine(folder, "pushed.txt"));
            // A rename must show both sides: the new name in the repository and the old one gone.
            Assert.True(AppHost.WaitFor(() => InRepository("pushed.txt") && !InRepository("push.txt")));
            Thread.Sleep(1500);
            File.Delete(Path.Combine(folder, "pushed.txt"));
            Assert.True(AppHost.WaitFor(() => !InRepository("pushed.txt")));
        }

        [Fact]
        public void SvnsOwnWritesUnderTheAdminFolderQueueNoCommit()
        {
            string folder = StartSynced();
            StopMonitoring();
            // commit_args is static; its count taken here is the baseline for the handler call.
            int commits = Svn.commit_args.Count;
            // The path as the watcher reports it on this platform.
            App.Monitor.HandlerSvnFiles(null, new FileSystemEventArgs(WatcherChangeTypes.Changed, Path.Combine(folder, ".svn"), "wc.db"));
            Assert.Equal(commits, Svn.commit_args.Count);
        }

        /// <summary>Commits a file from a second working copy, as another user of the repository does.</summary>
        void CommitElsewhere(string name, string text)
        {
            string other = host.Server.NewFolder();
            host.Server.Svn("checkout " + host.Server.Url + " " + other);
            // A file that is already in the fresh checkout is versioned, so only a new file is
            // added before the commit.
            bool added = File.Exists(Path.Combine(other, name));
            File.WriteAllText(Path.Combine(other, name), text);
            if (!added) host.Server.Svn("add " + Path.Combine(other, name));
            host.Server.Svn("commit -m elsewhere " + other);
        }

        [Fact]
        public void PullBringsCommitsMadeElsewhereWithABalloon()
        {
            string folder = StartSynced();
            List<string> statuses = new List<string>();
            // Each status change records the menu text under a lock, since the event may arrive on
            // a thread other than the test's.
            App.Svn.OnSyncStatusChange += (o, e) => { lock (statuses) statuses.Add(App.MainForm.MenuItemStatus.Text); };
            CommitElsewhere("pulled.txt", "from elsewhere");
            Assert.True(AppHost.WaitFor(() => AppHost.Balloons().Contains("Update : /pulled.txt")));
            Assert.Equal("from elsewhere", File.ReadAllText(Path.Combine(folder, "pulled.txt")));
            // The recorded texts must show out of date followed directly by up to date.
            Assert.True(AppHost.WaitFor(() => { lock (statuses) return string.Join(",", statuses).Contains("Folder out of date,Folder up to date"); }));
        }

        [Fact]
        public void FileCreatedAfterAPullOfManyFilesIsCommitted()
        {
            string folder = StartSynced();
            string many = host.Server.NewFolder();
            // Forty files are imported in one commit from outside, so one pull brings many at
            // once; a file made right after must still be committed.
            for (int i = 0; i < 40; i++) File.WriteAllText(Path.Combine(many, "many" + i + ".txt"), "x");
            host.Server.Svn("import -m elsewhere " + many + " " + host.Server.Url);
            Assert.True(AppHost.WaitFor(() => Directory.GetFiles(folder, "many*").Length == 40));
            File.WriteAllText(Path.Combine(folder, "after-pull.txt"), "x");
            Assert.True(AppHost.WaitFor(() => InRepository("after-pull.txt")));
        }

        [Fact]
        public void ConflictIsPostponedAndMonitoringGoesOn()
        {
            // SyncedWithFile leaves monitoring stopped, so the local edit and the other commit
            // both happen before monitoring starts again.
            string file = Path.Combine(SyncedWithFile("both.txt", "base\n"), "both.txt");
            File.WriteAllText(file, "mine\n");
            CommitElsewhere("both.txt", "theirs\n");
            AppHost.Ui(() => App.MainForm.MenuItemMonitor.PerformClick());
            // svn status marks a conflicted file with C in its first column; the program must keep
            // running with its thread alive.
            Assert.True(AppHost.WaitFor(() => host.Server.Svn("status " + file).StartsWith("C")));
            Assert.True(App.IsRunning);
            Assert.True(App.Svn.thread.IsAlive);
        }

        [Fact]
        public void RepositoryMadeAnewShowsFatalErrorAndStopsMonitoring()
        {
            SyncedWithFile("old.txt");
            // Create deletes and remakes the repository, so the existing working copy now points
            // at a new, empty one.
            host.Server.Create();
            AppHost.Ui(() => App.MainForm.MenuItemMonitor.PerformClick());
            Assert.True(AppHost.WaitFor(() => AppHost.Balloons().Any(b => b.StartsWith("Repository was changed"))));
            // After the fatal error the pass's thread is either cleared or has ended.
            Assert.True(AppHost.WaitFor(() => App.Svn.thread == null || !App.Svn.thread.IsAlive));
        }

        [Fact]
        public void PublicCallsReportStatusAndWorkingCopyAddress()
        {
            string folder = StartSynced();
            StopMonitoring();
            File.WriteAllText(Path.Combine(folder, "status.txt"), "x");
            App.Svn.GetFileStatus();
            // GetFileStatus fills ChangedFiles with the full path of the one new, unversioned
            // file.
            Assert.Equal(new[] { Path.Combine(folder, "status.txt") }, App.Svn.ChangedFiles);
            string plain = host.Server.NewFolder();
            // CheckWcUri is true for a working copy of the same address and for a folder that is
            // no working copy at all; it is false only for a working copy of another address.
            Assert.True(Svn.CheckWcUri(folder, host.Server.Url));
            Assert.False(Svn.CheckWcUri(folder, "svn://127.0.0.1:1/other"));
            Assert.True(Svn.CheckWcUri(plain, "svn://127.0.0.1:1/other"));
            Assert.Equal(host.Server.Url, Svn.GetUriFromWC(folder));
            // A folder that is no working copy gives an empty string, not null.
            Assert.Equal("", Svn.GetUriFromWC(plain));
        }

        [Fact]
        public void PassAddsNewFilesAndDeletesMissingOnes()
        {
            string folder = SyncedWithFile("gone.txt");
            File.Delete(Path.Combine(folder, "gone.txt"));
            File.WriteAllText(Path.Combine(folder, "new.txt"), "x");
            // SyncFromHead is called by hand with monitoring stopped; it adds the new file and
            // deletes the missing one in the repository.
            App.Svn.SyncFromHead();
            Assert.True(AppHost.WaitFor(() => InRepository("new.txt") && !InRepository("gone.txt")));
        }

        [Fact]
        public void PassRemovesFilesDeletedElsewhere()
        {
            string folder = SyncedWithFile("theirs.txt");
            host.Server.Svn("delete -m elsewhere " + host.Server.Url + "/theirs.txt");
            // SyncToHead is called directly, and the file is gone as soon as it returns.
            App.Svn.SyncToHead();
            Assert.False(File.Exists(Path.Combine(folder, "theirs.txt")));
        }

        [Fact]
        public void FailingCommandReturnsFalseAndQueuesNothing()
        {
            StartSynced();
            StopMonitoring();
            int commits = Svn.commit_args.Count, balloons = Svn.balloon_args.Count;
            // The folder is new and lies outside the working copy, so the add fails; the false
            // result comes with nothing queued to commit or to show.
            Assert.False(App.Svn.doCommand(SvnCommandType.Add, host.Server.NewFolder(), true, true));
            Assert.Equal(commits, Svn.commit_args.Count);
            Assert.Equal(balloons, Svn.balloon_args.Count);
        }

        [Fact]
        public void WithoutNetworkShowsDisconnectedAndTriesNoLogin()
        {
            // ProgramCopy runs a separate copy of the program in a new folder, with its own
            // profile and log.
            using (ProgramCopy program = new ProgramCopy(host.Server.NewFolder()))
            {
                // A complete profile marked as selected, so only the missing network stands
                // between it and a login.
                program.WriteProfile("[svn]\nrepository=" + host.Server.Url + "\nuser=" + SvnServer.User + "\npassword=" + SvnServer.Password
                    + "\n[wc]\npath=" + host.Server.NewFolder() + "\n[global]\nselected=1\n");
                // Only loopback, and it up, as Mono's forms need it.
                program.Start("exec unshare -n sh -c \"ip link set lo up; exec mono svnbox.exe\"");
                // The log must report the network as disconnected, and three more seconds must
                // pass with no CheckAuthentication written to it.
                Assert.True(AppHost.WaitFor(() => program.Log.Contains("{Network} Is disconnected}")));
                Thread.Sleep(3000);
                Assert.DoesNotContain("CheckAuthentication", program.Log);
            }
        }
    }
}
