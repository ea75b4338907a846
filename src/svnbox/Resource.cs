/*
 * Translates form control texts from per-language ini files in App.LangPath. ChangeLanguage saves
 * the choice in the profile, opens that language's ini file, reads whether its values are
 * Base64-encoded, and pushes texts to the controls of every open form; Translate does the same for
 * one form whose recorded language differs. Each text is looked up with the form name as section,
 * the control name as key and the control's current text as default, which is written into the ini
 * when the key is missing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;

using SharpSvn;


namespace svnbox
{
        #region Resource
        internal class Resource
        {
            /// <summary>
            /// Null until ChangeLanguage loads a file; until then GetValue returns "" for every
            /// lookup.
            /// </summary>
            public Util.Ini.IniFile ini;
            public bool UseBase64;
            public string Language = "";

            private void debug(string s)
            {
                Debug.WriteLine("{Resource} " + s);
            }

            public Resource()
            {
                // Language starts as "", so an empty stored language matches it and ChangeLanguage
                // returns at once, leaving ini null.
                string lang = App.Profile.Get("global", "language");
                ChangeLanguage(lang);
            }

            public string Lang(string section, string key, string def)
            {
                if (UseBase64) return GetValue_Base64(section, key, def);
                return GetValue(section, key, def);
            }

            public Dictionary<string, string> GetAvailableLanguages()
            {
                Dictionary<string, string> languages = new Dictionary<string, string>();
                string[] files = Directory.GetFiles(App.LangPath, "*.ini");
                Util.Ini.IniFile langIni;
                string displayName;
                foreach (string file in files)
                {
                    langIni = new Util.Ini.IniFile(file);
                    // The key is the file name without extension, e.g. "de" for de.ini, which is
                    // the name ChangeLanguage expects; the label comes from [language] DisplayName
                    // or falls back to that same name.
                    displayName = langIni.GetValue("language", "DisplayName", Path.GetFileNameWithoutExtension(file));
                    languages.Add(Path.GetFileNameWithoutExtension(file), displayName);
                }
                return languages;
            }

            internal void Translate(IForm frm)
            {
                // ChangeLanguage re-applies texts without setting each form's Language, so a later
                // Translate on such a form applies them once more.
                if (frm.Language != Language)
                {
                    frm.Language = Language;
                    foreach (Object control in frm.FormControls)
                    {
                        ApplyResources(frm.Name, control);
                    }
                }
            }

            internal void ChangeLanguage(string lang)
            {
                if (lang == Language) return;

                Language = lang;
                App.Profile.Set("global", "language", lang);
                // LangPath is joined by plain concatenation, so it must end with a directory
                // separator.
                ini = new Util.Ini.IniFile(App.LangPath + lang + ".ini");
                // Read with the plain GetValue regardless of the previous file's UseBase64
                // setting; only the exact value "1" enables decoding.
                UseBase64 = GetValue("language", "UseBase64", "0") == "1";
                foreach (IForm frm in IForm.Instances)
                {
                    foreach (Object control in frm.FormControls)
                    {
                        ApplyResources(frm.Name, control);
                    }
                }
            }

            private string GetValue(string section, string key, string def)
            {
                if (ini == null) return "";

                // The sentinel "*****" tells a missing key from any real value: for an absent key
                // the default, e.g. "OK", is recorded via SetValue and returned; a stored value
                // equal to "*****" is treated as missing too.
                if (ini.GetValue(section, key, "*****") == "*****")
                {
                    ini.SetValue(section, key, def);
                    return def;
                }
                return ini.GetValue(section, key, def);
            }

            private string GetValue_Base64(string section, string key, string def)
            {
                // A missing key stores the Base64 form of the default but returns the default
                // unencoded; existing values are decoded, and if decoding throws, the raw stored
                // text is returned instead.
                if (ini.GetValue(section, key, "*****") == "*****")
                {
                    ini.SetValue(section, key, Util.Encoding.EncodeTo64(def));
                    return def;
                }
                try
                {
                    return Util.Encoding.DecodeFrom64(ini.GetValue(section, key, def));
                }
                catch
                {
                    return ini.GetValue(section, key, def);
                }
            }

            internal void ApplyResources(string section, object o)
            {
                // Types are compared exactly, so subclasses of these controls fall through to the
                // debug line and keep their text.
                if (o.GetType() == typeof(MenuItem))
                {
                    MenuItem menuItem = (MenuItem)o;
                    // A nameless menu item has no key to look up, so a message box reports it and
                    // its text stays unchanged.
                    if (menuItem.Name == null)
                    {
                        MessageBox.Show("MenuItem dosen't have .Name " + menuItem.ToString());
                        return;
                    }
                    menuItem.Text = Lang(section, menuItem.Name, menuItem.Text);
                    return;
                }
                if (o.GetType() == typeof(Label))
                {
                    Label label = (Label)o;
                    label.Text = Lang(section, label.Name, label.Text);
                    return;
                }
                if (o.GetType() == typeof(Button))
                {
                    Button button = (Button)o;
                    button.Text = Lang(section, button.Name, button.Text);
                    return;
                }
                if (o.GetType() == typeof(TabPage))
                {
                    TabPage tabPage = (TabPage)o;
                    tabPage.Text = Lang(section, tabPage.Name, tabPage.Text);
                    return;
                }
                if (o.GetType() == typeof(GroupBox))
                {
                    GroupBox groupBox = (GroupBox)o;
                    groupBox.Text = Lang(section, groupBox.Name, groupBox.Text);
                    return;
                }
                if (o.GetType() == typeof(CheckBox))
                {
                    CheckBox checkBox = (CheckBox)o;
                    checkBox.Text = Lang(section, checkBox.Name, checkBox.Text);
                    return;
                }
                // Only a frmProfile instance is matched here, and its caption is set through
                // IForm.
                if (o.GetType() == typeof(frmProfile))
                {
                    IForm form = (IForm)o;
                    form.Text = Lang(section, form.Name, form.Text);
                    return;
                }
                debug("Applyng resource to Other : " + o.GetType() + "  " + o.ToString());
            }
        }
        #endregion
}
