using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using svnbox;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace svnbox.Tests
{
    /// <summary>
    /// Starts the program once for all tests as a first start does (no profile yet), with the
    /// main form's message loop on its own thread, and a repository served by svnserve.
    /// </summary>
    public sealed class AppHost : IDisposable
    {
        public readonly SvnServer Server = new SvnServer();

        /// <summary>What the first start left, taken before any test changes it.</summary>
        public string[] ProfilesAtStart;
        public string FirstProfileCopy;
        public bool SettingsOpenAtStart;

        public AppHost()
        {
            foreach (string dir in new[] { "Profile", "Language", "Logs" })
                if (Directory.Exists(Path.Combine(Application.StartupPath, dir)))
                    Directory.Delete(Path.Combine(Application.StartupPath, dir), true);

            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                App.Load();
                frmMain main = new frmMain();
                main.Shown += (o, e) =>
                {
                    ProfilesAtStart = Directory.GetFiles(App.ProfilsPath, "*.ini");
                    FirstProfileCopy = Path.Combine(Server.Root, "first.ini");
                    File.Copy(ProfilesAtStart[0], FirstProfileCopy);
                    SettingsOpenAtStart = App.ProfileForm.Visible;
                    shown.Set();
                };
                Application.Run(main);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(30000), "the main form did not start");
        }

        /// <summary>Points the profile at the test server and a new empty folder, and starts monitoring from the tray menu.</summary>
        public string StartMonitoring(string password = SvnServer.Password)
        {
            string folder = Server.NewFolder();
            App.Profile.Set("svn", "repository", Server.Url);
            App.Profile.Set("svn", "user", SvnServer.User);
            App.Profile.Set("svn", "password", password);
            App.Profile.Set("wc", "path", folder);
            Ui(() => App.MainForm.MenuItemMonitor.PerformClick());
            return folder;
        }

        /// <summary>Runs the action on the main form's thread, as a click does.</summary>
        public static void Ui(Action action)
        {
            App.MainForm.Invoke(action);
        }

        /// <summary>Reads a control's state on the main form's thread, where its windows live.</summary>
        public static T Ui<T>(Func<T> read)
        {
            return (T)App.MainForm.Invoke(read);
        }

        /// <summary>Runs the action on the main form's thread without waiting, for what opens a message box.</summary>
        public static void UiLater(Action action)
        {
            App.MainForm.BeginInvoke(action);
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks a button of the Settings window, as a user does.</summary>
        public static void Click(string button)
        {
            Ui(() => Control<Button>(App.ProfileForm, button).PerformClick());
        }

        /// <summary>Waits for the message box, answers it with the button given and gives its text.</summary>
        public static string AnswerMessageBox(string button)
        {
            Form box = null;
            Assert.True(WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null));
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Invoke((Action)(() => box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick()));
            return text;
        }

        /// <summary>
        /// The texts of the balloons the tray icon shows now that were made on the main form's
        /// thread; one made on a thread with no message loop is never painted.
        /// </summary>
        public static string[] Balloons()
        {
            return Ui(() => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "BalloonWindow" && !f.InvokeRequired).Select(f => f.Text).ToArray());
        }

        /// <summary>Waits up to the time given for the condition to hold.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 90)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(200);
            }
            return true;
        }

        public void Dispose()
        {
            Ui(() => App.Stop());
            Server.Dispose();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppHost> { }
}
