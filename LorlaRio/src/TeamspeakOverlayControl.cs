/*
 * Fills the panel from saved settings and config, hands back the two checkbox options as a new
 * profile, and starts the overlay with that profile. The path text box is bound to the
 * TeamspeakOverlayExecutable setting, so edits to it update the setting.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LorlaRio
{
	/// <summary>
	/// Settings panel for the Teamspeak overlay.
	/// </summary>
	public partial class TeamspeakOverlayControl : UserControl
	{
		public TeamspeakOverlayControl()
		{
			InitializeComponent();

            try
            {
                // An empty saved path is seeded from LorlaRioConfig. The text box is set too,
                // because changing the setting alone does not refresh the bound box here. Any
                // exception leaves the box blank.
                if (LorlaRio.Properties.Settings.Default.TeamspeakOverlayExecutable == "")
                {
                    LorlaRio.Properties.Settings.Default.TeamspeakOverlayExecutable = LorlaRioConfig.TeamspeakOverlayExecutable;
                    tso_path_tbox.Text = LorlaRioConfig.TeamspeakOverlayExecutable;
                }
            }
            catch
            {
                tso_path_tbox.Text = "";
            }
            

            try
            {
                tso_username.Text = LorlaRioConfig.TeamspeakOverlayNickname;
            }
            catch
            {
                tso_username.Text = "";
            }
		}

		/// <summary>
		/// The getter builds a fresh profile from the two checkboxes on each read. The setter
		/// copies only those two flags. Nickname and path are not part of the profile.
		/// </summary>
		public TeamspeakOverlayProfile Settings {
			get {
				TeamspeakOverlayProfile settings = new TeamspeakOverlayProfile();

                settings.EnableOnStart = tso_enable.Checked;
                settings.NoBetaWarning = tso_warnings.Checked;

				return settings;
			}
			set {
                tso_enable.Checked = value.EnableOnStart;
                tso_warnings.Checked = value.NoBetaWarning;
			}
		}

        private void tso_select_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                tso_path_tbox.Text = openFileDialog.FileName;
                // The chosen file updates both the bound text box and LorlaRioConfig.
                LorlaRioConfig.TeamspeakOverlayExecutable = openFileDialog.FileName;
            }
        }

        private void cmdLaunch_Click(object sender, EventArgs e)
        {
            // Settings is read here, so the launch uses the checkbox states at click time.
            Launcher.LaunchTSO(Settings);
        }
	}
}
