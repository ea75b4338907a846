using System.IO;
using Xunit;

namespace svnbox.Tests
{
    [Collection("App")]
    public class SyncTests
    {
        readonly AppHost host;

        public SyncTests(AppHost host)
        {
            this.host = host;
        }

        /// <summary>Points the profile at the test server and a new empty folder, and starts monitoring.</summary>
        string StartMonitoring(string password = SvnServer.Password)
        {
            string folder = host.Server.NewFolder();
            App.Profile.Set("svn", "repository", host.Server.Url);
            App.Profile.Set("svn", "user", SvnServer.User);
            App.Profile.Set("svn", "password", password);
            App.Profile.Set("wc", "path", folder);
            AppHost.Ui(() => App.Start());
            return folder;
        }

        [Fact]
        public void FirstSyncChecksOutTheEmptyFolder()
        {
            string folder = StartMonitoring();
            Assert.True(AppHost.WaitFor(() => Directory.Exists(Path.Combine(folder, ".svn"))));
            AppHost.Ui(() => App.Stop());
        }
    }
}
