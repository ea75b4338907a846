using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;

namespace svnbox
{
    #region Enums

    // Used in the core logger, source is GUI or SVN
    internal enum LogSource
    {
        SVN, MONITOR, GUI   
    }

    // Commands types that can be specified to call in WCOperations , to log results
    // The type is used in the submit event to log with the results
    public enum SvnCommandType
    {
        Commit, Add, Update, Delete, Rename, ResolveWorking, ResolveConflictPostpone, // resolve conflict by accept working add 
        ResolvePostponeAdd, ResolvePostponeModified, // delete on pc and set dir to normal directory , so svn will treat it as add/mod
        ForceDelete
    }

    #endregion

    /// <summary>
    /// Contains static global accessible classes and members.
    /// </summary>
    internal class App
    {
        #region Static properties and vars
        internal static bool IsRunning = false;
        /// <summary>
        /// Reading this property creates the Logs folder if it is missing, so callers can write to
        /// the returned path straight away.
        /// </summary>
        internal static string LogPath
        {
            get
            {
                //create log dir if not exist
                if (!Directory.Exists(AppPath + @"Logs\"))
                    Directory.CreateDirectory(AppPath + @"Logs\");
                
                return AppPath + @"Logs\";
            }
        }
        internal static string DateTimeFormat = "dd/MM/yyyy HH:mm:ss";
        internal static string LangPath
        {
            get
            {
                //create language dir if not exist
                if (!Directory.Exists(AppPath + @"Language\"))
                    Directory.CreateDirectory(AppPath + @"Language\");
                
                return AppPath + @"Language\";
            }
        }
        internal static string ProfilsPath
        {
            get
            {
                //create profile dir if not exist
                if (!Directory.Exists(AppPath + @"Profile\"))
                    Directory.CreateDirectory(AppPath + @"Profile\");
                
                return AppPath + @"Profile\";
            }
        }
        
        /// <summary>
        /// Static fields are set up in the order written, so AppPath must stay above IniLocation
        /// and LogLocation. If it were moved below them, they would be built from a null AppPath.
        /// </summary>
        internal static string AppPath = Application.StartupPath + @"\";
        internal static string Location = Assembly.GetExecutingAssembly().Location;
        internal static string Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        internal static string IniLocation = App.AppPath + "Settings.ini";
        /// <summary>
        /// Reading LogPath here means the Logs folder is created as soon as App is first touched.
        /// </summary>
        internal static string LogLocation = App.LogPath + @"activity.log";
        internal static string LogExceptionLocation = App.LogPath + @"exception.log";

        internal static Resource Resource = null;
        internal static Profile Profile = null;
        internal static Svn Svn = null;
        internal static Monitor Monitor = null;
        internal static frmMain MainForm = null;
        internal static frmActivity ActivityForm = null;
        internal static frmProfile ProfileForm = null;
        #endregion

        #region Static methods

        //For debug
        internal static void debug(string s)
        {
            Debug.WriteLine("{App} " + s);
        }
        // gets called when program init
        internal static void Load()
        {
            //log
            System.Diagnostics.Trace.Listeners.Add(new Logger(LogLocation));
            // Each trace write is flushed at once, so the activity log stays complete if the
            // process ends abruptly.
            System.Diagnostics.Trace.AutoFlush = true;

            //Load Global...
            Profile = new Profile();
            Resource = new Resource();

        }
        internal static void OpenProfileForm()
        {
            // One profile form is created and then reused on every later call.
            if (ProfileForm == null)
                ProfileForm = new frmProfile();
            
            // A failure while showing the form only goes to debug output. It is not rethrown.
            try
            {
                ProfileForm.Show();
            }
            catch (Exception ex)
            {
                debug( "OpenProfileForm() - "+ ex.Message);
            }
        }
        internal static void OpenActivityForm()
        {
            if (ActivityForm == null)
                ActivityForm = new frmActivity();
            
            ActivityForm.Show();
        }

        #region UI stuff

        // Writes to the log
        internal static void Log(string s)
        {
            // The activity form is created even if it is never shown, so log lines pile up in its
            // text box until it is opened.
            if (ActivityForm == null)
                ActivityForm = new frmActivity();
            
            if (ActivityForm.txtLog.InvokeRequired)
            {

                // Calls from a worker thread queue this same method to run again on the UI thread,
                // where InvokeRequired is false and the else branch appends the text. They don't
                // wait for it: the UI thread may itself be waiting for the trace lock they hold.
                SetTextCallback d = new SetTextCallback(App.Log);
                ActivityForm.txtLog.BeginInvoke(d, new object [] {s});
                
            }
            else
            {
                ActivityForm.txtLog.AppendText(s + "\r\n");
            }
        }

        // called when fatal error occurs, stops the program
        internal static void ShowFatalError(string error)
        {

            string finalError;
            
            // The raw error doubles as the language key. For a UUID mismatch the fallback text
            // becomes a hint instead of the bare code.
            if (error == "SVN_ERR_RA_UUID_MISMATCH")
                finalError = "Repository was changed , you should delete the .svn folder to start with fresh copy (in case do a backup before)";
            else
                finalError = error;
            
            MainForm.BalloonTipWarning(App.Resource.Lang("frmMain", error, finalError));
            // A fatal error always ends with the same teardown as a manual stop.
            Stop();
        }

        // gets called from program main form, calls start monitoring if there is
        // no error
        internal static void Start()
        {
            //check if repo not epty
            if (Profile.Get("svn", "repository") == "")
            {
                // With no repository set, the settings dialog opens and nothing else is started.
                MainForm.mSettings_Click(null, null);
                return;
            }

            if (Svn != null)
            {

                // On a restart, the existing Svn object is kept and only its credentials and paths
                // are refreshed from the profile.
                Svn.Host = Profile.Get("svn", "repository");
                Svn.User = Profile.Get("svn", "user");
                Svn.Pass = Profile.Get("svn", "password");
                Svn.RootPath = Profile.Get("wc", "path");

                // Svn.SetupSvnCommand runs after the credentials and root path above are assigned.
                Svn.SetupSvnCommand();
            }
            else
                InitSvn();

            //check network avail before auth
            if (Svn.NetworkAvailable == false)
            {
                // No login is tried while offline. OnNetworkStatusChange calls Start again once
                // the network returns.
                SetNetDisconectIcon();
            }
            else
            {
                // check auth
                Svn.CheckAuthentication(Svn.Host, Svn.User, Svn.Pass);

                // connecting
                SetConnectingIcon();
            }


            //check wc path
            if (!Directory.Exists(Svn.RootPath))
            {
                // The working-copy folder check runs whether or not the network or login
                // succeeded.
                MessageBox.Show(Resource.Lang("settings", "MonitorPathNotExist", "Monitor path do not exist... !"));
                MainForm.mSettings_Click(null, null);
            }
        }
        
        internal static void InitSvn()
        {
            // InitSvn runs only while Svn is null, so these handlers are attached once and survive
            // later restarts.
            Svn = new Svn();

            // when svn network status is changed
            //triggered from the checkstatus
            Svn.OnNetworkStatusChange += (o, e) => {
                if (Svn.NetworkAvailable == false)
                {
                    SetNetDisconectIcon();
                }
                else
                    Start();
            };
            // when sync event occurs
            Svn.OnSyncStatusChange += (object obj, SyncStatusArgs myArgs) => {

                //change icons
                string l;
                // Equal repository and working-copy versions count as up to date. Any difference
                // counts as out of date.
                if (myArgs.REPO_version == myArgs.WC_version)
                    l = Resource.Lang("frmMain", "mStatus_updated", "Folder up to date");
                else
                    l = Resource.Lang("frmMain", "mStatus_outdate", "Folder out of date");
                
                MainForm.MenuItemStatus.Text = l;
                MainForm.TrayIcon.Text = "Svnbox " + Version + "\n" + l;
            };

            // when authentication process occurs
            Svn.OnAuthStatusChange += (o, e) => {
                if (Svn.IsAuthentication)
                {
                    Svn.Start();
                    if (Monitor != null)
                    {
                        // Any earlier watcher is stopped before a new one is made, so only one
                        // Monitor ever runs.
                        Monitor.Stop();
                        Monitor = null;
                    }
                    Monitor = new Monitor(Svn);
                    Monitor.Start();
                    IsRunning = true;
                    SetStopIcon();
                }
                else
                    Stop();
            };
        }

        internal static void Stop()
        {
            // The null checks let Stop run before InitSvn, for example from ShowFatalError.
            // Monitor itself is left in place here and is replaced on the next successful login.
            if (Monitor != null)
                Monitor.Stop();
            
            if (Svn != null)
                Svn.Stop();
            
            IsRunning = false;
            SetStartIcon();
        }
        #endregion

        internal static void SetConnectingIcon()
        {
            MainForm.SetTrayIcon(2);
            // The monitor menu item stays disabled until the login result arrives, so the user
            // cannot toggle it in the meantime.
            MainForm.MenuItemMonitor.Enabled = false;
            MainForm.MenuItemStatus.Text = Resource.Lang("frmMain", "mStatus_connect", "Connecting..");
        }
        
        internal static void SetNetDisconectIcon()
        {
            MainForm.SetTrayIcon(3);
            MainForm.MenuItemStatus.Text = Resource.Lang("frmMain", "mStatus_stop", "Disconnected..");
            MainForm.MenuItemMonitor.Enabled = false;
            MainForm.BalloonTipWarning(Resource.Lang("frmMain", "MessageNetworkDissconected", "Network disconnected.."));
        }
        
        internal static void SetStartIcon()
        {
            // This shows the same icon index and status text as the disconnected state, but keeps
            // the monitor menu item enabled.
            MainForm.SetTrayIcon(3);
            MainForm.MenuItemMonitor.Text = Resource.Lang("frmMain", "mStartMonitoring_Start", "Start monitoring");
            MainForm.MenuItemStatus.Text = Resource.Lang("frmMain", "mStatus_stop", "Disconnected..");
            MainForm.MenuItemMonitor.Enabled = true;
        }
        
        internal static void SetStopIcon()
        {
            // This is named for the menu action it offers: while running, the item reads "Stop
            // monitoring".
            MainForm.SetTrayIcon(1);
            MainForm.MenuItemMonitor.Text = Resource.Lang("frmMain", "mStartMonitoring_Stop", "Stop monitoring");
            MainForm.MenuItemStatus.Text = Resource.Lang("frmMain", "mStatus_start", "Starting..");
            MainForm.MenuItemMonitor.Enabled = true;
        }
        
        internal static void SetSyncingIcon()
        {
            MainForm.SetTrayIcon(2);
            MainForm.TrayIcon.Text = "Svnbox " + Version + "\n" + Resource.Lang("frmMain", "mStatus_syncing", "Syncing...");
            MainForm.MenuItemStatus.Text = Resource.Lang("frmMain", "mStatus_syncing", "Syncing..");
        }
        
        private delegate void SetTextCallback(string text);
        
        /// <summary>
        /// Opens the working coppy folder
        /// </summary>
        public static void OpenWc()
        {
            try
            {
                if (App.Profile.Get("wc", "path") == "")
                    return;

                // The folder opens only when it exists. Any failure is swallowed.
                if (Directory.Exists(App.Profile.Get("wc", "path")))
                    System.Diagnostics.Process.Start(App.Profile.Get("wc", "path"));
                
            }
            catch {}
        }
        
        /// <summary>
        /// Opens working coppy's repository as a web page
        /// </summary>
        public static void OpenRepo()
        { 
            try
            {
                if (App.Profile.Get("svn", "repository") == "")
                    return;

                // The repository address goes to the shell, which opens it in the default handler.
                System.Diagnostics.Process.Start(App.Profile.Get("svn", "repository"));
            }
            catch {}
        }
        
        #endregion
    }
}
