namespace LorlaRio
{
    partial class ArmedAssaultModsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArmedAssaultModsControl));
            this.mod = new System.Windows.Forms.GroupBox();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.mod_use = new System.Windows.Forms.Label();
            this.mod_count = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mod_view = new System.Windows.Forms.TreeView();
            this.fileSystemWatcher = new System.IO.FileSystemWatcher();
            this.mod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // mod
            // 
            resources.ApplyResources(this.mod, "mod");
            this.mod.Controls.Add(this.cmdRefresh);
            this.mod.Controls.Add(this.label1);
            this.mod.Controls.Add(this.mod_use);
            this.mod.Controls.Add(this.mod_count);
            this.mod.Controls.Add(this.label5);
            this.mod.Controls.Add(this.mod_view);
            this.mod.Name = "mod";
            this.mod.TabStop = false;
            // 
            // cmdRefresh
            // 
            resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.UseVisualStyleBackColor = true;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mod_use
            // 
            resources.ApplyResources(this.mod_use, "mod_use");
            this.mod_use.Name = "mod_use";
            // 
            // mod_count
            // 
            resources.ApplyResources(this.mod_count, "mod_count");
            this.mod_count.Name = "mod_count";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // mod_view
            // 
            resources.ApplyResources(this.mod_view, "mod_view");
            this.mod_view.CheckBoxes = true;
            this.mod_view.FullRowSelect = true;
            this.mod_view.HideSelection = false;
            this.mod_view.Name = "mod_view";
            this.mod_view.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mod_view_NodeMouseDoubleClick);
            this.mod_view.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.mod_view_BeforeCheck);
            this.mod_view.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mod_view_NodeMouseClick);
            this.mod_view.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.mod_view_AfterCheck);
            // 
            // fileSystemWatcher
            // 
            this.fileSystemWatcher.EnableRaisingEvents = true;
            this.fileSystemWatcher.NotifyFilter = System.IO.NotifyFilters.DirectoryName;
            this.fileSystemWatcher.SynchronizingObject = this;
            // 
            // ArmedAssaultModsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mod);
            this.Name = "ModsControl";
            this.mod.ResumeLayout(false);
            this.mod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeNode betaNode;
        private System.Windows.Forms.GroupBox mod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label mod_use;
        private System.Windows.Forms.Label mod_count;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TreeView mod_view;
        private System.Windows.Forms.Button cmdRefresh;
        private System.IO.FileSystemWatcher fileSystemWatcher;

    }
}
