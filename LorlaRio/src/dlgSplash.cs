/*
 * Runs a borderless launcher window: the user picks a profile from a pop-up list, status LEDs
 * report the game server, the Teamspeak server and the Teamspeak overlay, and the launch image
 * starts the game with that profile. SelectProfile loads the profile into the shared
 * ProfileEditorForm.CurrentProfile and calls StartQuery, which replaces both BackgroundWorkers.
 * Each worker polls its server in a loop and pushes results through SwitchLed, SetLabelText and
 * SetTooltip, which marshal to the UI thread. The last query objects stay in tcom and gsinfo for
 * the info dialogs. Two 40 ms timers fade the form in and out through the shared opacity field,
 * and the form only closes at the end of the fade-out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Resources;
using System.Diagnostics;

namespace LorlaRio
{
	public partial class dlgSplash : Form
	{
		#region Constructor

		public dlgSplash()
		{
			// Designer
			InitializeComponent();

			// Set Up Overlay
			lblSelectedProfile.Text = "";
			// Each player count label is moved into its LED picture box so its Transparent back
			// colour shows the LED image behind it; the new Location is relative to that box, e.g.
			// (8, 20) inside the Teamspeak LED at (206, 184).
			this.picTsLed.Controls.Add(this.lblTsPlayers);
			this.lblTsPlayers.Location = new Point(8, 20);
			this.picArmaLed.Controls.Add(this.lblArmaPlayers);
			this.lblArmaPlayers.Location = new Point(8, 20);
			// The profile name label becomes a child of picProfileChosen, so it shows and hides
			// together with that image.
			this.picProfileChosen.Controls.Add(this.lblSelectedProfile);
			this.lblSelectedProfile.Location = new Point(5, 0);

			// The form starts fully transparent; timerIn raises the opacity once the form is
			// shown.
			this.Opacity = 0;
			this.SwitchOffLeds();
			// This starts the server queries before the form is shown. The workers run one query,
			// then idle in their hold-off loop while the form is not visible. The form gets its
			// handle first, so their LED changes already go through Invoke to the UI thread.
			this.CreateHandle();
			this.SelectProfile(Properties.Settings.Default.LastUsedProfile);

			this.lstProfiles.Items.AddRange(LorlaRioConfig.ProfileNames);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Called from Shown because the form's Location comes from the SplashLocation setting,
		/// which can point off screen. The four checks run in order, so for a form larger than the
		/// working area the bottom and right rules win. Example: working area 0 to 1040 high, Top
		/// 900, Height 243: 900 + 243 = 1143 &gt; 1040, so Top becomes 797.
		/// </summary>
		private void EnsureVisible()
		{
			// Make sure the window is visible on the current monitor
			Screen monitor = Screen.FromControl(this);
			if (Location.Y < monitor.WorkingArea.Top)
			{
				Top = monitor.WorkingArea.Top;
			}
			if (Location.X < monitor.WorkingArea.Left)
			{
				Left = monitor.WorkingArea.Left;
			}
			if (Location.Y + Height > monitor.WorkingArea.Bottom)
			{
				Top = monitor.WorkingArea.Bottom - Height;
			}
			if (Location.X + Width > monitor.WorkingArea.Right)
			{
				Left = monitor.WorkingArea.Right - Width;
			}
		}


		/// <summary>
		/// Delegate signature that lets SwitchLed re-enter itself through Invoke.
		/// </summary>
		private delegate void MethodSwitchLed(PictureBox led, bool status);
		/// <summary>
		/// Set visibility of given PictureBox
		/// </summary>
		/// <param name="led"></param>
		/// <param name="status"></param>
		private void SwitchLed(PictureBox led, bool status)
		{
			// The query workers call this from background threads, so the change is marshalled to
			// the UI thread. The form is asked: a hidden LED has no window of its own to ask.
			if (this.InvokeRequired)
			{
				// Invoke is synchronous: the worker thread waits until the UI thread has applied
				// the change.
				this.Invoke(new MethodSwitchLed(SwitchLed), led, status);
			}
			else
			{
				// After every LED change, whichever LED it was, the Teamspeak player count is
				// raised above its siblings and made visible again.
				led.Visible = status;
				this.lblTsPlayers.BringToFront();
				this.lblTsPlayers.Visible = true;
			}
		}

		/// <summary>
		/// Select the profile that is passed in the parameter as current
		/// and start Server Queries
		/// </summary>
		/// <param name="profileName"></param>
		private void SelectProfile(string profileName)
		{
            try
            {
                // Choose the wanted Profile of this lorlaRio Tool
                ProfileEditorForm.CurrentProfile = LorlaRioConfig.GetProfile(profileName);

                // When GetProfile yields null, the label, the chosen-profile image and the running
                // queries stay as they were.
                if (ProfileEditorForm.CurrentProfile != null)
                {
                    this.lblSelectedProfile.Text = profileName;
                    this.SetTooltip(this.lblSelectedProfile, profileName);
                    this.picProfileChosen.Visible = true;
                    this.StartQuery();
                }
            }
            catch
            {
                // Any exception, including one from StartQuery, hides the chosen-profile image and
                // with it the name label inside it.
                this.picProfileChosen.Visible = false;
            }
        }

		private void StartQuery()
		{
			// Cancel Running Workers
			if (ArmaQueryWorker != null && ArmaQueryWorker.IsBusy)
			{
				// CancelAsync only sets CancellationPending; the old worker notices it at its next
				// check, possibly after a refresh sleep, while the new worker is already running.
				ArmaQueryWorker.CancelAsync();
			}

			// Switch Off Leds
			this.SwitchOffLeds();

			// Query Arma Server
			ArmaQueryWorker = new BackgroundWorker();
			ArmaQueryWorker.WorkerSupportsCancellation = true;
			ArmaQueryWorker.DoWork += new DoWorkEventHandler(ArmaQueryWorker_DoWork);
			ArmaQueryWorker.RunWorkerAsync();

			// Cancel Running Workers
			if (TsQueryWorker != null && TsQueryWorker.IsBusy)
			{
				TsQueryWorker.CancelAsync();
			}
			// Query Teamspeak Server
			TsQueryWorker = new BackgroundWorker();
			TsQueryWorker.WorkerSupportsCancellation = true;
			TsQueryWorker.DoWork += new DoWorkEventHandler(TsQueryWorker_DoWork);
			TsQueryWorker.RunWorkerAsync();

			// timerTs and timerArma make the matching error LED blink every 500 ms until the
			// worker's first result switches the timer off.
			if (ProfileEditorForm.CurrentProfile.TeamspeakSettings.Activated)
			{
				this.timerTs.Enabled = true;
			}
			if (ProfileEditorForm.CurrentProfile.GameserverSettings.Activated || ProfileEditorForm.CurrentProfile.ArmedAssault2Server.Activated)
			{
				this.timerArma.Enabled = true;
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Launch lorlaRio with the currently chosen profile
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void launch_Click(object sender, EventArgs e)
		{
		    if (ProfileEditorForm.CurrentProfile != null)
		    {
		        this.Cursor = Cursors.WaitCursor;
		        // Launch runs on the UI thread, so the wait cursor covers its whole run.
		        Launcher.Launch(ProfileEditorForm.CurrentProfile);
		        this.Cursor = Cursors.Default;

		        return;
		    }

		    MessageBox.Show(rm.GetString("select_profile"));
		}

		/// <summary>
		/// Buttons
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		private void options_Click(object sender, EventArgs e)
		{
			// Save Last Profile
			Properties.Settings.Default.LastUsedProfile = this.lblSelectedProfile.Text;

			// The name above is only stored in memory; it is written to disk in
			// dlgSplash_FormClosing.
			ProfileEditorForm ef = new ProfileEditorForm();
			// Hiding the form also pauses both query workers, whose hold-off loops wait while the
			// form is not visible.
			this.Hide();
			ef.ShowDialog();
			// The editor can change the set of profiles, so the list is rebuilt and the saved name
			// is selected again, which restarts the queries.
			lstProfiles.Items.Clear();
			lstProfiles.Items.AddRange(LorlaRioConfig.ProfileNames);
			SelectProfile(Properties.Settings.Default.LastUsedProfile);
			this.Show();
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			// Close the form; the fade-in stops so it does not undo the fade-out
			timerIn.Enabled = false;
			// The form itself is closed by timerOut_Tick once the opacity reaches zero.
			timerOut.Enabled = true;
		}

		private void cmdMinimize_Click(object sender, EventArgs e)
		{
			// Minimize the form
			this.WindowState = FormWindowState.Minimized;
		}

		private void timerIn_Tick(object sender, EventArgs e)
		{
			// Increase the opacity of the form.
			opacity += .08F;
			Opacity = opacity;
			// From 0, thirteen ticks of 0.08 give 1.04, so the fade-in lasts about 520 ms; the
			// field may pass 1 while the form's Opacity is capped at 1.
			if (opacity > 1.0)
			{
				timerIn.Enabled = false;
			}
		}

		private void timerOut_Tick(object sender, EventArgs e)
		{
			// Decrease the opacity of the form.
			opacity -= .08F;
			Opacity = opacity;
			// Fading out starts from whatever the field holds, e.g. 1.04 after a full fade-in, so
			// about thirteen ticks pass before Close runs.
			if (opacity <= 0)
			{
				timerOut.Enabled = false;
				this.Close();
			}
		}

		private void timerTs_Tick(object sender, EventArgs e)
		{
			// Toggling on each tick makes the error LED blink while the first Teamspeak answer is
			// awaited.
			this.picTsLedError.Visible = !this.picTsLedError.Visible;
		}

		private void timerArma_Tick(object sender, EventArgs e)
		{
			this.picArmaLedError.Visible = !this.picArmaLedError.Visible;
		}

		private void dlgSplash_Shown(object sender, EventArgs e)
		{
			// The saved position may lie outside the current working area.
			EnsureVisible();

			// Start the Opacity Timer
			this.timerIn.Enabled = true;

			// Ask for Updates
			if (!Properties.Settings.Default.CheckForUpdatesAsked)
			{

				// Asked only once: CheckForUpdatesAsked is saved with the answer, so later starts
				// skip the question.
				if (MessageBox.Show(rm.GetString("check_for_updates"), 
					rm.GetString("check_for_updates_short"), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					Properties.Settings.Default.CheckForUpdates = true;
				}
				else
				{
					Properties.Settings.Default.CheckForUpdates = false;
				}
				Properties.Settings.Default.CheckForUpdatesAsked = true;
				Properties.Settings.Default.Save();
			}

			this.Refresh();

			// Check for Updates
			if (Properties.Settings.Default.CheckForUpdates)
			{
				CheckForUpdatesWorker = new BackgroundWorker();
				CheckForUpdatesWorker.DoWork += new DoWorkEventHandler(CheckForUpdatesWorker_DoWork);
				// The update check runs off the UI thread, so the splash keeps responding
				// meanwhile.
				CheckForUpdatesWorker.RunWorkerAsync();
			}
		}

		private void dlgSplash_FormClosing(object sender, FormClosingEventArgs e)
		{
			// With no profile chosen this saves the empty text set in the constructor. Save also
			// writes SplashLocation, which the Location data binding updates whenever the form
			// moves.
			Properties.Settings.Default.LastUsedProfile = this.lblSelectedProfile.Text;
			Properties.Settings.Default.Save();
		}
		private void dlgSplash_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The form has no border, so dragging releases the mouse capture and tells Windows
				// the left button went down on a caption, letting Windows move the window. Only
				// presses on the form's own surface reach this handler.
				ReleaseCapture();
				SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
			}
		}
		private void CheckForUpdatesWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			ProfileEditorForm.AutoUpdate(true);
		}
		private void cmdSelectProfile_Click(object sender, EventArgs e)
		{
			// toggle visibility of the profile list
			if (this.lstProfiles.Visible)
			{
				this.lstProfiles.Visible = false;
			}
			else
			{
				this.lstProfiles.Visible = true;
			}
		}
		private void lstProfiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// is list item selected?
			if (this.lstProfiles.SelectedItem == null)
			{
				// Returns when nothing is selected, so no profile lookup runs on a null item.
				return;
			}
			this.lstProfiles.Visible = false;
			SelectProfile(this.lstProfiles.SelectedItem.ToString());
		}
		private void ArmaQueryWorker_DoWork(object sender, DoWorkEventArgs e)
		{
            // Without a current profile the worker ends at once.
            if (ProfileEditorForm.CurrentProfile == null)
            {
                return;
            }
			if (ProfileEditorForm.CurrentProfile.GameserverSettings.Activated || ProfileEditorForm.CurrentProfile.ArmedAssault2Server.Activated)
			{
				BackgroundWorker bw = ArmaQueryWorker;
				while (!bw.CancellationPending)
				{
					try
					{
						string ip;
						int port;
						string pw;

						// The Armed Assault 2 server takes precedence when both server settings
						// are activated.
						if (ProfileEditorForm.CurrentProfile.ArmedAssault2Server.Activated)
						{
							ip = ProfileEditorForm.CurrentProfile.ArmedAssault2Server.Server.IPAddress;
							port = ProfileEditorForm.CurrentProfile.ArmedAssault2Server.Server.Port;
							pw = ProfileEditorForm.CurrentProfile.ArmedAssault2Server.Server.Password;
						}
						else
						{
							ip = ProfileEditorForm.CurrentProfile.GameserverSettings.Server.IPAddress;
							port = ProfileEditorForm.CurrentProfile.GameserverSettings.Server.Port;
							pw = ProfileEditorForm.CurrentProfile.GameserverSettings.Server.Password;
						}

						this.gsinfo = new ArmedAssaultServerQueryInfo(ip,port);

						if (bw.CancellationPending)
						{
							break;
						}

						this.timerArma.Enabled = false;

						// Three outcomes: the server reports a password and the profile has one,
						// giving the ready LED; it reports one and the profile has none, giving
						// the locked LED; it reports none, which clears the profile's stored
						// password and gives the ready LED. A null stored password counts as set,
						// since only the empty string is compared.
						if (this.gsinfo.Password && pw != "")
						{
							this.SwitchLed(this.picArmaLed, true);
							this.SwitchLed(this.picArmaLedError, false);
							this.SwitchLed(this.picArmaLedLocked, false);
							this.SetLabelText(this.lblArmaPlayers, this.gsinfo.Players.Count.ToString());
							this.SetTooltip(this.picArmaLed, rm.GetString("arma_server_ready") + "\r\n" + this.gsinfo.Mission);
						}

						else if (this.gsinfo.Password && pw == "")
						{
							this.SwitchLed(this.picArmaLed, false);
							this.SwitchLed(this.picArmaLedError, false);
							this.SwitchLed(this.picArmaLedLocked, true);
							this.SetLabelText(this.lblArmaPlayers, this.gsinfo.Players.Count.ToString());
							this.SetTooltip(this.picArmaLedLocked, rm.GetString("arma_server_password_required") + "\r\n" + this.gsinfo.Mission);
						}
						else
						{
							if (ProfileEditorForm.CurrentProfile.ArmedAssault2Server.Activated)
							{
								ProfileEditorForm.CurrentProfile.ArmedAssault2Server.Server.Password = "";
							}
							else
							{
								ProfileEditorForm.CurrentProfile.GameserverSettings.Server.Password = "";
							}
							this.SwitchLed(this.picArmaLed, true);
							this.SwitchLed(this.picArmaLedError, false);
							this.SwitchLed(this.picArmaLedLocked, false);
							this.SetLabelText(this.lblArmaPlayers, this.gsinfo.Players.Count.ToString());
							this.SetTooltip(this.picArmaLed, rm.GetString("arma_server_ready") + "\r\n" + this.gsinfo.Mission);
						}

					}
					catch (Exception ex)
					{
						// Any failure, from building the query to reading its results, lights the
						// error LED unless the worker is being cancelled.
						Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "Server Query failed: " + ex.Message);

						if (bw.CancellationPending)
						{
							break;
						}

						this.timerArma.Enabled = false;
						this.SwitchLed(this.picArmaLed, false);
						this.SwitchLed(this.picArmaLedError, true);
						this.SwitchLed(this.picArmaLedLocked, false);
						this.SetTooltip(this.picArmaLedError, rm.GetString("arma_server_unavailable"));
					}
					finally
					{
						if (!bw.CancellationPending)
						{
							// ServerQueryRefreshSeconds is in seconds, e.g. 30 gives a 30000 ms
							// pause; cancellation is only noticed after the sleep.
							Thread.Sleep(Properties.Settings.Default.ServerQueryRefreshSeconds * 1000);
						}
					}
					// Hold off the next query while the game runs or the form is hidden
					while ((Properties.Settings.Default.QueryWhilePlaying && (Launcher.ProcessExists("ARMA") || Launcher.ProcessExists("ARMA2")))
						|| !this.Visible)
					{
						// The hold-off applies when QueryWhilePlaying is true and a process named
						// ARMA or ARMA2 exists, or when the form is hidden. This break leaves only
						// the inner loop; the outer condition then ends the worker.
						if (bw.CancellationPending)
						{
							break;
						}
						Thread.Sleep(Properties.Settings.Default.ServerQueryRefreshSeconds * 1000);
					}

				}
			}
			else
			{
				// Without an activated game server the worker clears the three Arma LEDs and ends.
				this.SwitchLed(this.picArmaLed, false);
				this.SwitchLed(this.picArmaLedError, false);
				this.SwitchLed(this.picArmaLedLocked, false);
			}
		}

		private void TsQueryWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// The overlay is checked once per StartQuery, not in the polling loop; its LED only
			// shows whether the executable file exists.
			if (ProfileEditorForm.CurrentProfile.Teamspeakoverlaysettings.Activated)
			{
				if (System.IO.File.Exists(LorlaRioConfig.TeamspeakOverlayExecutable))
				{
					this.SwitchLed(this.picTsoLed, true);
					this.SetTooltip(this.picTsoLed, rm.GetString("tso_ready"));
				}

				else
				{
					this.SwitchLed(this.picTsoLed, false);
					this.SwitchLed(this.picTsoLedError, true);
					this.SetTooltip(this.picTsoLedError, rm.GetString("tso_unavailable"));
				}
			}

			if (ProfileEditorForm.CurrentProfile.TeamspeakSettings.Activated)
			{
				BackgroundWorker bw = TsQueryWorker;
				while (!bw.CancellationPending)
				{
					try
					{
						TsServerData tsdata = ProfileEditorForm.CurrentProfile.TeamspeakSettings.ServerData;
						// The Convert calls throw for a port value that cannot be converted, which
						// the catch turns into the error LED.
						this.tcom = new TeamspeakServerQueryInfo(tsdata.ServerAdr, Convert.ToInt32(tsdata.QueryPort), Convert.ToInt32(tsdata.ServerPort));
						if (bw.CancellationPending)
						{
							break;
						}

						this.timerTs.Enabled = false;
						// Status is a set of flags; any result carrying the Success bit counts as
						// reachable.
						if ((this.tcom.Status & TsInfoState.Success) != TsInfoState.None)
						{
							this.SwitchLed(this.picTsLed, true);
							this.SwitchLed(this.picTsLedError, false);
							this.SetLabelText(this.lblTsPlayers, this.tcom.Playerlist.Count.ToString());
							this.SetTooltip(this.picTsLed, rm.GetString("ts_server_ready"));
						}
						else
						{
							this.SwitchLed(this.picTsLed, false);
							this.SwitchLed(this.picTsLedError, true);
							this.SetTooltip(this.picTsLedError, rm.GetString("ts_server_unavailable"));
						}
					}
					catch (Exception ex)
					{
						Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "Teamspeak Query failed: " + ex.Message);

						if (bw.CancellationPending)
						{
							break;
						}

						this.timerTs.Enabled = false;
						this.SwitchLed(this.picTsLed, false);
						this.SwitchLed(this.picTsLedError, true);
						this.SetTooltip(this.picTsLedError, rm.GetString("ts_server_unavailable"));
					}
					finally
					{
						if (!bw.CancellationPending)
						{
							Thread.Sleep(Properties.Settings.Default.ServerQueryRefreshSeconds * 1000);
						}
					}

					// Hold off the next query while the game runs or the form is hidden
					while ((Properties.Settings.Default.QueryWhilePlaying && (Launcher.ProcessExists("ARMA") || Launcher.ProcessExists("ARMA2")))
						|| !this.Visible)
					{
						if (bw.CancellationPending)
						{
							break;
						}
						Thread.Sleep(Properties.Settings.Default.ServerQueryRefreshSeconds * 1000);
					}

				}
			}
			else
			{
				this.SwitchLed(this.picTsLed, false);
				this.SwitchLed(this.picTsLedError, false);
			}
		}

		/// <summary>
		/// Hides all seven LED images, so results from a previous profile do not remain while new
		/// queries start.
		/// </summary>
		private void SwitchOffLeds()
		{
			this.SwitchLed(this.picTsLed, false);
			this.SwitchLed(this.picTsLedError, false);
			this.SwitchLed(this.picTsoLed, false);
			this.SwitchLed(this.picTsoLedError, false);
			this.SwitchLed(this.picArmaLed, false);
			this.SwitchLed(this.picArmaLedError, false);
			this.SwitchLed(this.picArmaLedLocked, false);
		}

		#endregion

		#region Thread Safe Call

		private delegate void MethodSetLabelText(Label label, string text);
		
		/// <summary>
		/// Same marshalling as SwitchLed; Invoke blocks the calling worker until the label is set.
		/// </summary>
		private void SetLabelText(Label label, string text)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodSetLabelText(SetLabelText), label, text);
			}
			else
			{
				label.Text = text;
			}
		}

		private delegate void MethodSetTooltip(Control control, string text);
		private void SetTooltip(Control control, string text)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodSetTooltip(SetTooltip), control, text);
			}
			else
			{
				this.toolTip.SetToolTip(control, text);
			}
		}
		#endregion

		private void cmdSelectProfile_MouseEnter(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void cmdSelectProfile_MouseLeave(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		private void picLaunchLive_MouseEnter(object sender, EventArgs e)
		{
			// picLaunch is larger and lies over picLaunchLive, so it is picLaunch's MouseLeave,
			// not the live image's, that hides it again; clicking it launches.
			this.picLaunch.Visible = true;
			this.cmdSelectProfile_MouseEnter(sender, e);
		}

		private void picLaunchLive_MouseLeave(object sender, EventArgs e)
		{
			this.picLaunch.Visible = false;
			this.cmdSelectProfile_MouseLeave(sender, e);
		}

		private void picTsLed_DoubleClick(object sender, EventArgs e)
		{
			// tcom stays null until the Teamspeak worker has built its first query, and afterwards
			// holds the latest one; this handler serves both Click and DoubleClick.
			if (tcom==null) return;
			dlgTeamspeakInfo dlgi = new dlgTeamspeakInfo(tcom);
			dlgi.ShowDialog();
		}

		private void picArmaLed_DoubleClick(object sender, EventArgs e)
		{
			// gsinfo likewise holds the latest game server query, or null before the first one.
			if (gsinfo == null) return;
			dlgArmaInfo dlgi = new dlgArmaInfo(gsinfo);
			dlgi.ShowDialog();
		}

		private void dlgSplash_MouseClick(object sender, MouseEventArgs e)
		{
			EnsureVisible();
		}

		private void dlgSplash_Activated(object sender, EventArgs e)
		{
			this.Refresh();
		}
	}
}
