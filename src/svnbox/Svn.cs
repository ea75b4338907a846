/*
 * Keeps a local Subversion working copy in step with its repository by polling on its own thread.
 * Start launches Monitor, which runs _Start every ten seconds: it checks out when needed, then
 * compares head and working-copy revisions and calls SyncToHead if the repository is ahead, else
 * SyncFromHead. Both walk every item's status and act through doCommand, which can queue balloon
 * texts and commit requests in static lists that one-shot timers flush after a second of quiet.
 * The static Locked flag, held during Commit and Update, makes a poll skip its cycle; three events
 * report sync, authentication and network changes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using SharpSvn;
using SharpSvn.Security;
using Util.Net;
using Util.Ini;

namespace svnbox
{
    public class Svn
    {
        /// <summary>
        /// The monitor thread created by Start; Stop aborts it and clears the field.
        /// </summary>
        public Thread thread;
        /// <summary>
        /// Filled only by GetFileStatus, which clears it first.
        /// </summary>
        public List<String> ChangedFiles = new List<String>();
        public string User;
        public string Pass;
        public string Host;
        public string RootPath;
      
        public bool NetworkAvailable = false;
        /// <summary>
        /// Static, so it is shared across instances; set while a Commit or Update runs in doCommand
        /// and checked at the top of each poll.
        /// </summary>
        private static bool Locked = false;
        /// <summary>
        /// Set true when Monitor starts and false by Stop; Monitor checks it only after each
        /// ten-second sleep.
        /// </summary>
        public bool IsRunning = false;
        public SvnCommand Command;
        

        /// <summary>
        /// Result of the last CheckAuthentication run, written before OnAuthStatusChange fires so
        /// listeners can read it.
        /// </summary>
        public bool IsAuthentication = false;

        #region Delaid Functions
        public static List<string> balloon_args = new List<string>();
        /// <summary>
        /// Both timers are created stopped; they only fire once DelaiedBalloon or DelaiedCommit
        /// arms them, and the argument lists are static, so every Svn instance shares one queue of
        /// each kind. Each queue is locked while it is filled and while its timer sends and clears
        /// it, so nothing queued meanwhile is lost and two commits never run at once.
        /// </summary>
        public System.Threading.Timer balloon_timer = new System.Threading.Timer(state => { lock (balloon_args) { ballonworker(balloon_args); balloon_args.Clear(); } });

        public static List<string> commit_args = new List<string>();
        public System.Threading.Timer commit_timer = new System.Threading.Timer(state => { lock (commit_args) { commitworker(commit_args); commit_args.Clear(); } });
        #endregion

        #region
        public void DelaiedBalloon(string arg = "")      
        {
            lock (balloon_args) balloon_args.Add(arg);
            // Each call restarts the one-shot countdown, so a burst collapses into one balloon:
            // three calls 300 ms apart make the timer fire once, about a second after the third,
            // carrying all three texts.
            this.balloon_timer.Change(DELAID_BALLOON, Timeout.Infinite);
        }

        // This is the worker thread.
        public static void ballonworker(List<string> collection)
        {
            // Entries are joined one per line, and the working copy root is removed from the text
            // so paths show relative to it, e.g. "Add : C:\wc\a.txt" becomes "Add : \a.txt" when
            // RootPath is "C:\wc". Being static, it reads RootPath from App.Svn rather than from
            // the instance that queued the text.
            string worker_thread_argument = String.Join("\r\n", collection.ToArray());
            
            App.MainForm.BalloonTip(worker_thread_argument.Replace(App.Svn.RootPath, ""));
        }
        #endregion

        #region commit
        public void DelaiedCommit(string arg = "")       
        {
            lock (commit_args) commit_args.Add(arg);
            // Same debounce as DelaiedBalloon: queued entries are sent as one commit a second
            // after the last one arrives.
            this.commit_timer.Change(DELAID_COMMIT, Timeout.Infinite);
        }

        // This is the worker thread.
        public static void commitworker(List<string> collection)
        {
            // All queued entries go to Commit as one newline-separated argument; both calls pass
            // false for balloon and commit, so this run queues nothing new, and a root Update
            // follows the commit.
            string s = String.Join("\r\n", collection.ToArray());
            debug("{DelaidCommit} Commiting...");
            App.Svn.doCommand(SvnCommandType.Commit, s, false, false);
            App.Svn.doCommand(SvnCommandType.Update, App.Svn.RootPath, false, false);
        }

        #endregion

        #region SyncStatus Event Listener
        public delegate void SyncStatusHandler(object myObject, SyncStatusArgs myArgs);
        public event SyncStatusHandler OnSyncStatusChange;
        protected void DoCheckStatus(object sender, SyncStatusArgs e)
        {
            // The null check skips raising when nothing is subscribed; the sender passed in is
            // ignored and this instance is sent instead. The two handlers below follow the same
            // pattern.
            if (OnSyncStatusChange != null)
            {
                OnSyncStatusChange(this, e);
            }
        }
        #endregion

        #region AuthStatus Event Listener
        public delegate void AuthStatusHandler(object myObject, EventArgs myArgs);
        public event AuthStatusHandler OnAuthStatusChange;
        protected void DoAuthStatus(object sender, EventArgs e)
        {
            if (OnAuthStatusChange != null)
            {
                OnAuthStatusChange(this, e);
            }
        }

        #endregion

        #region NetworkStatus Event Listener
        
        public delegate void NetworkStatusHandler(object myObject, EventArgs myArgs);
        public event NetworkStatusHandler OnNetworkStatusChange;
        protected void DoNetworkStatus(object sender, EventArgs e)
        {
            if (OnNetworkStatusChange != null)
            {
                OnNetworkStatusChange(this, e);
            }
        }
        #endregion

        #region general code

        /// <summary>
        /// Milliseconds Monitor sleeps between polls.
        /// </summary>
        private const int DELAID_MONITOR = 10000;
        /// <summary>
        /// Quiet period in milliseconds before queued commits or balloons are sent; each new entry
        /// restarts it.
        /// </summary>
        private const int DELAID_COMMIT = 1000;
        private const int DELAID_BALLOON = 1000;

        private static void debug(string s)
        {
            Debug.WriteLine("{Svn} " + s);
        }

        private static void debug(string source, Exception s)
        {
            // Only the top exception and one inner level are written.
            Debug.WriteLine("{Svn} " + source + " " +s.Message);

            if (s.InnerException != null)
            {
                Debug.WriteLine("{Svn} " + source + " InnerEx : " + s.InnerException.Message);
            }
        }
        #endregion

        public Svn()
        {
            Host = App.Profile.Get("svn", "repository");
            User = App.Profile.Get("svn", "user");
            Pass = App.Profile.Get("svn", "password");
            RootPath = App.Profile.Get("wc", "path");
            // SetupSvnCommand must come before the first network check, which writes into Command;
            // the direct call with null arguments seeds NetworkAvailable before the subscription
            // delivers later changes.
            SetupSvnCommand();
            DoNetworkStatusChanged(null, null);
            NetworkStatus.AvailabilityChanged += new NetworkStatusChangedHandler(DoNetworkStatusChanged);
        }

        public void SetupSvnCommand()
        {
            // Command keeps its own copies of the connection settings, so this is called to apply
            // new Host, User, Pass or RootPath values; the old instance is dropped and replaced by
            // a fresh one.
            if(Command!=null){
                Command=null;
                GC.Collect();
            }
            Command = new SvnCommand();
            Command.Host = Host;
            Command.User = User;
            Command.Pass = Pass;
            Command.RootPath = RootPath;
            Command.NetworkAvailable = NetworkAvailable;
        }

        #region network Listener
        public void DoNetworkStatusChanged(object sender, NetworkStatusChangedArgs e)
        {            
            if (NetworkStatus.IsAvailable == false)
            {
                debug("{Network} Is disconnected}");
            }
            else
            {
                debug("{Network} Is now connected}");
            }
                // Both the instance flag and the command's copy are updated, since _Start checks
                // the former and SvnCommand holds the latter; e is null for the constructor's
                // initial call and is passed on to listeners as is.
                NetworkAvailable = NetworkStatus.IsAvailable;
                Command.NetworkAvailable = NetworkStatus.IsAvailable;
                DoNetworkStatus(this, e);
        }
        #endregion


        public void Start()
        {
            // clean up
            Command.CleanUp();
            
            Command.CleanUp();
            // Each Start creates a new thread; the field keeps only the latest, which is the one
            // Stop aborts.
            thread = new Thread(Monitor);
            thread.Name = "Svn.Start";
            thread.Start();
        }

        public void Monitor()
        {
            IsRunning = true;
            // The first poll runs immediately, then one every DELAID_MONITOR ms, i.e. ten seconds,
            // while IsRunning stays true.
            do
            {
                _Start();
                Thread.Sleep(DELAID_MONITOR);
            }
            while (IsRunning);
        }

        public void _Start()
        {
            if (NetworkAvailable == false) return;

            // A missing working copy is checked out and the cycle ends, so syncing starts on the
            // next poll ten seconds later.
            if (Command.IsWorkingCopy(RootPath)==false)
            {
                Command.CheckOut();
                return;
            }
            
            long headRevision =0;
            long workingRevision=0;

            // While a Commit or Update holds Locked, the icon shows syncing and this poll is
            // skipped rather than waiting.
            if (Svn.Locked==true)
            {
                Svn.debug("_Start() return .Root folder is locked...");
                App.SetSyncingIcon();
                return;
            }
            if (Command.CleanUp()==false)
            {
                Svn.debug("Cleanup failed !.");
                return;
            }

            try
            {
                // Any failure reading the repository's info is logged and ends the cycle before
                // the working copy is touched.
                headRevision = Command.Info(new Uri(Host)).LastChangeRevision;
            }
            catch (Exception ex)
            {
                debug("{_Start} " + ex.Message);
                return;
            }

            try
            {
                // Both values are last-change revisions: with head 42 and working copy 40 the
                // repository is ahead and SyncToHead runs; with 42 and 42 SyncFromHead runs.
                // Listeners get the pair first in either case.
                workingRevision = Command.Info(RootPath).LastChangeRevision;

                    if (headRevision > workingRevision)
                    {
                        DoCheckStatus(this, new SyncStatusArgs(workingRevision, headRevision));
                        this.SyncToHead();
                    }
                    else
                    {
                        DoCheckStatus(this, new SyncStatusArgs(workingRevision, headRevision));
                        this.SyncFromHead();
                    }
            }
            catch (SvnException ex)
            {
                debug("{_Start+Sync.exv} " + ex.SvnErrorCode + " " + ex.Message + " Svn.Url :" + Host);
                switch (ex.SvnErrorCode)
                {
                    // A UUID mismatch means the working copy belongs to another repository; the
                    // error is shown and polling stops, while other Subversion errors are only
                    // logged and retried next cycle.
                    case SvnErrorCode.SVN_ERR_RA_UUID_MISMATCH:// Wrong server
                        debug("fatal error SVN_ERR_RA_UUID_MISMATCH");
                        App.ShowFatalError("SVN_ERR_RA_UUID_MISMATCH");
                        this.Stop();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions of any other type are logged the same way, and the next poll tries
                // again.
                debug("{_Start+Sync} " + ex.Message + " Svn.Url :" + Host);
            }
        }

        #region Stop Function
        public void Stop()
        {
            try
            {
                // Abort throws into the monitor thread wherever it is, possibly in the middle of a
                // Subversion call. Stop may also be called from that same thread through _Start,
                // in which case the lines after the Abort do not run, so the timers stop first.
                if (balloon_timer != null) balloon_timer.Change(Timeout.Infinite,Timeout.Infinite);
                if (commit_timer != null) commit_timer.Change(Timeout.Infinite, Timeout.Infinite);
                if (thread != null) thread.Abort();
            }catch{}

            this.thread = null;
            IsRunning = false;
        }
        #endregion

        #region doCommand
        public bool doCommand(SvnCommandType t, string p,bool doBalloon,bool doCommit)
        {
            // Returns true only when the SvnCommand call reports success; a type with no case
            // leaves it false.
            bool ret = false;
            switch (t)
            {
                case SvnCommandType.Commit:
                    // Commit and Update mark the folder busy so a poll starting meanwhile skips
                    // its cycle.
                    Locked = true;
                    if (Command.Commit(p)) ret = true;
                   
                    break;
                case SvnCommandType.Delete:
                    if (Command.Delete(p)) ret = true;
                    break;
                case SvnCommandType.ForceDelete:
                    if (Command.ForceDelete(p)) ret = true;
                    break;
                case SvnCommandType.ResolveWorking:
                    if (Command.Resolve(p,SvnAccept.Working)) ret = true;
                    break;
                case SvnCommandType.ResolveConflictPostpone:
                case SvnCommandType.ResolvePostponeAdd:
                case SvnCommandType.ResolvePostponeModified:
                    if (Command.Resolve(p,SvnAccept.Postpone)) ret = true;
                    break;
                case SvnCommandType.Add:
                    if (Command.Add(p)) ret = true;
                    break;
                case SvnCommandType.Update:
                    Locked = true;
                    if (Command.Update(p)) ret = true;
                    break;
                case SvnCommandType.Rename:
                    // Rename expects "newPath|oldPath"; an argument without '|' throws
                    // IndexOutOfRangeException.
                    if (Command.Rename(p.Split('|')[0], p.Split('|')[1])) ret = true;
                    break;
            }
            // Reset only by the Commit and Update that set it, so a Delete or Add finishing on one
            // thread does not clear a lock set by a Commit or Update on another.
            if (t == SvnCommandType.Commit || t == SvnCommandType.Update) Locked = false;
            if (ret)
            {
                // Queued text takes the form type, colon, path, e.g. "Update : C:\wc\a.txt";
                // nothing is queued when the command fails.
                if(doBalloon) DelaiedBalloon(t.ToString()+ " : " + p);
                if(doCommit) DelaiedCommit(t.ToString() + " : " + p);
                return true;
            }
            return false;
        }
        #endregion

        public void SyncFromHead()
        {
            using (SvnClient Client = Command.Client())
            {
                // With no client available the pass ends silently.
                if (Client == null) return;

                    // Status walks the whole tree against HEAD and calls the delegate for each
                    // item it reports; with ThrowOnError, a failure surfaces as SvnException in
                    // _Start. Commands run inside the callback through doCommand, while commits
                    // are only queued and happen later on the timer thread.
                    Client.Status(this.RootPath,
                        new SvnStatusArgs
                        {
                            Depth = SvnDepth.Infinity,
                            ThrowOnError = true,
                            RetrieveRemoteStatus =true,
                            Revision = SvnRevision.Head,
                        },
                        delegate(object sender, SvnStatusEventArgs e)
                        {
                            debug(string.Format("Changes 'WC:{0} R:{1}- {2}' -- ", e.LocalContentStatus, e.RemoteContentStatus, e.FullPath));
                             switch (e.LocalContentStatus)
                             {
                                 // An item with no local and no remote status is settled by
                                 // resolving with the working version.
                                 case SvnStatus.None://WC+R
                                     {
                                         switch (e.RemoteContentStatus)
                                         {
                                             case SvnStatus.None:
                                                 doCommand(SvnCommandType.ResolveWorking, e.FullPath, false, false);
                                                 break;
                                             default:
                                                 debug("NOHANDLE2");
                                                 break;
                                         }
                                         break;
                                     }
                                 // An unchanged item with no remote status gets a path update,
                                 // reported in a balloon.
                                 case SvnStatus.Normal: // WC
                                     {
                                         switch (e.RemoteContentStatus)
                                         {
                                             case SvnStatus.None:
                                                 doCommand(SvnCommandType.Update,e.FullPath,true,false);
                                                 break;
                                             
                                             default:
                                                 debug("NOHANDLE1 ");
                                                 break;
                                         }
                                        break;
                                     }

                                 // New local files are added and a successful add queues a commit;
                                 // Missing and Deleted items below are force-deleted and queued
                                 // the same way.
                                 case SvnStatus.NotVersioned:
                                     doCommand(SvnCommandType.Add, e.FullPath,false,true);
                                     break;

                                 case SvnStatus.Missing:
                                     doCommand(SvnCommandType.ForceDelete, e.FullPath,false,true);
                                     break;

                                 case SvnStatus.Deleted:
                                     doCommand(SvnCommandType.ForceDelete, e.FullPath, false, true);
                                     break;

                                 case SvnStatus.Modified://WC

                                     // Modified and Added items need no command first, so a commit
                                     // is queued directly with a label and the path.
                                     DelaiedCommit("Modified " + e.FullPath);
                                     break;

                                 // made locally
                                 case SvnStatus.Added:
                                     DelaiedCommit("Add " + e.FullPath);
                                     break;

                                 case SvnStatus.Conflicted:
                                     // Conflicts are postponed, not resolved, and a commit is
                                     // queued after a successful postpone.
                                     doCommand(SvnCommandType.ResolveConflictPostpone, e.FullPath, false, true);
                                    break;

                                 default:
                                     debug(string.Format("NOHANDLE  'WC:{0} R:{1}' -- {2}", e.LocalContentStatus, e.RemoteContentStatus, e.FullPath));
                                     break;
                                 
                             }

                        }
                    );
            }
        }

        public void GetFileStatus()
        {
            // Cleared first, so the list holds only this run's items; if the client is null it
            // stays empty.
            ChangedFiles.Clear();
            using (SvnClient Client = Command.Client())
            {
                if (Client == null) return;

                Client.Status(this.RootPath,
                    new SvnStatusArgs
                    {
                        Depth = SvnDepth.Infinity,
                        ThrowOnError = true
                    },
                    delegate(object sender, SvnStatusEventArgs e)
                    {
                        ChangedFiles.Add(e.FullPath);
                    }
                );
            }
        }

        #region SyncToHead, working
        public void SyncToHead()
        {
            using (SvnClient Client = Command.Client())
            {
                if (Client == null) return;

                    // Unlike SyncFromHead, no fixed revision is set, and remote modifications and
                    // deletions of locally unchanged items are applied to the working copy.
                    Client.Status(this.RootPath,
                        new SvnStatusArgs
                        {
                            Depth = SvnDepth.Infinity,
                            ThrowOnError =true,
                            RetrieveRemoteStatus = true
                        },
                        delegate(object sender, SvnStatusEventArgs e) { 
                            debug(string.Format("*Changes* 'WC:{0} R:{1}' -{2}", e.LocalContentStatus, e.RemoteContentStatus, e.FullPath));
                            switch(e.LocalContentStatus)
                            {
                                case SvnStatus.Normal:// WC
                                    {
                                        switch (e.RemoteContentStatus)
                                        {
                                            case SvnStatus.Modified:
                                                // Path fix , doing update on root path , this path hadle by "Root : Normal/Modified" case
                                                if (e.FullPath == RootPath)
                                                {
                                                    debug("* Root WC.Normal R.Modified : do nothing An root update will happen at the end");
                                                    break;
                                                }
                                                doCommand(SvnCommandType.Update, e.FullPath,true,false);
                                                break;
                                            case SvnStatus.Deleted:
                                                // An item deleted in the repository and unchanged
                                                // locally is deleted locally too, with a balloon.
                                                doCommand(SvnCommandType.Delete, e.FullPath,true,false);
                                                break;
                                            default:
                                                debug(string.Format("* NOHANDLE 2 'WC:{0} R:{1}' -- {2}", e.LocalContentStatus, e.RemoteContentStatus, e.FullPath));
                                                break;
                                        }
                                        break;
                                    }
                                case SvnStatus.None://WC
                             
                                            doCommand(SvnCommandType.Update, e.FullPath,true,false);
                                        
                                                break;
                                    
                                case SvnStatus.NotVersioned:
                                            doCommand(SvnCommandType.Add, e.FullPath,false,true);
                                            break;
                                
                                case SvnStatus.Added:// made a Local Add
                                    {// outside
                                        // When both sides added the same path, it is postponed for
                                        // the user and a commit is queued; otherwise the local add
                                        // is just queued for commit. The Modified case below
                                        // follows the same rule.
                                        if (e.RemoteContentStatus == SvnStatus.Added)
                                        {
                                            debug("Warning !!! An a file has been Added outside your working copy and you have Added to the same file");
                                            // we need to resolve with user
                                            doCommand(SvnCommandType.ResolvePostponeAdd, e.FullPath,false,true);
                                            break;
                                        }
                                        DelaiedCommit("Add " + e.FullPath);
                                        break;
                                    }                        
                                case SvnStatus.Missing:
                                            // A file gone from disk is scheduled for deletion and,
                                            // on success, queued for commit.
                                            doCommand(SvnCommandType.Delete, e.FullPath, false, true);

                                            break;
                                case SvnStatus.Modified:
                                    {// outside
                                        if (e.RemoteContentStatus == SvnStatus.Modified)
                                        {
                                            debug("Warning !!! An a file has been modified outside your working copy and you have made changes to the same file");
                                            doCommand(SvnCommandType.ResolvePostponeModified, e.FullPath,false,true);
                                            break;
                                        }
                                        DelaiedCommit("Modified " + e.FullPath);
                                        break;
                                    }//WC

                                
                                case SvnStatus.Conflicted:
                                    {
                                        // Unlike SyncFromHead, conflicts and deletions here are
                                        // handled without queuing a commit.
                                        doCommand(SvnCommandType.ResolveConflictPostpone, e.FullPath,false,false);
                                        break;
                                    }
                                
                                case SvnStatus.Deleted:
                                    {
                                        doCommand(SvnCommandType.ForceDelete, e.FullPath,false,false);
                                        break;
                                    }
                                default:
                                    debug(string.Format("* NOHANDLE 'WC:{0} R:{1}' -- {2}", e.LocalContentStatus, e.RemoteContentStatus, e.FullPath));
                                    break;
                            }
                            
                        }
                    );
                    debug("SyncToHead run sucessfuly");
                    // The final root update brings in everything not handled per item, including
                    // the root skipped above; it runs only when the walk did not throw.
                    doCommand(SvnCommandType.Update, RootPath, false,false);
            }
        }
        #endregion

        #region Authentification system
        public void CheckAuthentication_Worker(string _Repository, string _User, string _Pass)
        {
            try
            {
                using (SvnClient Client = new SvnClient())
                {
                    // Clearing the providers and adding only this handler makes the check use
                    // exactly the given credentials rather than cached ones, and Save false keeps
                    // them from being stored.
                    Client.Authentication.Clear();
                
                    Client.Authentication.UserNamePasswordHandlers += (object sender,
                        SharpSvn.Security.SvnUserNamePasswordEventArgs e) =>
                    {
                        e.UserName = _User;
                        e.Password = _Pass;
                        e.Save = false;
                    };
  
                    SvnInfoEventArgs info;
                    // Any successful info read on the repository URL counts as authenticated; any
                    // exception, whether from credentials, an unreachable server or a malformed
                    // URL, sets false. Listeners get null arguments, on the worker thread, and
                    // read IsAuthentication.
                    Client.GetInfo(SvnTarget.FromUri(new Uri(_Repository)), out info);
                }
                this.IsAuthentication = true;
                DoAuthStatus(null, null);
                
            }
            catch (Exception ex)
            {
                debug("{CheckAuthentication}", ex);
                this.IsAuthentication = false;
                DoAuthStatus(null, null);
                
            }
        }

        public void CheckAuthentication(string _Repository, string _User, string _Pass)
        {
            // Each call creates its own worker, so overlapping checks run in parallel and
            // whichever finishes last decides IsAuthentication.
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(
            delegate(object o, DoWorkEventArgs args)
            {
                CheckAuthentication_Worker(_Repository, _User, _Pass);
            });
            if(!bw.IsBusy)bw.RunWorkerAsync();
        }
        #endregion

        public static bool CheckWcUri(string _WC, string _URI)
        {
            try
            {
                using (SvnClient Client = new SvnClient())
                {
                    Client.Authentication.Clear();
                    Uri wcUri = Client.GetUriFromWorkingCopy(_WC);
                    Uri CompUri = new Uri(_URI);
                    if (wcUri == null) return true;
                    if (CompUri.AbsoluteUri == wcUri.AbsoluteUri)  return true;
                
                    debug("{CheckWcUri} WC has Diffrent config for another path "+CompUri.AbsoluteUri+"!="+wcUri.AbsoluteUri);
                    return false;
                }

            }
            catch (Exception ex)
            {
                
                debug("{CheckWcUri}"+ex.Message);
                return false;
            }
        }

        public static string GetUriFromWC(string _WC)
        {
            try
            {
                using (SvnClient Client = new SvnClient())
                {
                    Client.Authentication.Clear();
                    Uri wcUri = Client.GetUriFromWorkingCopy(_WC);
                    // Returns "" on any failure, including a null URI from a folder with no
                    // repository URL.
                    return wcUri.AbsoluteUri;
                }
            }
            catch { return ""; }
        }


        #region CreateRepository

        public static void CreateRepository(String repoPath)
        {
            using (SvnRepositoryClient RepositoryClient = new SvnRepositoryClient())
            {
                // Configuration is loaded for the same path before the repository is created
                // there; exceptions reach the caller.
                RepositoryClient.LoadConfiguration(repoPath);
                RepositoryClient.CreateRepository(repoPath);
            }
        }
        #endregion 

    }

}
