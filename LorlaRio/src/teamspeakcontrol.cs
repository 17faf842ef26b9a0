/*
 * Keeps a list of voice-server profiles in an XML file and shows a live status tree for the server
 * whose details are in the form. The constructor loads the list and fills the list view. Selecting
 * a row, or setting Settings, copies a profile into the text boxes through ServerDataToForm, which
 * calls RefreshServerInfo. That starts a fresh query worker. The worker reads the boxes and runs a
 * blocking FullRefresh while a second worker drives the progress bar. It then hands the result to
 * refillStatusGroup on the UI thread and repeats after an interval while auto query stays on.
 * Saving and deleting edit serverlist, rewrite the whole file and rebuild the rows, and the
 * super-admin menu acts through tcom, the last query result put on screen.
 */
namespace LorlaRio {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// Panel for saved voice-server profiles and a live view of the chosen server. The serverlist
    /// order always matches the row order of radio_server_profile, because selection and delete
    /// both map a ListView index straight into serverlist.
    /// </summary>
    public class TeamspeakControl : UserControl
    {
        #region Fields (10) 

        /// <summary>
        /// Assigned on the query worker's thread and read by the menu handlers on the UI thread. A
        /// worker that was replaced before its query returned exits without assigning it.
        /// </summary>
        private TeamspeakServerQueryInfo tcom;
        private IContainer components;
        private ImageList ts_status_imlist2;
        private SplitContainer splitContainerRadio;
        private GroupBox radio_settings;
        private TextBox radio_nick_tbox;
        private TextBox radio_ip;
        private Label label6;
        private TextBox radio_query_port;
        private Label label1;
        private Label label2;
        private TextBox radio_pass_tbox;
        private TextBox radio_chanel_tbox;
        private TextBox radio_server_port;
        private TextBox radio_login_tbox;
        private GroupBox radio_status;
        private TreeView radio_status_tview;
        private Button ConnectTS;
        private Button SaveServerSetting;
        private Label label3;
        private Button DeleteServerSetting;
        private ProgressBar progressBar;
        /// <summary>
        /// The designer instance is swapped out by the first RefreshServerInfo call. After that the
        /// field names the most recently started query worker, which
        /// backgroundWorker_RunWorkerCompleted compares against to spot stale workers.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        private ErrorProvider errorProvider;
        private ListView radio_server_profile;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private TextBox radio_name;
        /// <summary>
        /// Supplies the localized texts for the password error, the replace question and the
        /// copy-link warning, looked up by key at each use.
        /// </summary>
        private ResourceManager rm = new ResourceManager("LorlaRio.Messages", typeof(TeamspeakControl).Assembly);
        private ContextMenuStrip contextMenuServerList;
        private ToolStripMenuItem copyToClipbordToolStripMenuItem;
        private ToolStripMenuItem copyLinkToolStripMenuItem;
        private ContextMenuStrip contextMenuSuperAdmin;
        private ToolStripMenuItem toolStrip_sendmsg;
        private ToolStripTextBox toolStrip_msgtxt;
        private ToolStripSeparator toolStrip_seperator;
        private ToolStripMenuItem toolStrip_kick;
        private ToolStripMenuItem toolStrip_ban;
        private ToolStripMenuItem toolStrip_sendmsgall;
        private Label label5;
        private Label label4;
        private Label label8;
        private Label label7;
        private CheckBox radio_login_superA;
        private Button radio_refresh;
        /// <summary>
        /// Only animates the progress bar. backgroundWorker_DoWork starts it right before each
        /// FullRefresh and cancels it when the query returns, so its events are raised off the UI
        /// thread.
        /// </summary>
        private BackgroundWorker bgWorkerWhileQuery;
        private ToolStripMenuItem toolStrip_mailadmin;
        /// <summary>
        /// Replaced as a whole by LoadServerSettings. Its order is both the row order of the list
        /// view and the order written to TsConfigFile.
        /// </summary>
        [XmlElement("ListOfTsServers")]
        public List<TsServerData> serverlist = new List<TsServerData>();
        private ToolStripMenuItem toolStrip_toggle_ttip;
        private ToolStripSeparator toolStripSeparator1;

        #endregion Fields 

        #region Constructors (1) 

        public TeamspeakControl()
        {
            // The controls must exist before LoadServerSettings fills the list view and before the
            // image list, the progress bar and the first query below touch them.
            this.InitializeComponent();
            this.LoadServerSettings("");
            // tcom holds the last shown query, which the super-admin menu reads.
            this.tcom = new TeamspeakServerQueryInfo();
            // Refresh intervals below 10 s are raised and saved, which keeps the polling loop's
            // step at 100 ms or more.
            if (Properties.Settings.Default.ServerQueryRefreshSeconds < 10)
            {
                Properties.Settings.Default.ServerQueryRefreshSeconds = 10;
                Properties.Settings.Default.Save();
            }
            // Matches the 0..100 values both workers report.
            this.progressBar.Maximum = 100;
            // Runs before the first query, so any custom icons are already in the image list when
            // the tree is first filled.
            this.LoadCustomImageList();
            /* Die folgende Zeile startet das ASQ im construktor! 
             * imho sollte man versuchen das erst im Load zu machen..
             * als workaround sorge ich vor mit dem dafuer global
             * definierten flag 
            */
            if (Properties.Settings.Default.DoAutoServerQuery)
            {
                // Nothing above puts a profile into the form, so this query runs only if radio_ip
                // already holds text at this point. Otherwise RefreshServerInfo returns at once.
                this.RefreshServerInfo();
            }

        }
        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        /// The getter reads the eight text boxes into a new profile through FormToServerData, and
        /// the setter writes a profile back through ServerDataToForm. The superadmin checkbox is
        /// part of neither.
        /// </summary>
        public TeamspeakProfile Settings
        {
            get
            {
                // Built fresh from the form fields on every read, so later edits to the returned
                // profile do not reach the form.
                TeamspeakProfile tmp = new TeamspeakProfile();
                this.FormToServerData(tmp.ServerData);
                return tmp;
            }
           set
            {
                // Profiles with a null or empty name are ignored. Accepted ones also start a new
                // query through ServerDataToForm.
                if (value.ServerData.Name != "" && value.ServerData.Name != null)
                    this.ServerDataToForm(value.ServerData);
            }
        }

        #endregion Properties 

        #region Methods (26) 

        // Private Methods (24) 
        private void LoadCustomImageList()
        {
            
            // Custom icons replace the embedded set only when all four files exist. Otherwise the
            // designer images stay.
            if ( System.IO.File.Exists(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_server.png" ) &&
                 System.IO.File.Exists(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_channel.png") &&
                 System.IO.File.Exists(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_player.png") &&
                 System.IO.File.Exists(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_player_muteorwhatev.png" ) )
           {
                // The four files are added in the designer's order of server, channel, player and
                // away player, so they take indexes 0 to 3 again. Their keys differ from the
                // designer keys, so only index lookups find the same icon in both sets.
                this.ts_status_imlist2.Images.Clear();
                // Size and transparency are set before adding, so the loaded files take these
                // settings.
                this.ts_status_imlist2.ImageSize = Properties.Settings.Default.TeamspeakOverlayIconSize;
                this.ts_status_imlist2.TransparentColor = Properties.Settings.Default.TeamspeakQueryTranspColor;
                ts_status_imlist2.Images.Add("server.png", Image.FromFile(LorlaRioConfig.LauncherPath + 
                                                                          "\\Resources\\icon_ts_server.png"));
                ts_status_imlist2.Images.Add("channel.png", Image.FromFile(LorlaRioConfig.LauncherPath + 
                                                                          "\\Resources\\icon_ts_channel.png"));
                ts_status_imlist2.Images.Add("player_online.png", Image.FromFile(LorlaRioConfig.LauncherPath + 
                                                                          "\\Resources\\icon_ts_player.png"));
                ts_status_imlist2.Images.Add("player_away.png", Image.FromFile(LorlaRioConfig.LauncherPath +
                                                                          "\\Resources\\icon_ts_player_muteorwhatev.png"));

            }
            else
            {
                // Logged only when the trace switch's level includes warnings.
                Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceWarning, 
                    "TeamSpeakControl: CustomImageList in ..\\Resources\\ incomplete - using defaults!");
            }
    
        }
        /// <summary>
        /// Settings builds a profile from the current text boxes, so the launch uses unsaved edits
        /// rather than the selected row.
        /// </summary>
        private void ConnectTS_Click(object sender, EventArgs e)
        {
            Launcher.LaunchTS(Settings);
        }
        /// <summary>
        /// Rebuilds every row from serverlist in list order, with image index 0 and the name as
        /// both text and key. Callers run it after each change to the list so that row and list
        /// indices stay equal.
        /// </summary>
        private void RefreshServerListList()
        {
            this.radio_server_profile.Items.Clear();
            foreach (TsServerData teamspeakServer in this.serverlist)
            {
                this.radio_server_profile.Items.Add(teamspeakServer.Name,
                                                    teamspeakServer.Name,
                                                    0);
                // Rows are looked up by the profile name as key, so names must be unique. A
                // duplicate would add its sub items to the first row with that name.
                this.radio_server_profile.Items[teamspeakServer.Name].SubItems.Add(teamspeakServer.ServerAdr);
                this.radio_server_profile.Items[teamspeakServer.Name].SubItems.Add(teamspeakServer.ServerPort);
                this.radio_server_profile.Items[teamspeakServer.Name].SubItems.Add(teamspeakServer.QueryPort);
            }
        }
        /// <summary>
        /// With MultiSelect off the count is zero or one. Zero occurs when a row is deselected, as
        /// happens while the selection moves to another row.
        /// </summary>
        private void radio_server_profile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (radio_server_profile.SelectedItems.Count != 1) return;
            // Relies on the row index equalling the serverlist index.
            this.ServerDataToForm(this.serverlist[this.radio_server_profile.SelectedIndices[0]]);
        }
        private void radio_refresh_Click(object sender, EventArgs e)
        {
            // The button is disabled only while the worker is set up. The query itself runs on
            // after it is re-enabled.
            this.Cursor = Cursors.WaitCursor;
            this.radio_refresh.Enabled = false;
            // Clicking again while a query runs replaces its worker through RefreshServerInfo.
            this.RefreshServerInfo();
            this.radio_refresh.Enabled = true;
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Called from the constructor, the refresh button and ServerDataToForm. The worker it
        /// starts reads the form itself, so the fields must be set before this call.
        /// </summary>
        private void RefreshServerInfo()
        {
            // Without an address nothing is queried and the current tree stays.
            if (radio_ip.Text == "") return;
            // The placeholder stays until refillStatusGroup replaces the whole tree, and it
            // remains if the query throws.
            this.radio_status_tview.Nodes.Clear();
            this.radio_status_tview.Nodes.Add("Query...");
            // CancelAsync only sets a flag. The old worker ends at its next CancellationPending
            // check while the new worker starts at once.
            if (backgroundWorker.IsBusy) backgroundWorker.CancelAsync();
            // A fresh worker is needed because RunWorkerAsync throws while a worker is still busy.
            // The handlers are attached here by hand because only the designer instance had them
            // wired.
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Cycles the bar 0..99 every 10 s with no end of its own. Only cancellation stops it.
        /// </summary>
        private void bgWorkerWhileQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            voidMethod setMarquee = () =>
            {
                this.progressBar.Style = ProgressBarStyle.Marquee;
            };
            // DoWork runs off the UI thread, so the style change is marshalled to the bar's
            // thread.
            if (this.progressBar.InvokeRequired)
                this.progressBar.BeginInvoke(setMarquee);
            else
                setMarquee();

            // just some arbitrary long loop counter - we'll break out when the BW is done
            while (true)
            {
                // The cancel check comes before each 100 ms sleep, so after CancelAsync this loop
                // ends within about one step, and RunWorkerCompleted then resets the bar.
                for (int i = 0; i < 100; i++)
                {
                    // See if we've gotten a Cancel request.
                    if (this.bgWorkerWhileQuery.CancellationPending || e.Cancel)
                    {
                        // break out of the loop
                        return;
                    }
                    else
                    {
                        // no cancellation request.... do a bit more work
                        Thread.Sleep(100);
                        // Both workers write the same bar. The values reported here cycle 0 to 99
                        // regardless of how far the query has got.
                        this.bgWorkerWhileQuery.ReportProgress(i);
                    }
                }
            }

        }

        /// <summary>
        /// This worker is started from the query worker's thread, which has no UI context. Its
        /// progress and completion events therefore arrive on pool threads and are marshalled to
        /// the bar.
        /// </summary>
        private void bgWorkerWhileQuery_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            voidMethod setValue = () =>
            {
                progressBar.Value = e.ProgressPercentage;
            };

            if (progressBar.InvokeRequired)
                progressBar.BeginInvoke(setValue);
            else
                setValue();
        }

        /// <summary>
        /// Setting the style back to Continuous and the value to 0 lets the query worker's polling
        /// progress show again on the same bar.
        /// </summary>
        private void bgWorkerWhileQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            voidMethod setProgressBar = () =>
            {
                this.progressBar.Value = 0;
                this.progressBar.Style = ProgressBarStyle.Continuous;
            };
            if (progressBar.InvokeRequired)
                progressBar.BeginInvoke(setProgressBar);
            else
                setProgressBar();
        }
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //Get the background worker thread
                var worker = sender as BackgroundWorker;
                // One query always runs. Further passes happen only while DoAutoServerQuery stays
                // on.
                do
                {
                    // Fields are read again at the start of each pass, so edits made in the form
                    // during the wait change the next query.
                    string serversName = this.radio_name.Text;
                    string serverIP = radio_ip.Text;
                    int QPort = 0;
                    // Unparsable or empty port text leaves the port at 0.
                    int.TryParse(radio_query_port.Text, out QPort);
                    int SPort;
                    int.TryParse(radio_server_port.Text, out SPort);
                    // The same checkbox value is passed for both of FullRefresh's last two flags.
                    bool srvAdmin = radio_login_superA.Checked;
                    string login = this.radio_login_tbox.Text;
                    string password = this.radio_pass_tbox.Text;
                    // A worker replaced before this point returns without starting the marquee or
                    // the slow query.
                    if (worker.CancellationPending) return;
                    // The marquee worker runs only while FullRefresh blocks, and the CancelAsync
                    // below stops it as soon as the query returns.
                    if (!this.bgWorkerWhileQuery.IsBusy) this.bgWorkerWhileQuery.RunWorkerAsync();
                    // Each query fills its own object, so a replaced worker still inside its query
                    // never shares one with the new worker.
                    TeamspeakServerQueryInfo info = new TeamspeakServerQueryInfo();
                    // Blocks this thread for the whole query, so a cancel request is noticed only
                    // once it returns.
                    info.FullRefresh(serverIP, QPort, SPort, login, password, srvAdmin, srvAdmin);
                    this.bgWorkerWhileQuery.CancelAsync();
                    // Checked again after the slow query so that a replaced worker never
                    // overwrites the tree with results for a previously selected server.
                    if (worker.CancellationPending) return;
                    // Stored before the tree is refilled, so the super-admin menu acts on the same
                    // result the tree shows.
                    this.tcom = info;
                    // The check uses the tree but the call goes through its group box. Both belong
                    // to the UI thread, so either one can marshal the call.
                    if (this.radio_status_tview.InvokeRequired)
                        this.radio_status.BeginInvoke(new refill(this.refillStatusGroup), info);
                    else
                        this.refillStatusGroup(info);
                    // The 101 steps report 0 to 100, matching the Maximum set in the constructor.
                    for (int i = 0; i <= 100; i++)
                    {
                        // A failed progress report must not end the polling loop, so the exception
                        // is swallowed.
                        try
                        {
                            worker.ReportProgress(i);
                        }
                        catch
                        {

                        }
                        // Each of the 101 steps sleeps ServerQueryRefreshSeconds * 10 ms, so a
                        // full pass of the bar lasts about ServerQueryRefreshSeconds seconds. For
                        // example, 10 s gives 100 ms per step, or about 10.1 s until the next
                        // query.
                        Thread.Sleep(Properties.Settings.Default.ServerQueryRefreshSeconds * 10);
                        // Turning auto query off ends the loop within one step, without waiting
                        // out the interval.
                        if (LorlaRio.Properties.Settings.Default.DoAutoServerQuery == false) return;
                        // A refresh that replaced this worker ends it here, at most one step after
                        // CancelAsync.
                        if (worker.CancellationPending) return;
                    }
                }
                while ( LorlaRio.Properties.Settings.Default.DoAutoServerQuery);

            }
            catch (Exception ex)
            {
                // Any exception, including one from FullRefresh, ends this worker with only a
                // trace entry. The tree keeps what it showed, which can still be the Query...
                // placeholder.
                Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceWarning,
                     "TeamspeakControl: backgroundWorker_DoWork, somthings wrong. " + ex.Message);
            }
        }

        /// <summary>
        /// The query worker is started from UI code, so this handler already runs on the UI thread
        /// and sets the bar directly, unlike the marquee worker's handlers.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Skips the update once the bar is no longer a child of this control.
            if (this.Contains(this.progressBar))
                this.progressBar.Value = e.ProgressPercentage;

        }
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Each refresh creates a new worker, and the old one still completes later. Only the
            // current worker may reset the bar, so a stale completion can't clear the progress of
            // a running query.
            if (backgroundWorker == sender)
            {
                this.progressBar.Value = 0;
            }
        }
        /// <summary>
        /// Typed one-argument delegate, so BeginInvoke can pass the query result to
        /// refillStatusGroup.
        /// </summary>
        private delegate void refill(TeamspeakServerQueryInfo info);
        /// <summary>
        /// Parameterless delegate for the lambdas that the marquee worker marshals to the progress
        /// bar.
        /// </summary>
        private delegate void voidMethod();
        /// <summary>
        /// Runs on the UI thread and swaps the whole tree for the single root node built from the
        /// query result.
        /// </summary>
        private void refillStatusGroup(TeamspeakServerQueryInfo info)
        {
            this.radio_status_tview.Nodes.Clear();
            this.radio_status_tview.Nodes.Add(info.MapStructureToNodes());
            // The admin mail menu depends on this Tag, which stays null until a query has
            // completed.
            this.toolStrip_mailadmin.Tag = "mailto:" + info.GetAdminMail();
            // A server that requires a password while the box is empty gets an error icon. The
            // empty string clears it again.
            if (info.Serverinfos.Has_password == 1 && this.radio_pass_tbox.Text == "")
            {
                // The message is looked up at each call, so it follows the current UI culture.
                this.errorProvider.SetError(this.radio_pass_tbox, rm.GetString("password_required"));
            }
            else
            {
                this.errorProvider.SetError(this.radio_pass_tbox, "");
            }
        }
        private void SaveServerSetting_Click(object sender, EventArgs e)
        {
            // Built fresh from the form, so the stored profile shares no object with earlier list
            // entries.
            TsServerData tmp = new TsServerData();
            this.FormToServerData(tmp);
            // A profile without a name is never stored.
            if (tmp.Name == "") return; //You need to add a name
            TsServerData curr;
            // Profile names are the unique key. A clash asks before replacing, and a No leaves
            // both the list and the file untouched.
            for (int i = 0; i < this.serverlist.Count; i++)
            {
                curr = this.serverlist[i];
                if (curr.Name == tmp.Name)
                {
                    if (curr == tmp) return;
                    if (MessageBox.Show(rm.GetString("replace_server_question"),
                        rm.GetString("replace_server_question_short"),
                       MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        // The replaced profile is removed and the new one appended, so it moves to
                        // the end of the list.
                        this.serverlist.Remove(curr);
                        break;
                    }
                    return;
                }
            }
            // New names get past the loop's early returns and land here too. They are appended at
            // the end before the whole list is written.
            this.serverlist.Add(tmp);
            // Store Config
            XmlSerializer xs = new XmlSerializer(typeof(List<TsServerData>));
            // FileMode.Create truncates, so the whole list is rewritten on every save or delete.
            FileStream fs = new FileStream(LorlaRio.LorlaRioConfig.TsConfigFile, FileMode.Create);
            xs.Serialize(fs, this.serverlist);
            fs.Close();
            // Rebuilding the rows from the saved list restores equal indices after the remove and
            // append.
            this.RefreshServerListList();
        }

        /// <summary>
        /// Copies the eight text boxes as typed, without trimming, so a name of only spaces passes
        /// the empty check in SaveServerSetting_Click.
        /// </summary>
        private void FormToServerData(TsServerData tmp)
        {
            tmp.Name = this.radio_name.Text;
            tmp.ServerAdr = this.radio_ip.Text;
            tmp.ServerPort = this.radio_server_port.Text;
            tmp.QueryPort = this.radio_query_port.Text;
            tmp.LoginName = this.radio_login_tbox.Text;
            tmp.NickName = this.radio_nick_tbox.Text;
            tmp.PassWord = this.radio_pass_tbox.Text;
            tmp.Channel = this.radio_chanel_tbox.Text;
        }

        /// <summary>
        /// Replaces serverlist with the contents of TsConfigFile. A missing file also lands in the
        /// catch, where nothing is copied and the list starts empty.
        /// </summary>
        private void LoadServerSettings(string defaultServer)
        {
            XmlSerializer xs = new XmlSerializer(typeof(List<TsServerData>));
            try
            {
                // Read Config
                using (FileStream fs = new FileStream(LorlaRioConfig.TsConfigFile, FileMode.Open, FileAccess.Read))
                    this.serverlist = (List<TsServerData>)xs.Deserialize(fs);
                // An empty file returns before the list view is filled, so the designer state
                // stays.
                if (this.serverlist.Count == 0) return;
            }
            catch (Exception ex)
            {
                // An unreadable file is kept as .bak, so the next save does not lose its profiles.
                if (File.Exists(LorlaRioConfig.TsConfigFile))
                    File.Copy(LorlaRioConfig.TsConfigFile, LorlaRioConfig.TsConfigFile + ".bak", true);
                this.serverlist = new List<TsServerData>();
                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning,
                    "TeamspeakControl: Trying to read TS-ConfigFile - " + ex.Message);
                // Like the empty-file case, this returns before any rows are built.
                return;
            }
            //Remove empty Profiles
            for (int i = 0; i < this.serverlist.Count; i++)
            {
                // The null test comes first, so || skips reading Name of a null entry.
                if (this.serverlist[i] == null || this.serverlist[i].Name == "")
                {
                    // Stepping i back rechecks the element that shifted into slot i. With [A, "",
                    // "", B], both empty entries are removed and B is kept.
                    this.serverlist.RemoveAt(i);
                    i--;
                    Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning,
                        "TeamspeakControl: Profile with no name found in TeamSpeakConfigFile (not loaded)");
                }
            }
            // Rows are built only after the cleanup, so no removed entry gets a row and row
            // indices match the list.
            this.RefreshServerListList();
        }
        /// <summary>
        /// Shared by row selection and the Settings setter. Each call overwrites every text box and
        /// ends in a new query for the loaded address.
        /// </summary>
        private void ServerDataToForm(TsServerData tmp)
        {
            // The superadmin choice is not part of a profile, so it is cleared whenever a profile
            // is loaded.
            this.radio_login_superA.Checked = false;
            this.radio_name.Text = tmp.Name;
            this.radio_ip.Text = tmp.ServerAdr;
            this.radio_server_port.Text = tmp.ServerPort;
            this.radio_query_port.Text = tmp.QueryPort;
            this.radio_login_tbox.Text = tmp.LoginName;
            this.radio_nick_tbox.Text = tmp.NickName;
            this.radio_pass_tbox.Text = tmp.PassWord;
            this.radio_chanel_tbox.Text = tmp.Channel;
            // Comes last because the query worker reads the text boxes, so they must already hold
            // the new profile.
            this.RefreshServerInfo();
        }
        private void DeleteServerSetting_Click(object sender, EventArgs e)
        {
            // Deletes by row index, which relies on the order rule above.
            if (this.radio_server_profile.SelectedIndices.Count > 0 && this.radio_server_profile.SelectedIndices[0] >= 0)
            {
                // Removing from the list, then rewriting the file and rebuilding the rows, keeps
                // all three in the same order.
                this.serverlist.RemoveAt(radio_server_profile.SelectedIndices[0]);

                // Store Config
                XmlSerializer xs = new XmlSerializer(typeof(List<TsServerData>));
                // The same full rewrite as in SaveServerSetting_Click.
                FileStream fs = new FileStream(LorlaRioConfig.TsConfigFile, FileMode.Create);
                xs.Serialize(fs, this.serverlist);
                fs.Close();
                this.RefreshServerListList();
            }
        }

        private void Radio_Load(object sender, EventArgs e)
        {
            
        }


        private void copyToClipbordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (radio_server_profile.SelectedIndices.Count != 1) return;
            int idx = radio_server_profile.SelectedIndices[0];
            // Sub items 1..3 are address, server port and query port, in the order
            // RefreshServerListList adds them, giving "addr:port\tQueryport:qport".
            string txt = radio_server_profile.Items[idx].SubItems[1].Text;
            txt += ":" + radio_server_profile.Items[idx].SubItems[2].Text;
            txt += "\tQueryport:" + radio_server_profile.Items[idx].SubItems[3].Text;
            // Passing true keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(txt, true);
        }

        /// <summary>
        /// Reads address, ports and credentials from serverlist rather than from the row text,
        /// which works because row and list indices match.
        /// </summary>
        private void copyLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (radio_server_profile.SelectedIndices.Count != 1) return;
            int idx = radio_server_profile.SelectedIndices[0];
            string txt = "teamspeak://";
            txt += serverlist[idx].ServerAdr + ":" + serverlist[idx].ServerPort;
            // The second button (No) is the default. Cancel copies nothing, No copies the link
            // without credentials, and Yes appends login name and password.
            DialogResult dr = MessageBox.Show(rm.GetString("copy_password") + "\n" +
                                              serverlist[idx].LoginName + "\n" +
                                              serverlist[idx].PassWord,
                                              rm.GetString("security_warning"),
                                              MessageBoxButtons.YesNoCancel,
                                              MessageBoxIcon.Warning,
                                              MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Cancel) return;
            if (dr == DialogResult.Yes)
            {
                txt += "?loginname=" + serverlist[idx].LoginName;
                txt += "?password=" + serverlist[idx].PassWord;
            }

            Clipboard.SetDataObject(txt, true);
        }

        /// <summary>
        /// The Opening handler enables this item only when a player node is selected, and the
        /// player test is repeated here at click time. Login and password come from the text boxes,
        /// not from the saved profile.
        /// </summary>
        private void sendMsgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Player actions are sent only when the selected node's text is a player name.
            if (tcom.Is_PlayerName(radio_status_tview.SelectedNode.Text))
            tcom.SA_SendMSGUser(toolStrip_msgtxt.Text, 
                radio_status_tview.SelectedNode.Text,
                this.radio_login_tbox.Text, 
                this.radio_pass_tbox.Text);
        }

        /// <summary>
        /// Goes to the whole server and needs no selected node, so the Opening handler enables it
        /// whenever superadmin login is available.
        /// </summary>
        private void toolStrip_sendmsgall_Click(object sender, EventArgs e)
        {
            tcom.SA_SendMSGServer(toolStrip_msgtxt.Text, this.radio_login_tbox.Text, this.radio_pass_tbox.Text);
        }

        /// <summary>
        /// Same guard as the direct message: a node is kicked only if its text is a player name,
        /// using the login and password in the text boxes.
        /// </summary>
        private void kickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tcom.Is_PlayerName(radio_status_tview.SelectedNode.Text))
                tcom.SA_kick(radio_status_tview.SelectedNode.Text, this.radio_login_tbox.Text, this.radio_pass_tbox.Text);
        }

        /// <summary>
        /// Bans under the same player-name guard and text-box credentials as the kick.
        /// </summary>
        private void banToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tcom.Is_PlayerName(radio_status_tview.SelectedNode.Text))
                tcom.SA_banplayer(radio_status_tview.SelectedNode.Text, 
                                  this.radio_login_tbox.Text, 
                                  this.radio_pass_tbox.Text);
        }

        private void toolStrip_mailadmin_Click(object sender, EventArgs e)
        {
            try
            {
                // A null Tag (no refresh yet) or a missing mail handler throws here, and the
                // exception is logged only.
                Process.Start(toolStrip_mailadmin.Tag.ToString());
            }
            catch (Exception ex)
            {
                Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceWarning,
                         "TeamspeakControle: Error trying to send mail! Is a TS-Server Refreshed? " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps the tree's tooltip display in step with the item's check mark. Both start as true
        /// in the designer.
        /// </summary>
        private void toolStrip_toggle_ttip_CheckedChanged(object sender, EventArgs e)
        {
            radio_status_tview.ShowNodeToolTips = toolStrip_toggle_ttip.Checked;
        }

        private void toolStrip_toggle_ttip_Click(object sender, EventArgs e)
        {
            // Click flips Checked by hand, and CheckedChanged then applies the new state to the
            // tree.
            toolStrip_toggle_ttip.Checked = !toolStrip_toggle_ttip.Checked;
        }

        private void contextMenuSuperAdmin_Opening(object sender, CancelEventArgs e)
        {
            // The menu is not shown unless the last query carried the Success flag.
            if ((tcom.Status & TsInfoState.Success) == TsInfoState.None) e.Cancel = true;
            // Server-wide messaging needs superadmin login. Kick, ban and direct messages also
            // need a player node to be selected.
            if (tcom.LoginSUPERAvailable())
            {
                // The message text box is enabled along with the server-wide send, which reads it.
                toolStrip_msgtxt.Enabled = true;
                toolStrip_sendmsgall.Enabled = true;
                if (radio_status_tview.SelectedNode == null || !tcom.Is_PlayerName(radio_status_tview.SelectedNode.Text))
                {
                    toolStrip_sendmsg.Enabled = false;
                    toolStrip_kick.Enabled = false;
                    toolStrip_ban.Enabled = false;
                }
                else
                {
                    toolStrip_sendmsg.Enabled = true;
                    toolStrip_kick.Enabled = true;
                    toolStrip_ban.Enabled = true;
                }
                return;
            }
            // Without superadmin login each action item is disabled, while the mail and tooltip
            // items keep their state.
            toolStrip_ban.Enabled = false;
            toolStrip_msgtxt.Enabled = false;
            toolStrip_sendmsg.Enabled = false;
            toolStrip_sendmsgall.Enabled = false;
            toolStrip_kick.Enabled = false;
        }

        private void radio_query_port_Leave(object sender, EventArgs e)
        {
            // An empty query port is filled with the default when focus leaves the box.
            if (radio_query_port.Text == "")
                radio_query_port.Text = "51234";
        }


        #endregion Methods 
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // components holds the image list, both context menus and the error provider. The two
            // workers were created outside it, so this call does not dispose them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout from the resource file and binds the bar colour, the tree's back
        /// colour and its item height to user settings. It also wires each handler used above,
        /// including the three that the designer worker shares with every worker RefreshServerInfo
        /// creates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeamspeakControl));
            this.splitContainerRadio = new System.Windows.Forms.SplitContainer();
            this.radio_settings = new System.Windows.Forms.GroupBox();
            this.radio_login_superA = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.radio_name = new System.Windows.Forms.TextBox();
            this.radio_server_profile = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenuServerList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToClipbordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteServerSetting = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.SaveServerSetting = new System.Windows.Forms.Button();
            this.ConnectTS = new System.Windows.Forms.Button();
            this.radio_nick_tbox = new System.Windows.Forms.TextBox();
            this.radio_ip = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.radio_query_port = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.radio_pass_tbox = new System.Windows.Forms.TextBox();
            this.radio_chanel_tbox = new System.Windows.Forms.TextBox();
            this.radio_server_port = new System.Windows.Forms.TextBox();
            this.radio_login_tbox = new System.Windows.Forms.TextBox();
            this.radio_status = new System.Windows.Forms.GroupBox();
            this.radio_refresh = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.radio_status_tview = new System.Windows.Forms.TreeView();
            this.contextMenuSuperAdmin = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip_mailadmin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_toggle_ttip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_sendmsg = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_sendmsgall = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_msgtxt = new System.Windows.Forms.ToolStripTextBox();
            this.toolStrip_seperator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_kick = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_ban = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_status_imlist2 = new System.Windows.Forms.ImageList(this.components);
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.bgWorkerWhileQuery = new System.ComponentModel.BackgroundWorker();
            this.splitContainerRadio.Panel1.SuspendLayout();
            this.splitContainerRadio.Panel2.SuspendLayout();
            this.splitContainerRadio.SuspendLayout();
            this.radio_settings.SuspendLayout();
            this.contextMenuServerList.SuspendLayout();
            this.radio_status.SuspendLayout();
            this.contextMenuSuperAdmin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerRadio
            // 
            resources.ApplyResources(this.splitContainerRadio, "splitContainerRadio");
            this.errorProvider.SetError(this.splitContainerRadio, resources.GetString("splitContainerRadio.Error"));
            this.errorProvider.SetIconAlignment(this.splitContainerRadio, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainerRadio.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.splitContainerRadio, ((int)(resources.GetObject("splitContainerRadio.IconPadding"))));
            this.splitContainerRadio.Name = "splitContainerRadio";
            // 
            // splitContainerRadio.Panel1
            // 
            resources.ApplyResources(this.splitContainerRadio.Panel1, "splitContainerRadio.Panel1");
            this.splitContainerRadio.Panel1.Controls.Add(this.radio_settings);
            this.errorProvider.SetError(this.splitContainerRadio.Panel1, resources.GetString("splitContainerRadio.Panel1.Error"));
            this.errorProvider.SetIconAlignment(this.splitContainerRadio.Panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainerRadio.Panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.splitContainerRadio.Panel1, ((int)(resources.GetObject("splitContainerRadio.Panel1.IconPadding"))));
            // 
            // splitContainerRadio.Panel2
            // 
            resources.ApplyResources(this.splitContainerRadio.Panel2, "splitContainerRadio.Panel2");
            this.splitContainerRadio.Panel2.Controls.Add(this.radio_status);
            this.errorProvider.SetError(this.splitContainerRadio.Panel2, resources.GetString("splitContainerRadio.Panel2.Error"));
            this.errorProvider.SetIconAlignment(this.splitContainerRadio.Panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainerRadio.Panel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.splitContainerRadio.Panel2, ((int)(resources.GetObject("splitContainerRadio.Panel2.IconPadding"))));
            // 
            // radio_settings
            // 
            resources.ApplyResources(this.radio_settings, "radio_settings");
            this.radio_settings.Controls.Add(this.radio_login_superA);
            this.radio_settings.Controls.Add(this.label5);
            this.radio_settings.Controls.Add(this.label4);
            this.radio_settings.Controls.Add(this.label8);
            this.radio_settings.Controls.Add(this.label7);
            this.radio_settings.Controls.Add(this.radio_name);
            this.radio_settings.Controls.Add(this.radio_server_profile);
            this.radio_settings.Controls.Add(this.DeleteServerSetting);
            this.radio_settings.Controls.Add(this.label3);
            this.radio_settings.Controls.Add(this.SaveServerSetting);
            this.radio_settings.Controls.Add(this.ConnectTS);
            this.radio_settings.Controls.Add(this.radio_nick_tbox);
            this.radio_settings.Controls.Add(this.radio_ip);
            this.radio_settings.Controls.Add(this.label6);
            this.radio_settings.Controls.Add(this.radio_query_port);
            this.radio_settings.Controls.Add(this.label1);
            this.radio_settings.Controls.Add(this.label2);
            this.radio_settings.Controls.Add(this.radio_pass_tbox);
            this.radio_settings.Controls.Add(this.radio_chanel_tbox);
            this.radio_settings.Controls.Add(this.radio_server_port);
            this.radio_settings.Controls.Add(this.radio_login_tbox);
            this.errorProvider.SetError(this.radio_settings, resources.GetString("radio_settings.Error"));
            this.errorProvider.SetIconAlignment(this.radio_settings, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_settings.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_settings, ((int)(resources.GetObject("radio_settings.IconPadding"))));
            this.radio_settings.Name = "radio_settings";
            this.radio_settings.TabStop = false;
            // 
            // radio_login_superA
            // 
            resources.ApplyResources(this.radio_login_superA, "radio_login_superA");
            this.errorProvider.SetError(this.radio_login_superA, resources.GetString("radio_login_superA.Error"));
            this.errorProvider.SetIconAlignment(this.radio_login_superA, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_login_superA.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_login_superA, ((int)(resources.GetObject("radio_login_superA.IconPadding"))));
            this.radio_login_superA.Name = "radio_login_superA";
            this.radio_login_superA.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.errorProvider.SetError(this.label8, resources.GetString("label8.Error"));
            this.errorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.errorProvider.SetError(this.label7, resources.GetString("label7.Error"));
            this.errorProvider.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            this.label7.Name = "label7";
            // 
            // radio_name
            // 
            resources.ApplyResources(this.radio_name, "radio_name");
            this.errorProvider.SetError(this.radio_name, resources.GetString("radio_name.Error"));
            this.errorProvider.SetIconAlignment(this.radio_name, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_name.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_name, ((int)(resources.GetObject("radio_name.IconPadding"))));
            this.radio_name.Name = "radio_name";
            // 
            // radio_server_profile
            // 
            resources.ApplyResources(this.radio_server_profile, "radio_server_profile");
            this.radio_server_profile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.radio_server_profile.ContextMenuStrip = this.contextMenuServerList;
            this.errorProvider.SetError(this.radio_server_profile, resources.GetString("radio_server_profile.Error"));
            this.radio_server_profile.FullRowSelect = true;
            this.errorProvider.SetIconAlignment(this.radio_server_profile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_server_profile.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_server_profile, ((int)(resources.GetObject("radio_server_profile.IconPadding"))));
            this.radio_server_profile.MultiSelect = false;
            this.radio_server_profile.Name = "radio_server_profile";
            this.radio_server_profile.UseCompatibleStateImageBehavior = false;
            this.radio_server_profile.View = System.Windows.Forms.View.Details;
            this.radio_server_profile.SelectedIndexChanged += new System.EventHandler(this.radio_server_profile_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // contextMenuServerList
            // 
            resources.ApplyResources(this.contextMenuServerList, "contextMenuServerList");
            this.errorProvider.SetError(this.contextMenuServerList, resources.GetString("contextMenuServerList.Error"));
            this.errorProvider.SetIconAlignment(this.contextMenuServerList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("contextMenuServerList.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.contextMenuServerList, ((int)(resources.GetObject("contextMenuServerList.IconPadding"))));
            this.contextMenuServerList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipbordToolStripMenuItem,
            this.copyLinkToolStripMenuItem});
            this.contextMenuServerList.Name = "contextMenuServerList";
            // 
            // copyToClipbordToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToClipbordToolStripMenuItem, "copyToClipbordToolStripMenuItem");
            this.copyToClipbordToolStripMenuItem.Name = "copyToClipbordToolStripMenuItem";
            this.copyToClipbordToolStripMenuItem.Click += new System.EventHandler(this.copyToClipbordToolStripMenuItem_Click);
            // 
            // copyLinkToolStripMenuItem
            // 
            resources.ApplyResources(this.copyLinkToolStripMenuItem, "copyLinkToolStripMenuItem");
            this.copyLinkToolStripMenuItem.Name = "copyLinkToolStripMenuItem";
            this.copyLinkToolStripMenuItem.Click += new System.EventHandler(this.copyLinkToolStripMenuItem_Click);
            // 
            // DeleteServerSetting
            // 
            resources.ApplyResources(this.DeleteServerSetting, "DeleteServerSetting");
            this.errorProvider.SetError(this.DeleteServerSetting, resources.GetString("DeleteServerSetting.Error"));
            this.errorProvider.SetIconAlignment(this.DeleteServerSetting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DeleteServerSetting.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.DeleteServerSetting, ((int)(resources.GetObject("DeleteServerSetting.IconPadding"))));
            this.DeleteServerSetting.Name = "DeleteServerSetting";
            this.DeleteServerSetting.UseVisualStyleBackColor = true;
            this.DeleteServerSetting.Click += new System.EventHandler(this.DeleteServerSetting_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            // 
            // SaveServerSetting
            // 
            resources.ApplyResources(this.SaveServerSetting, "SaveServerSetting");
            this.errorProvider.SetError(this.SaveServerSetting, resources.GetString("SaveServerSetting.Error"));
            this.errorProvider.SetIconAlignment(this.SaveServerSetting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("SaveServerSetting.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.SaveServerSetting, ((int)(resources.GetObject("SaveServerSetting.IconPadding"))));
            this.SaveServerSetting.Name = "SaveServerSetting";
            this.SaveServerSetting.UseVisualStyleBackColor = true;
            this.SaveServerSetting.Click += new System.EventHandler(this.SaveServerSetting_Click);
            // 
            // ConnectTS
            // 
            resources.ApplyResources(this.ConnectTS, "ConnectTS");
            this.errorProvider.SetError(this.ConnectTS, resources.GetString("ConnectTS.Error"));
            this.errorProvider.SetIconAlignment(this.ConnectTS, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ConnectTS.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ConnectTS, ((int)(resources.GetObject("ConnectTS.IconPadding"))));
            this.ConnectTS.Name = "ConnectTS";
            this.ConnectTS.UseVisualStyleBackColor = true;
            this.ConnectTS.Click += new System.EventHandler(this.ConnectTS_Click);
            // 
            // radio_nick_tbox
            // 
            resources.ApplyResources(this.radio_nick_tbox, "radio_nick_tbox");
            this.errorProvider.SetError(this.radio_nick_tbox, resources.GetString("radio_nick_tbox.Error"));
            this.errorProvider.SetIconAlignment(this.radio_nick_tbox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_nick_tbox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_nick_tbox, ((int)(resources.GetObject("radio_nick_tbox.IconPadding"))));
            this.radio_nick_tbox.Name = "radio_nick_tbox";
            // 
            // radio_ip
            // 
            resources.ApplyResources(this.radio_ip, "radio_ip");
            this.errorProvider.SetError(this.radio_ip, resources.GetString("radio_ip.Error"));
            this.errorProvider.SetIconAlignment(this.radio_ip, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_ip.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_ip, ((int)(resources.GetObject("radio_ip.IconPadding"))));
            this.radio_ip.Name = "radio_ip";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.errorProvider.SetError(this.label6, resources.GetString("label6.Error"));
            this.errorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            // 
            // radio_query_port
            // 
            resources.ApplyResources(this.radio_query_port, "radio_query_port");
            this.errorProvider.SetError(this.radio_query_port, resources.GetString("radio_query_port.Error"));
            this.errorProvider.SetIconAlignment(this.radio_query_port, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_query_port.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_query_port, ((int)(resources.GetObject("radio_query_port.IconPadding"))));
            this.radio_query_port.Name = "radio_query_port";
            this.radio_query_port.Leave += new System.EventHandler(this.radio_query_port_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            // 
            // radio_pass_tbox
            // 
            resources.ApplyResources(this.radio_pass_tbox, "radio_pass_tbox");
            this.errorProvider.SetError(this.radio_pass_tbox, resources.GetString("radio_pass_tbox.Error"));
            this.errorProvider.SetIconAlignment(this.radio_pass_tbox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_pass_tbox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_pass_tbox, ((int)(resources.GetObject("radio_pass_tbox.IconPadding"))));
            this.radio_pass_tbox.Name = "radio_pass_tbox";
            // 
            // radio_chanel_tbox
            // 
            resources.ApplyResources(this.radio_chanel_tbox, "radio_chanel_tbox");
            this.errorProvider.SetError(this.radio_chanel_tbox, resources.GetString("radio_chanel_tbox.Error"));
            this.errorProvider.SetIconAlignment(this.radio_chanel_tbox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_chanel_tbox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_chanel_tbox, ((int)(resources.GetObject("radio_chanel_tbox.IconPadding"))));
            this.radio_chanel_tbox.Name = "radio_chanel_tbox";
            // 
            // radio_server_port
            // 
            resources.ApplyResources(this.radio_server_port, "radio_server_port");
            this.errorProvider.SetError(this.radio_server_port, resources.GetString("radio_server_port.Error"));
            this.errorProvider.SetIconAlignment(this.radio_server_port, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_server_port.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_server_port, ((int)(resources.GetObject("radio_server_port.IconPadding"))));
            this.radio_server_port.Name = "radio_server_port";
            // 
            // radio_login_tbox
            // 
            resources.ApplyResources(this.radio_login_tbox, "radio_login_tbox");
            this.errorProvider.SetError(this.radio_login_tbox, resources.GetString("radio_login_tbox.Error"));
            this.errorProvider.SetIconAlignment(this.radio_login_tbox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_login_tbox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_login_tbox, ((int)(resources.GetObject("radio_login_tbox.IconPadding"))));
            this.radio_login_tbox.Name = "radio_login_tbox";
            // 
            // radio_status
            // 
            resources.ApplyResources(this.radio_status, "radio_status");
            this.radio_status.Controls.Add(this.radio_refresh);
            this.radio_status.Controls.Add(this.progressBar);
            this.radio_status.Controls.Add(this.radio_status_tview);
            this.errorProvider.SetError(this.radio_status, resources.GetString("radio_status.Error"));
            this.errorProvider.SetIconAlignment(this.radio_status, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_status.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_status, ((int)(resources.GetObject("radio_status.IconPadding"))));
            this.radio_status.Name = "radio_status";
            this.radio_status.TabStop = false;
            // 
            // radio_refresh
            // 
            resources.ApplyResources(this.radio_refresh, "radio_refresh");
            this.errorProvider.SetError(this.radio_refresh, resources.GetString("radio_refresh.Error"));
            this.errorProvider.SetIconAlignment(this.radio_refresh, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_refresh.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_refresh, ((int)(resources.GetObject("radio_refresh.IconPadding"))));
            this.radio_refresh.Name = "radio_refresh";
            this.radio_refresh.UseVisualStyleBackColor = true;
            this.radio_refresh.Click += new System.EventHandler(this.radio_refresh_Click);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::LorlaRio.Properties.Settings.Default, "TeamspeakQueryProgressBarColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.errorProvider.SetError(this.progressBar, resources.GetString("progressBar.Error"));
            this.progressBar.ForeColor = global::LorlaRio.Properties.Settings.Default.TeamspeakQueryProgressBarColor;
            this.errorProvider.SetIconAlignment(this.progressBar, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("progressBar.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.progressBar, ((int)(resources.GetObject("progressBar.IconPadding"))));
            this.progressBar.MarqueeAnimationSpeed = 0;
            this.progressBar.Name = "progressBar";
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // radio_status_tview
            // 
            resources.ApplyResources(this.radio_status_tview, "radio_status_tview");
            this.radio_status_tview.BackColor = global::LorlaRio.Properties.Settings.Default.TeamspeakQueryBackColor;
            this.radio_status_tview.ContextMenuStrip = this.contextMenuSuperAdmin;
            this.radio_status_tview.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::LorlaRio.Properties.Settings.Default, "TeamspeakQueryBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radio_status_tview.DataBindings.Add(new System.Windows.Forms.Binding("ItemHeight", global::LorlaRio.Properties.Settings.Default, "TeamspeakQueryItemHeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.errorProvider.SetError(this.radio_status_tview, resources.GetString("radio_status_tview.Error"));
            this.errorProvider.SetIconAlignment(this.radio_status_tview, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radio_status_tview.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radio_status_tview, ((int)(resources.GetObject("radio_status_tview.IconPadding"))));
            this.radio_status_tview.ImageList = this.ts_status_imlist2;
            this.radio_status_tview.ItemHeight = global::LorlaRio.Properties.Settings.Default.TeamspeakQueryItemHeight;
            this.radio_status_tview.Name = "radio_status_tview";
            this.radio_status_tview.ShowNodeToolTips = true;
            // 
            // contextMenuSuperAdmin
            // 
            resources.ApplyResources(this.contextMenuSuperAdmin, "contextMenuSuperAdmin");
            this.errorProvider.SetError(this.contextMenuSuperAdmin, resources.GetString("contextMenuSuperAdmin.Error"));
            this.errorProvider.SetIconAlignment(this.contextMenuSuperAdmin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("contextMenuSuperAdmin.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.contextMenuSuperAdmin, ((int)(resources.GetObject("contextMenuSuperAdmin.IconPadding"))));
            this.contextMenuSuperAdmin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip_mailadmin,
            this.toolStrip_toggle_ttip,
            this.toolStripSeparator1,
            this.toolStrip_sendmsg,
            this.toolStrip_sendmsgall,
            this.toolStrip_msgtxt,
            this.toolStrip_seperator,
            this.toolStrip_kick,
            this.toolStrip_ban});
            this.contextMenuSuperAdmin.Name = "contextMenuSuperAdmin";
            this.contextMenuSuperAdmin.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuSuperAdmin_Opening);
            // 
            // toolStrip_mailadmin
            // 
            resources.ApplyResources(this.toolStrip_mailadmin, "toolStrip_mailadmin");
            this.toolStrip_mailadmin.Name = "toolStrip_mailadmin";
            this.toolStrip_mailadmin.Click += new System.EventHandler(this.toolStrip_mailadmin_Click);
            // 
            // toolStrip_toggle_ttip
            // 
            resources.ApplyResources(this.toolStrip_toggle_ttip, "toolStrip_toggle_ttip");
            this.toolStrip_toggle_ttip.Checked = true;
            this.toolStrip_toggle_ttip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStrip_toggle_ttip.Name = "toolStrip_toggle_ttip";
            this.toolStrip_toggle_ttip.CheckedChanged += new System.EventHandler(this.toolStrip_toggle_ttip_CheckedChanged);
            this.toolStrip_toggle_ttip.Click += new System.EventHandler(this.toolStrip_toggle_ttip_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStrip_sendmsg
            // 
            resources.ApplyResources(this.toolStrip_sendmsg, "toolStrip_sendmsg");
            this.toolStrip_sendmsg.Name = "toolStrip_sendmsg";
            this.toolStrip_sendmsg.Click += new System.EventHandler(this.sendMsgToolStripMenuItem_Click);
            // 
            // toolStrip_sendmsgall
            // 
            resources.ApplyResources(this.toolStrip_sendmsgall, "toolStrip_sendmsgall");
            this.toolStrip_sendmsgall.Name = "toolStrip_sendmsgall";
            this.toolStrip_sendmsgall.Click += new System.EventHandler(this.toolStrip_sendmsgall_Click);
            // 
            // toolStrip_msgtxt
            // 
            resources.ApplyResources(this.toolStrip_msgtxt, "toolStrip_msgtxt");
            this.toolStrip_msgtxt.Name = "toolStrip_msgtxt";
            // 
            // toolStrip_seperator
            // 
            resources.ApplyResources(this.toolStrip_seperator, "toolStrip_seperator");
            this.toolStrip_seperator.Name = "toolStrip_seperator";
            // 
            // toolStrip_kick
            // 
            resources.ApplyResources(this.toolStrip_kick, "toolStrip_kick");
            this.toolStrip_kick.Name = "toolStrip_kick";
            this.toolStrip_kick.Click += new System.EventHandler(this.kickToolStripMenuItem_Click);
            // 
            // toolStrip_ban
            // 
            resources.ApplyResources(this.toolStrip_ban, "toolStrip_ban");
            this.toolStrip_ban.Name = "toolStrip_ban";
            this.toolStrip_ban.Click += new System.EventHandler(this.banToolStripMenuItem_Click);
            // 
            // ts_status_imlist2
            // 
            this.ts_status_imlist2.ImageSize = global::LorlaRio.Properties.Settings.Default.TeamspeakOverlayIconSize;
            this.ts_status_imlist2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ts_status_imlist2.ImageStream")));
            this.ts_status_imlist2.TransparentColor = global::LorlaRio.Properties.Settings.Default.TeamspeakQueryTranspColor;
            this.ts_status_imlist2.Images.SetKeyName(0, "icon_ts_server.png");
            this.ts_status_imlist2.Images.SetKeyName(1, "icon_ts_channel.png");
            this.ts_status_imlist2.Images.SetKeyName(2, "icon_ts_player.png");
            this.ts_status_imlist2.Images.SetKeyName(3, "icon_ts_player_muteorwhatev.png");
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // bgWorkerWhileQuery
            // 
            this.bgWorkerWhileQuery.WorkerReportsProgress = true;
            this.bgWorkerWhileQuery.WorkerSupportsCancellation = true;
            this.bgWorkerWhileQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerWhileQuery_DoWork);
            this.bgWorkerWhileQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerWhileQuery_RunWorkerCompleted);
            this.bgWorkerWhileQuery.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerWhileQuery_ProgressChanged);
            // 
            // TeamspeakControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainerRadio);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Load += new System.EventHandler(this.Radio_Load);
            this.splitContainerRadio.Panel1.ResumeLayout(false);
            this.splitContainerRadio.Panel2.ResumeLayout(false);
            this.splitContainerRadio.ResumeLayout(false);
            this.radio_settings.ResumeLayout(false);
            this.radio_settings.PerformLayout();
            this.contextMenuServerList.ResumeLayout(false);
            this.radio_status.ResumeLayout(false);
            this.contextMenuSuperAdmin.ResumeLayout(false);
            this.contextMenuSuperAdmin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion


    }
}
