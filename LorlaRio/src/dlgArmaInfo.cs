/*
 * Shows the results of one game server query as an expandable tree in a dialog. The constructor
 * keeps the query object and builds the first tree from it through
 * ArmedAssaultGameserverControl.GetTreeNodeFromGSInfo. The refresh button updates that same object
 * and rebuilds the tree the same way. AddRootNode is the only place that replaces the tree's
 * content.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace LorlaRio {
    /// <summary>
    /// Shows one queried server as a tree. Refresh queries the same object again.
    /// </summary>
    public class dlgArmaInfo : Form {
        /// <summary>
        /// Kept for the dialog's lifetime, so each refresh updates the object passed to the
        /// constructor.
        /// </summary>
        private ArmedAssaultServerQueryInfo mGsInfo;
        private IContainer components;
        private Button btn_close;
        private Button btn_refresh;
        private TreeView server_status_tree;
        private ImageList icons_2;

        /// <summary>
        /// Lets AddRootNode hand itself to Invoke with the node as its single argument.
        /// </summary>
        private delegate void MethodTreeViewTreeNode(TreeNode tn);

        public dlgArmaInfo(ArmedAssaultServerQueryInfo gsInfo) {
            // Must come before AddRootNode below, because server_status_tree is created here and
            // would otherwise still be null.
            this.InitializeComponent();
            this.mGsInfo = gsInfo;
            this.AddRootNode(ArmedAssaultGameserverControl.GetTreeNodeFromGSInfo(mGsInfo));
        }
        
        /// <summary>
        /// Calls from another thread are marshalled to the UI thread. Each call replaces the whole
        /// tree with tn and expands it.
        /// </summary>
        private void AddRootNode(TreeNode tn) {
            if (this.server_status_tree.InvokeRequired) {
                // Invoke waits until the UI thread has run the call. The return keeps the caller's
                // thread from touching the tree.
                Invoke(new MethodTreeViewTreeNode(this.AddRootNode), new object[] { tn });
                return;
            }
            this.server_status_tree.Nodes.Clear();
            this.server_status_tree.Nodes.Add(tn);
            this.server_status_tree.ExpandAll();
        }

        private void btn_close_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void btn_refresh_Click(object sender, EventArgs e) {
            // The query and the rebuild run on the UI thread. If either throws, the error is
            // shown and the tree keeps its earlier content.
            try {
                this.Cursor = Cursors.WaitCursor;
                this.mGsInfo.Update();
                this.AddRootNode(ArmedAssaultGameserverControl.GetTreeNodeFromGSInfo(mGsInfo));
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(dlgArmaInfo));
            this.btn_close = new Button();
            this.btn_refresh = new Button();
            this.server_status_tree = new TreeView();
            this.icons_2 = new ImageList(this.components);
            this.SuspendLayout();
            this.btn_close.AccessibleDescription = null;
            this.btn_close.AccessibleName = null;
            resources.ApplyResources(this.btn_close, "btn_close");
            this.btn_close.BackgroundImage = null;
            this.btn_close.Font = null;
            this.btn_close.Name = "btn_close";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new EventHandler(this.btn_close_Click);
            this.btn_refresh.AccessibleDescription = null;
            this.btn_refresh.AccessibleName = null;
            resources.ApplyResources(this.btn_refresh, "btn_refresh");
            this.btn_refresh.BackgroundImage = null;
            this.btn_refresh.Font = null;
            this.btn_refresh.Name = "btn_refresh";
            this.btn_refresh.UseVisualStyleBackColor = true;
            this.btn_refresh.Click += new EventHandler(this.btn_refresh_Click);
            this.server_status_tree.AccessibleDescription = null;
            this.server_status_tree.AccessibleName = null;
            resources.ApplyResources(this.server_status_tree, "server_status_tree");
            this.server_status_tree.BackgroundImage = null;
            this.server_status_tree.Font = null;
            this.server_status_tree.ImageList = this.icons_2;
            this.server_status_tree.ItemHeight = 20;
            this.server_status_tree.Name = "server_status_tree";
            this.server_status_tree.ShowNodeToolTips = true;
            this.icons_2.ImageStream = (ImageListStreamer)resources.GetObject("icons_2.ImageStream");
            this.icons_2.TransparentColor = Color.Transparent;
            this.icons_2.Images.SetKeyName(0, "icons_arma_info.png");
            this.icons_2.Images.SetKeyName(1, "icons_arma_version.png");
            this.icons_2.Images.SetKeyName(2, "icons_arma_mods.png");
            this.icons_2.Images.SetKeyName(3, "icons_arma_status.png");
            this.icons_2.Images.SetKeyName(4, "icons_arma_type.png");
            this.icons_2.Images.SetKeyName(5, "icons_arma_mission.png");
            this.icons_2.Images.SetKeyName(6, "icons_arma_island.png");
            this.icons_2.Images.SetKeyName(7, "icons_arma_timeleft.png");
            this.icons_2.Images.SetKeyName(8, "icons_arma_password_true.png");
            this.icons_2.Images.SetKeyName(9, "icons_arma_pasword_false.png");
            this.icons_2.Images.SetKeyName(10, "icons_arma_players.png");
            this.icons_2.Images.SetKeyName(11, "icons_arma_player.png");
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.server_status_tree);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_refresh);
            this.Font = null;
            this.Name = "dlgArmaInfo";
            this.ResumeLayout(false);
        }
    }
}
