/*
 * Settings window for the Svnbox tray program. On load it copies the current profile's values into
 * the controls and fills the profile and language lists. OK validates the input, stops the app,
 * writes the values back and starts it again. The Profile page creates, loads, renames and deletes
 * profile INI files, and the startup checkbox adds or removes a value in the current user's Run
 * registry key. AvailableProfils and cmbProfilSelectedValue carry state from list loading and
 * combo selection to the rename and delete handlers. A user-initiated close only hides the form.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Diagnostics;
using SharpSvn;
using Util.Ini;

namespace svnbox
{
	public class frmProfile : IForm
	{
		private void debug(string s)
		{
			Debug.WriteLine("{frmProfile} " + s);
		}

		/// <summary>
		/// Name of the value written under the Run key; its presence is what onFormLoad reads as
		/// "start with Windows".
		/// </summary>
		string rkAppName = "Svnbox";
        /// <summary>
        /// Opened writable once per form instance because cbStartupLoad_CheckedChanged both sets
        /// and deletes the value.
        /// </summary>
        RegistryKey rkApp = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

		public frmProfile()
		{
			// Must run first: every control added to FormControls below is null until
			// InitializeComponent creates it.
			InitializeComponent();

			FormControls.Add(this);
			FormControls.Add(btnActiveTab0);
			FormControls.Add(btnActiveTab1);
			FormControls.Add(btnActiveTab2);
			FormControls.Add(btnActiveTab3);
			FormControls.Add(btnTest);
			FormControls.Add(tabGeneral);
			FormControls.Add(grpGeneralChecks);
			FormControls.Add(cbMonitorLoad);
			FormControls.Add(cbDesktopNotification);
			FormControls.Add(cbStartupLoad);
			FormControls.Add(grpGlobalLang);
			FormControls.Add(tabSettings);
			FormControls.Add(grpSettingsSvn);
			FormControls.Add(lblPassword);
			FormControls.Add(lblUsername);
			FormControls.Add(grpSettingsWc);
			FormControls.Add(btnSelectWorkingCopy);
			FormControls.Add(tabProfile);
			FormControls.Add(grpProfileNew);
			FormControls.Add(btnSaveProfil);
			FormControls.Add(grpProfileLoad);
			FormControls.Add(btnLoadProfil);
			FormControls.Add(btnCancel);
			FormControls.Add(btnSave);
			FormControls.Add(btnExit);
			FormControls.Add(btnChangeLanguage);

            // Runs only after FormControls is filled, so it sees every control listed above.
            App.Resource.Translate(this);
		}

		void onFormLoad(object sender, System.EventArgs e)
		{
			// Make general tab active
            btnActiveTab0_Click(null, null);

			SetFormAsProfile();
            // The checkbox starts unchecked from the designer, so when the value exists, setting
            // Checked to true fires cbStartupLoad_CheckedChanged and rewrites the value with the
            // current Application.ExecutablePath.
            if (rkApp.GetValue(rkAppName) == null)
            {
                this.cbStartupLoad.Checked = false;
            }
            else
            {
                this.cbStartupLoad.Checked = true;
            }
		}

		void SetFormAsProfile()
		{
			// Settings tab

			txtWorkingCopyPath.Text = App.Profile.Get("wc", "path");
			txtSvnRepository.Text = App.Profile.Get("svn", "repository");
			txtSvnUser.Text = App.Profile.Get("svn", "user");
			txtSvnPassword.Text = App.Profile.Get("svn", "password");

            // Only "1" checks the box, and a missing value unchecks it. The designer defaults are
            // checked, so a change here fires the CheckedChanged handlers, which write "0"
            // straight back to the profile.
            cbMonitorLoad.Checked = App.Profile.Get("global", "startupmonitor") == "1";
            cbDesktopNotification.Checked = App.Profile.Get("global", "desktopnotif") == "1";


			LoadListProfile();
            LoadListLanguage();
		}

		void LoadListProfile()
		{
			// Text and items are cleared first because this runs again after rename and delete;
			// otherwise entries would be duplicated.
			cmbProfil.Text = "";
			cmbProfil.Items.Clear();
			
			// Cached for btnDeleteProfil_Click, which searches this list without rereading it.
			AvailableProfils = App.Profile.GetAvailableProfiles();
			
			// Get profils list
			foreach (IniFile profil in AvailableProfils)
			{
                // Unnamed profiles are listed as "--". If several profiles carry the current name,
                // the last one stays selected, and each SelectedIndex change fires
                // cmbProfil_SelectedIndexChanged.
                cmbProfil.Items.Add(profil.GetValue("global", "name", "--"));
				if (App.Profile.Get("global", "name") == profil.GetValue("global", "name", "*****"))
					cmbProfil.SelectedIndex = cmbProfil.Items.Count - 1;
			}
		}

        void LoadListLanguage()
        {
            cmbLang.Text = "";
            cmbLang.Items.Clear();
            
            // Key is matched against the profile's stored language; Value is the text shown and
            // later looked up by btnChangeLanguage_Click.
            AvailableLanguages = App.Resource.GetAvailableLanguages();

            // Get Language list
            foreach (KeyValuePair<string, string> Lang in AvailableLanguages)
            {
                cmbLang.Items.Add(Lang.Value);
                if (App.Profile.Get("global", "language") == Lang.Key)
                    cmbLang.SelectedIndex = cmbLang.Items.Count - 1;
            }
        }

		/// <summary>
		/// Writes the same six keys that SetFormAsProfile reads; language and profile name are not
		/// written here.
		/// </summary>
		void SetProfileAsForm()
		{
			// Settings tab
			App.Profile.Set("wc", "path", txtWorkingCopyPath.Text);
			App.Profile.Set("svn", "repository", txtSvnRepository.Text);
			App.Profile.Set("svn", "user", txtSvnUser.Text);
			App.Profile.Set("svn", "password", txtSvnPassword.Text);

            App.Profile.Set("global", "startupmonitor", cbMonitorLoad.Checked ? "1" : "0");
            App.Profile.Set("global", "desktopnotif", cbDesktopNotification.Checked ? "1" : "0");
		}

		void btnSelectWC_Click(object sender, System.EventArgs e)
		{
			DialogResult result = FolderBrowserDialog.ShowDialog();
			// An empty path or a cancelled dialog leaves the current text untouched.
			if (result == DialogResult.OK && FolderBrowserDialog.SelectedPath != "")
			{
				txtWorkingCopyPath.Text = FolderBrowserDialog.SelectedPath;
			}
		}

		/// <summary>
		/// Gathers one message line per failed check and shows them together. For example, a
		/// one-letter user and a missing folder give two lines and a false result.
		/// </summary>
		bool ValidateSettings()
		{
			string error = "";

			if (txtSvnUser.Text.Length < 2)
			{
				error += App.Resource.Lang(
                    this.Name,
					"MessageInvalidUser",
					"Invalid username"
			    ) + "\r\n";
			}

			// The repository check runs only when the folder exists, because it reads the working
			// copy's own address.
			if (!Directory.Exists(txtWorkingCopyPath.Text))
			{
				error += App.Resource.Lang(
					this.Name,
					"MessageInvalidWorkingCopy",
					"Invalid working path"
				) + "\r\n";
			} else if (!Svn.CheckWcUri(txtWorkingCopyPath.Text, txtSvnRepository.Text))
			{
				
				if (MessageBox.Show(
					App.Resource.Lang(
						this.Name,
						"MessageUsePathUri",
						"Selected path contains svn address you wan't to replace entered svn address ?"
					),
					"Confirm repository",
					MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// Answering Yes replaces the typed address with the one stored in the working
					// copy, so that check adds no error.
					txtSvnRepository.Text = Svn.GetUriFromWC(txtWorkingCopyPath.Text);
				} else
				{
				    error += App.Resource.Lang(
					    this.Name,
					    "MessageConfigExist",
					    "The path has diffrent svn repository"
				    ) + "\r\n";
				}
			}

			// The authentication check runs even when errors were found, and its outcome never
			// changes the return value.
			var SvnChecker = new Svn();
			
			SvnChecker.CheckAuthentication(txtSvnRepository.Text, txtSvnUser.Text, txtSvnPassword.Text);
			
			App.MainForm.SetTrayIcon(2);
			
			// Subscribed after CheckAuthentication is called, so any status change raised during
			// that call is not seen by this handler.
			SvnChecker.OnAuthStatusChange += delegate(Object a, EventArgs b)
			{
				if (!SvnChecker.IsAuthentication)
				{
					App.MainForm.BalloonTipWarning(App.Resource.Lang(
						this.Name,
						"MessageInvalidRepository",
						"Could not connect to svn check address username or password"
					));
				}
			};


			if (error != "")
			{
				MessageBox.Show(error);
				return false;
			}

			return true;
		}
		
		void btnSave_Click(object sender, System.EventArgs e)
		{
			// If validation fails, monitoring goes on as it was and the form stays open.
			if (ValidateSettings())
			{
				// The app is stopped while the profile is rewritten and then always started. This
				// differs from btnLoadProfil_Click, which restarts it only if it was running.
				App.Stop();
				SetProfileAsForm();

				App.Start();

				// Hidden rather than closed, so the same instance and its fields are reused next
				// time.
				this.Visible = false;
			}
		}

		void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Visible = false;
		}

		void btnTest_Click(object sender, System.EventArgs e)
		{
            App.MainForm.mLogger_Click(null, null);
		}
		
		void btnExit_Click(object sender, System.EventArgs e)
		{
			App.MainForm.mExit_Click(null, null);
		}

		void btnSaveProfil_Click(object sender, System.EventArgs e)
		{
			if (ValidateSettings())
			{
				if (txtNewProfil.Text != "")
				{
					// The normalized name, not the typed text, is both created and listed;
					// selecting it fires cmbProfil_SelectedIndexChanged, which records it for
					// rename and delete.
					string ArrangedName = Util.Tools.ArrangeProfileName(txtNewProfil.Text);
					App.Profile.CreateNewProfile(ArrangedName);
					txtNewProfil.Text = "";
					cmbProfil.Items.Add(ArrangedName);
					cmbProfil.SelectedIndex = cmbProfil.Items.Count - 1;
				}
				else
				{
					MessageBox.Show(
						App.Resource.Lang(
							this.Name,
							"MessageInvalidProfilName",
							"Invalid profil name"
						)
					);
				}
			}
		}

		void Hide(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Other close reasons are not cancelled, so the form can still close when the program
			// exits.
			if(e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Visible = false;
			}
		}

		void btnLoadProfil_Click(object sender, System.EventArgs e)
		{
			// Monitoring that ran before goes on with the loaded profile.
			bool running = App.IsRunning;
			App.Stop();

			// Reread from disk here, unlike the delete handler, which uses the cached list.
			AvailableProfils = App.Profile.GetAvailableProfiles();
			
			// Get profils list
			foreach (IniFile profil in AvailableProfils)
			{
				// Every profile is visited. The match becomes App.Profile.ini and is flagged
				// selected, and the others are flagged "0"; if no name matches, all listed
				// profiles get "0" and the current ini is kept.
				if (profil.GetValue("global", "name", "--") == cmbProfil.Text)
				{
					App.Profile.ini = profil;
					App.Profile.Set("global", "selected", "1");
					SetFormAsProfile();

                    // change Language
                    App.Resource.ChangeLanguage(App.Profile.Get("global", "language"));
				}
				else
				{
					profil.SetValue("global", "selected", "0");
				}
			}
			if (running) App.Start();
		}

		void btnChangeLanguage_Click(object sender, System.EventArgs e)
		{
			// The combo text is matched by display name; text that matches no entry changes
			// nothing, and the choice is not written to the profile here.
			foreach (KeyValuePair<string, string> Lang in AvailableLanguages)
			{
				if (Lang.Value == cmbLang.Text)
				{
					App.Resource.ChangeLanguage(Lang.Key);
					break;
				}
			}
		}
		
		void cbMonitorLoad_CheckedChanged(object sender, System.EventArgs e)
		{
            // Written as soon as the box changes, before OK; SetProfileAsForm writes the same key
            // again on save.
            if (cbMonitorLoad.Checked) App.Profile.Set("global", "startupmonitor", "1");
            else App.Profile.Set("global", "startupmonitor", "0");
		}       
        
        void cbDesktopNotification_CheckedChanged(object sender, System.EventArgs e)
		{
            if (cbDesktopNotification.Checked) App.Profile.Set("global", "desktopnotif", "1");
            else App.Profile.Set("global", "desktopnotif", "0");
		}
        
        void cbStartupLoad_CheckedChanged(object sender, System.EventArgs e)
		{
            // DeleteValue with false does not throw when the value is already absent.
            if (cbStartupLoad.Checked)
                rkApp.SetValue(rkAppName, Application.ExecutablePath);
            else              
                rkApp.DeleteValue(rkAppName, false);
        }

		void cmbProfil_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Records the name chosen from the list; rename and delete look up the profile by this
			// value, not by the text currently typed.
			btnRenameProfil.Enabled = false;
			cmbProfilSelectedValue = cmbProfil.Text;
		}

		void cmbProfil_TextChanged(object sender, System.EventArgs e)
		{
			// Editing the combo text enables rename; selecting an entry disables it again.
			btnRenameProfil.Enabled = true;
		}

		void btnRenameProfil_Click(object sender, System.EventArgs e)
		{
			AvailableProfils = App.Profile.GetAvailableProfiles();

			foreach (IniFile profil in AvailableProfils)
			{
				// Only the first profile with the stored name is renamed to the current combo
				// text.
				if (profil.GetValue("global", "name", "--") == cmbProfilSelectedValue)
				{
					profil.SetValue("global", "name", cmbProfil.Text);
					break;
				}
			}

			// Rebuilds the combo from disk, which also refreshes AvailableProfils.
			LoadListProfile();
			btnRenameProfil.Enabled = false;
		}

		void btnDeleteProfil_Click(object sender, System.EventArgs e)
		{
			string profilPath = "";

			// Uses the list cached by the last LoadListProfile call; if no name matches,
			// profilPath stays empty and nothing is deleted.
			foreach (IniFile profil in AvailableProfils)
			{
				if (profil.GetValue("global", "name", "--") == cmbProfilSelectedValue)
				{
					profilPath = profil._path;
					break;
				}
			}

			if (profilPath != "")
			{
				try
				{
					File.Delete(profilPath);
				}
				catch (Exception ex)
				{
					// The error is shown and the list is still reloaded afterwards.
					MessageBox.Show("Deleting profile error " + ex.Message);
				}
			}

			LoadListProfile();
		}

		void desactive_btn(Button btn)
		{
			// Unlike active_btn, this also sets MouseDownBackColor.
			btn.FlatAppearance.BorderColor = Color.WhiteSmoke;
			btn.BackColor = Color.White;
			btn.FlatAppearance.MouseOverBackColor = Color.MintCream;
			btn.FlatAppearance.MouseDownBackColor = Color.MintCream;
		}

		void active_btn(Button btn)
		{
			btn.BackColor = Color.MintCream;
			btn.FlatAppearance.BorderColor = Color.PaleTurquoise;
			btn.FlatAppearance.MouseOverBackColor = Color.MintCream;
		}

		/// <summary>
		/// Each side button highlights itself, resets the other three and selects the tab page with
		/// its own index (0 to 3).
		/// </summary>
		void btnActiveTab0_Click(object sender, System.EventArgs e)
		{
			active_btn(btnActiveTab0);
			desactive_btn(btnActiveTab1);
			desactive_btn(btnActiveTab2);
			desactive_btn(btnActiveTab3);
			tabsControl.SelectedIndex = 0;
		}

		void btnActiveTab1_Click(object sender, System.EventArgs e)
		{
			desactive_btn(btnActiveTab0);
			active_btn(btnActiveTab1);
			desactive_btn(btnActiveTab2);
			desactive_btn(btnActiveTab3);
			tabsControl.SelectedIndex = 1;
		}

		void btnActiveTab2_Click(object sender, System.EventArgs e)
		{
			desactive_btn(btnActiveTab0);
			desactive_btn(btnActiveTab1);
			active_btn(btnActiveTab2);
			desactive_btn(btnActiveTab3);
			tabsControl.SelectedIndex = 2;
		}

		void btnActiveTab3_Click(object sender, System.EventArgs e)
		{
			desactive_btn(btnActiveTab0);
			desactive_btn(btnActiveTab1);
			desactive_btn(btnActiveTab2);
			active_btn(btnActiveTab3);
			tabsControl.SelectedIndex = 3;
		}

		void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}
		
        /// <summary>
        /// Filled by LoadListLanguage; btnChangeLanguage_Click depends on onFormLoad having run
        /// first.
        /// </summary>
        private Dictionary<string, string> AvailableLanguages;
		private List<IniFile> AvailableProfils;
		/// <summary>
		/// Set only by cmbProfil_SelectedIndexChanged; stays null until an entry is selected.
		/// </summary>
		private string cmbProfilSelectedValue;

		private IContainer components;
		private Button btnExit;
		private Button btnTest;
		private TabControl tabsControl;
		private GroupBox grpGeneralChecks;
		private GroupBox grpGlobalLang;
		private CheckBox cbMonitorLoad;
		private CheckBox cbDesktopNotification;
		private CheckBox cbStartupLoad;
		private TabPage tabSettings;
		private GroupBox grpSettingsSvn;
		private TextBox txtSvnRepository;
		private Label lblPassword;
		private Label lblUsername;
		private TextBox txtSvnUser;
		private TextBox txtSvnPassword;
		private GroupBox grpSettingsWc;
		private TextBox txtWorkingCopyPath;
		private Button btnSelectWorkingCopy;
		private TabPage tabProfile;
		private GroupBox grpProfileNew;
		private TextBox txtNewProfil;
		private Button btnSaveProfil;
		private GroupBox grpProfileLoad;
        private Button btnLoadProfil;
		private ComboBox cmbProfil;
		private Button btnCancel;
		private Button btnSave;
        private FolderBrowserDialog FolderBrowserDialog;
		private ComboBox cmbLang;

		private TabPage tabAdvance;
		private GroupBox grpSyncDelay;
		private TabPage tabGeneral;
        private Button btnChangeLanguage;
		private Button btnRenameProfil;
		private Button btnDeleteProfil;
		private Button btnActiveTab0;
		private Button btnActiveTab1;
		private Button btnActiveTab2;
		private Button btnActiveTab3;
		private GroupBox groupBox1;
		private LinkLabel linkLabel1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Besides layout, this wires every handler in the class, including Load to onFormLoad and
		/// FormClosing to Hide.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProfile));
            this.btnExit = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.tabsControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.grpGeneralChecks = new System.Windows.Forms.GroupBox();
            this.cbMonitorLoad = new System.Windows.Forms.CheckBox();
            this.cbDesktopNotification = new System.Windows.Forms.CheckBox();
            this.cbStartupLoad = new System.Windows.Forms.CheckBox();
            this.grpGlobalLang = new System.Windows.Forms.GroupBox();
            this.btnChangeLanguage = new System.Windows.Forms.Button();
            this.cmbLang = new System.Windows.Forms.ComboBox();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.grpSettingsSvn = new System.Windows.Forms.GroupBox();
            this.txtSvnRepository = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtSvnUser = new System.Windows.Forms.TextBox();
            this.txtSvnPassword = new System.Windows.Forms.TextBox();
            this.grpSettingsWc = new System.Windows.Forms.GroupBox();
            this.txtWorkingCopyPath = new System.Windows.Forms.TextBox();
            this.btnSelectWorkingCopy = new System.Windows.Forms.Button();
            this.tabProfile = new System.Windows.Forms.TabPage();
            this.grpProfileNew = new System.Windows.Forms.GroupBox();
            this.txtNewProfil = new System.Windows.Forms.TextBox();
            this.btnSaveProfil = new System.Windows.Forms.Button();
            this.grpProfileLoad = new System.Windows.Forms.GroupBox();
            this.btnDeleteProfil = new System.Windows.Forms.Button();
            this.btnRenameProfil = new System.Windows.Forms.Button();
            this.btnLoadProfil = new System.Windows.Forms.Button();
            this.cmbProfil = new System.Windows.Forms.ComboBox();
            this.tabAdvance = new System.Windows.Forms.TabPage();
            this.grpSyncDelay = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.btnActiveTab0 = new System.Windows.Forms.Button();
            this.btnActiveTab1 = new System.Windows.Forms.Button();
            this.btnActiveTab2 = new System.Windows.Forms.Button();
            this.btnActiveTab3 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.tabsControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.grpGeneralChecks.SuspendLayout();
            this.grpGlobalLang.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.grpSettingsSvn.SuspendLayout();
            this.grpSettingsWc.SuspendLayout();
            this.tabProfile.SuspendLayout();
            this.grpProfileNew.SuspendLayout();
            this.grpProfileLoad.SuspendLayout();
            this.tabAdvance.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(147, 217);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(61, 27);
            this.btnExit.TabIndex = 24;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(214, 217);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(70, 27);
            this.btnTest.TabIndex = 25;
            this.btnTest.Text = "Logger";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // tabsControl
            // 
            this.tabsControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabsControl.Controls.Add(this.tabGeneral);
            this.tabsControl.Controls.Add(this.tabSettings);
            this.tabsControl.Controls.Add(this.tabProfile);
            this.tabsControl.Controls.Add(this.tabAdvance);
            this.tabsControl.ItemSize = new System.Drawing.Size(100, 0);
            this.tabsControl.Location = new System.Drawing.Point(90, -28);
            this.tabsControl.Name = "tabsControl";
            this.tabsControl.Padding = new System.Drawing.Point(0, 0);
            this.tabsControl.SelectedIndex = 0;
            this.tabsControl.Size = new System.Drawing.Size(415, 240);
            this.tabsControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabsControl.TabIndex = 23;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.grpGeneralChecks);
            this.tabGeneral.Controls.Add(this.grpGlobalLang);
            this.tabGeneral.ImageIndex = 0;
            this.tabGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(407, 211);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // grpGeneralChecks
            // 
            this.grpGeneralChecks.Controls.Add(this.cbMonitorLoad);
            this.grpGeneralChecks.Controls.Add(this.cbDesktopNotification);
            this.grpGeneralChecks.Controls.Add(this.cbStartupLoad);
            this.grpGeneralChecks.Location = new System.Drawing.Point(15, 15);
            this.grpGeneralChecks.Name = "grpGeneralChecks";
            this.grpGeneralChecks.Size = new System.Drawing.Size(380, 94);
            this.grpGeneralChecks.TabIndex = 18;
            this.grpGeneralChecks.TabStop = false;
            // 
            // cbMonitorLoad
            // 
            this.cbMonitorLoad.AutoSize = true;
            this.cbMonitorLoad.Checked = true;
            this.cbMonitorLoad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMonitorLoad.Location = new System.Drawing.Point(16, 67);
            this.cbMonitorLoad.Name = "cbMonitorLoad";
            this.cbMonitorLoad.Size = new System.Drawing.Size(180, 17);
            this.cbMonitorLoad.TabIndex = 2;
            this.cbMonitorLoad.Text = "Load monitor when program start";
            this.cbMonitorLoad.UseVisualStyleBackColor = true;
            this.cbMonitorLoad.CheckedChanged += new System.EventHandler(this.cbMonitorLoad_CheckedChanged);
            // 
            // cbDesktopNotification
            // 
            this.cbDesktopNotification.AutoSize = true;
            this.cbDesktopNotification.Checked = true;
            this.cbDesktopNotification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDesktopNotification.Location = new System.Drawing.Point(16, 43);
            this.cbDesktopNotification.Name = "cbDesktopNotification";
            this.cbDesktopNotification.Size = new System.Drawing.Size(153, 17);
            this.cbDesktopNotification.TabIndex = 1;
            this.cbDesktopNotification.Text = "Show desktop notifications";
            this.cbDesktopNotification.UseVisualStyleBackColor = true;
            this.cbDesktopNotification.CheckedChanged += new System.EventHandler(this.cbDesktopNotification_CheckedChanged);
            // 
            // cbStartupLoad
            // 
            this.cbStartupLoad.AutoSize = true;
            this.cbStartupLoad.Location = new System.Drawing.Point(16, 19);
            this.cbStartupLoad.Name = "cbStartupLoad";
            this.cbStartupLoad.Size = new System.Drawing.Size(181, 17);
            this.cbStartupLoad.TabIndex = 0;
            this.cbStartupLoad.Text = "Start Svnbox on windows startup";
            this.cbStartupLoad.UseVisualStyleBackColor = true;
            this.cbStartupLoad.CheckedChanged += new System.EventHandler(this.cbStartupLoad_CheckedChanged);
            // 
            // grpGlobalLang
            // 
            this.grpGlobalLang.Controls.Add(this.btnChangeLanguage);
            this.grpGlobalLang.Controls.Add(this.cmbLang);
            this.grpGlobalLang.Location = new System.Drawing.Point(15, 131);
            this.grpGlobalLang.Name = "grpGlobalLang";
            this.grpGlobalLang.Size = new System.Drawing.Size(380, 67);
            this.grpGlobalLang.TabIndex = 17;
            this.grpGlobalLang.TabStop = false;
            this.grpGlobalLang.Text = "Language";
            // 
            // btnChangeLanguage
            // 
            this.btnChangeLanguage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnChangeLanguage.Location = new System.Drawing.Point(252, 22);
            this.btnChangeLanguage.Name = "btnChangeLanguage";
            this.btnChangeLanguage.Size = new System.Drawing.Size(108, 24);
            this.btnChangeLanguage.TabIndex = 17;
            this.btnChangeLanguage.Text = "Change";
            this.btnChangeLanguage.UseVisualStyleBackColor = true;
            this.btnChangeLanguage.Click += new System.EventHandler(this.btnChangeLanguage_Click);
            // 
            // cmbLang
            // 
            this.cmbLang.FormattingEnabled = true;
            this.cmbLang.Location = new System.Drawing.Point(18, 24);
            this.cmbLang.Name = "cmbLang";
            this.cmbLang.Size = new System.Drawing.Size(228, 21);
            this.cmbLang.TabIndex = 16;
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.grpSettingsSvn);
            this.tabSettings.Controls.Add(this.grpSettingsWc);
            this.tabSettings.ImageIndex = 1;
            this.tabSettings.Location = new System.Drawing.Point(4, 25);
            this.tabSettings.Margin = new System.Windows.Forms.Padding(0);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Size = new System.Drawing.Size(407, 211);
            this.tabSettings.TabIndex = 1;
            this.tabSettings.Text = "Settings";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // grpSettingsSvn
            // 
            this.grpSettingsSvn.Controls.Add(this.txtSvnRepository);
            this.grpSettingsSvn.Controls.Add(this.lblPassword);
            this.grpSettingsSvn.Controls.Add(this.lblUsername);
            this.grpSettingsSvn.Controls.Add(this.txtSvnUser);
            this.grpSettingsSvn.Controls.Add(this.txtSvnPassword);
            this.grpSettingsSvn.Location = new System.Drawing.Point(15, 15);
            this.grpSettingsSvn.Name = "grpSettingsSvn";
            this.grpSettingsSvn.Size = new System.Drawing.Size(380, 117);
            this.grpSettingsSvn.TabIndex = 17;
            this.grpSettingsSvn.TabStop = false;
            this.grpSettingsSvn.Text = "Svn repository";
            // 
            // txtSvnRepository
            // 
            this.txtSvnRepository.AutoCompleteCustomSource.AddRange(new string[] {
            "svn://",
            "http://"});
            this.txtSvnRepository.Location = new System.Drawing.Point(20, 27);
            this.txtSvnRepository.Name = "txtSvnRepository";
            this.txtSvnRepository.Size = new System.Drawing.Size(338, 20);
            this.txtSvnRepository.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(193, 58);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(17, 58);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(58, 13);
            this.lblUsername.TabIndex = 4;
            this.lblUsername.Text = "User name";
            // 
            // txtSvnUser
            // 
            this.txtSvnUser.Location = new System.Drawing.Point(20, 76);
            this.txtSvnUser.Name = "txtSvnUser";
            this.txtSvnUser.Size = new System.Drawing.Size(159, 20);
            this.txtSvnUser.TabIndex = 6;
            // 
            // txtSvnPassword
            // 
            this.txtSvnPassword.Location = new System.Drawing.Point(196, 76);
            this.txtSvnPassword.Name = "txtSvnPassword";
            this.txtSvnPassword.PasswordChar = '*';
            this.txtSvnPassword.Size = new System.Drawing.Size(162, 20);
            this.txtSvnPassword.TabIndex = 7;
            // 
            // grpSettingsWc
            // 
            this.grpSettingsWc.Controls.Add(this.txtWorkingCopyPath);
            this.grpSettingsWc.Controls.Add(this.btnSelectWorkingCopy);
            this.grpSettingsWc.Location = new System.Drawing.Point(15, 142);
            this.grpSettingsWc.Name = "grpSettingsWc";
            this.grpSettingsWc.Size = new System.Drawing.Size(380, 57);
            this.grpSettingsWc.TabIndex = 18;
            this.grpSettingsWc.TabStop = false;
            this.grpSettingsWc.Text = "Working Copy";
            // 
            // txtWorkingCopyPath
            // 
            this.txtWorkingCopyPath.Location = new System.Drawing.Point(20, 20);
            this.txtWorkingCopyPath.Name = "txtWorkingCopyPath";
            this.txtWorkingCopyPath.Size = new System.Drawing.Size(263, 20);
            this.txtWorkingCopyPath.TabIndex = 8;
            // 
            // btnSelectWorkingCopy
            // 
            this.btnSelectWorkingCopy.Location = new System.Drawing.Point(287, 20);
            this.btnSelectWorkingCopy.Name = "btnSelectWorkingCopy";
            this.btnSelectWorkingCopy.Size = new System.Drawing.Size(77, 21);
            this.btnSelectWorkingCopy.TabIndex = 2;
            this.btnSelectWorkingCopy.Text = "Browse";
            this.btnSelectWorkingCopy.UseVisualStyleBackColor = true;
            this.btnSelectWorkingCopy.Click += new System.EventHandler(this.btnSelectWC_Click);
            // 
            // tabProfile
            // 
            this.tabProfile.Controls.Add(this.grpProfileNew);
            this.tabProfile.Controls.Add(this.grpProfileLoad);
            this.tabProfile.ImageIndex = 2;
            this.tabProfile.Location = new System.Drawing.Point(4, 25);
            this.tabProfile.Margin = new System.Windows.Forms.Padding(0);
            this.tabProfile.Name = "tabProfile";
            this.tabProfile.Size = new System.Drawing.Size(407, 211);
            this.tabProfile.TabIndex = 2;
            this.tabProfile.Text = "Profile";
            this.tabProfile.UseVisualStyleBackColor = true;
            // 
            // grpProfileNew
            // 
            this.grpProfileNew.Controls.Add(this.txtNewProfil);
            this.grpProfileNew.Controls.Add(this.btnSaveProfil);
            this.grpProfileNew.Location = new System.Drawing.Point(15, 128);
            this.grpProfileNew.Name = "grpProfileNew";
            this.grpProfileNew.Size = new System.Drawing.Size(380, 66);
            this.grpProfileNew.TabIndex = 3;
            this.grpProfileNew.TabStop = false;
            this.grpProfileNew.Text = "New profile";
            // 
            // txtNewProfil
            // 
            this.txtNewProfil.Location = new System.Drawing.Point(18, 22);
            this.txtNewProfil.Name = "txtNewProfil";
            this.txtNewProfil.Size = new System.Drawing.Size(243, 20);
            this.txtNewProfil.TabIndex = 2;
            // 
            // btnSaveProfil
            // 
            this.btnSaveProfil.Location = new System.Drawing.Point(267, 19);
            this.btnSaveProfil.Name = "btnSaveProfil";
            this.btnSaveProfil.Size = new System.Drawing.Size(95, 24);
            this.btnSaveProfil.TabIndex = 1;
            this.btnSaveProfil.Text = "New Profile";
            this.btnSaveProfil.UseVisualStyleBackColor = true;
            this.btnSaveProfil.Click += new System.EventHandler(this.btnSaveProfil_Click);
            // 
            // grpProfileLoad
            // 
            this.grpProfileLoad.Controls.Add(this.btnDeleteProfil);
            this.grpProfileLoad.Controls.Add(this.btnRenameProfil);
            this.grpProfileLoad.Controls.Add(this.btnLoadProfil);
            this.grpProfileLoad.Controls.Add(this.cmbProfil);
            this.grpProfileLoad.Location = new System.Drawing.Point(15, 15);
            this.grpProfileLoad.Name = "grpProfileLoad";
            this.grpProfileLoad.Size = new System.Drawing.Size(380, 107);
            this.grpProfileLoad.TabIndex = 2;
            this.grpProfileLoad.TabStop = false;
            this.grpProfileLoad.Text = "Load / Rename profile";
            // 
            // btnDeleteProfil
            // 
            this.btnDeleteProfil.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDeleteProfil.Location = new System.Drawing.Point(129, 68);
            this.btnDeleteProfil.Name = "btnDeleteProfil";
            this.btnDeleteProfil.Size = new System.Drawing.Size(95, 24);
            this.btnDeleteProfil.TabIndex = 1;
            this.btnDeleteProfil.Text = "Delete Profile";
            this.btnDeleteProfil.UseVisualStyleBackColor = true;
            this.btnDeleteProfil.Click += new System.EventHandler(this.btnDeleteProfil_Click);
            // 
            // btnRenameProfil
            // 
            this.btnRenameProfil.Enabled = false;
            this.btnRenameProfil.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRenameProfil.Location = new System.Drawing.Point(18, 68);
            this.btnRenameProfil.Name = "btnRenameProfil";
            this.btnRenameProfil.Size = new System.Drawing.Size(95, 24);
            this.btnRenameProfil.TabIndex = 1;
            this.btnRenameProfil.Text = "Rename Profile";
            this.btnRenameProfil.UseVisualStyleBackColor = true;
            this.btnRenameProfil.Click += new System.EventHandler(this.btnRenameProfil_Click);
            // 
            // btnLoadProfil
            // 
            this.btnLoadProfil.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLoadProfil.Location = new System.Drawing.Point(267, 68);
            this.btnLoadProfil.Name = "btnLoadProfil";
            this.btnLoadProfil.Size = new System.Drawing.Size(95, 24);
            this.btnLoadProfil.TabIndex = 1;
            this.btnLoadProfil.Text = "Load Profile";
            this.btnLoadProfil.UseVisualStyleBackColor = true;
            this.btnLoadProfil.Click += new System.EventHandler(this.btnLoadProfil_Click);
            // 
            // cmbProfil
            // 
            this.cmbProfil.FormattingEnabled = true;
            this.cmbProfil.Location = new System.Drawing.Point(18, 29);
            this.cmbProfil.Name = "cmbProfil";
            this.cmbProfil.Size = new System.Drawing.Size(344, 21);
            this.cmbProfil.TabIndex = 0;
            this.cmbProfil.SelectedIndexChanged += new System.EventHandler(this.cmbProfil_SelectedIndexChanged);
            this.cmbProfil.TextChanged += new System.EventHandler(this.cmbProfil_TextChanged);
            // 
            // tabAdvance
            // 
            this.tabAdvance.Controls.Add(this.grpSyncDelay);
            this.tabAdvance.ImageIndex = 3;
            this.tabAdvance.Location = new System.Drawing.Point(4, 25);
            this.tabAdvance.Name = "tabAdvance";
            this.tabAdvance.Padding = new System.Windows.Forms.Padding(3);
            this.tabAdvance.Size = new System.Drawing.Size(407, 211);
            this.tabAdvance.TabIndex = 3;
            this.tabAdvance.Text = "Advance";
            this.tabAdvance.UseVisualStyleBackColor = true;
            // 
            // grpSyncDelay
            // 
            this.grpSyncDelay.Location = new System.Drawing.Point(15, 15);
            this.grpSyncDelay.Name = "grpSyncDelay";
            this.grpSyncDelay.Size = new System.Drawing.Size(380, 62);
            this.grpSyncDelay.TabIndex = 0;
            this.grpSyncDelay.TabStop = false;
            this.grpSyncDelay.Text = "Sync check delay";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(394, 216);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 27);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(293, 216);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 27);
            this.btnSave.TabIndex = 21;
            this.btnSave.Text = "OK";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnActiveTab0
            // 
            this.btnActiveTab0.BackColor = System.Drawing.Color.MintCream;
            this.btnActiveTab0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnActiveTab0.FlatAppearance.BorderColor = System.Drawing.Color.PaleTurquoise;
            this.btnActiveTab0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActiveTab0.Image = ((System.Drawing.Image)(resources.GetObject("btnActiveTab0.Image")));
            this.btnActiveTab0.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnActiveTab0.Location = new System.Drawing.Point(6, 9);
            this.btnActiveTab0.Name = "btnActiveTab0";
            this.btnActiveTab0.Size = new System.Drawing.Size(75, 59);
            this.btnActiveTab0.TabIndex = 26;
            this.btnActiveTab0.Text = "General";
            this.btnActiveTab0.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnActiveTab0.UseVisualStyleBackColor = false;
            this.btnActiveTab0.Click += new System.EventHandler(this.btnActiveTab0_Click);
            // 
            // btnActiveTab1
            // 
            this.btnActiveTab1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnActiveTab1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnActiveTab1.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnActiveTab1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnActiveTab1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActiveTab1.Image = ((System.Drawing.Image)(resources.GetObject("btnActiveTab1.Image")));
            this.btnActiveTab1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnActiveTab1.Location = new System.Drawing.Point(6, 69);
            this.btnActiveTab1.Name = "btnActiveTab1";
            this.btnActiveTab1.Size = new System.Drawing.Size(75, 59);
            this.btnActiveTab1.TabIndex = 27;
            this.btnActiveTab1.Text = "Settings";
            this.btnActiveTab1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnActiveTab1.UseVisualStyleBackColor = false;
            this.btnActiveTab1.Click += new System.EventHandler(this.btnActiveTab1_Click);
            // 
            // btnActiveTab2
            // 
            this.btnActiveTab2.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnActiveTab2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnActiveTab2.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnActiveTab2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActiveTab2.Image = ((System.Drawing.Image)(resources.GetObject("btnActiveTab2.Image")));
            this.btnActiveTab2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnActiveTab2.Location = new System.Drawing.Point(6, 129);
            this.btnActiveTab2.Name = "btnActiveTab2";
            this.btnActiveTab2.Size = new System.Drawing.Size(75, 59);
            this.btnActiveTab2.TabIndex = 28;
            this.btnActiveTab2.Text = "Profiles";
            this.btnActiveTab2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnActiveTab2.UseVisualStyleBackColor = false;
            this.btnActiveTab2.Click += new System.EventHandler(this.btnActiveTab2_Click);
            // 
            // btnActiveTab3
            // 
            this.btnActiveTab3.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnActiveTab3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnActiveTab3.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnActiveTab3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActiveTab3.Image = ((System.Drawing.Image)(resources.GetObject("btnActiveTab3.Image")));
            this.btnActiveTab3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnActiveTab3.Location = new System.Drawing.Point(6, 189);
            this.btnActiveTab3.Name = "btnActiveTab3";
            this.btnActiveTab3.Size = new System.Drawing.Size(75, 59);
            this.btnActiveTab3.TabIndex = 29;
            this.btnActiveTab3.Text = "Advance";
            this.btnActiveTab3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnActiveTab3.UseVisualStyleBackColor = false;
            this.btnActiveTab3.Click += new System.EventHandler(this.btnActiveTab3_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupBox1.Controls.Add(this.btnActiveTab0);
            this.groupBox1.Controls.Add(this.btnActiveTab3);
            this.groupBox1.Controls.Add(this.btnActiveTab2);
            this.groupBox1.Controls.Add(this.btnActiveTab1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(2, -4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(86, 255);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Image = global::svnbox.Properties.Resources.info_icon;
            this.linkLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.Teal;
            this.linkLabel1.Location = new System.Drawing.Point(97, 223);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Padding = new System.Windows.Forms.Padding(19, 2, 0, 0);
            this.linkLabel1.Size = new System.Drawing.Size(44, 15);
            this.linkLabel1.TabIndex = 31;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Info";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // frmProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 252);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.tabsControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::svnbox.Properties.Resources.AppIcon16;
            this.MaximizeBox = false;
            this.Name = "frmProfile";
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Hide);
            this.Load += new System.EventHandler(this.onFormLoad);
            this.tabsControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.grpGeneralChecks.ResumeLayout(false);
            this.grpGeneralChecks.PerformLayout();
            this.grpGlobalLang.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.grpSettingsSvn.ResumeLayout(false);
            this.grpSettingsSvn.PerformLayout();
            this.grpSettingsWc.ResumeLayout(false);
            this.grpSettingsWc.PerformLayout();
            this.tabProfile.ResumeLayout(false);
            this.grpProfileNew.ResumeLayout(false);
            this.grpProfileNew.PerformLayout();
            this.grpProfileLoad.ResumeLayout(false);
            this.tabAdvance.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
