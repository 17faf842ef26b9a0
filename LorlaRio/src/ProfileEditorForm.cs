/*
 * Edits and launches profiles. A check-box tree on the left picks which settings panel fills the
 * right side of the split container, and each node's check box marks whether that section is
 * active. The Settings property is the only bridge between the panels and a Profile: its getter
 * gathers every panel's values plus the tree's check states into a new Profile, and its setter
 * pushes a loaded Profile back into check boxes and panels. Selecting a name in the combo loads
 * through LorlaRioConfig.GetProfile, and saving and launching both read Settings. Plugins from
 * Launcher.Plugins get their own top-level nodes and take part in both directions, while a static
 * update path fetches a version and link over HTTP and starts the downloaded file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using LorlaRio.Types;
using LorlaRio.Properties;

namespace LorlaRio
{
	public partial class ProfileEditorForm : Form
	{
        /// <summary>
        /// Static, so the value is shared by every instance of the form; within this class it is
        /// reached only through the property below.
        /// </summary>
        private static Profile currentProfile = null;

        public static Profile CurrentProfile
        {
            get { return ProfileEditorForm.currentProfile; }
            set { ProfileEditorForm.currentProfile = value; }
        }

        /// <summary>
        /// Panels are created once per form and reused for every loaded profile; cmdNew_Click
        /// replaces them all with fresh instances, so a reference kept to an old panel no longer
        /// matches what is shown or saved.
        /// </summary>
        private ArmedAssault2GameControl armedAssault2GameControl = new ArmedAssault2GameControl();
        private ArmedAssault2ModsControl armedAssault2ModsControl = new ArmedAssault2ModsControl();
        private ArmedAssault2SoundControl armedAssault2SoundControl = new ArmedAssault2SoundControl();
        private ArmedAssault2GameserverControl armedAssault2GameserverControl = new ArmedAssault2GameserverControl();

        private ArmedAssaultGameControl armedAssaultGameControl = new ArmedAssaultGameControl();
        private ArmedAssaultGameserverControl armedAssaultGameserverControl = new ArmedAssaultGameserverControl();
        private ArmedAssaultSoundControl armedAssaultSoundControl = new ArmedAssaultSoundControl();
        private ArmedAssaultModsControl armedAssaultModsControl = new ArmedAssaultModsControl();
		private TeamspeakControl teamspeakControl = new TeamspeakControl();
        private TeamspeakOverlayControl teamspeakOverlayControl = new TeamspeakOverlayControl();
        private ExternalApplicationControl externalApplicationControl = new ExternalApplicationControl();

		/// <summary>
		/// User-facing strings are looked up by key in the embedded "LorlaRio.Messages" resource;
		/// GetString returns null for an unknown key, which the string concatenations below then
		/// treat as empty text.
		/// </summary>
		private static ResourceManager rm = new ResourceManager("LorlaRio.Messages",typeof(ProfileEditorForm).Assembly);

		/// <summary>
		/// The order matters: the tree's Tags must point at the panels before the change handler
		/// runs, because loading a profile writes into those panels through Settings. The handler
		/// is called directly so that the name the designer code placed in the combo text from the
		/// last-used setting is loaded at start-up without any user selection.
		/// </summary>
		public ProfileEditorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            InitializeMainTree();
			cmbProfiles.Items.AddRange(LorlaRioConfig.ProfileNames);
			cmbProfiles_SelectedIndexChanged(cmbProfiles,new EventArgs());
            // A failure to create the folder is ignored, and start-up carries on without it.
            if (!Directory.Exists(LorlaRioConfig.ProfilePath))
            {
                try { Directory.CreateDirectory(LorlaRioConfig.ProfilePath); }
                catch { }
            }
            // Registers this form with the plugin host; the closing handler clears the
            // registration again.
            Launcher.Plugins.RenretraLauncher = this;
		}

        /// <summary>
        /// Pulls the form back inside the working area of its screen, since its location is bound
        /// to a saved setting and may lie off-screen. The top and left checks run first, so for a
        /// form taller than the area the bottom check wins: height 900 with a working-area Bottom
        /// of 768 first sets Top to 0, then 0 + 900 &gt; 768 sets Top to -132.
        /// </summary>
        private void EnsureVisible()
        {
            Screen onScreen = Screen.FromControl(this);

            if (Location.Y < 0) this.Top = 0;
            if (Location.X < 0) this.Left = 0;

            if (Location.Y + this.Height > onScreen.WorkingArea.Bottom) this.Top = onScreen.WorkingArea.Bottom - this.Height;
            if (Location.X + this.Width > onScreen.WorkingArea.Right) this.Left = onScreen.WorkingArea.Right - this.Width;
        }

		/// <summary>
		/// Each node's Tag holds the panel it shows, and AfterSelect, Settings and cmdNew_Click all
		/// find nodes by the same keys, which come from the Name values in the designer code. A key
		/// that no longer matches makes the indexer return null, and the following member access
		/// throws.
		/// </summary>
		private void InitializeMainTree()
		{
            armedAssault2GameControl.Dock = DockStyle.Fill;
            profileTree.Nodes["arma2Node"].Tag = armedAssault2GameControl;

            armedAssault2ModsControl.Dock = DockStyle.Fill;
            profileTree.Nodes["arma2Node"].Nodes["arma2ModsNode"].Tag = armedAssault2ModsControl;

            armedAssault2SoundControl.Dock = DockStyle.Fill;
            profileTree.Nodes["arma2Node"].Nodes["arma2SoundNode"].Tag = armedAssault2SoundControl;

			armedAssault2GameserverControl.Dock = DockStyle.Fill;
            profileTree.Nodes["arma2Node"].Nodes["arma2ServerNode"].Tag = armedAssault2GameserverControl;

			armedAssaultGameControl.Dock = DockStyle.Fill;
			profileTree.Nodes["ArmA"].Tag = armedAssaultGameControl;

			armedAssaultGameserverControl.Dock = DockStyle.Fill;
			profileTree.Nodes["ArmA"].Nodes["ServerSelect"].Tag = armedAssaultGameserverControl;

			armedAssaultSoundControl.Dock = DockStyle.Fill;
			profileTree.Nodes["ArmA"].Nodes["InGameSound"].Tag = armedAssaultSoundControl;

			armedAssaultModsControl.Dock = DockStyle.Fill;
			profileTree.Nodes["ArmA"].Nodes["mods"].Tag = armedAssaultModsControl;

            teamspeakControl.Dock = DockStyle.Fill;
            profileTree.Nodes["TeamSpeak"].Tag = teamspeakControl;

            teamspeakOverlayControl.Dock = DockStyle.Fill;
            profileTree.Nodes["TeamSpeak"].Nodes["TSO"].Tag = teamspeakOverlayControl;

            externalApplicationControl.Dock = DockStyle.Fill;
            profileTree.Nodes["ExternalApplication"].Tag = externalApplicationControl;

            // Each plugin becomes a top-level node keyed by its instance Name, and that key is how
            // AfterSelect, AfterCheck and the Settings setter find the plugin again. The indexer
            // returns the first node with a given key, so a plugin Name equal to a built-in key
            // would be looked up as the built-in node.
            TreeNode pluginNode;
            foreach (AvailablePlugin plugin in Launcher.Plugins.AvailablePlugins)
            {
                pluginNode = profileTree.Nodes.Add(plugin.Instance.Name, plugin.Instance.Title);
                plugin.Instance.UserInterface.Dock = DockStyle.Fill;
                pluginNode.Tag = plugin.Instance.UserInterface;
            }

            // Expands every group so that all sub-sections are visible from the start.
            profileTree.ExpandAll();
		}

        /// <summary>
        /// Replaces the right-hand panel with the control in the selected node's Tag. Both sound
        /// panels reload their list each time they are shown, and a plugin whose Name matches the
        /// node key is asked to refresh its interface. Any exception, such as a Tag that is not a
        /// UserControl, is discarded, leaving the panel area as far as it got.
        /// </summary>
        private void ProfileTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			{
				splitContainer.Panel2.Controls.Clear();
				splitContainer.Panel2.Controls.Add((UserControl)e.Node.Tag);
				if (e.Node.Tag is ArmedAssaultSoundControl)
				{
					((ArmedAssaultSoundControl)e.Node.Tag).ReloadSoundList();
				}
                if (e.Node.Tag is ArmedAssault2SoundControl)
                {
                    ((ArmedAssault2SoundControl)e.Node.Tag).ReloadSoundList();
                }

                AvailablePlugin plugin = Launcher.Plugins.AvailablePlugins.Find(e.Node.Name);
                if (plugin!=null)
                {
                    plugin.Instance.UpdateInterface();
                }
			}
			catch
			{
			}
		}

        /// <summary>
        /// Only plugin nodes react here; built-in sections keep their state in the tree until the
        /// Settings getter reads it. AfterCheck is also raised when code assigns Checked, so
        /// loading a profile through the Settings setter calls ChangeActivation on the matching
        /// plugins as well.
        /// </summary>
        private void ProfileTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                AvailablePlugin plugin = Launcher.Plugins.AvailablePlugins.Find(e.Node.Name);
                if (plugin != null)
                {
                    plugin.Instance.ChangeActivation(e.Node.Checked);
                }
            }
            catch
            {
            }
        }

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (dlgAbout diag = new dlgAbout())
				diag.ShowDialog();
		}

		private void cmdSaveProfile_Click(object sender, EventArgs e)
		{
			SaveProfile();
		}

		/// <summary>
		/// An empty name is refused with a message before anything is written. The name comes from
		/// the combo text, so typing a new name and saving creates a new entry, and it is added to
		/// the list only when not already present, which keeps the list free of duplicates.
		/// </summary>
		private void SaveProfile()
		{
			if (cmbProfiles.Text=="")
			{
				MessageBox.Show(rm.GetString("enter_profile_name"));
				return;
			}
			Profile profile = Settings;
			LorlaRioConfig.SaveProfile(profile);
			if (!cmbProfiles.Items.Contains(cmbProfiles.Text))
			{
				cmbProfiles.Items.Add(cmbProfiles.Text);
			}
		}

        /// <summary>
        /// The getter builds a new Profile on every read. Each section's Activated flag is taken
        /// from its tree check box and overwrites whatever the panel returned, so the tree is the
        /// single source of activation state. A plugin contributes an entry only when its
        /// ProfileSettings is non-null.
        /// </summary>
        public Profile Settings
		{
			get 
			{
				Profile p = new Profile();
				p.Name = cmbProfiles.Text;
                p.ArmedAssault2 = armedAssault2GameControl.Settings;
                p.ArmedAssault2.Activated = profileTree.Nodes["arma2Node"].Checked;
                p.ArmedAssault2Mods = armedAssault2ModsControl.Settings;
                p.ArmedAssault2Mods.Activated = profileTree.Nodes["arma2Node"].Nodes["arma2ModsNode"].Checked;
                p.ArmedAssault2Sounds = armedAssault2SoundControl.Settings;
                p.ArmedAssault2Sounds.Activated = profileTree.Nodes["arma2Node"].Nodes["arma2SoundNode"].Checked;
                p.ArmedAssault2Server = armedAssault2GameserverControl.Settings;
                p.ArmedAssault2Server.Activated = profileTree.Nodes["arma2Node"].Nodes["arma2ServerNode"].Checked;
				p.ArmedAssault = armedAssaultGameControl.Settings;
                p.ArmedAssault.Activated = profileTree.Nodes["ArmA"].Checked;
                p.GameserverSettings = armedAssaultGameserverControl.Settings;
                p.GameserverSettings.Activated = profileTree.Nodes["ArmA"].Nodes["ServerSelect"].Checked;
				p.SoundSettings = armedAssaultSoundControl.Settings;
                p.SoundSettings.Activated = profileTree.Nodes["ArmA"].Nodes["InGameSound"].Checked;
				p.ModSettings = armedAssaultModsControl.Settings;
                p.ModSettings.Activated = profileTree.Nodes["ArmA"].Nodes["mods"].Checked;
				p.TeamspeakSettings = teamspeakControl.Settings;
                p.TeamspeakSettings.Activated = profileTree.Nodes["TeamSpeak"].Checked;
                p.Teamspeakoverlaysettings = teamspeakOverlayControl.Settings;
                p.Teamspeakoverlaysettings.Activated = profileTree.Nodes["TeamSpeak"].Nodes["TSO"].Checked;
                p.ExternalApplicationSettings = externalApplicationControl.Settings;
                p.ExternalApplicationSettings.Activated = profileTree.Nodes["ExternalApplication"].Checked;

                PluginProfile pluginProfile;
                foreach (AvailablePlugin plugin in Launcher.Plugins.AvailablePlugins)
                {
                    if (plugin.Instance.ProfileSettings != null)
                    {
                        pluginProfile = new PluginProfile(plugin.Instance.ProfileSettings);
                        p.PluginSettings.Add(pluginProfile);
                    }
                }

				return p;
			}
			// Each built-in section gets its check state applied just before its panel receives
			// the settings, and the plugins are handled after all built-in sections.
			set 
			{
                profileTree.Nodes["arma2Node"].Checked = value.ArmedAssault2.Activated;
				armedAssault2GameControl.Settings = value.ArmedAssault2;
                profileTree.Nodes["arma2Node"].Nodes["arma2ModsNode"].Checked = value.ArmedAssault2Mods.Activated;
				armedAssault2ModsControl.Settings = value.ArmedAssault2Mods;
                profileTree.Nodes["arma2Node"].Nodes["arma2SoundNode"].Checked = value.ArmedAssault2Sounds.Activated;
				armedAssault2SoundControl.Settings = value.ArmedAssault2Sounds;
                profileTree.Nodes["arma2Node"].Nodes["arma2ServerNode"].Checked = value.ArmedAssault2Server.Activated;
				armedAssault2GameserverControl.Settings = value.ArmedAssault2Server;

                profileTree.Nodes["ArmA"].Checked = value.ArmedAssault.Activated;
				armedAssaultGameControl.Settings = value.ArmedAssault;
                profileTree.Nodes["ArmA"].Nodes["ServerSelect"].Checked = value.GameserverSettings.Activated;
				armedAssaultGameserverControl.Settings = value.GameserverSettings;
                profileTree.Nodes["ArmA"].Nodes["InGameSound"].Checked = value.SoundSettings.Activated;
				armedAssaultSoundControl.Settings = value.SoundSettings;
                profileTree.Nodes["ArmA"].Nodes["mods"].Checked = value.ModSettings.Activated;
				armedAssaultModsControl.Settings = value.ModSettings;

                profileTree.Nodes["TeamSpeak"].Checked = value.TeamspeakSettings.Activated;
				teamspeakControl.Settings = value.TeamspeakSettings;
                profileTree.Nodes["TeamSpeak"].Nodes["TSO"].Checked = value.Teamspeakoverlaysettings.Activated;
                teamspeakOverlayControl.Settings = value.Teamspeakoverlaysettings;
                profileTree.Nodes["ExternalApplication"].Checked = value.ExternalApplicationSettings.Activated;
                externalApplicationControl.Settings = value.ExternalApplicationSettings;

                // Plugins that use global activation and are globally switched on get checked no
                // matter what the profile says; the try absorbs a lookup that finds no node for
                // that Name.
                foreach (AvailablePlugin plugin in Launcher.Plugins.AvailablePlugins)
                {
                    if (plugin.Instance.GlobalActivation && plugin.Instance.GlobalSettings.Activated)
                    {
                        try
                        {
                            profileTree.Nodes[plugin.Instance.Name].Checked = plugin.Instance.GlobalSettings.Activated;
                        }
                        catch
                        {
                        }
                    }
                }

                AvailablePlugin avPlugin;
                // Stored plugin entries are matched to loaded plugins by name, and entries with no
                // loaded plugin are skipped. The profile's own flag sets the check box only for
                // plugins without global activation, so global activation takes precedence, while
                // the stored settings are handed to the plugin in either case.
                foreach (PluginProfile plugin in value.PluginSettings)
                {
                    avPlugin = Launcher.Plugins.AvailablePlugins.Find(plugin.Name);
                    if (avPlugin!=null)
                    {
                        try
                        {
                            if (!avPlugin.Instance.GlobalActivation)
                            {
                                profileTree.Nodes[plugin.Name].Checked = plugin.Activated;
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            avPlugin.Instance.ProfileSettings = plugin;
                        }
                        catch
                        {
                        }
                    }
                }
			}

		}

		/// <summary>
		/// Also called directly from the constructor, where it loads the last-used profile.
		/// </summary>
		private void cmbProfiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			LoadProfile(cmbProfiles.Text);
		}

		/// <summary>
		/// A null result from GetProfile leaves the current check boxes and panels untouched, so an
		/// unknown or empty name changes nothing on screen.
		/// </summary>
		private void LoadProfile(string profilename)
		{
			Profile profile = LorlaRioConfig.GetProfile(profilename);
			if (profile!=null)
			{
				Settings = profile;
			}
		}

		/// <summary>
		/// The confirmation text is assembled from three resource strings around the quoted name.
		/// On Yes the profile is deleted by name, removed from the list and the name cleared, but
		/// the panels keep showing its values, so saving right away under a new name stores them
		/// again.
		/// </summary>
		private void cmdDeleteProfile_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(rm.GetString("delete_profile_start")+" '"+cmbProfiles.Text+"' "+rm.GetString("delete_profile_end"),rm.GetString("delete_profile_short"),MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				LorlaRioConfig.DeleteProfile(cmbProfiles.Text);
				cmbProfiles.Items.Remove(cmbProfiles.Text);
				cmbProfiles.Text = "";
			}
		}

		/// <summary>
		/// The profile is captured from the panels at click time, so unsaved edits are launched
		/// without being written to disk. Global plugin settings are persisted first, and the wait
		/// cursor remains until Launcher.Launch returns.
		/// </summary>
		private void cmdLaunch_Click(object sender, EventArgs e)
		{
            Profile profile = Settings;
            Launcher.Plugins.SaveGlobalPluginSettings();
            Cursor = Cursors.WaitCursor;
            Launcher.Launch(profile);
            Cursor = Cursors.Default;
		}

		/// <summary>
		/// Stores the combo text so that the designer binding restores it on the next start, then
		/// persists global plugin settings and unregisters this form from the plugin host.
		/// </summary>
		private void RenreTraLauncher_FormClosing(object sender, FormClosingEventArgs e)
		{
			Properties.Settings.Default.LastUsedProfile = cmbProfiles.Text;
			Properties.Settings.Default.Save();
            Launcher.Plugins.SaveGlobalPluginSettings();
            Launcher.Plugins.RenretraLauncher = null;
		}

		private void autoUpdateToolStripMenuItem_Click(object sender, EventArgs e)
		{
            AutoUpdate();
		}

        /// <summary>
        /// Shorthand that reports every outcome, including being up to date.
        /// </summary>
        public static void AutoUpdate() { AutoUpdate(false); }
        public static void AutoUpdate(bool quietIfNoUpdateAvailable)
        {
            string[] versionInfo;
            Version newVersion = null;
            string downloadLink = "";       
            try
            {
                versionInfo = GetCurrentVersion().Split('\n');
                newVersion = new Version(versionInfo[0]);
                downloadLink = versionInfo[1];
            }
            catch (Exception ex)
            {
                if (!quietIfNoUpdateAvailable)
                {
                    MessageBox.Show(rm.GetString("error") + ": " + ex.Message);
                }
                return;
            }

            // Version compares component by component, so 1.10 counts as newer than 1.9.
            if (newVersion == null || newVersion <= Assembly.GetExecutingAssembly().GetName().Version)
            {
                if (!quietIfNoUpdateAvailable)
                {
                    MessageBox.Show(rm.GetString("up_to_date") + ".");
                }
                return;
            }

            if (MessageBox.Show(rm.GetString("new_version") + ": " + newVersion.ToString() + "\r\n\r\n" + rm.GetString("download_start") + " '" + downloadLink + "' " + rm.GetString("download_end"), rm.GetString("download_short"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    // The file is saved in the start-up folder under the last path segment of the
                    // link; a dialog result other than OK ends the update without starting
                    // anything.
                    dlgDownloadProgress prog = new dlgDownloadProgress(downloadLink, Application.StartupPath + Path.DirectorySeparatorChar + Path.GetFileName(downloadLink));
                    if (prog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(rm.GetString("download_failed") + ": " + ex.Message);
                    return;
                }
                try
                {
                    // The downloaded file is started as a new process and this application exits;
                    // a failure to start it shows a message and leaves the application running.
                    Process.Start(Application.StartupPath + Path.DirectorySeparatorChar + Path.GetFileName(downloadLink));
                    Application.Exit();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(rm.GetString("installation_failed") + ": " + ex.Message);
                    return;
                }
            }
        }

		/// <summary>
		/// Reads the whole response body in 8192-byte chunks until Read returns 0, decoding each
		/// chunk as ASCII and appending it. Decoding chunk by chunk cannot split a character,
		/// because ASCII maps one byte to one character. Exceptions from the request or read
		/// propagate to AutoUpdate's catch.
		/// </summary>
		private static string GetCurrentVersion()
		{
			StringBuilder sb = new StringBuilder();
			byte[] buffer = new byte[8192];

			HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(LorlaRioConfig.AutoUpdateURL);
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			Stream resStream = response.GetResponseStream();

			string tempString = null;
			int count = 0;

			do
			{
				// Benötigte Datei vom Internetserver empfangen
				count = resStream.Read(buffer, 0, buffer.Length);

				if (count != 0)
				{
					tempString = Encoding.ASCII.GetString(buffer, 0, count);
					sb.Append(tempString);
				}
			}
			while (count > 0);
			response.Close();

			return sb.ToString();
		}

		/// <summary>
		/// Starts a blank profile by clearing the name and replacing every built-in panel with a
		/// new instance, then re-pointing each node's Tag just as InitializeMainTree does. Tree
		/// check boxes and plugin settings are left as they were.
		/// </summary>
		private void cmdNew_Click(object sender, EventArgs e)
		{
            cmbProfiles.Text = "";
			Cursor = Cursors.WaitCursor;
            armedAssault2GameControl = new ArmedAssault2GameControl();
            armedAssault2GameControl.Dock = DockStyle.Fill;
            profileTree.Nodes["arma2Node"].Tag = armedAssault2GameControl;

            armedAssault2ModsControl = new ArmedAssault2ModsControl();
            armedAssault2ModsControl.Dock = DockStyle.Fill;
            profileTree.Nodes["arma2Node"].Nodes["arma2ModsNode"].Tag = armedAssault2ModsControl;

            armedAssault2SoundControl = new ArmedAssault2SoundControl();
            armedAssault2SoundControl.Dock = DockStyle.Fill;
            profileTree.Nodes["arma2Node"].Nodes["arma2SoundNode"].Tag = armedAssault2SoundControl;

            armedAssault2GameserverControl = new ArmedAssault2GameserverControl();
            armedAssault2GameserverControl.Dock = DockStyle.Fill;
            profileTree.Nodes["arma2Node"].Nodes["arma2ServerNode"].Tag = armedAssault2GameserverControl;

            armedAssaultGameControl = new ArmedAssaultGameControl();
            armedAssaultGameControl.Dock = DockStyle.Fill;
            profileTree.Nodes["ArmA"].Tag = armedAssaultGameControl;

            armedAssaultGameserverControl = new ArmedAssaultGameserverControl();
            armedAssaultGameserverControl.Dock = DockStyle.Fill;
            profileTree.Nodes["ArmA"].Nodes["ServerSelect"].Tag = armedAssaultGameserverControl;

            armedAssaultSoundControl = new ArmedAssaultSoundControl();
            armedAssaultSoundControl.Dock = DockStyle.Fill;
            profileTree.Nodes["ArmA"].Nodes["InGameSound"].Tag = armedAssaultSoundControl;

            armedAssaultModsControl = new ArmedAssaultModsControl();
            armedAssaultModsControl.Dock = DockStyle.Fill;
            profileTree.Nodes["ArmA"].Nodes["mods"].Tag = armedAssaultModsControl;

            teamspeakControl = new TeamspeakControl();
            teamspeakControl.Dock = DockStyle.Fill;
            profileTree.Nodes["TeamSpeak"].Tag = teamspeakControl;

            teamspeakOverlayControl = new TeamspeakOverlayControl();
            teamspeakOverlayControl.Dock = DockStyle.Fill;
            profileTree.Nodes["TeamSpeak"].Nodes["TSO"].Tag = teamspeakOverlayControl;

            externalApplicationControl = new ExternalApplicationControl();
            externalApplicationControl.Dock = DockStyle.Fill;
            profileTree.Nodes["ExternalApplication"].Tag = externalApplicationControl;

            // Without this the right side would keep the old panel, whose edits would no longer
            // reach Settings because no field refers to it.
            splitContainer.Panel2.Controls.Clear();
            if (profileTree.SelectedNode != null)
            {
                splitContainer.Panel2.Controls.Add((UserControl)profileTree.SelectedNode.Tag);
            }
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Settings are saved before the dialog opens. On OK only the first-game mods panel is
		/// refreshed: its watcher path is reset, the cached installed-mods list is set to null and
		/// the mod list is updated.
		/// </summary>
		private void cmdOptions_Click(object sender, System.EventArgs e)
		{
			Properties.Settings.Default.Save();
			dlgOptions diag = new dlgOptions();
			if (diag.ShowDialog()==DialogResult.OK)
			{
				armedAssaultModsControl.SetFileSystemWatcherPath();
				LorlaRioConfig.Arma.InstalledMods = null;
				armedAssaultModsControl.UpdateModList();
			}
		}

		private void helpToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Opens the help address through the shell, so the system's default handler for it is
			// used.
			Process.Start(LorlaRioConfig.HelpURL);
		}

        /// <summary>
        /// Runs once the form is first shown, after the bound saved location has been applied, so
        /// the position check sees the final placement.
        /// </summary>
        private void RenreTraLauncher_Shown(object sender, System.EventArgs e)
        {
            EnsureVisible();
        }

        /// <summary>
        /// The plugin dialog is modal, so this handler returns only once it closes.
        /// </summary>
        private void pluginsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            dlgPlugins diag = new dlgPlugins();
            diag.ShowDialog();
        }
    }
}
