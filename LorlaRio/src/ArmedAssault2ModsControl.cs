/*
 * Shows the installed mods of the game directory as a checkbox tree and turns the checked entries
 * into a mods profile. UpdateModList rebuilds the tree from LorlaRioConfig.Arma2.InstalledMods and
 * restores the checks that were set before the rebuild. On NTFS drives a FileSystemWatcher
 * triggers that rebuild when directories are created, deleted or renamed. On other drives a
 * refresh button is shown instead. A "beta" entry is grayed out, and its check follows the
 * executable's location rather than the user.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using LorlaRio;
using LorlaRio.PluginInterface;

namespace LorlaRio {
    public class ArmedAssault2ModsControl : UserControl {
        private IContainer components;
        private GroupBox mod;
        private Label label1;
        private Label mod_use;
        private Label mod_count;
        private Label label5;
        private TreeView mod_view;
        private Button cmdRefresh;
        private FileSystemWatcher fileSystemWatcher;
        private TreeNode betaNode;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ArmedAssaultModsControl));
            this.mod = new GroupBox();
            this.cmdRefresh = new Button();
            this.label1 = new Label();
            this.mod_use = new Label();
            this.mod_count = new Label();
            this.label5 = new Label();
            this.mod_view = new TreeView();
            this.fileSystemWatcher = new System.IO.FileSystemWatcher();
            this.mod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.mod, "mod");
            this.mod.Controls.Add(this.cmdRefresh);
            this.mod.Controls.Add(this.label1);
            this.mod.Controls.Add(this.mod_use);
            this.mod.Controls.Add(this.mod_count);
            this.mod.Controls.Add(this.label5);
            this.mod.Controls.Add(this.mod_view);
            this.mod.Name = "mod";
            this.mod.TabStop = false;
            resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.UseVisualStyleBackColor = true;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.mod_use, "mod_use");
            this.mod_use.Name = "mod_use";
            resources.ApplyResources(this.mod_count, "mod_count");
            this.mod_count.Name = "mod_count";
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            resources.ApplyResources(this.mod_view, "mod_view");
            this.mod_view.CheckBoxes = true;
            this.mod_view.FullRowSelect = true;
            this.mod_view.HideSelection = false;
            this.mod_view.Name = "mod_view";
            this.mod_view.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.mod_view_NodeMouseDoubleClick);
            this.mod_view.BeforeCheck += new TreeViewCancelEventHandler(this.mod_view_BeforeCheck);
            this.mod_view.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.mod_view_NodeMouseClick);
            this.mod_view.AfterCheck += new TreeViewEventHandler(this.mod_view_AfterCheck);
            this.fileSystemWatcher.EnableRaisingEvents = true;
            this.fileSystemWatcher.NotifyFilter = NotifyFilters.DirectoryName;
            this.fileSystemWatcher.SynchronizingObject = this;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mod);
            this.Name = "ModsControl";
            this.mod.ResumeLayout(false);
            this.mod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
            this.ResumeLayout(false);
        }
        
        public ArmedAssault2ModsControl() {
            this.InitializeComponent();
            this.UpdateModList();
            try {
                // DriveFormat is read from the root of the game directory, so a bad or missing
                // path throws here and lands in the catch below with no watcher and no refresh
                // button.
                DriveInfo driveInfo = new DriveInfo(Directory.GetDirectoryRoot(LorlaRioConfig.Arma2.ArmedAssault2Directory));
                if (driveInfo.DriveFormat == "NTFS") {
                    this.fileSystemWatcher.Path = LorlaRioConfig.Arma2.ArmedAssault2Directory;
                    this.SetFileSystemWatcherPath();
                    this.fileSystemWatcher.Created += new FileSystemEventHandler(this.fileSystemWatcher_Event);
                    this.fileSystemWatcher.Deleted += new FileSystemEventHandler(this.fileSystemWatcher_Event);
                    this.fileSystemWatcher.Renamed += new RenamedEventHandler(this.fileSystemWatcher_Event);
                    this.fileSystemWatcher.IncludeSubdirectories = true;
                    this.fileSystemWatcher.EnableRaisingEvents = true;
                } else {
                    // Only reached for non-NTFS drives, where the user has to refresh by hand.
                    this.cmdRefresh.Visible = true;
                }
            } catch (Exception e) {
                Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceWarning, "ModControl: Error with filesystemwatcher: " + e.Message);
            }
        }
        
        public void SetFileSystemWatcherPath() {
            if (!this.fileSystemWatcher.Path.Equals(LorlaRioConfig.Arma2.ArmedAssault2Directory)) {
                this.fileSystemWatcher.Path = LorlaRioConfig.Arma2.ArmedAssault2Directory;
            }
        }
        
        /// <summary>
        /// SynchronizingObject is this control, so the event runs on the UI thread and the sleep
        /// briefly blocks the UI before the list is rebuilt.
        /// </summary>
        private void fileSystemWatcher_Event(object sender, FileSystemEventArgs e) {
            // Resets the mod list to null before UpdateModList reads it again.
            LorlaRioConfig.Arma2.InstalledMods = null;
            Thread.Sleep(200);
            this.UpdateModList();
        }
        
        public void UpdateModList() {
            // The checks are captured before Nodes.Clear so that CheckSelectedMods can restore
            // them on the new nodes.
            ArmedAssault2ModsProfile settings = this.Settings;
            this.mod_view.BeginUpdate();
            this.mod_view.Nodes.Clear();
            // Any exception here, including a null mod list, stops adding nodes and is logged.
            // Nodes added before it stay.
            try {
                foreach (string modName in LorlaRioConfig.Arma2.InstalledMods) {
                    TreeNode node = this.mod_view.Nodes.Add(modName, modName);
                    if (modName.Equals("beta", StringComparison.OrdinalIgnoreCase)) {
                        // Tag is true when the executable sits in a directory ending in "beta";
                        // the check mirrors it, and mod_view_BeforeCheck keeps it that way.
                        node.Tag = Path.GetDirectoryName(LorlaRioConfig.Arma2.ArmedAssault2Executable).EndsWith("beta", StringComparison.OrdinalIgnoreCase);
                        node.Checked = (bool) node.Tag;
                        node.ForeColor = Color.LightGray;
                        // Set after the node is checked, so that first check is not cancelled by
                        // mod_view_BeforeCheck.
                        this.betaNode = node;
                    }
                }
            } catch (Exception e) {
                Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceWarning, "ModControl: Error while listing mods: " + e.Message);
            }
            this.CheckSelectedMods(settings);
            this.mod_view.EndUpdate();
            // Counts every node, including beta.
            this.mod_count.Text = this.mod_view.Nodes.Count.ToString();
            this.UpdateUsedModsCounter();
        }

        /// <summary>
        /// Reading returns the checked mod names without beta; writing replaces all checks with the
        /// given profile's mods.
        /// </summary>
        public ArmedAssault2ModsProfile Settings {
            get {
                ArmedAssault2ModsProfile profile = new ArmedAssault2ModsProfile();
                foreach (TreeNode node in this.mod_view.Nodes) {
                    if (node.Checked && !node.Text.Equals("beta", StringComparison.OrdinalIgnoreCase)) {
                        profile.Mods.Add(node.Text);
                    }
                }
                return profile;
            } set {
                foreach (TreeNode node in this.mod_view.Nodes) {
                    // Unchecking a checked beta node whose Tag is true is cancelled in
                    // mod_view_BeforeCheck, so beta keeps its state.
                    node.Checked = false;
                }
                this.CheckSelectedMods(value);
                this.UpdateUsedModsCounter();
            }
        }
        
        private void CheckSelectedMods(ArmedAssault2ModsProfile profile) {
            foreach (string modName in profile.Mods) {
                // Keys are the mod names from Nodes.Add, and IndexOfKey ignores case, so "@ACE"
                // matches "@ace". Names that are not installed are skipped.
                int index = this.mod_view.Nodes.IndexOfKey(modName);
                if (index >= 0) {
                    this.mod_view.Nodes[index].Checked = true;
                }
            }
        }
        
        private void mod_view_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            this.UpdateUsedModsCounter();
        }
        
        private void mod_view_AfterCheck(object sender, TreeViewEventArgs e) {
            this.UpdateUsedModsCounter();
        }
        
        /// <summary>
        /// Counts beta when it is checked, unlike the Settings getter.
        /// </summary>
        private void UpdateUsedModsCounter() {
            int modsCounter = 0;
            foreach (TreeNode node in this.mod_view.Nodes) {
                if (node.Checked) {
                    modsCounter++;
                }
            }
            this.mod_use.Text = modsCounter.ToString();
        }
        
        private void mod_view_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
            try {
                // Opens Explorer on the mod's folder, for example Directory\@ace; any failure is
                // ignored.
                Process.Start("explorer.exe", "/e," + LorlaRioConfig.Arma2.ArmedAssault2Directory + Path.DirectorySeparatorChar + e.Node.Text);
            } catch {
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e) {
            LorlaRioConfig.Arma2.InstalledMods = null;
            Thread.Sleep(100);
            this.UpdateModList();
        }

        private void mod_view_BeforeCheck(object sender, TreeViewCancelEventArgs e) {
            // Cancels any user change to beta: the check can only leave its Tag value, never
            // return to it, and it starts equal to Tag.
            if ((e.Node == this.betaNode) && ((bool)e.Node.Tag == e.Node.Checked)) e.Cancel = true;
        }
    }
}
