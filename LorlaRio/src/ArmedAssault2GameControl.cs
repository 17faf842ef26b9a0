/*
 * Edits one profile's launch options and equipment choices: the Settings property builds an
 * ArmedAssault2Profile from the controls, or fills the controls from one. At construction, the
 * saved squad URL list is read from an XML file and merged with LorlaRioConfig.Arma2.Squads. Each
 * URL's squad XML is then downloaded and scanned for member nicks, and the squad combo shows
 * either every saved URL or only those that list the current player name. squadxmls and
 * squadmembers are shared state, and each change to the URL list is followed by SaveSquadsToFile,
 * which rewrites the file, rebuilds squadmembers and refreshes the combo. Face images are copied
 * into, previewed from and deleted in LorlaRioConfig.Arma2FacePath, and the preview's Tag holds
 * the path that delete and edit act on.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace LorlaRio
{
	/// <summary>
	/// Settings panel for one profile. It maps controls to ArmedAssault2Profile, keeps the squad
	/// URL list in LorlaRioConfig.Squadsfile and manages face files in LorlaRioConfig.Arma2FacePath.
	/// </summary>
	public class ArmedAssault2GameControl : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Order matters here. InitializeComponent must create the controls before any squad or
		/// face method touches them. LoadSquadsFromFile must also replace squadxmls before the
		/// configured squads are merged in, or the merge would be overwritten.
		/// </summary>
		public ArmedAssault2GameControl()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

            this.LoadSquadsFromFile();
            // save stays false when every configured squad is already in the file, so the file is
            // then left unchanged. A configured squad that is already saved is skipped, which
            // keeps duplicates out of the list.
            bool save = false;
            foreach (string squad in LorlaRioConfig.Arma2.Squads)
            {
                if (!this.squadxmls.Contains(squad))
                {
                    this.squadxmls.Add(squad);
                    save = true;
                }
            }
            // SaveSquadsToFile already rebuilds the member list and refreshes the combo. The else
            // branch only has to build the list, because ShowSquads below reads squadmembers.
            if (save)
            {
                this.SaveSquadsToFile();
            }
            else
            {
                this.GenerateSquadMemberList();
            }

            // The player name has to be set before ShowSquads, since both squad views match squads
            // against equip_plname.Text.
            this.equip_plname.Text = LorlaRioConfig.Arma2.LastPlayerName;
            // The shown text was set just before from the last used name. The profiles only fill
            // the drop-down list.
            this.equip_plname.Items.AddRange(LorlaRioConfig.Arma2.PlayerProfiles);
            // Fills the face list and resets the face text and preview before the squad view is
            // built.
            this.equip_face_fill();
            this.ShowSquads();
		}

		#region Win-Form Init-Stuff

		/// <summary>
		/// Owns the two context menus and the tooltip, which are created with this container, so
		/// Dispose releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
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
        private System.Windows.Forms.NumericUpDown cpuCountNumericUpDown;
        private System.Windows.Forms.CheckBox cpuCountCheckBox;
        private System.Windows.Forms.CheckBox winXpCheckBox;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose, not when the finalizer path
			// passes false.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Most captions, positions and combo items come from the resource file through
		/// ApplyResources and GetString, so many visible values are not set in code. Layout is
		/// suspended while the controls are built and resumed at the end. The event wiring here is
		/// what connects the handlers further down.
		/// </summary>
		void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArmedAssault2GameControl));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.params_startup = new System.Windows.Forms.GroupBox();
            this.cpuCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cpuCountCheckBox = new System.Windows.Forms.CheckBox();
            this.winXpCheckBox = new System.Windows.Forms.CheckBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.cpuCountNumericUpDown)).BeginInit();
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
            this.params_startup.Controls.Add(this.cpuCountNumericUpDown);
            this.params_startup.Controls.Add(this.cpuCountCheckBox);
            this.params_startup.Controls.Add(this.winXpCheckBox);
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
            // cpuCountNumericUpDown
            // 
            resources.ApplyResources(this.cpuCountNumericUpDown, "cpuCountNumericUpDown");
            this.cpuCountNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.cpuCountNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cpuCountNumericUpDown.Name = "cpuCountNumericUpDown";
            this.cpuCountNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cpuCountCheckBox
            // 
            resources.ApplyResources(this.cpuCountCheckBox, "cpuCountCheckBox");
            this.cpuCountCheckBox.Name = "cpuCountCheckBox";
            this.cpuCountCheckBox.UseVisualStyleBackColor = true;
            this.cpuCountCheckBox.CheckedChanged += new System.EventHandler(this.CpuCountCheckBox_CheckedChanged);
            // 
            // winXpCheckBox
            // 
            resources.ApplyResources(this.winXpCheckBox, "winXpCheckBox");
            this.winXpCheckBox.Name = "winXpCheckBox";
            this.winXpCheckBox.UseVisualStyleBackColor = true;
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
            resources.GetString("param_island_cbox.Items2")});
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
            // ArmedAssault2GameControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.MinimumSize = new System.Drawing.Size(545, 325);
            this.Name = "ArmedAssault2GameControl";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.params_startup.ResumeLayout(false);
            this.params_startup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cpuCountNumericUpDown)).EndInit();
            this.equipment.ResumeLayout(false);
            this.equipment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.equip_face_pic)).EndInit();
            this.cMenuFace.ResumeLayout(false);
            this.cMenuSquadXML.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion Win-Form-Init-Stuff

		#region Par-Event-Handler

		#region Arma Parameters

		/// <summary>
		/// Each option checkbox enables only its own input. The setting is read from the checkbox
		/// state, not from whether the input is enabled.
		/// </summary>
		private void param_res_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.param_res.CheckState == CheckState.Checked)
			{
				this.param_res_cbox.Enabled = true;
			}
			else
			{
				this.param_res_cbox.Enabled = false;
			}
		}

		private void param_ofp_cfg_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.param_ofp_cfg.CheckState == CheckState.Checked)
			{
				this.param_ofp_cfg_name.Enabled = true;
				this.param_ofp_cfg_browse.Enabled = true;
			}
			else
			{
				this.param_ofp_cfg_name.Enabled = false;
				this.param_ofp_cfg_browse.Enabled = false;
			}
		}

		private void param_memory_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.param_memory.CheckState == CheckState.Checked)
			{
				this.param_memory_cbox.Enabled = true;
			}
			else
			{
				this.param_memory_cbox.Enabled = false;
			}
		}

		private void param_init_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.param_init.CheckState == CheckState.Checked)
			{
				this.param_init_cmd.Enabled = true;
			}
			else
			{
				this.param_init_cmd.Enabled = false;
			}
		}

		private void param_island_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.param_island.CheckState == CheckState.Checked)
			{
				this.param_island_cbox.Enabled = true;
			}
			else
			{
				this.param_island_cbox.Enabled = false;
			}
		}

		private void param_userdef_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.param_userdef.CheckState == CheckState.Checked)
			{
				this.param_userdef_txt.Enabled = true;
			}
			else
			{
				this.param_userdef_txt.Enabled = false;
			}
		}

		private void param_ofp_cfg_browse_Click(object sender, System.EventArgs e)
		{
			// A cancelled dialog leaves the path unchanged. The dialog starts in the folder taken
			// from the application settings in InitializeComponent.
			if (this.openCFG_File.ShowDialog() == DialogResult.OK)
				this.param_ofp_cfg_name.Text = this.openCFG_File.FileName;
		}

        #endregion Arma Parameters

        /// <summary>
        /// Saved squad URLs in file order. squadmembers maps each of them to the nicks read from it
        /// and is rebuilt whole on every refresh.
        /// </summary>
        private List<string> squadxmls = new List<string>();
        private Dictionary<string, List<string>> squadmembers = new Dictionary<string, List<string>>();
        /// <summary>
        /// Looks up user-facing texts by key, such as the face tips and delete prompts, from the
        /// LorlaRio.Messages resources. GetString returns null for a key that is not found.
        /// </summary>
        private ResourceManager rm = new ResourceManager("LorlaRio.Messages", typeof(ArmedAssaultGameControl).Assembly);

        /// <summary>
        /// A missing or unreadable file is not an error here. The list starts empty and a warning
        /// is traced.
        /// </summary>
        private void LoadSquadsFromFile()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<string>));
            try
            {
                // The stream is opened read-only, and using closes it even when Deserialize
                // throws.
                using (FileStream fs = new FileStream(LorlaRioConfig.Squadsfile, FileMode.Open, FileAccess.Read))
                    this.squadxmls = (List<string>)serializer.Deserialize(fs);
            }
            catch (Exception exp)
            {
                // The assignment above never ran, so this reset makes sure no entries from before
                // the failed read remain.
                this.squadxmls = new List<string>();
                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "GameControl: " + exp.Message);
            }
        }

        /// <summary>
        /// FileMode.Create truncates the existing file. Remove drops only the first empty entry.
        /// Saving always triggers the network refresh in GenerateSquadMemberList.
        /// </summary>
        private void SaveSquadsToFile()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<string>));
            FileStream fs = new FileStream(LorlaRioConfig.Squadsfile, FileMode.Create);
            // Keeps a blank squad text, which CheckSquads can add, out of the file and out of the
            // member lookups.
            this.squadxmls.Remove("");
            serializer.Serialize(fs, this.squadxmls);
            fs.Close();
            // Members are rebuilt before ShowSquads because both views read squadmembers.
            this.GenerateSquadMemberList();
            this.ShowSquads();
        }

        /// <summary>
        /// An empty squad text passes this check and is added, then SaveSquadsToFile removes it
        /// again. The file is still rewritten and all lists are refetched.
        /// </summary>
        private void CheckSquads(string unknownSquad)
        {
            // List.Contains compares strings exactly and case-sensitively. URLs that differ only
            // in case or in a trailing slash count as different squads.
            if (!this.squadxmls.Contains(unknownSquad))
            {
                this.squadxmls.Add(unknownSquad);
                this.SaveSquadsToFile();
            }
        }

        /// <summary>
        /// Shows only squads whose member list contains the current player name. The trailing empty
        /// entry is always present, so a count above 1 means at least one squad matched.
        /// </summary>
        private void ShowValidSquads()
        {
            this.equip_xml.Items.Clear();

            foreach (string xmlUrl in this.squadmembers.Keys)
            {
                // The nick must equal the player name exactly, including case.
                if (this.squadmembers[xmlUrl].Contains(this.equip_plname.Text))
                {
                    this.equip_xml.Items.Add(xmlUrl);
                }
            }
            // The blank entry at the end lets the user choose no squad.
            this.equip_xml.Items.Add("");

            if (this.equip_xml.Items.Count > 1)
            {
                this.equip_xml.Enabled = true;
                // Index 0 is the first matching URL.
                this.equip_xml.SelectedIndex = 0;
            }
            else
            {
                // With no match only the text is cleared, and Enabled keeps whatever value it had
                // before.
                this.equip_xml.Text = "";
            }
        }

        /// <summary>
        /// The empty entry comes first, so index 1 is the first saved URL. The loop overwrites the
        /// selection on every match, so the last matching squad wins.
        /// </summary>
        private void ShowAllSquads()
        {
            this.equip_xml.Items.Clear();
            this.equip_xml.Items.Add("");
            // For example, saved URLs A and B give the items "", A, B. SelectedIndex 1 then picks
            // A unless B's members include the player name.
            this.equip_xml.Items.AddRange(this.squadxmls.ToArray());
            if (this.equip_xml.Items.Count > 1)
            {
                this.equip_xml.SelectedIndex = 1;

                // select last used squad.xml if exists
                foreach (string xmlUrl in this.squadmembers.Keys)
                {
                    if (this.squadmembers[xmlUrl].Contains(this.equip_plname.Text))
                    {
                        // The key is always found among the items. Each rebuild takes its keys
                        // from squadxmls, and each change to squadxmls is followed by
                        // SaveSquadsToFile.
                        this.equip_xml.SelectedIndex = this.equip_xml.Items.IndexOf(xmlUrl);
                    }
                }
            }
        }

        private void ShowSquads()
        {
            // The menu item starts checked in InitializeComponent, so all URLs are shown by
            // default.
            if (this.showALLSquadUrlsToolStripMenuItem.Checked)
            {
                this.ShowAllSquads();
            }
            else
            {
                this.ShowValidSquads();
            }
        }

        /// <summary>
        /// Makes one blocking web request per saved URL on the calling thread, so every save or
        /// squad check waits on the network. An unreachable URL still gets a key with an empty
        /// member list. For example, &lt;member id="12" nick="Bob"&gt; adds "Bob".
        /// </summary>
        private void GenerateSquadMemberList()
        {
            string xmlContent = "";
            // Clearing first ensures a URL removed from squadxmls loses its entry.
            squadmembers.Clear();
            MatchCollection mc;

            foreach (string xmlUrl in this.squadxmls)
            {
                // Dictionary.Add throws on a repeated key. The add paths in this class check
                // Contains before they add a URL.
                squadmembers.Add(xmlUrl, new List<string>());
                xmlContent = GetSquadXML(xmlUrl);

                // The pattern needs the id digits first, then nick, both in double quotes, closed
                // by a double quote and '>'. .* is greedy within one line, so the capture runs to
                // the last such closing on that line.
                mc = Regex.Matches(xmlContent, "<member id=\"[0-9]*\" nick=\"(?<member>.*)\">");

                foreach (Match m in mc)
                {
                    squadmembers[xmlUrl].Add(m.Groups["member"].Value);
                }
            }
        }

        /// <summary>
        /// Returns an empty string on any failure, so the caller sees a squad with no members
        /// instead of an exception. The body is decoded as UTF-8 one 8192-byte chunk at a time;
        /// the decoder keeps a character split between two chunks until the next one.
        /// </summary>
        private static string GetSquadXML(string squad_url)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                byte[] buf = new byte[8192];

                // WebRequest.Create chooses the request type from the URL scheme. The cast throws
                // for a scheme that is not HTTP or HTTPS, and a malformed URL throws too. The
                // catch turns both into an empty result.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(squad_url);
                // HttpWebRequest.GetResponse throws WebException on an error status code, which
                // also lands in the catch.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                Stream resStream = response.GetResponseStream();
                Decoder utf8 = Encoding.UTF8.GetDecoder();
                char[] tempString = null;
                int count = 0;

                do
                {
                    // Read returns 0 only at the end of the stream, and that ends the loop.
                    count = resStream.Read(buf, 0, buf.Length);

                    if (count != 0)
                    {
                        // The buffer is sized for each chunk from its own char count, because
                        // multi-byte UTF-8 characters need fewer chars than bytes.
                        tempString = new char[utf8.GetCharCount(buf, 0, count)];
                        sb.Append(tempString, 0, utf8.GetChars(buf, 0, count, tempString, 0));
                    }
                }
                while (count > 0);
                response.Close();

                return sb.ToString();
            }
            catch (Exception exp)
            {
                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "GameControl: Can't get Squad.xml (" + squad_url + ")\n" + exp.Message);
                return "";
            }
        }

        private void equip_plname_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing another player name changes which squads list that nick, so the combo is
            // rebuilt.
            this.ShowSquads();
        }

		private void equip_face_DropDown(object sender, EventArgs e)
		{
			// Fewer than 2 items means only the trailing empty entry exists, so no face files were
			// found. The resource text must hold at least three ';'-separated parts, or the
			// indexing throws.
			if (this.equip_face.Items.Count < 2)
			{
				String[] lines = rm.GetString("arma_face_tip").Split(';');
				MessageBox.Show(lines[0] + "\n" + lines[1] + "\n" + lines[2] + "\n" + LorlaRioConfig.Arma2FacePath, rm.GetString("arma_face_tip_short"),  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void equip_face_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An empty name is the blank no-face entry, so the placeholder image and hint are
			// shown. Tag is left as it was.
			if (this.equip_face.Text == "")
			{
				this.equip_face_pic.Image = this.equip_face_pic.InitialImage;
				this.face_tooltip.SetToolTip(this.equip_face_pic, rm.GetString("arma_face_tip_2"));
			}
			else
			{
				String tmp = "";
				try
				{
					// The shown copy needs neither the file nor its stream, which are closed here.
					using (FileStream fs = new FileStream(LorlaRioConfig.Arma2FacePath + "\\" + this.equip_face.Text, FileMode.Open))
					using (Image face = Image.FromStream(fs))
						this.equip_face_pic.Image = new Bitmap(face);
					// Tag keeps the full path of the shown face. Delete and edit act on this path,
					// not on the combo text.
					this.equip_face_pic.Tag = LorlaRioConfig.Arma2FacePath + Path.DirectorySeparatorChar + this.equip_face.Text;

					// PhysicalDimension gives the image size as a SizeF, for example "{Width=128,
					// Height=128}".
					tmp = "\n" + this.equip_face_pic.Image.PhysicalDimension.ToString();
					FileInfo file = new FileInfo((String)this.equip_face_pic.Tag);
					// For example, 2048 bytes gives "2048 byte". With "###" a zero-length file
					// shows no digits.
					tmp += "\n" + file.Length.ToString("###") + " byte";
					tmp += "\n" + file.FullName;
					this.face_tooltip.SetToolTip(this.equip_face_pic, tmp);
				}
				catch (Exception exp)
				{
					Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "GameControl: Can't load Face-File (" + LorlaRioConfig.Arma2FacePath + "\\" + this.equip_face.Text + "); System_msg: " + exp);
					// If loading the image fails, Tag and the tooltip keep their previous values.
					this.equip_face_pic.Image = this.equip_face_pic.InitialImage;
				}
			}
		}

		private void equip_face_KeyDown(object sender, KeyEventArgs e)
		{
			// The Delete key does the same as the Delete menu item. It is not limited by the face
			// text, because DeleteCurFaceFile goes by Tag.
			if (e.KeyCode == Keys.Delete)
			{
				this.DeleteCurFaceFile();
			}
		}

		/// <summary>
		/// Acts on the path in Tag. After a successful delete Tag is cleared, so a second delete
		/// returns at once.
		/// </summary>
		private void DeleteCurFaceFile()
		{
			// dont delete empty name
			if ((String)this.equip_face_pic.Tag == "" || this.equip_face_pic.Tag == null)
			{
				return;
			}

			// ask for delete
			if (MessageBox.Show(rm.GetString("delete_file_start") + " '" + this.equip_face_pic.Tag + "' " + rm.GetString("delete_file_end"), rm.GetString("delete_file_short"), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				try
				{
					// Clears the preview before the file is removed, so the picture never shows a
					// deleted face.
					this.equip_face_pic.Image = this.equip_face_pic.InitialImage;
					// File.Delete does not throw when the file is already gone.
					File.Delete((String)this.equip_face_pic.Tag);
					this.equip_face_pic.Tag = "";

					// Refilling also resets the face text and the preview.
					equip_face_fill();
				}
				catch (Exception exp)
				{
					// Tag still holds the path here, so the message names the file and a later
					// delete can try the same path again.
					Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "GameControle: Cant delete old face (" + this.equip_face_pic.Tag + ") - System: " + exp);
				}
			}
			else
			{
				// Declining the delete also clears the face choice.
				this.equip_face.Text = "";
			}
		}

		#endregion Par-Event-Handler

		#region Menu 

		/// <summary>
		/// The trailing empty entry lets the user choose no face. Text and picture are reset, but
		/// Tag keeps its last path.
		/// </summary>
		private void equip_face_fill()
		{
			this.equip_face.Items.Clear();
			this.equip_face.Items.AddRange(LorlaRioConfig.Arma2.Faces);
			this.equip_face.Items.Add("");
			this.equip_face.Text = "";
			this.equip_face_pic.Image = this.equip_face_pic.InitialImage;
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.DeleteCurFaceFile();
		}

		private void insertToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Multiselect is set, so FileNames may hold several files, and each one is copied
			// under its own name.
			if (this.openFaceFile.ShowDialog() == DialogResult.OK)
			{
				foreach (String file in this.openFaceFile.FileNames)
				{
					try
					{
						// When the target file exists the user is asked, and answering No skips
						// only this file. A failure on one file is traced and the loop continues
						// with the next.
						if (File.Exists(LorlaRioConfig.Arma2FacePath + "\\" + Path.GetFileName(file)))
						// exists File in LorlaRio/userdef
						{
							if (MessageBox.Show("File " + LorlaRioConfig.Arma2FacePath + "\\" + Path.GetFileName(file) + " already exists!\n\n overwrite it?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
							{ continue; }
						}
						// Overwrite is true because the user has already agreed when the target
						// existed.
						File.Copy(file, LorlaRioConfig.Arma2FacePath + "\\" + Path.GetFileName(file), true);
					}
					catch (Exception exp)
					{
						Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "GameControle: Cant add new face (" + Path.GetFileName(file) + ") - System: " + exp);
					}
				}
				// The list is refilled once after all copies, which also clears the current face
				// choice.
				this.equip_face_fill();
			}
		}

		private void editToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Tag is null until a face has been shown. After a delete it is an empty string, which
			// passes this check.
			if (this.equip_face_pic.Tag == null)
			{
				MessageBox.Show("No image selected or path not found!\nReselect image and try again.", "File not found", MessageBoxButtons.OK);
				return;
			}

			try
			{
				// Opens the shell "Open with" dialog for the face file at the path in Tag.
				System.Diagnostics.Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + this.equip_face_pic.Tag);
			}
			catch (Exception exp)
			{
				Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "GameControle: Faild showing face-image in external program. System:" + exp.Message);
			}
		}

		private void renameToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		#endregion Menu

        private void cmdLaunch_Click(object sender, EventArgs e)
        {
            // Assumes the control sits exactly five parents below a ProfileEditorForm. Any other
            // nesting throws on the cast or on a null parent.
            Launcher.LaunchArmA2(((ProfileEditorForm)this.Parent.Parent.Parent.Parent.Parent).Settings);
        }

        private void showInBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only text longer than 4 characters is passed on. Process.Start opens it with the
                // shell's default handler.
                if (this.equip_xml.Text.Length > 4)
                    Process.Start(this.equip_xml.Text);
            }
            catch (Exception exp)
            {
                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "GameControl: You are trying to open a Squad.xml via System\nWe've got an Error: " + exp.Message);
            }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Copies the current squad text. The true flag keeps it on the clipboard after the
            // application exits.
            Clipboard.SetDataObject(this.equip_xml.Text, true);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Pasted text only fills the combo. It is saved when Enter is pressed or when Settings
            // is read.
            this.equip_xml.Text = Clipboard.GetText();
        }

        private void equip_xml_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter with a non-empty, unsaved URL adds it. SaveSquadsToFile already calls
            // ShowSquads, so the call after it repeats the refresh.
            if (e.KeyCode == Keys.Return && !this.squadxmls.Contains(this.equip_xml.Text) && this.equip_xml.Text != "")
            {
                this.squadxmls.Add(this.equip_xml.Text);
                this.SaveSquadsToFile();
                this.ShowSquads();
            }
        }

        /// <summary>
        /// CheckOnClick flips Checked before Click is raised, so ShowSquads sees the new state.
        /// </summary>
        private void showALLSquadUrlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowSquads();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Only URLs in the saved list can be removed. The dialog defaults to No.
            if (this.squadxmls.Contains(this.equip_xml.Text))
            {
                if (MessageBox.Show("Do you want to remove a squad's url from list?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Remove drops only the first equal entry. The save then rebuilds
                    // squadmembers, so the removed URL's members go too.
                    this.squadxmls.Remove(this.equip_xml.Text);
                    this.SaveSquadsToFile();
                    this.ShowSquads();
                }
            }
        }

        /// <summary>
        /// Reading this property is not free of side effects. CheckSquads may add the current squad
        /// URL, rewrite the squads file and refetch every member list.
        /// </summary>
        public ArmedAssault2Profile Settings
        {
            get
            {
                // A new profile is built on each read, so changing the returned object does not
                // touch the controls.
                ArmedAssault2Profile result = new ArmedAssault2Profile();
                result.NoSplash = this.param_nosplash.Checked;
                result.Window = this.param_windowstart.Checked;
                result.WinXp = this.winXpCheckBox.Checked;
                result.ResolutionActive = this.param_res.Checked;
                result.ResolutionX = "";
                result.ResolutionY = "";
                // For example, "1024 x 768" gives X "1024" and Y "768". Any text that does not
                // split into exactly two parts leaves both empty.
                string[] res = Regex.Split(this.param_res_cbox.Text, " x ");
                if (res.Length == 2)
                {
                    result.ResolutionX = res[0];
                    result.ResolutionY = res[1];
                }
                // Each value is copied whether or not its checkbox is on. The matching Active flag
                // tells the consumer whether to use it.
                result.LimitMemoryActive = this.param_memory.Checked;
                result.LimitMemory = this.param_memory_cbox.Text;
                result.CpuCountActive = this.cpuCountCheckBox.Checked;
                // The decimal value of the up-down is cast to int. Its range set in
                // InitializeComponent is 1 to 100000.
                result.CpuCount = (int)this.cpuCountNumericUpDown.Value;
                result.Arma2ConfigActive = this.param_ofp_cfg.Checked;
                result.Arma2Config = this.param_ofp_cfg_name.Text;
                result.InitCommandActive = this.param_init.Checked;
                result.InitCommand = this.param_init_cmd.Text;
                result.IslandPreloadActive = this.param_island.Checked;
                result.IslandPreload = this.param_island_cbox.Text;
                result.OtherParamsActive = this.param_userdef.Checked;
                result.OtherParams = this.param_userdef_txt.Text;
                result.PlayerName = this.equip_plname.Text;
                result.Face = this.equip_face.Text;
                result.Squad = this.equip_xml.Text;

                // add squad-xml
                this.CheckSquads(result.Squad);

                return result;
            }
            set
            {
                // Setting Checked raises the CheckedChanged handlers, which enable or disable the
                // matching input boxes.
                this.param_nosplash.Checked = value.NoSplash;
                this.param_windowstart.Checked = value.Window;
                this.winXpCheckBox.Checked = value.WinXp;
                this.param_res.Checked = value.ResolutionActive;
                // For example, X "1280" and Y "1024" become "1280 x 1024", the same format that
                // the getter splits. If either part is empty, the combo is blanked.
                if (value.ResolutionX != "" && value.ResolutionY != "")
                    this.param_res_cbox.Text = value.ResolutionX + " x " + value.ResolutionY;
                else
                    this.param_res_cbox.Text = "";
                this.param_memory.Checked = value.LimitMemoryActive;
                // Texts are assigned even when their checkbox is off, so a profile keeps its
                // values across toggles.
                this.param_memory_cbox.Text = value.LimitMemory;
                this.cpuCountCheckBox.Checked = value.CpuCountActive;
                // NumericUpDown throws ArgumentOutOfRangeException unless CpuCount lies between 1
                // and 100000.
                this.cpuCountNumericUpDown.Value = value.CpuCount;
                this.param_ofp_cfg.Checked = value.Arma2ConfigActive;
                this.param_ofp_cfg_name.Text = value.Arma2Config;
                this.param_init.Checked = value.InitCommandActive;
                this.param_init_cmd.Text = value.InitCommand;
                this.param_island.Checked = value.IslandPreloadActive;
                this.param_island_cbox.Text = value.IslandPreload;
                this.param_userdef.Checked = value.OtherParamsActive;
                this.param_userdef_txt.Text = value.OtherParams;
                // The name is set before CheckSquads, so a save triggered there matches squads
                // against this profile's player.
                this.equip_plname.Text = value.PlayerName;
                this.equip_face.Text = value.Face;
                this.equip_xml.Text = value.Squad;

                // add squad-xml
                this.CheckSquads(value.Squad);
            }
        }

        private void cMenuFace_Opening(object sender, CancelEventArgs e)
        {
            // Delete is offered only when a face name is chosen.
            if (this.equip_face.Text == "")
            {
                this.deleteToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.deleteToolStripMenuItem.Enabled = true;
            }
        }

        private void CpuCountCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The up-down can be used only while its checkbox is on, like the other option inputs.
            this.cpuCountNumericUpDown.Enabled = this.cpuCountCheckBox.Checked;
        }
    }
} // namespace-end
