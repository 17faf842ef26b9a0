namespace LorlaRio
{
	partial class ProfileEditorForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Mods");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("In-game sounds");
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Game server");
			System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("ArmA 2", new System.Windows.Forms.TreeNode[] {
				treeNode1,
				treeNode2,
				treeNode3});
			System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Game server");
			System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("In-game sounds");
			System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Mods");
			System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("ArmA", new System.Windows.Forms.TreeNode[] {
				treeNode5,
				treeNode6,
				treeNode7});
			System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("TeamSpeak overlay");
			System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("TeamSpeak", new System.Windows.Forms.TreeNode[] {
				treeNode9});
			System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("External application");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileEditorForm));
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.profileTree = new System.Windows.Forms.TreeView();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.cmbProfiles = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.cmdSaveProfile = new System.Windows.Forms.ToolStripButton();
			this.cmdNew = new System.Windows.Forms.ToolStripButton();
			this.cmdDeleteProfile = new System.Windows.Forms.ToolStripButton();
			this.toolStripImport = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmdLaunch = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmdOptions = new System.Windows.Forms.ToolStripButton();
			this.toolStripHelp = new System.Windows.Forms.ToolStripDropDownButton();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer1
			// 
			resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
			resources.ApplyResources(this.toolStripContainer1.BottomToolStripPanel, "toolStripContainer1.BottomToolStripPanel");
			this.toolStripContainer1.BottomToolStripPanelVisible = false;
			resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
			this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer);
			resources.ApplyResources(this.toolStripContainer1.LeftToolStripPanel, "toolStripContainer1.LeftToolStripPanel");
			this.toolStripContainer1.LeftToolStripPanelVisible = false;
			this.toolStripContainer1.Name = "toolStripContainer1";
			resources.ApplyResources(this.toolStripContainer1.RightToolStripPanel, "toolStripContainer1.RightToolStripPanel");
			this.toolStripContainer1.RightToolStripPanelVisible = false;
			resources.ApplyResources(this.toolStripContainer1.TopToolStripPanel, "toolStripContainer1.TopToolStripPanel");
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip);
			// 
			// splitContainer
			// 
			resources.ApplyResources(this.splitContainer, "splitContainer");
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Name = "splitContainer";
			resources.ApplyResources(this.splitContainer.Panel1, "splitContainer.Panel1");
			this.splitContainer.Panel1.Controls.Add(this.profileTree);
			resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
			// 
			// profileTree
			// 
			resources.ApplyResources(this.profileTree, "profileTree");
			this.profileTree.CheckBoxes = true;
			this.profileTree.Name = "profileTree";
			treeNode1.Name = "arma2ModsNode";
			treeNode1.Text = "Mods";
			treeNode2.Name = "arma2SoundNode";
			treeNode2.Text = "In-game sounds";
			treeNode3.Name = "arma2ServerNode";
			treeNode3.Text = "Game server";
			treeNode4.Name = "arma2Node";
			treeNode4.Text = "ArmA 2";
			treeNode5.Name = "ServerSelect";
			treeNode5.Text = "Game server";
			treeNode6.Name = "InGameSound";
			treeNode6.Text = "In-game sounds";
			treeNode7.Name = "mods";
			treeNode7.Text = "Mods";
			treeNode8.Name = "ArmA";
			treeNode8.Text = "ArmA";
			treeNode9.Name = "TSO";
			treeNode9.Text = "TeamSpeak overlay";
			treeNode10.Name = "TeamSpeak";
			treeNode10.Text = "TeamSpeak";
			treeNode11.Name = "ExternalApplication";
			treeNode11.Text = "External application";
			this.profileTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
				treeNode4,
				treeNode8,
				treeNode10,
				treeNode11});
			this.profileTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ProfileTree_AfterCheck);
			this.profileTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ProfileTree_AfterSelect);
			// 
			// toolStrip
			// 
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripLabel1,
				this.cmbProfiles,
				this.toolStripSeparator3,
				this.cmdSaveProfile,
				this.cmdNew,
				this.cmdDeleteProfile,
				this.toolStripImport,
				this.toolStripSeparator2,
				this.cmdLaunch,
				this.toolStripSeparator1,
				this.cmdOptions,
				this.toolStripHelp});
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStrip.Stretch = true;
			// 
			// toolStripLabel1
			// 
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			this.toolStripLabel1.Name = "toolStripLabel1";
			// 
			// cmbProfiles
			// 
			resources.ApplyResources(this.cmbProfiles, "cmbProfiles");
			this.cmbProfiles.Name = "cmbProfiles";
			this.cmbProfiles.Text = global::LorlaRio.Properties.Settings.Default.LastUsedProfile;
			this.cmbProfiles.SelectedIndexChanged += new System.EventHandler(this.cmbProfiles_SelectedIndexChanged);
			// 
			// toolStripSeparator3
			// 
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// cmdSaveProfile
			// 
			resources.ApplyResources(this.cmdSaveProfile, "cmdSaveProfile");
			this.cmdSaveProfile.Name = "cmdSaveProfile";
			this.cmdSaveProfile.Click += new System.EventHandler(this.cmdSaveProfile_Click);
			// 
			// cmdNew
			// 
			resources.ApplyResources(this.cmdNew, "cmdNew");
			this.cmdNew.Name = "cmdNew";
			this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
			// 
			// cmdDeleteProfile
			// 
			resources.ApplyResources(this.cmdDeleteProfile, "cmdDeleteProfile");
			this.cmdDeleteProfile.Name = "cmdDeleteProfile";
			this.cmdDeleteProfile.Click += new System.EventHandler(this.cmdDeleteProfile_Click);
			// 
			// toolStripImport
			// 
			resources.ApplyResources(this.toolStripImport, "toolStripImport");
			this.toolStripImport.Name = "toolStripImport";
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// cmdLaunch
			// 
			resources.ApplyResources(this.cmdLaunch, "cmdLaunch");
			this.cmdLaunch.Name = "cmdLaunch";
			this.cmdLaunch.Click += new System.EventHandler(this.cmdLaunch_Click);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// cmdOptions
			// 
			resources.ApplyResources(this.cmdOptions, "cmdOptions");
			this.cmdOptions.Name = "cmdOptions";
			this.cmdOptions.Click += new System.EventHandler(this.cmdOptions_Click);
			// 
			// toolStripHelp
			// 
			resources.ApplyResources(this.toolStripHelp, "toolStripHelp");
			this.toolStripHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.helpToolStripMenuItem,
				this.autoUpdateToolStripMenuItem,
				this.pluginsToolStripMenuItem,
				this.toolStripSeparator4,
				this.aboutToolStripMenuItem});
			this.toolStripHelp.Name = "toolStripHelp";
			// 
			// helpToolStripMenuItem
			// 
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
			// 
			// autoUpdateToolStripMenuItem
			// 
			resources.ApplyResources(this.autoUpdateToolStripMenuItem, "autoUpdateToolStripMenuItem");
			this.autoUpdateToolStripMenuItem.Name = "autoUpdateToolStripMenuItem";
			this.autoUpdateToolStripMenuItem.Click += new System.EventHandler(this.autoUpdateToolStripMenuItem_Click);
			// 
			// pluginsToolStripMenuItem
			// 
			resources.ApplyResources(this.pluginsToolStripMenuItem, "pluginsToolStripMenuItem");
			this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
			this.pluginsToolStripMenuItem.Click += new System.EventHandler(this.pluginsToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// aboutToolStripMenuItem
			// 
			resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// ProfileEditorForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStripContainer1);
			this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::LorlaRio.Properties.Settings.Default, "ProfileEditorLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Location = global::LorlaRio.Properties.Settings.Default.ProfileEditorLocation;
			this.Name = "ProfileEditorForm";
			this.Shown += new System.EventHandler(this.RenreTraLauncher_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RenreTraLauncher_FormClosing);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripComboBox cmbProfiles;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton cmdSaveProfile;
		private System.Windows.Forms.ToolStripButton cmdDeleteProfile;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton cmdLaunch;
		private System.Windows.Forms.TreeView profileTree;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripDropDownButton toolStripHelp;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem autoUpdateToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripImport;
		private System.Windows.Forms.ToolStripButton cmdNew;
		private System.Windows.Forms.ToolStripButton cmdOptions;
		private System.Windows.Forms.ToolStripMenuItem pluginsToolStripMenuItem;
	}
}
