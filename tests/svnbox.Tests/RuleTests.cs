/*
 * Checks three rules away from the windows. A Profile falls back to default values for keys its
 * file lacks, and constructing one by name makes it the profile a nameless Profile reads. A
 * Resource writes a missing text with its default, in Base64 once UseBase64 is set.
 * ArrangeProfileName flattens a path-like name into one file name.
 */
using System.IO;
using Util.Ini;
using Xunit;

namespace svnbox.Tests
{
    /// <summary>The rules the profile, language and name handling rest on.</summary>
    [Collection("App")]
    public class RuleTests
    {
        readonly AppHost host;

        public RuleTests(AppHost host)
        {
            this.host = host;
        }

        [Fact]
        public void ProfileFallsBackToDefaultsAndTheNamedOneBecomesSelected()
        {
            // The name read here is loaded again in finally, so the profile selected before this
            // test is selected again for the tests that follow.
            string current = App.Profile.Get("global", "name");
            string sparse = App.ProfilsPath + "sparse.ini";
            File.WriteAllText(sparse, "[global]\nname=Sparse\n");
            try
            {
                Profile named = new Profile("Sparse");
                Assert.Equal("1", named.Get("global", "desktopnotif"));
                Assert.Equal("Profile.Defaults.ValueNotSeted (x.y) !", named.Get("x", "y"));
                Assert.Equal("Sparse", new Profile().Get("global", "name"));
            }
            finally
            {
                File.Delete(sparse);
                new Profile(current);
            }
        }

        [Fact]
        public void MissingTextsAreWrittenWithTheirDefaultPlainOrInBase64()
        {
            string file = Path.Combine(host.Server.NewFolder(), "xx.ini");
            Resource resource = new Resource();
            // With ini pointed at a new file in an empty folder, every key starts missing, so each
            // first Lang call here writes its default.
            resource.ini = new IniFile(file);
            Assert.Equal("Plain", resource.Lang("s", "plain", "Plain"));
            Assert.Equal("Plain", resource.ini.GetValue("s", "plain", null));

            resource.UseBase64 = true;
            Assert.Equal("Coded", resource.Lang("s", "coded", "Coded"));
            Assert.Equal(Util.Encoding.EncodeTo64("Coded"), resource.ini.GetValue("s", "coded", null));
            // The stored Base64 value is read back and decoded, so this second default is ignored.
            Assert.Equal("Coded", resource.Lang("s", "coded", "other"));
            // A value that isn't Base64 is shown as written.
            Assert.Equal("Plain", resource.Lang("s", "plain", "other"));
        }

        [Fact]
        public void ProfileNameBecomesOneFlatFileSafeName()
        {
            Assert.Equal("Projects_Net_Monitoring App", Util.Tools.ArrangeProfileName(" Projects\\Net/Monitoring App "));
        }
    }
}
