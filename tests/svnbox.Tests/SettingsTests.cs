/*
 * Drives the settings window through AppHost, touching its controls only on the UI thread. Each
 * test opens the window in the constructor and stops monitoring in Dispose. A test fills the boxes
 * by control name, clicks buttons, then checks what follows: message boxes, balloons, stored
 * profile values, the registry's run entry and the open windows. A click that opens a modal box is
 * queued with UiLater so this thread can answer the box with AnswerMessageBox; other clicks use
 * Click. The tests share the App's static state, so they put back the profile files, selection and
 * language they change.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Util.Ini;
using Xunit;

namespace svnbox.Tests
{
    [Collection("App")]
    public class SettingsTests : IDisposable
    {
        readonly AppHost host;

        public SettingsTests(AppHost host)
        {
            this.host = host;
            AppHost.Ui(() => App.OpenProfileForm());
        }

        /// <summary>
        /// Stopping here means no monitoring started by one test carries into the next test of the
        /// collection.
        /// </summary>
        public void Dispose()
        {
            AppHost.Ui(() => App.Stop());
        }

        /// <summary>
        /// Finds a control on the profile form by name; every caller runs it inside a UI call,
        /// since WinForms controls belong to the thread that made them.
        /// </summary>
        static T Get<T>(string name) where T : Control
        {
            return AppHost.Control<T>(App.ProfileForm, name);
        }

        /// <summary>
        /// Sets the four connection boxes in one UI call; the tests then save them with btnSave or
        /// copy them into a new profile.
        /// </summary>
        static void Fill(string repository, string user, string password, string folder)
        {
            AppHost.Ui(() =>
            {
                Get<TextBox>("txtSvnRepository").Text = repository;
                Get<TextBox>("txtSvnUser").Text = user;
                Get<TextBox>("txtSvnPassword").Text = password;
                Get<TextBox>("txtWorkingCopyPath").Text = folder;
            });
        }

        [Fact]
        public void OkWithBadValuesShowsAllErrorsInOneBoxAndKeepsTheWindowAndMonitoringGoesOn()
        {
            // Monitoring is started first so the test can show that a rejected save leaves it
            // running.
            host.StartMonitoring();
            Assert.True(AppHost.WaitFor(() => App.IsRunning));
            // The user "a" and a folder that doesn't exist give two errors, and the single box
            // lists them one per line, each ending in CRLF, user first, then path.
            Fill(host.Server.Url, "a", SvnServer.Password, Path.Combine(host.Server.Root, "missing"));
            // The click is queued rather than run with Ui because it shows a modal box that
            // AnswerMessageBox must answer from this thread.
            AppHost.UiLater(() => Get<Button>("btnSave").PerformClick());
            Assert.Equal("Invalid username\r\nInvalid working path\r\n", AppHost.AnswerMessageBox("OK"));
            Assert.True(AppHost.Ui(() => App.ProfileForm.Visible));
            Assert.True(App.IsRunning);
        }

        [Fact]
        public void OkOnAFolderOfAnotherAddressTakesItsAddressStoresAndStartsMonitoring()
        {
            // The folder is checked out from the test server, so its working copy holds the
            // server's address, not the one typed below.
            string folder = host.Server.NewFolder();
            host.Server.Svn("checkout " + host.Server.Url + " " + folder);
            Fill("svn://127.0.0.1:1/other", SvnServer.User, SvnServer.Password, folder);
            AppHost.UiLater(() => Get<Button>("btnSave").PerformClick());
            // Answering Yes takes the folder's own address over the typed one; the window then
            // closes and the save goes through.
            Assert.StartsWith("Selected path contains svn address", AppHost.AnswerMessageBox("Yes"));
            Assert.True(AppHost.WaitFor(() => !AppHost.Ui(() => App.ProfileForm.Visible)));
            // A new IniFile on the profile's path reads what the save wrote to that file.
            IniFile stored = new IniFile(App.Profile.ini._path);
            Assert.Equal(host.Server.Url, stored.GetValue("svn", "repository", null));
            Assert.Equal(folder, stored.GetValue("wc", "path", null));
            Assert.True(AppHost.WaitFor(() => App.IsRunning));
        }

        [Fact]
        public void OkWithAWrongPasswordShowsCouldNotConnect()
        {
            // The user is right and the folder is new and empty, so only the wrong password is
            // left to make the connection fail.
            Fill(host.Server.Url, SvnServer.User, "wrong", host.Server.NewFolder());
            // No message box is awaited here; the failure shows up as a balloon, so a plain Click
            // is enough.
            AppHost.Click("btnSave");
            Assert.True(AppHost.WaitFor(() => AppHost.Balloons().Any(b => b.StartsWith("Could not connect to svn"))));
        }

        [Fact]
        public void CancelHidesAndLoggerOpensTheActivityWindowAgainAfterItIsClosed()
        {
            // Cancel only hides the form: it is shown again below and its buttons still work.
            AppHost.Click("btnCancel");
            Assert.False(AppHost.Ui(() => App.ProfileForm.Visible));
            AppHost.Ui(() => App.OpenProfileForm());
            AppHost.Click("btnTest");
            Assert.True(AppHost.Ui(() => App.ActivityForm.Visible));
            // Closing the activity window only hides it, as the next check shows, so the second
            // btnTest click can show the same form again.
            AppHost.Ui(() => App.ActivityForm.Close());
            Assert.False(AppHost.Ui(() => App.ActivityForm.Visible));
            Assert.False(App.ActivityForm.IsDisposed);
            AppHost.Click("btnTest");
            Assert.True(AppHost.Ui(() => App.ActivityForm.Visible));
        }

        [Fact]
        public void BrowseFillsTheFolderBoxWithTheChosenFolder()
        {
            AppHost.Click("btnActiveTab1");
            // The box is emptied so the final check sees only what the dialog writes into it.
            AppHost.Ui(() => Get<TextBox>("txtWorkingCopyPath").Text = "");
            // The browse click opens a modal folder dialog, so it is queued, and the dialog is
            // then found among the open forms by its type name.
            AppHost.UiLater(() => Get<Button>("btnSelectWorkingCopy").PerformClick());
            Form dialog = null;
            Assert.True(AppHost.WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm")) != null));
            // The dialog's controls are used through its own Invoke, since they belong to the UI
            // thread.
            dialog.Invoke((Action)(() =>
            {
                TreeView folders = dialog.Controls.OfType<TreeView>().First();
                folders.SelectedNode = folders.Nodes[0];
                dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            }));
            // The first folder of the tree is the dialog's root, the desktop.
            Assert.True(AppHost.WaitFor(() => AppHost.Ui(() => Get<TextBox>("txtWorkingCopyPath").Text) == Environment.GetFolderPath(Environment.SpecialFolder.Desktop)));
        }

        [Fact]
        public void GeneralChecksAreStoredAtOnceAndNotificationsFollowThem()
        {
            // The current user's Run key, where a value named Svnbox holds the program's path
            // while the start-at-logon box is checked.
            RegistryKey run = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            AppHost.Ui(() =>
            {
                Get<CheckBox>("cbMonitorLoad").Checked = false;
                Get<CheckBox>("cbDesktopNotification").Checked = false;
                Get<CheckBox>("cbStartupLoad").Checked = true;
            });
            // Each check box is stored as soon as it changes, with no save click, as "0" or "1" in
            // the global section.
            Assert.Equal("0", App.Profile.Get("global", "startupmonitor"));
            Assert.Equal("0", App.Profile.Get("global", "desktopnotif"));
            Assert.Equal(Application.ExecutablePath, run.GetValue("Svnbox"));
            // With desktop notifications off, BalloonTip shows nothing; once they are turned on
            // below, the same call shows its text.
            App.MainForm.BalloonTip("not shown");
            Assert.DoesNotContain("not shown", AppHost.Balloons());

            AppHost.Ui(() =>
            {
                Get<CheckBox>("cbMonitorLoad").Checked = true;
                Get<CheckBox>("cbDesktopNotification").Checked = true;
                Get<CheckBox>("cbStartupLoad").Checked = false;
            });
            Assert.Equal("1", App.Profile.Get("global", "startupmonitor"));
            // Unchecking start at logon removes the Svnbox value, so GetValue gives null.
            Assert.Null(run.GetValue("Svnbox"));
            App.MainForm.BalloonTip("shown");
            Assert.Contains("shown", AppHost.Balloons());
        }

        [Fact]
        public void NewProfileNeedsANameAndCopiesTheCurrentValues()
        {
            // Valid values come first, so the empty name is the only thing left to reject when the
            // profile is saved.
            Fill(host.Server.Url, SvnServer.User, SvnServer.Password, host.Server.NewFolder());
            AppHost.Click("btnActiveTab2");
            AppHost.UiLater(() => Get<Button>("btnSaveProfil").PerformClick());
            Assert.Equal("Invalid profil name", AppHost.AnswerMessageBox("OK"));

            // The name is flattened as ArrangeProfileName does: trimmed, with both kinds of slash
            // turned into underscores.
            AppHost.Ui(() => Get<TextBox>("txtNewProfil").Text = " Projects\\Net/Monitor ");
            AppHost.Click("btnSaveProfil");
            // Single fails if no profile or more than one has the flattened name; the file is
            // deleted afterwards so later tests see the same profile list.
            IniFile created = App.Profile.GetAvailableProfiles().Single(p => p.GetValue("global", "name", "") == "Projects_Net_Monitor");
            Assert.Equal(App.Profile.Get("svn", "repository"), created.GetValue("svn", "repository", null));
            Assert.Equal(App.Profile.Get("wc", "path"), created.GetValue("wc", "path", null));
            File.Delete(created._path);
        }

        [Fact]
        public void LoadRenameAndDeleteProfiles()
        {
            host.StartMonitoring();
            Assert.True(AppHost.WaitFor(() => App.IsRunning));
            string current = App.Profile.Get("global", "name");
            System.Threading.Thread.Sleep(1100);
            // CreateNewProfile gives the new profile's IniFile; the path set on it is what loading
            // "Other" must bring into the profile and the form.
            IniFile other = App.Profile.CreateNewProfile("Other");
            string otherFolder = host.Server.NewFolder();
            other.SetValue("wc", "path", otherFolder);

            AppHost.Click("btnActiveTab2");
            // Loads by typing the name into the profile list and clicking load, so the form's
            // boxes are refilled from that profile.
            Load("Other");
            Assert.Equal(otherFolder, App.Profile.Get("wc", "path"));
            Assert.Equal(otherFolder, AppHost.Ui(() => Get<TextBox>("txtWorkingCopyPath").Text));
            // Monitoring that ran goes on with the loaded profile: its folder is checked out.
            Assert.True(AppHost.WaitFor(() => Directory.Exists(Path.Combine(otherFolder, ".svn"))));
            // A nameless Profile reads the selected profile, so this shows that loading also
            // selects it.
            Assert.Equal("Other", new Profile().Get("global", "name"));

            // The first profile is loaded back before renaming, so the profile renamed and then
            // deleted is never the selected one.
            Load(current);
            AppHost.Ui(() =>
            {
                ComboBox profiles = Get<ComboBox>("cmbProfil");
                // Selecting the entry and then typing over its text gives the rename both the
                // profile to change and its new name.
                profiles.SelectedIndex = profiles.Items.IndexOf("Other");
                profiles.Text = "Renamed";
            });
            AppHost.Click("btnRenameProfil");
            Assert.Equal("Renamed", other.GetValue("global", "name", null));

            AppHost.Ui(() =>
            {
                ComboBox profiles = Get<ComboBox>("cmbProfil");
                profiles.SelectedIndex = profiles.Items.IndexOf("Renamed");
            });
            AppHost.Click("btnDeleteProfil");
            Assert.False(File.Exists(other._path));
            // After the delete, the selected profile is still the one loaded back before the
            // rename.
            Assert.Equal(current, new Profile().Get("global", "name"));
        }

        static void Load(string name)
        {
            AppHost.Ui(() => Get<ComboBox>("cmbProfil").Text = name);
            AppHost.Click("btnLoadProfil");
        }

        [Fact]
        public void ChangeLanguageRetranslatesOpenWindowsFromABase64File()
        {
            // UseBase64=1 marks the file's values as Base64, so both texts are stored encoded: one
            // for the tray menu, one for the settings window.
            File.WriteAllText(App.LangPath + "fr.ini", "[language]\nDisplayName=Francais\nUseBase64=1\n[frmMain]\nmSettings="
                + Util.Encoding.EncodeTo64("Paramètres") + "\n[frmProfile]\nbtnCancel=" + Util.Encoding.EncodeTo64("Annuler") + "\n");
            // Loading the profile again lists the language files anew.
            AppHost.Click("btnActiveTab2");
            Load(App.Profile.Get("global", "name"));
            AppHost.Click("btnActiveTab0");
            Assert.Contains("Francais", AppHost.Ui(() => Get<ComboBox>("cmbLang").Items.Cast<string>().ToArray()));
            try
            {
                AppHost.Ui(() => Get<ComboBox>("cmbLang").Text = "Francais");
                AppHost.Click("btnChangeLanguage");
                Assert.Equal("Annuler", AppHost.Ui(() => Get<Button>("btnCancel").Text));
                Assert.Equal("Paramètres", App.MainForm.TrayIcon.ContextMenu.MenuItems[4].Text);
                Assert.Equal("fr", App.Profile.Get("global", "language"));
                // btnSave was missing from the file, so asking for it wrote its English default,
                // encoded because the file uses Base64.
                Assert.Equal(Util.Encoding.EncodeTo64("OK"), new IniFile(App.LangPath + "fr.ini").GetValue("frmProfile", "btnSave", null));
            }
            finally
            {
                // Going back to English in finally lets later tests find English texts; the last
                // assertion checks this on the still-open window.
                AppHost.Ui(() => App.Resource.ChangeLanguage("en"));
                File.Delete(App.LangPath + "fr.ini");
            }
            Assert.Equal("Cancel", AppHost.Ui(() => Get<Button>("btnCancel").Text));
        }
    }
}
