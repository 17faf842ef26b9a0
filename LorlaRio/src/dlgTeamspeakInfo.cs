/*
 * Shows a Teamspeak server query result as a tree in a dialog. The constructor builds the designer
 * controls, may replace the embedded icons with four files from the launcher's Resources folder,
 * and then fills the tree from the query object it was given. The refresh button queries the
 * server again and rebuilds the tree. If no query object was given, the tree shows two error
 * lines. The tree's back color and item height, and the window location, are bound to application
 * settings and write changes back to them as they happen.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Diagnostics;
using LorlaRio.Properties;

namespace LorlaRio {

public class dlgTeamspeakInfo:Form {

    /// <summary>
    /// Held for the dialog's lifetime. FullRefresh updates it in place and TreeRefresh reads it
    /// again, and it may be null.
    /// </summary>
    private TeamspeakServerQueryInfo tsInfo;
    private System.ComponentModel.IContainer components;
    private TreeView tview_status;
    private ImageList ts_status_imlist;
    private Button btn_refresh;
    private Button btn_close;

    public dlgTeamspeakInfo(TeamspeakServerQueryInfo mytsInfo) {
        InitializeComponent();
        // Must follow InitializeComponent, since it replaces the image list the designer filled.
        LoadCustomImageList();
        tsInfo = mytsInfo;
        TreeRefresh(tsInfo);
    }

    private void TreeRefresh(TeamspeakServerQueryInfo tsInfo) {
        // Cleared first so each refresh replaces the tree instead of adding a second copy.
        tview_status.Nodes.Clear();
        if (tsInfo != null) {
            // The whole server structure arrives as one root node built by the query object.
            tview_status.Nodes.Add(tsInfo.MapStructureToNodes());
        } else {
            tview_status.Nodes.Add("Error: No Server selected!");
            tview_status.Nodes.Add("Close and try again.");
        }
    }

    private void LoadCustomImageList()
    {
        // All four files must exist; otherwise the designer's embedded images stay in use, so a
        // partial set never mixes with the defaults.
        if (File.Exists(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_server.png") &&
            File.Exists(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_channel.png") &&
            File.Exists(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_player.png") &&
            File.Exists(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_player_muteorwhatev.png"))
        {
            // Cleared so the custom icons replace the embedded ones rather than being appended
            // after them. Each file is copied into a Bitmap and closed, so it is not kept locked.
            ts_status_imlist.Images.Clear();
            // Size and transparent color are set before any image is added, because changing
            // ImageSize on a filled ImageList discards its images.
            ts_status_imlist.ImageSize = Settings.Default.TeamspeakOverlayIconSize;
            ts_status_imlist.TransparentColor = Settings.Default.TeamspeakQueryTranspColor;
            using (Image image = Image.FromFile(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_server.png")) ts_status_imlist.Images.Add("server.png", new Bitmap(image));
            using (Image image = Image.FromFile(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_channel.png")) ts_status_imlist.Images.Add("channel.png", new Bitmap(image));
            using (Image image = Image.FromFile(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_player.png")) ts_status_imlist.Images.Add("player_online.png", new Bitmap(image));
            using (Image image = Image.FromFile(LorlaRioConfig.LauncherPath + "\\Resources\\icon_ts_player_muteorwhatev.png")) ts_status_imlist.Images.Add("player_away.png", new Bitmap(image));
        }
        else
        {
            // Written only when the log switch's level includes warnings.
            Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceWarning, "dlgTeamspeakInfo: CustomImageList in ..\\Resources\\ incomplete - using defaults!");
        }
    }

    private void btn_refresh_Click(object sender, EventArgs e) {
        // The wait cursor stays while the query and the rebuild run on the UI thread.
        Cursor = Cursors.WaitCursor;
        if (tsInfo != null) {
            // Queries again with the same host and ports the object already holds.
            tsInfo.FullRefresh(tsInfo.HostIP, tsInfo.QueryPort, tsInfo.TSPort);
        }
        // Runs even when tsInfo is null, so the error nodes are shown.
        TreeRefresh(tsInfo);
        Cursor = Cursors.Default;
    }

    private void btn_close_Click(object sender, EventArgs e) {
        Close();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // The image list was created inside components, so disposing it also releases the icons.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgTeamspeakInfo));
        this.tview_status = new System.Windows.Forms.TreeView();
        this.ts_status_imlist = new System.Windows.Forms.ImageList(this.components);
        this.btn_refresh = new System.Windows.Forms.Button();
        this.btn_close = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // tview_status
        // 
        this.tview_status.AccessibleDescription = null;
        this.tview_status.AccessibleName = null;
        resources.ApplyResources(this.tview_status, "tview_status");
        this.tview_status.BackColor = global::LorlaRio.Properties.Settings.Default.TeamspeakQueryBackColor;
        this.tview_status.BackgroundImage = null;
        this.tview_status.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::LorlaRio.Properties.Settings.Default, "TeamspeakQueryBackColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tview_status.DataBindings.Add(new System.Windows.Forms.Binding("ItemHeight", global::LorlaRio.Properties.Settings.Default, "TeamspeakQueryItemHeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tview_status.Font = null;
        this.tview_status.ImageList = this.ts_status_imlist;
        this.tview_status.ItemHeight = global::LorlaRio.Properties.Settings.Default.TeamspeakQueryItemHeight;
        this.tview_status.Name = "tview_status";
        this.tview_status.ShowNodeToolTips = true;
        // 
        // ts_status_imlist
        // 
        this.ts_status_imlist.ImageSize = global::LorlaRio.Properties.Settings.Default.TeamspeakOverlayIconSize;
        this.ts_status_imlist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ts_status_imlist.ImageStream")));
        this.ts_status_imlist.TransparentColor = global::LorlaRio.Properties.Settings.Default.TeamspeakQueryTranspColor;
        this.ts_status_imlist.Images.SetKeyName(0, "icon_ts_server.png");
        this.ts_status_imlist.Images.SetKeyName(1, "icon_ts_channel.png");
        this.ts_status_imlist.Images.SetKeyName(2, "icon_ts_player.png");
        this.ts_status_imlist.Images.SetKeyName(3, "icon_ts_player_muteorwhatev.png");
        // 
        // btn_refresh
        // 
        this.btn_refresh.AccessibleDescription = null;
        this.btn_refresh.AccessibleName = null;
        resources.ApplyResources(this.btn_refresh, "btn_refresh");
        this.btn_refresh.BackgroundImage = null;
        this.btn_refresh.Font = null;
        this.btn_refresh.Name = "btn_refresh";
        this.btn_refresh.UseVisualStyleBackColor = true;
        this.btn_refresh.Click += new System.EventHandler(this.btn_refresh_Click);
        // 
        // btn_close
        // 
        this.btn_close.AccessibleDescription = null;
        this.btn_close.AccessibleName = null;
        resources.ApplyResources(this.btn_close, "btn_close");
        this.btn_close.BackgroundImage = null;
        this.btn_close.Font = null;
        this.btn_close.Name = "btn_close";
        this.btn_close.UseVisualStyleBackColor = true;
        this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
        // 
        // dlgTeamspeakInfo
        // 
        this.AccessibleDescription = null;
        this.AccessibleName = null;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackgroundImage = null;
        this.Controls.Add(this.btn_close);
        this.Controls.Add(this.btn_refresh);
        this.Controls.Add(this.tview_status);
        this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::LorlaRio.Properties.Settings.Default, "TsInfoLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.Font = null;
        this.Location = global::LorlaRio.Properties.Settings.Default.TsInfoLocation;
        this.Name = "dlgTeamspeakInfo";
        this.ResumeLayout(false);

    }
}

}
