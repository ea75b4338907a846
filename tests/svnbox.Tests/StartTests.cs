/*
 * Checks what the program's first start, as AppHost saw it, left behind: one default profile with
 * the standard folder, monitor-at-start and English language, the English language file, the Logs
 * folder, and the settings window opened.
 */
using System.IO;
using System.Windows.Forms;
using Util.Ini;
using Xunit;

namespace svnbox.Tests
{
    [Collection("App")]
    public class StartTests
    {
        readonly AppHost host;

        public StartTests(AppHost host)
        {
            this.host = host;
        }

        [Fact]
        public void FirstStartWritesDefaultProfileLanguageAndLogsAndOpensSettings()
        {
            // Exactly one profile existed at start; the copy of it taken then is what is read
            // here.
            Assert.Single(host.ProfilesAtStart);
            IniFile written = new IniFile(host.FirstProfileCopy);
            Assert.Equal(@"C:\Svnbox", written.GetValue("wc", "path", null));
            Assert.Equal("1", written.GetValue("global", "startupmonitor", null));
            Assert.Equal("en", written.GetValue("global", "language", null));
            Assert.True(File.Exists(App.LangPath + "en.ini"));
            Assert.True(Directory.Exists(Path.Combine(Application.StartupPath, "Logs")));
            // No repository yet: the settings window opens by itself.
            Assert.True(host.SettingsOpenAtStart);
        }
    }
}
