/*
 * Lists each name in LorlaRioConfig.Arma.InstalledMods as a checkable tree node and exposes the
 * ticked names through Settings as an ArmedAssaultModsProfile. UpdateModList rebuilds the tree and
 * carries the previous ticks over by reading Settings first and passing them to CheckSelectedMods
 * afterwards. Every change of ticks refreshes the counter of used mods. On an NTFS drive, a
 * FileSystemWatcher starts rebuilds when directories change; on other drives the refresh button
 * starts them. The beta node stays ticked only when the executable's folder ends in beta.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Resources;

namespace LorlaRio
{

    public partial class ArmedAssaultModsControl : System.Windows.Forms.UserControl
    {
        public ArmedAssaultModsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            UpdateModList();

            try
            {
                // Directory watching is set up only when the game directory's drive reports NTFS;
                // if GetDirectoryRoot or DriveInfo throws, the catch below logs it and the button
                // is left as the designer set it.
                if (new DriveInfo(Directory.GetDirectoryRoot(LorlaRioConfig.Arma.ArmedAssaultDirectory)).DriveFormat == "NTFS")
                {

                    fileSystemWatcher.Path = LorlaRioConfig.Arma.ArmedAssaultDirectory;
                    SetFileSystemWatcherPath();
                    // All three events share one handler. The designer's NotifyFilter of
                    // DirectoryName limits them to directory changes, and IncludeSubdirectories
                    // also reports nested folders.
                    fileSystemWatcher.Created += new FileSystemEventHandler(fileSystemWatcher_Event);
                    fileSystemWatcher.Deleted += new FileSystemEventHandler(fileSystemWatcher_Event);
                    fileSystemWatcher.Renamed += new RenamedEventHandler(fileSystemWatcher_Event);
                    fileSystemWatcher.IncludeSubdirectories = true;
                    fileSystemWatcher.EnableRaisingEvents = true;
                }
                else
                {
                    cmdRefresh.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceWarning, "ModControl: Error with filesystemwatcher: " + ex.Message);
            }
        }

        public void SetFileSystemWatcherPath()
        {
            if (fileSystemWatcher.Path != LorlaRioConfig.Arma.ArmedAssaultDirectory)
                fileSystemWatcher.Path = LorlaRioConfig.Arma.ArmedAssaultDirectory;
        }

        private void fileSystemWatcher_Event(object sender, FileSystemEventArgs e)
        {
            // The handler runs on the control's thread because the designer sets
            // SynchronizingObject to this, so the 200 ms pause also holds the UI.
            LorlaRioConfig.Arma.InstalledMods = null;
            Thread.Sleep(200);
            UpdateModList();
        }
              
        public void UpdateModList()
        {
            // Get Current Stored Mod Settings
            ArmedAssaultModsProfile mods = Settings;
            
            // Update Mod List
            mod_view.BeginUpdate();
            // The ticks were copied into mods above, before Clear drops the nodes, so a rebuild
            // keeps the choices for directories that still exist.
            mod_view.Nodes.Clear();

            try
            {
                TreeNode node;
                // Any exception here is logged, and the tree keeps the nodes added so far.
                foreach (string dir in LorlaRioConfig.Arma.InstalledMods)
                {
                    // The name is both key and text; CheckSelectedMods finds nodes by this key.
                    node = mod_view.Nodes.Add(dir, dir);
                    if (dir.Equals("beta", StringComparison.OrdinalIgnoreCase))
                    {
                        // Tag records whether the executable's folder ends in beta, and the node
                        // is ticked to match. betaNode is assigned only after Checked is set, so
                        // BeforeCheck does not cancel this first tick.
                        node.Tag = Path.GetDirectoryName(LorlaRioConfig.Arma.ArmedAssaultExecutable).EndsWith("beta", StringComparison.OrdinalIgnoreCase);
                        node.Checked = (bool)node.Tag;
                        node.ForeColor = Color.LightGray;
                        betaNode = node;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceWarning, "ModControl: Error while listing mods: " + ex.Message);
            }

            CheckSelectedMods(mods);
            
            // Update Mod Counter
            mod_view.EndUpdate();
            // The total includes the beta node.
            mod_count.Text = mod_view.Nodes.Count.ToString();
            UpdateUsedModsCounter();
        }

        public ArmedAssaultModsProfile Settings
        {
            get
            {
                ArmedAssaultModsProfile mods = new ArmedAssaultModsProfile();
                foreach (TreeNode node in mod_view.Nodes)
                {
                    // The beta node is never stored in a profile; its state comes from the
                    // executable path.
                    if (node.Checked && !node.Text.Equals("beta", StringComparison.OrdinalIgnoreCase))
                    {
                        mods.Mods.Add(node.Text);
                    }
                }

                return mods;
            }

            set
            {
                foreach (TreeNode node in mod_view.Nodes)
                {
                    // Unticking first makes the profile replace the current selection rather than
                    // merge with it; BeforeCheck still holds the beta node's tick.
                    node.Checked = false;
                }

                CheckSelectedMods(value);
                UpdateUsedModsCounter();
            }
        }

        private void CheckSelectedMods(ArmedAssaultModsProfile value)
        {
            int index;
            // Restore Checked Mods
            foreach (string mod in value.Mods)
            {
                // A name with no matching node gives -1 and is skipped, so a profile may list mods
                // that are not installed.
                index = mod_view.Nodes.IndexOfKey(mod);
                if (index >= 0)
                {
                    mod_view.Nodes[index].Checked = true;
                }
            }
        }

        private void mod_view_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Update Mod Use
            UpdateUsedModsCounter();
        }

        private void mod_view_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Update Mod Use, also for a tick made with the keyboard
            UpdateUsedModsCounter();
        }

        private void UpdateUsedModsCounter()
        {
            // Update Mod Use
            int ModsCounter = 0;
            foreach (TreeNode node in mod_view.Nodes)
            {
                if (node.Checked)
                {
                    ModsCounter++;
                }
            }

            mod_use.Text = ModsCounter.ToString();
        }

        private void mod_view_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Opens Explorer on the mod's folder; a failure to start it is ignored.
                Process.Start("explorer.exe", "/e," + LorlaRioConfig.Arma.ArmedAssaultDirectory + Path.DirectorySeparatorChar + e.Node.Text);
            }
            catch
            {
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            LorlaRioConfig.Arma.InstalledMods = null;
            Thread.Sleep(100);
            UpdateModList();
        }

        private void mod_view_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Cancels any change while the tick equals Tag: with Tag true an untick is refused,
            // and with Tag false a tick is refused.
            if (e.Node == betaNode && (bool)e.Node.Tag == e.Node.Checked)
            {
                e.Cancel = true;
            }
        }
    }
}
