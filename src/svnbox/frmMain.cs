/*
 * Runs the app as a hidden window that shows only a tray icon and its right-click menu. The
 * constructor builds the menu, names each item and adds it to FormControls, sets itself as
 * App.MainForm, creates the activity and profile forms ahead of time, hides itself and then calls
 * App.Resource.Translate. Menu clicks and double-clicks on the tray icon call static App methods.
 * Balloon messages may come from any thread: they are sent to this form's thread and shown only
 * when the global "desktopnotif" profile value is "1".
 */
#pragma warning disable 1591

namespace svnbox
{
	using System;
	using System.Diagnostics;
	using System.Windows.Forms;

	#region Main window class (where user can configure the tool)

	/// <summary>
	/// Svnbox Main Window
	/// </summary>
	public class frmMain : IForm
	{
		/* notification form */
		private System.ComponentModel.IContainer components;
		private NotifyIcon trayIcon;
		private ContextMenu contextMenu1;
		private MenuItem mExit;
		private MenuItem mSettings;
		MenuItem mOpenWCPath;
		private MenuItem mSeparator1;
		private MenuItem mStartMonitoring;
		private MenuItem mSeparator2;
		private MenuItem mLaunchRepository;
		private MenuItem mSeparator3;
		private MenuItem mStatus;

		#region Public Getter/Setter methods



		public MenuItem MenuItemMonitor => mStartMonitoring;


		#endregion

		#region Constructor/Desctructor

		/// <summary>
		/// Main Window constructor
		/// </summary>
		public frmMain()
		{
			InitializeComponent();

			// MenuItem is not a Control, so these items are named and added to FormControls by
			// hand; mStartMonitoring and the separators are left out.
			mExit.Name = "mExit";
			FormControls.Add(mExit);
			mSettings.Name = "mSettings";
			FormControls.Add(mSettings);
			mOpenWCPath.Name = "mOpenWCPath";
			FormControls.Add(mOpenWCPath);
			mLaunchRepository.Name = "mLaunchRepository";
			FormControls.Add(mLaunchRepository);
			mStatus.Name = "mStatus";
			FormControls.Add(mStatus);

			// set up global access to the main form
			App.MainForm = this;

			// create form instances to speed up open
			App.ActivityForm = new frmActivity();
			App.ProfileForm = new frmProfile();

			// minimize current window and send it to the tray
			SendToTray();

			// Runs last so that every item registered above is already named and in FormControls.
			App.Resource.Translate(this);
		}

		public delegate void ProcessNewInstanceDelegate();

		/// <summary>
		/// Displays a warning message on the notification bar
		/// </summary>
		public void ProcessNewInstance()
		{
			BalloonTipWarning(
				App.Resource.Lang(Name, "msg.NewInstanceNotAllowed",
				"Svnbox is already running in background. Cannot start a new instance."));
		}

		#endregion

		#region Balloon dialogues
		// Balloons raised on worker threads are handed to this form's thread without waiting,
		// as App.Log does: a balloon made on a thread with no message loop is never painted.
		public void BalloonTip(string info)
		{	if (InvokeRequired)
				BeginInvoke(new Action<string>(BalloonTip), info);
			else if (App.Profile.Get("global", "desktopnotif") == "1")
				trayIcon.ShowBalloonTip(5000, "Svnbox", info, ToolTipIcon.Info);
		}

		/// <summary>
		/// Works like BalloonTip, but the warning stays up for 10000 ms instead of 5000 and uses
		/// the warning icon.
		/// </summary>
		public void BalloonTipWarning(string info)
		{
			if (InvokeRequired)
				BeginInvoke(new Action<string>(BalloonTipWarning), info);
			else if (App.Profile.Get("global", "desktopnotif") == "1")
				trayIcon.ShowBalloonTip(10000, "Svnbox", info, ToolTipIcon.Warning);
		}
		#endregion
		#region Windows control

		// set an icon
		public void SetTrayIcon(int Status)
		{
			// 1 sets the normal icon and 2 and 3 set the other two variants; any other value
			// leaves the current icon unchanged.
			switch (Status)
			{
				case 1:
					trayIcon.Icon = Properties.Resources.AppIcon16;
					break;
				case 2:
					trayIcon.Icon = Properties.Resources.AppIcon16r;
					break;
				case 3:
					trayIcon.Icon = Properties.Resources.AppIcon16bw;
					break;
			}
		}

		// called when main window loads
		public void onFormLoad(object sender, EventArgs e) { if (App.Profile.Get("global", "startupmonitor") == "1") App.Start(); }

		// open the last selected folder
		public void onTray_DoubleClick(object sender, EventArgs e) { App.OpenWc(); }

		// minimize this window to the tray, so it can run in background
		void SendToTray()
		{
			// Hides the form again when it is first shown, so it stays hidden even if it is
			// displayed after the settings below.
			Shown += (o, e) =>
			{
				Hide();
			};
			WindowState = FormWindowState.Minimized;
			// keep the window hidden and out of the taskbar
			this.Visible = false;
			this.ShowInTaskbar = false;
			trayIcon.Visible = true;
		}

		#endregion

		#region User events
		public void mSettings_Click(object sender, EventArgs e) { App.OpenProfileForm(); }
		/// <summary>
		/// Passing nulls is fine because onTray_DoubleClick ignores its arguments.
		/// </summary>
		private void mOpenWCPath_Click(object sender, EventArgs e) { onTray_DoubleClick(null, null); }
		#endregion

		#region Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary />
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.trayIcon = new NotifyIcon(this.components);
			this.contextMenu1 = new ContextMenu();
			this.mOpenWCPath = new MenuItem();
			this.mLaunchRepository = new MenuItem();
			this.mStartMonitoring = new MenuItem();
			this.mSeparator1 = new MenuItem();
			this.mSettings = new MenuItem();
			this.mSeparator2 = new MenuItem();
			this.mStatus = new MenuItem();
			this.mSeparator3 = new MenuItem();
			this.mExit = new MenuItem();
			this.SuspendLayout();

			// 
			// trayIcon
			// 
			this.trayIcon.ContextMenu = this.contextMenu1;
			this.trayIcon.Icon = Properties.Resources.AppIcon16;
			this.trayIcon.DoubleClick += new EventHandler(this.onTray_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new MenuItem[] { this.mOpenWCPath, this.mLaunchRepository, this.mStartMonitoring, this.mSeparator1, this.mSettings, this.mSeparator2, this.mStatus, this.mSeparator3, this.mExit });
			// 
			// mOpenWCPath
			// 
			this.mOpenWCPath.DefaultItem = true;
			this.mOpenWCPath.Index = 0;
			this.mOpenWCPath.Text = "Open Working Folder";
			this.mOpenWCPath.Click += new EventHandler(this.mOpenWCPath_Click);
			// 
			// mLaunchRepository
			// 
			this.mLaunchRepository.Index = 1;
			this.mLaunchRepository.Text = "Launch Repository";
			this.mLaunchRepository.Click += new EventHandler(this.mLaunchRepository_Click);
			// 
			// mStartMonitoring
			// 
			this.mStartMonitoring.Index = 2;
			this.mStartMonitoring.Text = "Start Monitoring";
			this.mStartMonitoring.Click += new EventHandler(this.mStartMonitoring_Click);
			// 
			// mSeparator1
			// 
			this.mSeparator1.Index = 3;
			this.mSeparator1.Text = "-";
			// 
			// mSettings
			// 
			this.mSettings.Index = 4;
			this.mSettings.Text = "Settings";
			this.mSettings.Click += new EventHandler(this.mSettings_Click);
			// 
			// mSeparator2
			// 
			this.mSeparator2.Index = 5;
			this.mSeparator2.Text = "-";
			// 
			// mStatus
			// 
			this.mStatus.Enabled = false;
			this.mStatus.Index = 6;
			this.mStatus.Text = "Status...";
			// 
			// mSeparator3
			// 
			this.mSeparator3.Index = 7;
			this.mSeparator3.Text = "-";
			// 
			// mExit
			// 
			this.mExit.Index = 8;
			this.mExit.Text = "Exit";
			this.mExit.Click += new EventHandler(this.mExit_Click);
			// 
			// frmMain
			// 
			this.ClientSize = new System.Drawing.Size(104, 33);
			this.Icon = Properties.Resources.AppIcon16;
			this.Name = "frmMain";
			this.TransparencyKey = System.Drawing.SystemColors.Control;
			this.Load += new EventHandler(this.onFormLoad);
			this.ResumeLayout(false);
		}
		#endregion

		public MenuItem MenuItemStatus => mStatus;

		public void mLogger_Click(object sender, EventArgs e)
		{
			App.OpenActivityForm();
		}

		public void mExit_Click(object sender, EventArgs e)
		{
			// Hides the icon before exiting so it does not stay in the notification area after the
			// process ends.
			trayIcon.Visible = false;
			App.Stop();
			Application.ExitThread();
			Application.Exit();
		}

		public NotifyIcon TrayIcon => trayIcon;

		void mLaunchRepository_Click(object sender, EventArgs e) { App.OpenRepo(); }
		void mStartMonitoring_Click(object sender, EventArgs e) {
            // Disabled straight away so a second click cannot start or stop monitoring again while
            // this one runs; the item acts as a toggle, calling App.Stop when App.IsRunning is
            // true and App.Start otherwise.
            mStartMonitoring.Enabled = false;
            if (App.IsRunning) {
                App.Stop();
                return;
            }
            App.Start();
        }

		public void debug(string s)
		{
			// The "{MainForm}" prefix marks which form wrote each line in the debug output.
			Debug.WriteLine("{MainForm}" + s);
		}
    }

	#endregion

}
