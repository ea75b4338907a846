/*
 * Starts the application as a single instance. A second launch is handed to the running frmMain
 * instead of opening another window, and unhandled exceptions go to the error log under
 * LogSource.GUI.
 */
using System;
using Microsoft.VisualBasic.ApplicationServices;
using System.Windows.Forms;


namespace svnbox
{
    static class Program
    {
        [STAThread]
        static void Main()
        {

            try
            {
                SIApplication app = new SIApplication();
                app.Run(new string[] { });
            }
            catch (UnauthorizedAccessException)
            {

                // Shown when startup throws UnauthorizedAccessException; the process then ends
                // without a window.
                MessageBox.Show("Svnbox " + " is already running in background by some other user. New instance cannot be started.", "Advanced FTP Server");
            }

        }


    }

    class SIApplication : WindowsFormsApplicationBase
    {
        public SIApplication()
        {
            base.EnableVisualStyles = true;
            base.ShutdownStyle = ShutdownMode.AfterMainFormCloses;
            base.IsSingleInstance = true;
            base.StartupNextInstance += new StartupNextInstanceEventHandler(Application_NewInstance);
            base.UnhandledException += (sender, e) => AppLog.Write(LogSource.GUI, e.Exception);

        }

        protected override void OnCreateMainForm()
        {
            // App.Load runs first, so frmMain is constructed only after the App state is loaded.
            App.Load();
            base.MainForm = new frmMain();

        }

        protected void Application_NewInstance(object sender, StartupNextInstanceEventArgs eventArgs)
        {
            // Invoke runs ProcessNewInstance on the thread that owns the main form.
            base.MainForm.Invoke(new frmMain.ProcessNewInstanceDelegate(((frmMain)base.MainForm).ProcessNewInstance));
        }
    }

}
