namespace LorlaRio
{
    partial class ArmedAssaultGameControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;        

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArmedAssaultGameControl));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.params_startup = new System.Windows.Forms.GroupBox();
            this.cmdLaunch = new System.Windows.Forms.Button();
            this.param_userdef_txt = new System.Windows.Forms.TextBox();
            this.param_userdef = new System.Windows.Forms.CheckBox();
            this.param_memory_cbox = new System.Windows.Forms.ComboBox();
            this.param_init_cmd = new System.Windows.Forms.TextBox();
            this.param_ofp_cfg_name = new System.Windows.Forms.TextBox();
            this.param_ofp_cfg_browse = new System.Windows.Forms.Button();
            this.param_island_cbox = new System.Windows.Forms.ComboBox();
            this.param_res_cbox = new System.Windows.Forms.ComboBox();
            this.param_ofp_cfg = new System.Windows.Forms.CheckBox();
            this.param_island = new System.Windows.Forms.CheckBox();
            this.param_init = new System.Windows.Forms.CheckBox();
            this.param_memory = new System.Windows.Forms.CheckBox();
            this.param_res = new System.Windows.Forms.CheckBox();
            this.param_windowstart = new System.Windows.Forms.CheckBox();
            this.param_nosplash = new System.Windows.Forms.CheckBox();
            this.equipment = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.equip_face_pic = new System.Windows.Forms.PictureBox();
            this.cMenuFace = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.equip_xml = new System.Windows.Forms.ComboBox();
            this.cMenuSquadXML = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.showInBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showALLSquadUrlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.equip_face = new System.Windows.Forms.ComboBox();
            this.equip_plname = new System.Windows.Forms.ComboBox();
            this.openFaceFile = new System.Windows.Forms.OpenFileDialog();
            this.openCFG_File = new System.Windows.Forms.OpenFileDialog();
            this.face_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.params_startup.SuspendLayout();
            this.equipment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equip_face_pic)).BeginInit();
            this.cMenuFace.SuspendLayout();
            this.cMenuSquadXML.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.params_startup);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.equipment);
            // 
            // params_startup
            // 
            resources.ApplyResources(this.params_startup, "params_startup");
            this.params_startup.Controls.Add(this.cmdLaunch);
            this.params_startup.Controls.Add(this.param_userdef_txt);
            this.params_startup.Controls.Add(this.param_userdef);
            this.params_startup.Controls.Add(this.param_memory_cbox);
            this.params_startup.Controls.Add(this.param_init_cmd);
            this.params_startup.Controls.Add(this.param_ofp_cfg_name);
            this.params_startup.Controls.Add(this.param_ofp_cfg_browse);
            this.params_startup.Controls.Add(this.param_island_cbox);
            this.params_startup.Controls.Add(this.param_res_cbox);
            this.params_startup.Controls.Add(this.param_ofp_cfg);
            this.params_startup.Controls.Add(this.param_island);
            this.params_startup.Controls.Add(this.param_init);
            this.params_startup.Controls.Add(this.param_memory);
            this.params_startup.Controls.Add(this.param_res);
            this.params_startup.Controls.Add(this.param_windowstart);
            this.params_startup.Controls.Add(this.param_nosplash);
            this.params_startup.Name = "params_startup";
            this.params_startup.TabStop = false;
            // 
            // cmdLaunch
            // 
            resources.ApplyResources(this.cmdLaunch, "cmdLaunch");
            this.cmdLaunch.Name = "cmdLaunch";
            this.cmdLaunch.UseVisualStyleBackColor = true;
            this.cmdLaunch.Click += new System.EventHandler(this.cmdLaunch_Click);
            // 
            // param_userdef_txt
            // 
            resources.ApplyResources(this.param_userdef_txt, "param_userdef_txt");
            this.param_userdef_txt.Name = "param_userdef_txt";
            // 
            // param_userdef
            // 
            resources.ApplyResources(this.param_userdef, "param_userdef");
            this.param_userdef.Name = "param_userdef";
            this.param_userdef.UseVisualStyleBackColor = true;
            this.param_userdef.CheckedChanged += new System.EventHandler(this.param_userdef_CheckedChanged);
            // 
            // param_memory_cbox
            // 
            resources.ApplyResources(this.param_memory_cbox, "param_memory_cbox");
            this.param_memory_cbox.FormattingEnabled = true;
            this.param_memory_cbox.Items.AddRange(new object[] {
            resources.GetString("param_memory_cbox.Items"),
            resources.GetString("param_memory_cbox.Items1")});
            this.param_memory_cbox.Name = "param_memory_cbox";
            // 
            // param_init_cmd
            // 
            resources.ApplyResources(this.param_init_cmd, "param_init_cmd");
            this.param_init_cmd.Name = "param_init_cmd";
            // 
            // param_ofp_cfg_name
            // 
            resources.ApplyResources(this.param_ofp_cfg_name, "param_ofp_cfg_name");
            this.param_ofp_cfg_name.Name = "param_ofp_cfg_name";
            // 
            // param_ofp_cfg_browse
            // 
            resources.ApplyResources(this.param_ofp_cfg_browse, "param_ofp_cfg_browse");
            this.param_ofp_cfg_browse.Name = "param_ofp_cfg_browse";
            this.param_ofp_cfg_browse.UseVisualStyleBackColor = true;
            this.param_ofp_cfg_browse.Click += new System.EventHandler(this.param_ofp_cfg_browse_Click);
            // 
            // param_island_cbox
            // 
            resources.ApplyResources(this.param_island_cbox, "param_island_cbox");
            this.param_island_cbox.FormattingEnabled = true;
            this.param_island_cbox.Items.AddRange(new object[] {
            resources.GetString("param_island_cbox.Items"),
            resources.GetString("param_island_cbox.Items1"),
            resources.GetString("param_island_cbox.Items2"),
            resources.GetString("param_island_cbox.Items3")});
            this.param_island_cbox.Name = "param_island_cbox";
            // 
            // param_res_cbox
            // 
            resources.ApplyResources(this.param_res_cbox, "param_res_cbox");
            this.param_res_cbox.FormattingEnabled = true;
            this.param_res_cbox.Items.AddRange(new object[] {
            resources.GetString("param_res_cbox.Items"),
            resources.GetString("param_res_cbox.Items1"),
            resources.GetString("param_res_cbox.Items2"),
            resources.GetString("param_res_cbox.Items3"),
            resources.GetString("param_res_cbox.Items4"),
            resources.GetString("param_res_cbox.Items5"),
            resources.GetString("param_res_cbox.Items6"),
            resources.GetString("param_res_cbox.Items7"),
            resources.GetString("param_res_cbox.Items8"),
            resources.GetString("param_res_cbox.Items9"),
            resources.GetString("param_res_cbox.Items10"),
            resources.GetString("param_res_cbox.Items11"),
            resources.GetString("param_res_cbox.Items12"),
            resources.GetString("param_res_cbox.Items13"),
            resources.GetString("param_res_cbox.Items14"),
            resources.GetString("param_res_cbox.Items15"),
            resources.GetString("param_res_cbox.Items16"),
            resources.GetString("param_res_cbox.Items17"),
            resources.GetString("param_res_cbox.Items18"),
            resources.GetString("param_res_cbox.Items19"),
            resources.GetString("param_res_cbox.Items20"),
            resources.GetString("param_res_cbox.Items21"),
            resources.GetString("param_res_cbox.Items22")});
            this.param_res_cbox.Name = "param_res_cbox";
            // 
            // param_ofp_cfg
            // 
            resources.ApplyResources(this.param_ofp_cfg, "param_ofp_cfg");
            this.param_ofp_cfg.Name = "param_ofp_cfg";
            this.param_ofp_cfg.UseVisualStyleBackColor = true;
            this.param_ofp_cfg.CheckedChanged += new System.EventHandler(this.param_ofp_cfg_CheckedChanged);
            // 
            // param_island
            // 
            resources.ApplyResources(this.param_island, "param_island");
            this.param_island.Name = "param_island";
            this.param_island.UseVisualStyleBackColor = true;
            this.param_island.CheckedChanged += new System.EventHandler(this.param_island_CheckedChanged);
            // 
            // param_init
            // 
            resources.ApplyResources(this.param_init, "param_init");
            this.param_init.Name = "param_init";
            this.param_init.UseVisualStyleBackColor = true;
            this.param_init.CheckedChanged += new System.EventHandler(this.param_init_CheckedChanged);
            // 
            // param_memory
            // 
            resources.ApplyResources(this.param_memory, "param_memory");
            this.param_memory.Name = "param_memory";
            this.param_memory.UseVisualStyleBackColor = true;
            this.param_memory.CheckedChanged += new System.EventHandler(this.param_memory_CheckedChanged);
            // 
            // param_res
            // 
            resources.ApplyResources(this.param_res, "param_res");
            this.param_res.Name = "param_res";
            this.param_res.UseVisualStyleBackColor = true;
            this.param_res.CheckedChanged += new System.EventHandler(this.param_res_CheckedChanged);
            // 
            // param_windowstart
            // 
            resources.ApplyResources(this.param_windowstart, "param_windowstart");
            this.param_windowstart.Name = "param_windowstart";
            this.param_windowstart.UseVisualStyleBackColor = true;
            // 
            // param_nosplash
            // 
            resources.ApplyResources(this.param_nosplash, "param_nosplash");
            this.param_nosplash.Checked = true;
            this.param_nosplash.CheckState = System.Windows.Forms.CheckState.Checked;
            this.param_nosplash.Name = "param_nosplash";
            this.param_nosplash.UseVisualStyleBackColor = true;
            // 
            // equipment
            // 
            resources.ApplyResources(this.equipment, "equipment");
            this.equipment.Controls.Add(this.label3);
            this.equipment.Controls.Add(this.label2);
            this.equipment.Controls.Add(this.label1);
            this.equipment.Controls.Add(this.equip_face_pic);
            this.equipment.Controls.Add(this.equip_xml);
            this.equipment.Controls.Add(this.equip_face);
            this.equipment.Controls.Add(this.equip_plname);
            this.equipment.Name = "equipment";
            this.equipment.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // equip_face_pic
            // 
            resources.ApplyResources(this.equip_face_pic, "equip_face_pic");
            this.equip_face_pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.equip_face_pic.ContextMenuStrip = this.cMenuFace;
            this.equip_face_pic.Name = "equip_face_pic";
            this.equip_face_pic.TabStop = false;
            // 
            // cMenuFace
            // 
            this.cMenuFace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.toolStripSeparator3,
            this.editToolStripMenuItem});
            this.cMenuFace.Name = "cMenuFace";
            resources.ApplyResources(this.cMenuFace, "cMenuFace");
            this.cMenuFace.Opening += new System.ComponentModel.CancelEventHandler(this.cMenuFace_Opening);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            resources.ApplyResources(this.insertToolStripMenuItem, "insertToolStripMenuItem");
            this.insertToolStripMenuItem.Click += new System.EventHandler(this.insertToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem
            // 
            resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // equip_xml
            // 
            resources.ApplyResources(this.equip_xml, "equip_xml");
            this.equip_xml.ContextMenuStrip = this.cMenuSquadXML;
            this.equip_xml.FormattingEnabled = true;
            this.equip_xml.Name = "equip_xml";
            this.equip_xml.KeyDown += new System.Windows.Forms.KeyEventHandler(this.equip_xml_KeyDown);
            // 
            // cMenuSquadXML
            // 
            this.cMenuSquadXML.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripSeparator2,
            this.toolStripMenuItem3,
            this.toolStripSeparator1,
            this.showInBrowserToolStripMenuItem,
            this.showALLSquadUrlsToolStripMenuItem});
            this.cMenuSquadXML.Name = "cMenuSquadXML";
            resources.ApplyResources(this.cMenuSquadXML, "cMenuSquadXML");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // showInBrowserToolStripMenuItem
            // 
            this.showInBrowserToolStripMenuItem.Name = "showInBrowserToolStripMenuItem";
            resources.ApplyResources(this.showInBrowserToolStripMenuItem, "showInBrowserToolStripMenuItem");
            this.showInBrowserToolStripMenuItem.Click += new System.EventHandler(this.showInBrowserToolStripMenuItem_Click);
            // 
            // showALLSquadUrlsToolStripMenuItem
            // 
            this.showALLSquadUrlsToolStripMenuItem.Checked = true;
            this.showALLSquadUrlsToolStripMenuItem.CheckOnClick = true;
            this.showALLSquadUrlsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showALLSquadUrlsToolStripMenuItem.Name = "showALLSquadUrlsToolStripMenuItem";
            resources.ApplyResources(this.showALLSquadUrlsToolStripMenuItem, "showALLSquadUrlsToolStripMenuItem");
            this.showALLSquadUrlsToolStripMenuItem.Click += new System.EventHandler(this.showALLSquadUrlsToolStripMenuItem_Click);
            // 
            // equip_face
            // 
            this.equip_face.ContextMenuStrip = this.cMenuFace;
            this.equip_face.FormattingEnabled = true;
            resources.ApplyResources(this.equip_face, "equip_face");
            this.equip_face.Name = "equip_face";
            this.equip_face.SelectedIndexChanged += new System.EventHandler(this.equip_face_SelectedIndexChanged);
            this.equip_face.KeyDown += new System.Windows.Forms.KeyEventHandler(this.equip_face_KeyDown);
            this.equip_face.DropDown += new System.EventHandler(this.equip_face_DropDown);
            // 
            // equip_plname
            // 
            this.equip_plname.FormattingEnabled = true;
            resources.ApplyResources(this.equip_plname, "equip_plname");
            this.equip_plname.Name = "equip_plname";
            this.equip_plname.SelectedIndexChanged += new System.EventHandler(this.equip_plname_SelectedIndexChanged);
            // 
            // openFaceFile
            // 
            resources.ApplyResources(this.openFaceFile, "openFaceFile");
            this.openFaceFile.Multiselect = true;
            // 
            // openCFG_File
            // 
            this.openCFG_File.FileName = "ArmA.cfg";
            resources.ApplyResources(this.openCFG_File, "openCFG_File");
            this.openCFG_File.InitialDirectory = global::LorlaRio.Properties.Settings.Default.ParamCFG_Filebrowser_initaldir;
            // 
            // face_tooltip
            // 
            this.face_tooltip.AutoPopDelay = 8000;
            this.face_tooltip.InitialDelay = 100;
            this.face_tooltip.ReshowDelay = 100;
            // 
            // ArmedAssaultGameControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.MinimumSize = new System.Drawing.Size(545, 325);
            this.Name = "ArmedAssaultGameControl";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.params_startup.ResumeLayout(false);
            this.params_startup.PerformLayout();
            this.equipment.ResumeLayout(false);
            this.equipment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equip_face_pic)).EndInit();
            this.cMenuFace.ResumeLayout(false);
            this.cMenuSquadXML.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.GroupBox params_startup;
        private System.Windows.Forms.ComboBox param_memory_cbox;
        private System.Windows.Forms.TextBox param_init_cmd;
        private System.Windows.Forms.TextBox param_ofp_cfg_name;
        private System.Windows.Forms.Button param_ofp_cfg_browse;
        private System.Windows.Forms.ComboBox param_island_cbox;
        private System.Windows.Forms.ComboBox param_res_cbox;
        private System.Windows.Forms.CheckBox param_ofp_cfg;
        private System.Windows.Forms.CheckBox param_island;
        private System.Windows.Forms.CheckBox param_init;
        private System.Windows.Forms.CheckBox param_memory;
        private System.Windows.Forms.CheckBox param_res;
        private System.Windows.Forms.CheckBox param_windowstart;
        private System.Windows.Forms.CheckBox param_nosplash;
        private System.Windows.Forms.GroupBox equipment;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Collections.Generic.List<string> squadxmls = new System.Collections.Generic.List<string>(); // xml-files (written per update) 
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> squadmembers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>(); // Name of SquadXML-File, members of squad
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("LorlaRio.Messages", typeof(ArmedAssaultGameControl).Assembly);
        private System.Windows.Forms.PictureBox equip_face_pic;
        private System.Windows.Forms.ComboBox equip_xml;
        private System.Windows.Forms.ComboBox equip_face;
        private System.Windows.Forms.ComboBox equip_plname;
        private System.Windows.Forms.TextBox param_userdef_txt;
        private System.Windows.Forms.CheckBox param_userdef;
        private System.Windows.Forms.Button cmdLaunch;
        private System.Windows.Forms.ContextMenuStrip cMenuSquadXML;
        private System.Windows.Forms.ToolStripMenuItem showInBrowserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem showALLSquadUrlsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ContextMenuStrip cMenuFace;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFaceFile;
        private System.Windows.Forms.OpenFileDialog openCFG_File;
        private System.Windows.Forms.ToolTip face_tooltip;

    }
}
