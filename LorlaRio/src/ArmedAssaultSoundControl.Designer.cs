namespace LorlaRio
{
	partial class ArmedAssaultSoundControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArmedAssaultSoundControl));
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.removeSoundProfile = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbSelection = new System.Windows.Forms.ComboBox();
			this.save_file_setting = new System.Windows.Forms.Button();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.source_folder_tbox = new System.Windows.Forms.TextBox();
			this.splitContainerVertical = new System.Windows.Forms.SplitContainer();
			this.source_files_view = new System.Windows.Forms.ListView();
			this.src_name = new System.Windows.Forms.ColumnHeader();
			this.src_size = new System.Windows.Forms.ColumnHeader();
			this.src_type = new System.Windows.Forms.ColumnHeader();
			this.play_file = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.add_to_target = new System.Windows.Forms.Button();
			this.play_ingame_file = new System.Windows.Forms.Button();
			this.remove_file = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.target_files_view = new System.Windows.Forms.ListView();
			this.sel_name = new System.Windows.Forms.ColumnHeader();
			this.sel_size = new System.Windows.Forms.ColumnHeader();
			this.sel_typ = new System.Windows.Forms.ColumnHeader();
			this.SoundBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.splitContainerVertical.Panel1.SuspendLayout();
			this.splitContainerVertical.Panel2.SuspendLayout();
			this.splitContainerVertical.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.AccessibleDescription = null;
			this.splitContainer.AccessibleName = null;
			resources.ApplyResources(this.splitContainer, "splitContainer");
			this.splitContainer.BackgroundImage = null;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Font = null;
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.AccessibleDescription = null;
			this.splitContainer.Panel1.AccessibleName = null;
			resources.ApplyResources(this.splitContainer.Panel1, "splitContainer.Panel1");
			this.splitContainer.Panel1.BackgroundImage = null;
			this.splitContainer.Panel1.Controls.Add(this.removeSoundProfile);
			this.splitContainer.Panel1.Controls.Add(this.label4);
			this.splitContainer.Panel1.Controls.Add(this.cmbSelection);
			this.splitContainer.Panel1.Controls.Add(this.save_file_setting);
			this.splitContainer.Panel1.Controls.Add(this.cmdBrowse);
			this.splitContainer.Panel1.Controls.Add(this.label1);
			this.splitContainer.Panel1.Controls.Add(this.source_folder_tbox);
			this.splitContainer.Panel1.Font = null;
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.AccessibleDescription = null;
			this.splitContainer.Panel2.AccessibleName = null;
			resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
			this.splitContainer.Panel2.BackgroundImage = null;
			this.splitContainer.Panel2.Controls.Add(this.splitContainerVertical);
			this.splitContainer.Panel2.Font = null;
			// 
			// removeSoundProfile
			// 
			this.removeSoundProfile.AccessibleDescription = null;
			this.removeSoundProfile.AccessibleName = null;
			resources.ApplyResources(this.removeSoundProfile, "removeSoundProfile");
			this.removeSoundProfile.BackgroundImage = null;
			this.removeSoundProfile.Font = null;
			this.removeSoundProfile.Name = "removeSoundProfile";
			this.removeSoundProfile.UseVisualStyleBackColor = true;
			this.removeSoundProfile.Click += new System.EventHandler(this.removeSoundProfile_Click);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Font = null;
			this.label4.Name = "label4";
			// 
			// cmbSelection
			// 
			this.cmbSelection.AccessibleDescription = null;
			this.cmbSelection.AccessibleName = null;
			resources.ApplyResources(this.cmbSelection, "cmbSelection");
			this.cmbSelection.BackgroundImage = null;
			this.cmbSelection.Font = null;
			this.cmbSelection.FormattingEnabled = true;
			this.cmbSelection.Name = "cmbSelection";
			this.cmbSelection.SelectedIndexChanged += new System.EventHandler(this.cmbSelection_SelectedIndexChanged);
			// 
			// save_file_setting
			// 
			this.save_file_setting.AccessibleDescription = null;
			this.save_file_setting.AccessibleName = null;
			resources.ApplyResources(this.save_file_setting, "save_file_setting");
			this.save_file_setting.BackgroundImage = null;
			this.save_file_setting.Font = null;
			this.save_file_setting.Name = "save_file_setting";
			this.save_file_setting.UseVisualStyleBackColor = true;
			this.save_file_setting.Click += new System.EventHandler(this.save_file_setting_Click);
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.AccessibleDescription = null;
			this.cmdBrowse.AccessibleName = null;
			resources.ApplyResources(this.cmdBrowse, "cmdBrowse");
			this.cmdBrowse.BackgroundImage = null;
			this.cmdBrowse.Font = null;
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.UseVisualStyleBackColor = true;
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// source_folder_tbox
			// 
			this.source_folder_tbox.AccessibleDescription = null;
			this.source_folder_tbox.AccessibleName = null;
			resources.ApplyResources(this.source_folder_tbox, "source_folder_tbox");
			this.source_folder_tbox.BackgroundImage = null;
			this.source_folder_tbox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LorlaRio.Properties.Settings.Default, "SoundfileSourceFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.source_folder_tbox.Font = null;
			this.source_folder_tbox.Name = "source_folder_tbox";
			this.source_folder_tbox.Text = global::LorlaRio.Properties.Settings.Default.SoundfileSourceFolder;
			this.source_folder_tbox.DoubleClick += new System.EventHandler(this.source_folder_tbox_DoubleClick);
			this.source_folder_tbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.source_folder_tbox_KeyDown);
			// 
			// splitContainerVertical
			// 
			this.splitContainerVertical.AccessibleDescription = null;
			this.splitContainerVertical.AccessibleName = null;
			resources.ApplyResources(this.splitContainerVertical, "splitContainerVertical");
			this.splitContainerVertical.BackgroundImage = null;
			this.splitContainerVertical.Font = null;
			this.splitContainerVertical.Name = "splitContainerVertical";
			// 
			// splitContainerVertical.Panel1
			// 
			this.splitContainerVertical.Panel1.AccessibleDescription = null;
			this.splitContainerVertical.Panel1.AccessibleName = null;
			resources.ApplyResources(this.splitContainerVertical.Panel1, "splitContainerVertical.Panel1");
			this.splitContainerVertical.Panel1.BackgroundImage = null;
			this.splitContainerVertical.Panel1.Controls.Add(this.source_files_view);
			this.splitContainerVertical.Panel1.Controls.Add(this.play_file);
			this.splitContainerVertical.Panel1.Controls.Add(this.label3);
			this.splitContainerVertical.Panel1.Controls.Add(this.add_to_target);
			this.splitContainerVertical.Panel1.Font = null;
			// 
			// splitContainerVertical.Panel2
			// 
			this.splitContainerVertical.Panel2.AccessibleDescription = null;
			this.splitContainerVertical.Panel2.AccessibleName = null;
			resources.ApplyResources(this.splitContainerVertical.Panel2, "splitContainerVertical.Panel2");
			this.splitContainerVertical.Panel2.BackgroundImage = null;
			this.splitContainerVertical.Panel2.Controls.Add(this.play_ingame_file);
			this.splitContainerVertical.Panel2.Controls.Add(this.remove_file);
			this.splitContainerVertical.Panel2.Controls.Add(this.label2);
			this.splitContainerVertical.Panel2.Controls.Add(this.target_files_view);
			this.splitContainerVertical.Panel2.Font = null;
			// 
			// source_files_view
			// 
			this.source_files_view.AccessibleDescription = null;
			this.source_files_view.AccessibleName = null;
			resources.ApplyResources(this.source_files_view, "source_files_view");
			this.source_files_view.AllowColumnReorder = true;
			this.source_files_view.BackgroundImage = null;
			this.source_files_view.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.src_name,
			this.src_size,
			this.src_type});
			this.source_files_view.Font = null;
			this.source_files_view.FullRowSelect = true;
			this.source_files_view.Name = "source_files_view";
			this.source_files_view.ShowItemToolTips = true;
			this.source_files_view.UseCompatibleStateImageBehavior = false;
			this.source_files_view.View = System.Windows.Forms.View.Details;
			this.source_files_view.DoubleClick += new System.EventHandler(this.source_files_view_DoubleClick);
			// 
			// src_name
			// 
			resources.ApplyResources(this.src_name, "src_name");
			// 
			// src_size
			// 
			resources.ApplyResources(this.src_size, "src_size");
			// 
			// src_type
			// 
			resources.ApplyResources(this.src_type, "src_type");
			// 
			// play_file
			// 
			this.play_file.AccessibleDescription = null;
			this.play_file.AccessibleName = null;
			resources.ApplyResources(this.play_file, "play_file");
			this.play_file.BackgroundImage = null;
			this.play_file.Font = null;
			this.play_file.Name = "play_file";
			this.play_file.UseVisualStyleBackColor = true;
			this.play_file.Click += new System.EventHandler(this.play_file_Click);
			// 
			// label3
			// 
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			// 
			// add_to_target
			// 
			this.add_to_target.AccessibleDescription = null;
			this.add_to_target.AccessibleName = null;
			resources.ApplyResources(this.add_to_target, "add_to_target");
			this.add_to_target.BackgroundImage = null;
			this.add_to_target.Font = null;
			this.add_to_target.Name = "add_to_target";
			this.add_to_target.UseVisualStyleBackColor = true;
			this.add_to_target.Click += new System.EventHandler(this.add_to_target_Click);
			// 
			// play_ingame_file
			// 
			this.play_ingame_file.AccessibleDescription = null;
			this.play_ingame_file.AccessibleName = null;
			resources.ApplyResources(this.play_ingame_file, "play_ingame_file");
			this.play_ingame_file.BackgroundImage = null;
			this.play_ingame_file.Font = null;
			this.play_ingame_file.Name = "play_ingame_file";
			this.play_ingame_file.UseVisualStyleBackColor = true;
			this.play_ingame_file.Click += new System.EventHandler(this.play_ingame_file_Click);
			// 
			// remove_file
			// 
			this.remove_file.AccessibleDescription = null;
			this.remove_file.AccessibleName = null;
			resources.ApplyResources(this.remove_file, "remove_file");
			this.remove_file.BackgroundImage = null;
			this.remove_file.Font = null;
			this.remove_file.Name = "remove_file";
			this.remove_file.UseVisualStyleBackColor = true;
			this.remove_file.Click += new System.EventHandler(this.remove_file_Click);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// target_files_view
			// 
			this.target_files_view.AccessibleDescription = null;
			this.target_files_view.AccessibleName = null;
			resources.ApplyResources(this.target_files_view, "target_files_view");
			this.target_files_view.AllowColumnReorder = true;
			this.target_files_view.BackgroundImage = null;
			this.target_files_view.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.sel_name,
			this.sel_size,
			this.sel_typ});
			this.target_files_view.Font = null;
			this.target_files_view.FullRowSelect = true;
			this.target_files_view.Name = "target_files_view";
			this.target_files_view.ShowItemToolTips = true;
			this.target_files_view.UseCompatibleStateImageBehavior = false;
			this.target_files_view.View = System.Windows.Forms.View.Details;
			this.target_files_view.DoubleClick += new System.EventHandler(this.target_files_view_DoubleClick);
			// 
			// sel_name
			// 
			resources.ApplyResources(this.sel_name, "sel_name");
			// 
			// sel_size
			// 
			resources.ApplyResources(this.sel_size, "sel_size");
			// 
			// sel_typ
			// 
			resources.ApplyResources(this.sel_typ, "sel_typ");
			// 
			// SoundBrowser
			// 
			resources.ApplyResources(this.SoundBrowser, "SoundBrowser");
			this.SoundBrowser.ShowNewFolderButton = false;
			// 
			// ArmedAssaultSoundControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.splitContainer);
			this.Font = null;
			this.MinimumSize = new System.Drawing.Size(437, 320);
			this.Name = "InGameSound";
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.splitContainerVertical.Panel1.ResumeLayout(false);
			this.splitContainerVertical.Panel1.PerformLayout();
			this.splitContainerVertical.Panel2.ResumeLayout(false);
			this.splitContainerVertical.Panel2.PerformLayout();
			this.splitContainerVertical.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView target_files_view;
		private System.Windows.Forms.ListView source_files_view;
		private System.Windows.Forms.Button play_file;
		private System.Windows.Forms.TextBox source_folder_tbox;
		private System.Windows.Forms.Button remove_file;
		private System.Windows.Forms.Button add_to_target;
		private System.Windows.Forms.Button save_file_setting;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.SplitContainer splitContainerVertical;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.Button play_ingame_file;
		private System.Windows.Forms.ComboBox cmbSelection;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.FolderBrowserDialog SoundBrowser;
		private System.Windows.Forms.ColumnHeader src_name;
		private System.Windows.Forms.ColumnHeader src_size;
		private System.Windows.Forms.ColumnHeader src_type;
		private System.Windows.Forms.ColumnHeader sel_name;
		private System.Windows.Forms.ColumnHeader sel_size;
		private System.Windows.Forms.ColumnHeader sel_typ;
		private System.Windows.Forms.Button removeSoundProfile;
	}
}
