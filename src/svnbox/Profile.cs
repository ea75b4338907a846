/*
 * Reads and writes user settings kept as one .ini file per profile in App.ProfilsPath, grouped in
 * sections such as wc, svn and global. The constructors pick the active profile from
 * GetAvailableProfiles, either by the global.selected flag or by global.name. Get and Set then
 * work on that single IniFile. Keys missing from the file fall back to the Defaults table. IForm
 * keeps a static list of live forms, adding each form when it is constructed and removing it when
 * it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Util.Ini;

namespace svnbox 
{
// Gere l'association profil-user-wc/svn-srv (lié "layer" entre stockage .ini ext et l'app)
    class Profile  // High-Level l'app la consomme 
    {
        /// <summary>
        /// IniFile of the current profile; Get and Set both go through it, so a constructor must
        /// assign it before either is called.
        /// </summary>
        public IniFile ini;

        private void debug(string s){
            System.Diagnostics.Debug.WriteLine("{Profiles} " + s);
        }

        /// <summary>
        /// Fallback values keyed "section.key": the part before the dot is the ini section and the
        /// part after is the key, which is how CreateNewProfile splits them and GetDefault joins
        /// them.
        /// </summary>
        private Dictionary<string, string> Defaults = new Dictionary<string, string>() {
                {"wc.path",@"C:\Svnbox"},
                {"svn.repository",""},
                {"svn.user",""},
                {"svn.password",""},
                {"global.language","en"},
                {"global.name","default name"},
                {"global.startupmonitor","1"},
                {"global.desktopnotif","1"}
            };

        public Profile() // Selected profile, or a new one if none exists
        {
            List<IniFile> profiles = GetAvailableProfiles();
            if ( profiles.Count== 0 ) // No Profile
            {
                // With no profiles found, ini is still null here, so CreateNewProfile fills the
                // new file from Defaults alone and names it after the current timestamp.
                ini = CreateNewProfile(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"));
                return;
            }

            foreach (IniFile p in profiles)
                if (p.GetValue("global", "selected", "0") == "1") {
                    ini = p;
                    break;
                }
            
            // No profile carries selected=1, so the last file in the list becomes current.
            if (ini == null) ini = profiles[profiles.Count - 1];
        }

        public Profile(string ProfileName) // Select the profile with this name
        {
            List<IniFile> profiles = GetAvailableProfiles();

            foreach (IniFile p in profiles)
            {
                // Every profile is rewritten: the match gets selected=1 and all others 0, which
                // lets the parameterless constructor find it later. If several share the name the
                // last one becomes ini; if none match, ini is left unassigned.
                if (p.GetValue("global", "name", "")== ProfileName)
                {
                    p.SetValue("global", "selected", "1");
                    ini = p;
                }
                else
                    p.SetValue("global", "selected", "0");
            }
        }

        internal IniFile CreateNewProfile(string ProfileName)
        {
            // The file name is the creation time down to the second, in the form
            // year_month_day_hour_minute_second.ini.
            IniFile cfg = new IniFile(App.ProfilsPath + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".ini");

            // When a profile is already loaded, each default key is copied from it, falling back
            // to Defaults, so the new profile clones the current one; otherwise only Defaults are
            // written.
            if (ini != null) 
            {
                foreach (KeyValuePair<string, string> k in Defaults)
                {
                    string[] section = k.Key.Split('.');
                    cfg.SetValue(section[0], section[1], ini.GetValue(section[0], section[1], k.Value));
                }
            }
            else
            {
                foreach (KeyValuePair<string, string> k in Defaults)
                {
                    string[] section = k.Key.Split('.');
                    cfg.SetValue(section[0], section[1], k.Value );      
                }
            }

            // Written last so it overrides any global.name copied above.
            cfg.SetValue("global","name",ProfileName);
        
            return cfg;
        }

        private string GetDefault(string section, string key)
        {
            string ret = "";
            if (Defaults.TryGetValue(section + "." + key, out ret)) return ret;
            // Unknown keys yield a visible marker naming the key instead of an empty string; for
            // example GetDefault("svn","port") returns the message containing "svn.port".
            return "Profile.Defaults.ValueNotSeted (" + section + "." + key + ") !";
        }

        /// <summary>
        /// Récupère la valeur du Profile courant
        /// </summary>
        public string Get(string section, string key)
        {
            // The stored value wins; only an absent key brings back the Defaults entry or the
            // marker string.
            return ini.GetValue(section, key,GetDefault(section, key));
        }

        /// <summary>
        /// Set un champ du profil courant
        /// </summary>
        public void Set(string section, string key, string value)
        {
            ini.SetValue(section, key, value);
        }



        public List<IniFile> GetAvailableProfiles()
        {
            List<IniFile> ret = new List<IniFile>();

            string[] filePaths = Directory.GetFiles(App.ProfilsPath, "*.ini");
            IniFile tmp;
            foreach (string s in filePaths) {
                
                tmp = new IniFile(s);

                // "*****" serves as the absent-value sentinel; profiles without a name get the
                // default name written into them while they are being listed.
                if (tmp.GetValue("global", "name", "*****") == "*****")
                    tmp.SetValue("global", "name",GetDefault("global", "name"));

                ret.Add(tmp);
            }

            return ret;
        }

    }
  
    // Windows Form System 
    // Extension with multilingual controls
    public class IForm : Form
    {
        /// <summary>
        /// Registry of every IForm not yet disposed, shared by all instances.
        /// </summary>
        public static List<IForm> Instances = new List<IForm>();

    

        public string Language="";
        public List<object> FormControls = new List<object>();

        public IForm()
        {
            Instances.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Removing here keeps Instances from holding on to disposed forms.
            Instances.Remove(this);
            base.Dispose(disposing);
        }
    }
}
