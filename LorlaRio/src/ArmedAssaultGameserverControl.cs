/*
 * Provides a user control for keeping a saved list of game servers and showing the live status of
 * the chosen one as a tree. Picking, adding or loading a server fills the name, IP, port and
 * password boxes, and RefreshServerInfo starts a fresh query worker on the IP and port text. That
 * worker redraws the tree through AddRootNode. When auto query is on and the refresh interval is
 * nonzero, it then fills the progress bar as a countdown and queries again. A second worker
 * animates the progress bar while a query is running. The saved list is shared with
 * LorlaRioConfig: each add, replace or removal updates both the list view and that list, then
 * saves it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources; 
using System.Threading;
using System.Net;



namespace LorlaRio {
/// <summary>
/// Each ListViewItem's Tag holds the GameServerData it shows; the password lives only there, since
/// the list shows just name, IP and port.
/// </summary>
public class ArmedAssaultGameserverControl : System.Windows.Forms.UserControl
{

		/// <summary>
		/// Lets AddRootNode marshal itself onto the UI thread with Invoke when it is called from a
		/// query worker.
		/// </summary>
		private delegate void MethodTreeViewTreeNode(TreeNode tn);
		/// <summary>
		/// Wraps the small progress bar updates that the bgWorkerWhileQuery handlers hand to
		/// BeginInvoke.
		/// </summary>
		private delegate void voidMethod();

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox server_status;
		private System.Windows.Forms.TreeView server_status_tree;
		private System.Windows.Forms.GroupBox server_choice;
		private System.Windows.Forms.Button server_remove;
		private System.Windows.Forms.Button server_add;
		private System.Windows.Forms.ListView lvServers;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.TextBox txtIP;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colIP;
		private System.Windows.Forms.ColumnHeader colPort;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtPassword;
        /// <summary>
        /// Replaced with a new instance on every RefreshServerInfo call, so RunWorkerCompleted
        /// compares sender against this field to tell the current worker from a superseded one.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerQuery;
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// One long-lived instance that only animates the progress bar while a query is in flight;
        /// the query worker starts and cancels it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorkerWhileQuery;
        private Button cmdRefresh;
        private Button cmdServerList;
        private ImageList icons;
        /// <summary>
        /// Looks up localized message strings such as query_started and query_failed from the
        /// LorlaRio.Messages resources.
        /// </summary>
        System.Resources.ResourceManager rm = new System.Resources.ResourceManager("LorlaRio.Messages", typeof(ArmedAssaultGameserverControl).Assembly);


        public ArmedAssaultGameserverControl()
		{
			this.InitializeComponent();
            // Loads the saved servers before filling the list view; each item's Tag is the same
            // GameServerData object held in LorlaRioConfig.GameServers, so editing a Tag edits the
            // saved entry.
            LorlaRioConfig.LoadGameServers();

            foreach(GameServerData server in LorlaRioConfig.GameServers)
            {
                this.lvServers.Items.Add(CreateListViewItem(server));
            }
        }

		/// <summary>
		/// Disposes the designer container, which owns the icons image list.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArmedAssaultGameserverControl));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.server_choice = new System.Windows.Forms.GroupBox();
			this.cmdServerList = new System.Windows.Forms.Button();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.server_remove = new System.Windows.Forms.Button();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.lvServers = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colIP = new System.Windows.Forms.ColumnHeader();
			this.colPort = new System.Windows.Forms.ColumnHeader();
			this.server_add = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.txtIP = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.server_status = new System.Windows.Forms.GroupBox();
			this.cmdRefresh = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.server_status_tree = new System.Windows.Forms.TreeView();
			this.icons = new System.Windows.Forms.ImageList(this.components);
			this.backgroundWorkerQuery = new System.ComponentModel.BackgroundWorker();
			this.bgWorkerWhileQuery = new System.ComponentModel.BackgroundWorker();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.server_choice.SuspendLayout();
			this.server_status.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.server_choice);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.server_status);
			// 
			// server_choice
			// 
			resources.ApplyResources(this.server_choice, "server_choice");
			this.server_choice.Controls.Add(this.cmdServerList);
			this.server_choice.Controls.Add(this.txtPassword);
			this.server_choice.Controls.Add(this.label2);
			this.server_choice.Controls.Add(this.txtName);
			this.server_choice.Controls.Add(this.label1);
			this.server_choice.Controls.Add(this.server_remove);
			this.server_choice.Controls.Add(this.txtPort);
			this.server_choice.Controls.Add(this.lvServers);
			this.server_choice.Controls.Add(this.server_add);
			this.server_choice.Controls.Add(this.label9);
			this.server_choice.Controls.Add(this.txtIP);
			this.server_choice.Controls.Add(this.label8);
			this.server_choice.Name = "server_choice";
			this.server_choice.TabStop = false;
			// 
			// cmdServerList
			// 
			resources.ApplyResources(this.cmdServerList, "cmdServerList");
			this.cmdServerList.Name = "cmdServerList";
			this.cmdServerList.UseVisualStyleBackColor = true;
			this.cmdServerList.Click += new System.EventHandler(this.cmdServerList_Click);
			// 
			// txtPassword
			// 
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtName
			// 
			resources.ApplyResources(this.txtName, "txtName");
			this.txtName.Name = "txtName";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// server_remove
			// 
			resources.ApplyResources(this.server_remove, "server_remove");
			this.server_remove.Name = "server_remove";
			this.server_remove.UseVisualStyleBackColor = true;
			this.server_remove.Click += new System.EventHandler(this.server_remove_Click);
			// 
			// txtPort
			// 
			resources.ApplyResources(this.txtPort, "txtPort");
			this.txtPort.Name = "txtPort";
			// 
			// lvServers
			// 
			resources.ApplyResources(this.lvServers, "lvServers");
			this.lvServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colIP,
            this.colPort});
			this.lvServers.FullRowSelect = true;
			this.lvServers.Name = "lvServers";
			this.lvServers.UseCompatibleStateImageBehavior = false;
			this.lvServers.View = System.Windows.Forms.View.Details;
			this.lvServers.SelectedIndexChanged += new System.EventHandler(this.lvServers_SelectedIndexChanged);
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			// 
			// colIP
			// 
			resources.ApplyResources(this.colIP, "colIP");
			// 
			// colPort
			// 
			resources.ApplyResources(this.colPort, "colPort");
			// 
			// server_add
			// 
			resources.ApplyResources(this.server_add, "server_add");
			this.server_add.Name = "server_add";
			this.server_add.UseVisualStyleBackColor = true;
			this.server_add.Click += new System.EventHandler(this.server_add_Click);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// txtIP
			// 
			resources.ApplyResources(this.txtIP, "txtIP");
			this.txtIP.Name = "txtIP";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// server_status
			// 
			resources.ApplyResources(this.server_status, "server_status");
			this.server_status.Controls.Add(this.cmdRefresh);
			this.server_status.Controls.Add(this.progressBar);
			this.server_status.Controls.Add(this.server_status_tree);
			this.server_status.Name = "server_status";
			this.server_status.TabStop = false;
			// 
			// cmdRefresh
			// 
			resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.UseVisualStyleBackColor = true;
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.DataBindings.Add(new System.Windows.Forms.Binding("ForeColor", global::LorlaRio.Properties.Settings.Default, "TeamspeakQueryProgressBarColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.progressBar.ForeColor = global::LorlaRio.Properties.Settings.Default.TeamspeakQueryProgressBarColor;
			this.progressBar.MarqueeAnimationSpeed = 0;
			this.progressBar.Name = "progressBar";
			this.progressBar.Step = 1;
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// server_status_tree
			// 
			resources.ApplyResources(this.server_status_tree, "server_status_tree");
			this.server_status_tree.ImageList = this.icons;
			this.server_status_tree.ItemHeight = 20;
			this.server_status_tree.Name = "server_status_tree";
			this.server_status_tree.ShowNodeToolTips = true;
			// 
			// icons
			// 
			this.icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icons.ImageStream")));
			this.icons.TransparentColor = System.Drawing.Color.Transparent;
			this.icons.Images.SetKeyName(0, "icons_arma_info.png");
			this.icons.Images.SetKeyName(1, "icons_arma_version.png");
			this.icons.Images.SetKeyName(2, "icons_arma_mods.png");
			this.icons.Images.SetKeyName(3, "icons_arma_status.png");
			this.icons.Images.SetKeyName(4, "icons_arma_type.png");
			this.icons.Images.SetKeyName(5, "icons_arma_mission.png");
			this.icons.Images.SetKeyName(6, "icons_arma_island.png");
			this.icons.Images.SetKeyName(7, "icons_arma_timeleft.png");
			this.icons.Images.SetKeyName(8, "icons_arma_password_true.png");
			this.icons.Images.SetKeyName(9, "icons_arma_pasword_false.png");
			this.icons.Images.SetKeyName(10, "icons_arma_players.png");
			this.icons.Images.SetKeyName(11, "icons_arma_player.png");
			// 
			// backgroundWorkerQuery
			// 
			this.backgroundWorkerQuery.WorkerReportsProgress = true;
			this.backgroundWorkerQuery.WorkerSupportsCancellation = true;
			this.backgroundWorkerQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerQuery_DoWork);
			this.backgroundWorkerQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerQuery_RunWorkerCompleted);
			this.backgroundWorkerQuery.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerQuery_ProgressChanged);
			// 
			// bgWorkerWhileQuery
			// 
			this.bgWorkerWhileQuery.WorkerReportsProgress = true;
			this.bgWorkerWhileQuery.WorkerSupportsCancellation = true;
			this.bgWorkerWhileQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerWhileQuery_DoWork);
			this.bgWorkerWhileQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerWhileQuery_RunWorkerCompleted);
			this.bgWorkerWhileQuery.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerWhileQuery_ProgressChanged);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.MinimumSize = new System.Drawing.Size(400, 275);
			this.Name = "GameserverControl";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.server_choice.ResumeLayout(false);
			this.server_choice.PerformLayout();
			this.server_status.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Reads and writes the server fields as a profile; the getter builds a new object from the
        /// text boxes on each call.
        /// </summary>
        public ArmedAssaultGameserverProfile Settings
        {
            get 
			{ 
				ArmedAssaultGameserverProfile result = new ArmedAssaultGameserverProfile();

				result.Server = new GameServerData();
				result.Server.Name		= txtName.Text;
				result.Server.IPAddress = txtIP.Text;
				result.Server.Password	= txtPassword.Text;

				// TryParse leaves Port at 0 when the text is empty or not a number, e.g. "abc"
				// gives 0, so the getter does not throw on a bad port.
				Int32.TryParse(txtPort.Text, out result.Server.Port);

				return result;
			}
            set	
			{ 
				txtName.Text = value.Server.Name;
				txtIP.Text = value.Server.IPAddress;
				txtPassword.Text = value.Server.Password;
				txtPort.Text = value.Server.Port.ToString();
                // Setting a profile queries the server right away only when automatic queries are
                // on.
                if (Properties.Settings.Default.DoAutoServerQuery)
                {
				    RefreshServerInfo();
                }
			}
        }


        private void lvServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Deselecting also raises this event with nothing selected; that case leaves the text
            // boxes as they are.
            if(lvServers.SelectedItems.Count > 0)
            {
                txtName.Text = lvServers.SelectedItems[0].Text;
                txtIP.Text = lvServers.SelectedItems[0].SubItems[1].Text;
                txtPort.Text = lvServers.SelectedItems[0].SubItems[2].Text;
                // The password has no column, so it comes from the GameServerData stored in the
                // item's Tag.
                txtPassword.Text = ((GameServerData)lvServers.SelectedItems[0].Tag).Password;
                if (Properties.Settings.Default.DoAutoServerQuery)
                {
                    RefreshServerInfo();
                }
            }

        }

        /// <summary>
        /// Starts a fresh query of the address in the text boxes. The running worker is only asked
        /// to cancel and keeps going until its next cancellation check. A new worker is wired up
        /// with the same handlers instead, since a busy BackgroundWorker cannot be started again.
        /// </summary>
        private void RefreshServerInfo()
        {
            if (backgroundWorkerQuery.IsBusy)
            {
                backgroundWorkerQuery.CancelAsync();
            }

            backgroundWorkerQuery = new BackgroundWorker();
            backgroundWorkerQuery.WorkerSupportsCancellation = true;
            backgroundWorkerQuery.WorkerReportsProgress = true;

            backgroundWorkerQuery.DoWork += backgroundWorkerQuery_DoWork;
            backgroundWorkerQuery.ProgressChanged += backgroundWorkerQuery_ProgressChanged;
            backgroundWorkerQuery.RunWorkerCompleted += backgroundWorkerQuery_RunWorkerCompleted;

            // IP and port are copied as strings now, so later edits to the boxes do not affect
            // this worker.
            backgroundWorkerQuery.RunWorkerAsync(new string[] { txtIP.Text, txtPort.Text });
        }

        private void backgroundWorkerQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Each worker keeps its own result, and the address it was started with.
            ArmedAssaultServerQueryInfo queryData = null;
            string[] server = (string[])e.Argument;
            while (true)
            {
                // With an empty IP or port no query is made. queryData then still holds the
                // previous result, or null, and that is what gets drawn.
                if (server[0] != "" && server[1] != "")
                {
                    try
                    {
                        // The marquee worker is shared by all query workers, so it is started only
                        // if it is not already running.
                        if (!bgWorkerWhileQuery.IsBusy)
                        {
                            this.bgWorkerWhileQuery.RunWorkerAsync();
                        }
                        // Replaces the tree with a single placeholder node until the result
                        // arrives.
                        AddRootNode(new TreeNode(rm.GetString("query_started")));
                        // A port string that is not a number makes Convert.ToInt32 throw here too,
                        // which lands in the catch as a failed query.
                        queryData = new ArmedAssaultServerQueryInfo(server[0], Convert.ToInt32(server[1]));
                        bgWorkerWhileQuery.CancelAsync();
                    }
                    catch (Exception ex)
                    {
                        queryData = null;
                        if (bgWorkerWhileQuery.IsBusy)
                        {
                            bgWorkerWhileQuery.CancelAsync();
                        }
                        Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, rm.GetString("query_failed") + ": " + ex.Message);
                    }
                }

                // A worker cancelled during the query returns before drawing, so a superseded
                // query cannot overwrite the tree of the newer one.
                if (worker.CancellationPending)
                {
                    return;
                }

                if (queryData != null)
                    AddRootNode(GetTreeNodeFromGSInfo(queryData));
                else
                    AddRootNode(new TreeNode(rm.GetString("query_failed")));

                if (worker.CancellationPending)
                {
                    return;
                }


                // A refresh interval of 0, or disabled automatic queries, makes this a one-shot
                // query.
                if (Properties.Settings.Default.ServerQueryRefreshSeconds == 0)
                {
                    return;
                }

                if (!Properties.Settings.Default.DoAutoServerQuery)
                {
                    return;
                }

                // Counts down to the next query in 101 steps of 10 × ServerQueryRefreshSeconds
                // milliseconds, e.g. 30 seconds gives 101 × 300 ms, about 30.3 s, with the bar
                // going from 0 to 100.
                for (int i = 0; i <= 100; i++)
                {
                    try 
                    {
                        // Any exception from ReportProgress is swallowed so the countdown goes on.
                        backgroundWorkerQuery.ReportProgress(i);
                    }
                    catch
                    {
                    }
                    Thread.Sleep(10*Properties.Settings.Default.ServerQueryRefreshSeconds);
                    // Checked after each step, so cancellation takes effect within one step's
                    // sleep.
                    if (worker.CancellationPending)
                    {
                        return;
                    }
                }
            }
        }

        private void backgroundWorkerQuery_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Contains checks that progressBar is still a child of this control before setting it.
            if (this.Contains(progressBar))
            {
                this.progressBar.Value = e.ProgressPercentage;
            }
        }

        private void backgroundWorkerQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Resets the bar only for the current, uncancelled worker; a superseded worker
            // finishing late would otherwise zero the bar of the query that replaced it.
            if (this.Contains(progressBar) && !e.Cancelled && this.backgroundWorkerQuery == (sender as BackgroundWorker))
            {
                this.progressBar.Value = 0;
            }
        }

        /// <summary>
        /// Replaces the whole tree with one root node. From a worker thread it reruns itself on the
        /// UI thread through Invoke, which waits until the update is done.
        /// </summary>
        private void AddRootNode(TreeNode tn)
        {
            if (this.server_status_tree.InvokeRequired)
            {
                Invoke(new MethodTreeViewTreeNode(this.AddRootNode), new object[] { tn });
            }
            else
            {
                this.server_status_tree.Nodes.Clear();
                this.server_status_tree.Nodes.Add(tn);
                this.server_status_tree.ExpandAll();
            }

        }
        /// <summary>
        /// Converts a given Armed Assault server information into a
        /// .Net TreeNode object.
        /// </summary>
        /// <param name="gsinfo">The queried server information.</param>
        /// <returns>A TreeNode element containing the information about a specific Armed Assault server.</returns>
        public static TreeNode GetTreeNodeFromGSInfo(ArmedAssaultServerQueryInfo gsinfo)
        {
            TreeNode result;

            // The image index 9 given here is then set explicitly: 8 (password_true) for a
            // password-protected server, 9 otherwise.
            result = new TreeNode(gsinfo.Hostname,9,9);
			if (gsinfo.Password)
			{
				result.ImageIndex = 8;
				result.SelectedImageIndex = 8;
			}
			else
			{
				result.ImageIndex = 9;
				result.SelectedImageIndex = 9;
			}
            // Each detail node uses the icon at the matching index set in InitializeComponent,
            // from 1 for version through 7 for time left.
            result.Nodes.Add("version","Version: " + gsinfo.GameVersion, 1,1);
			result.Nodes.Add("mods", "Mods: " + gsinfo.Mod, 2,2);
            result.Nodes.Add("status", "Status: " + gsinfo.GameMode, 3,3);
            result.Nodes.Add("type", "Type: " + gsinfo.GameType, 4,4);
            result.Nodes.Add("mission", "Mission: " + gsinfo.Mission, 5,5);
            result.Nodes.Add("island", "Island: " + gsinfo.MapName, 6,6);
            result.Nodes.Add("time", "Timeleft: " + gsinfo.TimeLeft, 7,7);
            result.ToolTipText = "Server platform: " + gsinfo.Platform;

            // The header shows the counts reported by the server, e.g. 5 of 32 as "Players
            // (5/32)"; the child nodes come from the Players list, which is not tied to those
            // counts.
            TreeNode tn = result.Nodes.Add("players", "Players (" + gsinfo.NumberOfPlayers + "/" + gsinfo.MaxPlayers + ")", 10,10);
            foreach (Player p in gsinfo.Players)
            {
                TreeNode nplayer = null;
                // A player with a team shows as "name [team]", one with an empty team as the bare
                // name; score and deaths go in the tooltip on separate lines.
                if (p.Team != "")
                {
                    nplayer = tn.Nodes.Add("player", p.Name + " [" + p.Team + "]", 11, 11);
                }
                else
                {
                    nplayer = tn.Nodes.Add("player", p.Name, 11, 11);
                }
                nplayer.ToolTipText = "Score: " + p.Score + "\r\n" + "Deaths: " + p.Deaths;
            }

            return result;
        }

        private void server_add_Click(object sender, EventArgs e)
        {
            // Name, IP and port must all be filled, else the click does nothing; the password may
            // be empty.
            if(txtName.Text != "" && txtIP.Text != "" && txtPort.Text != "")
            {
                GameServerData newserver = new GameServerData();
                newserver.Name = txtName.Text;                
                newserver.IPAddress = txtIP.Text;
                try
                {
                    // A port that is not a number shows the error and adds nothing.
                    newserver.Port = Convert.ToInt32(txtPort.Text);              
                }
                catch (Exception ex)
                {
                    MessageBox.Show(rm.GetString("error") + ": " + ex.Message);
                    return;
                }
                newserver.Password = txtPassword.Text;
                ListViewItem li = CreateListViewItem(newserver);

                bool found = false;
                ListViewItem duplicateItem = null;
                // Servers are matched by name only; if several items share it, the last one
                // becomes duplicateItem.
                foreach (ListViewItem server in lvServers.Items)
                {
                    if (server.Text == li.Text)
                    {
                        found = true;
                        duplicateItem = server;
                    }
                }

                // A new name is appended to both the list view and the shared config list, saved,
                // then queried.
                if (!found)
                {
                    lvServers.Items.Add(li);

                    LorlaRioConfig.GameServers.Add(newserver);
                    LorlaRioConfig.SaveGameServers();
                    RefreshServerInfo();
                }
                else
                {
                    // Replacing keeps the existing name and item, overwriting IP, port and
                    // password on its Tag and its visible columns.
                    if (MessageBox.Show(rm.GetString("replace_server_question"), rm.GetString("replace_server_question_short"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ((GameServerData)duplicateItem.Tag).IPAddress = newserver.IPAddress;
                        ((GameServerData)duplicateItem.Tag).Port = newserver.Port;
                        ((GameServerData)duplicateItem.Tag).Password = newserver.Password;

                        duplicateItem.SubItems[1].Text = newserver.IPAddress;
                        duplicateItem.SubItems[2].Text = newserver.Port.ToString();

                        // Rebuilds the shared list from the list view before saving, so the saved
                        // list matches the view in order and content.
                        ListViewToGameserverList();
                        LorlaRioConfig.SaveGameServers();
                        RefreshServerInfo();
                    }
                }

            }
        }

        /// <summary>
        /// Clears LorlaRioConfig.GameServers and refills it from the item Tags in list view order.
        /// </summary>
        private void ListViewToGameserverList()
        {
            LorlaRioConfig.GameServers.Clear();
            foreach (ListViewItem server in lvServers.Items)
            {
                LorlaRioConfig.GameServers.Add((GameServerData)server.Tag);
            }
        }

        /// <summary>
        /// Builds a list item with the name as text and IP and port as the two sub-items, matching
        /// the column order colName, colIP, colPort; the GameServerData goes in Tag.
        /// </summary>
        private ListViewItem CreateListViewItem(GameServerData server)
        {
            ListViewItem result = new ListViewItem();
            result.Text = server.Name;
            result.SubItems.Add(server.IPAddress);
            result.SubItems.Add(server.Port.ToString());
            result.Tag = server;
            return result;
        }

        private void server_remove_Click(object sender, EventArgs e)
        {
            if (lvServers.SelectedItems.Count > 0)
            {
                foreach(ListViewItem li in lvServers.SelectedItems)
                {
                    lvServers.Items.Remove(li);
                    // by name: the other game's page may have reloaded the list since, so Tag can be a stale copy
                    LorlaRioConfig.GameServers.RemoveAll(delegate(GameServerData s) { return s.Name == li.Text; });
                }
                // Saves once, after all selected items are gone.
                LorlaRioConfig.SaveGameServers();
            }
        }

        /// <summary>
        /// Runs until cancelled, cycling the bar from 0 to 99 every 100 ms, about 10 seconds a
        /// cycle. DoWork runs off the UI thread, so the style change goes through BeginInvoke.
        /// </summary>
        private void bgWorkerWhileQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.progressBar.InvokeRequired)
            {
                voidMethod myMethod = delegate() { this.progressBar.Style = ProgressBarStyle.Marquee; };
                this.progressBar.BeginInvoke(myMethod);
            }
            else
            {
                this.progressBar.Style = ProgressBarStyle.Marquee;
            }

            while (true)
            {
                for (int i = 0; i < 100; i++)
                {
                    // The cancellation check comes before each sleep, so a cancel from the query
                    // worker stops it within about 100 ms.
                    if (this.bgWorkerWhileQuery.CancellationPending)
                    {
                        return;
                    }

                    Thread.Sleep(100);
                    this.bgWorkerWhileQuery.ReportProgress(i);
                }
            }
        }

        private void bgWorkerWhileQuery_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Marshals the value change onto the UI thread if the event arrives on another thread.
            if (this.progressBar.InvokeRequired)
            {
                voidMethod myMethod = delegate() { this.progressBar.Value = e.ProgressPercentage; };
                this.progressBar.BeginInvoke(myMethod);
                return;
            }
            this.progressBar.Value = e.ProgressPercentage;
        }

        private void bgWorkerWhileQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Returns the bar to an empty continuous bar once the marquee phase ends, ready for
            // the query worker's countdown.
            if (this.progressBar.InvokeRequired)
            {
                voidMethod myMethod = delegate() { this.progressBar.Value = 0; this.progressBar.Style = ProgressBarStyle.Continuous; };
                this.progressBar.BeginInvoke(myMethod);
                return;
            }
            this.progressBar.Value = 0;
            this.progressBar.Style = ProgressBarStyle.Continuous;
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Queries even when automatic queries are off; in that case the worker draws once and
            // stops.
            RefreshServerInfo();
        }

        private void cmdServerList_Click(object sender, EventArgs e)
        {
            // Fills name, IP and port from the row picked in the server list dialog and queries it
            // at once. The password box is left as it was, and nothing is saved until Add is
            // clicked.
            dlgServerList dlg = new dlgServerList(LorlaRioConfig.ServerListURL);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.lvServers.SelectedItems.Count > 0 && dlg.lvServers.SelectedItems[0].SubItems.Count > 1)
                {
                    txtName.Text = dlg.lvServers.SelectedItems[0].Text;
                    txtIP.Text = dlg.lvServers.SelectedItems[0].SubItems[1].Text;
                    txtPort.Text = dlg.lvServers.SelectedItems[0].SubItems[2].Text;
                    RefreshServerInfo();
                }
            }

        }
    }
}
