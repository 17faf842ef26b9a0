namespace LorlaRio
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    public partial class dlgSplash : Form
    {
        private IContainer components = null;
        private PictureBox cmdClose;
        private PictureBox cmdMinimize;
        private Timer timerIn;
        private Timer timerOut;
        private Label lblSelectedProfile;
        private ListBox lstProfiles;
        private PictureBox cmdSelect;
        private PictureBox cmdEdit;
        private PictureBox picProfileNone;
        private PictureBox picProfileChosen;
        private PictureBox picLaunchLive;
        private PictureBox picLaunch;
        private PictureBox picTsLed;
        private PictureBox picArmaLed;
        private PictureBox picTsoLed;
        private PictureBox picTsLedError;
        private PictureBox picArmaLedError;
        private PictureBox picTsoLedError;
        private Label lblTsPlayers;
        private Label lblArmaPlayers;
        private ToolTip toolTip;
        private Timer timerTs;
        private Timer timerArma;
        private PictureBox picArmaLedLocked;
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        private float opacity;
        private BackgroundWorker ArmaQueryWorker;
        private BackgroundWorker TsQueryWorker;
        private BackgroundWorker CheckForUpdatesWorker;
        private TeamspeakServerQueryInfo tcom;
        private ArmedAssaultServerQueryInfo gsinfo;

        private static System.Resources.ResourceManager rm = new System.Resources.ResourceManager("LorlaRio.Messages", typeof(dlgSplash).Assembly);

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (null != this.components)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgSplash));
            this.cmdClose = new PictureBox();
            this.cmdMinimize = new PictureBox();
            this.timerIn = new Timer(this.components);
            this.timerOut = new Timer(this.components);
            this.lblSelectedProfile = new Label();
            this.lstProfiles = new ListBox();
            this.cmdSelect = new PictureBox();
            this.cmdEdit = new PictureBox();
            this.picProfileNone = new PictureBox();
            this.picProfileChosen = new PictureBox();
            this.picLaunchLive = new PictureBox();
            this.picLaunch = new PictureBox();
            this.picTsLed = new PictureBox();
            this.picArmaLed = new PictureBox();
            this.picTsoLed = new PictureBox();
            this.picTsLedError = new PictureBox();
            this.picArmaLedError = new PictureBox();
            this.picTsoLedError = new PictureBox();
            this.lblTsPlayers = new Label();
            this.lblArmaPlayers = new Label();
            this.toolTip = new ToolTip(this.components);
            this.picArmaLedLocked = new PictureBox();
            this.timerTs = new Timer(this.components);
            this.timerArma = new Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmdClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMinimize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProfileNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProfileChosen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLaunchLive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLaunch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTsLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArmaLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTsoLed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTsLedError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArmaLedError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTsoLedError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArmaLedLocked)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.Color.Transparent;
            this.cmdClose.Image = ((System.Drawing.Image)(resources.GetObject("cmdClose.Image")));
            this.cmdClose.Location = new System.Drawing.Point(29, 7);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(20, 20);
            this.cmdClose.TabIndex = 9;
            this.cmdClose.TabStop = false;
            this.cmdClose.MouseLeave += new System.EventHandler(this.cmdSelectProfile_MouseLeave);
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            this.cmdClose.MouseEnter += new System.EventHandler(this.cmdSelectProfile_MouseEnter);
            // 
            // cmdMinimize
            // 
            this.cmdMinimize.BackColor = System.Drawing.Color.Transparent;
            this.cmdMinimize.Image = ((System.Drawing.Image)(resources.GetObject("cmdMinimize.Image")));
            this.cmdMinimize.Location = new System.Drawing.Point(6, 7);
            this.cmdMinimize.Name = "cmdMinimize";
            this.cmdMinimize.Size = new System.Drawing.Size(20, 20);
            this.cmdMinimize.TabIndex = 10;
            this.cmdMinimize.TabStop = false;
            this.cmdMinimize.MouseLeave += new System.EventHandler(this.cmdSelectProfile_MouseLeave);
            this.cmdMinimize.Click += new System.EventHandler(this.cmdMinimize_Click);
            this.cmdMinimize.MouseEnter += new System.EventHandler(this.cmdSelectProfile_MouseEnter);
            // 
            // timerIn
            // 
            this.timerIn.Interval = 40;
            this.timerIn.Tick += new System.EventHandler(this.timerIn_Tick);
            // 
            // timerOut
            // 
            this.timerOut.Interval = 40;
            this.timerOut.Tick += new System.EventHandler(this.timerOut_Tick);
            // 
            // lblSelectedProfile
            // 
            this.lblSelectedProfile.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedProfile.ForeColor = System.Drawing.Color.White;
            this.lblSelectedProfile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSelectedProfile.Location = new System.Drawing.Point(64, 108);
            this.lblSelectedProfile.Name = "lblSelectedProfile";
            this.lblSelectedProfile.Size = new System.Drawing.Size(77, 23);
            this.lblSelectedProfile.TabIndex = 20;
            this.lblSelectedProfile.Text = "Profilename";
            this.lblSelectedProfile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstProfiles
            // 
            this.lstProfiles.BackColor = System.Drawing.Color.Black;
            this.lstProfiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstProfiles.ForeColor = System.Drawing.Color.White;
            this.lstProfiles.FormattingEnabled = true;
            this.lstProfiles.ItemHeight = 15;
            this.lstProfiles.Location = new System.Drawing.Point(33, 113);
            this.lstProfiles.Name = "lstProfiles";
            this.lstProfiles.Size = new System.Drawing.Size(118, 107);
            this.lstProfiles.TabIndex = 21;
            this.lstProfiles.Visible = false;
            this.lstProfiles.SelectedIndexChanged += new System.EventHandler(this.lstProfiles_SelectedIndexChanged);
            // 
            // cmdSelect
            // 
            this.cmdSelect.BackColor = System.Drawing.Color.Transparent;
            this.cmdSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdSelect.BackgroundImage")));
            this.cmdSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdSelect.Location = new System.Drawing.Point(150, 166);
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Size = new System.Drawing.Size(42, 28);
            this.cmdSelect.TabIndex = 22;
            this.cmdSelect.TabStop = false;
            this.cmdSelect.MouseLeave += new System.EventHandler(this.cmdSelectProfile_MouseLeave);
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelectProfile_Click);
            this.cmdSelect.MouseEnter += new System.EventHandler(this.cmdSelectProfile_MouseEnter);
            // 
            // cmdEdit
            // 
            this.cmdEdit.BackColor = System.Drawing.Color.Transparent;
            this.cmdEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdEdit.BackgroundImage")));
            this.cmdEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdEdit.Location = new System.Drawing.Point(150, 194);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(42, 28);
            this.cmdEdit.TabIndex = 23;
            this.cmdEdit.TabStop = false;
            this.cmdEdit.MouseLeave += new System.EventHandler(this.cmdSelectProfile_MouseLeave);
            this.cmdEdit.Click += new System.EventHandler(this.options_Click);
            this.cmdEdit.MouseEnter += new System.EventHandler(this.cmdSelectProfile_MouseEnter);
            // 
            // picProfileNone
            // 
            this.picProfileNone.BackColor = System.Drawing.Color.Transparent;
            this.picProfileNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picProfileNone.BackgroundImage")));
            this.picProfileNone.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picProfileNone.Location = new System.Drawing.Point(64, 132);
            this.picProfileNone.Name = "picProfileNone";
            this.picProfileNone.Size = new System.Drawing.Size(87, 88);
            this.picProfileNone.TabIndex = 24;
            this.picProfileNone.TabStop = false;
            this.picProfileNone.DoubleClick += new System.EventHandler(this.cmdSelectProfile_Click);
            // 
            // picProfileChosen
            // 
            this.picProfileChosen.BackColor = System.Drawing.Color.Transparent;
            this.picProfileChosen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picProfileChosen.BackgroundImage")));
            this.picProfileChosen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picProfileChosen.Location = new System.Drawing.Point(64, 134);
            this.picProfileChosen.Name = "picProfileChosen";
            this.picProfileChosen.Size = new System.Drawing.Size(87, 88);
            this.picProfileChosen.TabIndex = 25;
            this.picProfileChosen.TabStop = false;
            this.picProfileChosen.Visible = false;
            this.picProfileChosen.DoubleClick += new System.EventHandler(this.cmdSelectProfile_Click);
            // 
            // picLaunchLive
            // 
            this.picLaunchLive.BackColor = System.Drawing.Color.Transparent;
            this.picLaunchLive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLaunchLive.BackgroundImage")));
            this.picLaunchLive.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLaunchLive.Location = new System.Drawing.Point(386, 156);
            this.picLaunchLive.Name = "picLaunchLive";
            this.picLaunchLive.Size = new System.Drawing.Size(54, 83);
            this.picLaunchLive.TabIndex = 27;
            this.picLaunchLive.TabStop = false;
            this.picLaunchLive.MouseEnter += new System.EventHandler(this.picLaunchLive_MouseEnter);
            // 
            // picLaunch
            // 
            this.picLaunch.BackColor = System.Drawing.Color.Transparent;
            this.picLaunch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLaunch.BackgroundImage")));
            this.picLaunch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLaunch.Location = new System.Drawing.Point(385, 126);
            this.picLaunch.Name = "picLaunch";
            this.picLaunch.Size = new System.Drawing.Size(56, 109);
            this.picLaunch.TabIndex = 28;
            this.picLaunch.TabStop = false;
            this.toolTip.SetToolTip(this.picLaunch, "Launch!");
            this.picLaunch.Visible = false;
            this.picLaunch.MouseLeave += new System.EventHandler(this.picLaunchLive_MouseLeave);
            this.picLaunch.Click += new System.EventHandler(this.launch_Click);
            // 
            // picTsLed
            // 
            this.picTsLed.BackColor = System.Drawing.Color.Transparent;
            this.picTsLed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTsLed.Image = ((System.Drawing.Image)(resources.GetObject("picTsLed.Image")));
            this.picTsLed.Location = new System.Drawing.Point(206, 184);
            this.picTsLed.Name = "picTsLed";
            this.picTsLed.Size = new System.Drawing.Size(43, 41);
            this.picTsLed.TabIndex = 29;
            this.picTsLed.TabStop = false;
            this.toolTip.SetToolTip(this.picTsLed, "Teamspeak server is ready");
            this.picTsLed.DoubleClick += new System.EventHandler(this.picTsLed_DoubleClick);
            this.picTsLed.MouseLeave += new System.EventHandler(this.cmdSelectProfile_MouseLeave);
            this.picTsLed.Click += new System.EventHandler(this.picTsLed_DoubleClick);
            this.picTsLed.MouseEnter += new System.EventHandler(this.cmdSelectProfile_MouseEnter);
            // 
            // picArmaLed
            // 
            this.picArmaLed.BackColor = System.Drawing.Color.Transparent;
            this.picArmaLed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picArmaLed.BackgroundImage")));
            this.picArmaLed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picArmaLed.Location = new System.Drawing.Point(266, 184);
            this.picArmaLed.Name = "picArmaLed";
            this.picArmaLed.Size = new System.Drawing.Size(43, 41);
            this.picArmaLed.TabIndex = 30;
            this.picArmaLed.TabStop = false;
            this.toolTip.SetToolTip(this.picArmaLed, "Armed Assault server is ready");
            this.picArmaLed.DoubleClick += new System.EventHandler(this.picArmaLed_DoubleClick);
            this.picArmaLed.MouseLeave += new System.EventHandler(this.cmdSelectProfile_MouseLeave);
            this.picArmaLed.Click += new System.EventHandler(this.picArmaLed_DoubleClick);
            this.picArmaLed.MouseEnter += new System.EventHandler(this.cmdSelectProfile_MouseEnter);
            // 
            // picTsoLed
            // 
            this.picTsoLed.BackColor = System.Drawing.Color.Transparent;
            this.picTsoLed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTsoLed.BackgroundImage")));
            this.picTsoLed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTsoLed.Location = new System.Drawing.Point(326, 184);
            this.picTsoLed.Name = "picTsoLed";
            this.picTsoLed.Size = new System.Drawing.Size(43, 41);
            this.picTsoLed.TabIndex = 31;
            this.picTsoLed.TabStop = false;
            this.toolTip.SetToolTip(this.picTsoLed, "Teamspeak Overlay is ready to start");
            // 
            // picTsLedError
            // 
            this.picTsLedError.BackColor = System.Drawing.Color.Transparent;
            this.picTsLedError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTsLedError.BackgroundImage")));
            this.picTsLedError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTsLedError.Location = new System.Drawing.Point(206, 184);
            this.picTsLedError.Name = "picTsLedError";
            this.picTsLedError.Size = new System.Drawing.Size(43, 41);
            this.picTsLedError.TabIndex = 32;
            this.picTsLedError.TabStop = false;
            this.toolTip.SetToolTip(this.picTsLedError, "Teamspeak server is not available");
            this.picTsLedError.Visible = false;
            // 
            // picArmaLedError
            // 
            this.picArmaLedError.BackColor = System.Drawing.Color.Transparent;
            this.picArmaLedError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picArmaLedError.BackgroundImage")));
            this.picArmaLedError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picArmaLedError.Location = new System.Drawing.Point(266, 184);
            this.picArmaLedError.Name = "picArmaLedError";
            this.picArmaLedError.Size = new System.Drawing.Size(43, 41);
            this.picArmaLedError.TabIndex = 33;
            this.picArmaLedError.TabStop = false;
            this.toolTip.SetToolTip(this.picArmaLedError, "Armed Assault server is not available");
            this.picArmaLedError.Visible = false;
            // 
            // picTsoLedError
            // 
            this.picTsoLedError.BackColor = System.Drawing.Color.Transparent;
            this.picTsoLedError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTsoLedError.BackgroundImage")));
            this.picTsoLedError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTsoLedError.Location = new System.Drawing.Point(326, 184);
            this.picTsoLedError.Name = "picTsoLedError";
            this.picTsoLedError.Size = new System.Drawing.Size(43, 41);
            this.picTsoLedError.TabIndex = 34;
            this.picTsoLedError.TabStop = false;
            this.toolTip.SetToolTip(this.picTsoLedError, "Teamspeak Overlay is not available");
            this.picTsoLedError.Visible = false;
            // 
            // lblTsPlayers
            // 
            this.lblTsPlayers.BackColor = System.Drawing.Color.Transparent;
            this.lblTsPlayers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTsPlayers.ForeColor = System.Drawing.Color.Black;
            this.lblTsPlayers.Location = new System.Drawing.Point(212, 148);
            this.lblTsPlayers.Name = "lblTsPlayers";
            this.lblTsPlayers.Size = new System.Drawing.Size(27, 23);
            this.lblTsPlayers.TabIndex = 35;
            this.lblTsPlayers.Text = "0";
            this.lblTsPlayers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTsPlayers.DoubleClick += new System.EventHandler(this.picTsLed_DoubleClick);
            this.lblTsPlayers.MouseLeave += new System.EventHandler(this.cmdSelectProfile_MouseLeave);
            this.lblTsPlayers.Click += new System.EventHandler(this.picTsLed_DoubleClick);
            this.lblTsPlayers.MouseEnter += new System.EventHandler(this.cmdSelectProfile_MouseEnter);
            // 
            // lblArmaPlayers
            // 
            this.lblArmaPlayers.BackColor = System.Drawing.Color.Transparent;
            this.lblArmaPlayers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArmaPlayers.ForeColor = System.Drawing.Color.Black;
            this.lblArmaPlayers.Location = new System.Drawing.Point(272, 148);
            this.lblArmaPlayers.Name = "lblArmaPlayers";
            this.lblArmaPlayers.Size = new System.Drawing.Size(27, 23);
            this.lblArmaPlayers.TabIndex = 36;
            this.lblArmaPlayers.Text = "0";
            this.lblArmaPlayers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblArmaPlayers.DoubleClick += new System.EventHandler(this.picArmaLed_DoubleClick);
            this.lblArmaPlayers.MouseLeave += new System.EventHandler(this.cmdSelectProfile_MouseLeave);
            this.lblArmaPlayers.Click += new System.EventHandler(this.picArmaLed_DoubleClick);
            this.lblArmaPlayers.MouseEnter += new System.EventHandler(this.cmdSelectProfile_MouseEnter);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // picArmaLedLocked
            // 
            this.picArmaLedLocked.BackColor = System.Drawing.Color.Transparent;
            this.picArmaLedLocked.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picArmaLedLocked.BackgroundImage")));
            this.picArmaLedLocked.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picArmaLedLocked.Location = new System.Drawing.Point(266, 184);
            this.picArmaLedLocked.Name = "picArmaLedLocked";
            this.picArmaLedLocked.Size = new System.Drawing.Size(43, 41);
            this.picArmaLedLocked.TabIndex = 38;
            this.picArmaLedLocked.TabStop = false;
            this.toolTip.SetToolTip(this.picArmaLedLocked, "Armed Assault server is locked");
            this.picArmaLedLocked.Visible = false;
            this.picArmaLedLocked.DoubleClick += new System.EventHandler(this.picArmaLed_DoubleClick);
            this.picArmaLedLocked.MouseLeave += new System.EventHandler(this.cmdSelectProfile_MouseLeave);
            this.picArmaLedLocked.Click += new System.EventHandler(this.picArmaLed_DoubleClick);
            this.picArmaLedLocked.MouseEnter += new System.EventHandler(this.cmdSelectProfile_MouseEnter);
            // 
            // timerTs
            // 
            this.timerTs.Interval = 500;
            this.timerTs.Tick += new System.EventHandler(this.timerTs_Tick);
            // 
            // timerArma
            // 
            this.timerArma.Interval = 500;
            this.timerArma.Tick += new System.EventHandler(this.timerArma_Tick);
            // 
            // dlgSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(447, 243);
            this.Controls.Add(this.picArmaLedLocked);
            this.Controls.Add(this.picTsLedError);
            this.Controls.Add(this.picTsLed);
            this.Controls.Add(this.lblTsPlayers);
            this.Controls.Add(this.lblArmaPlayers);
            this.Controls.Add(this.picTsoLedError);
            this.Controls.Add(this.picArmaLedError);
            this.Controls.Add(this.lstProfiles);
            this.Controls.Add(this.picTsoLed);
            this.Controls.Add(this.picArmaLed);
            this.Controls.Add(this.picLaunch);
            this.Controls.Add(this.picLaunchLive);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.cmdSelect);
            this.Controls.Add(this.lblSelectedProfile);
            this.Controls.Add(this.picProfileChosen);
            this.Controls.Add(this.picProfileNone);
            this.Controls.Add(this.cmdMinimize);
            this.Controls.Add(this.cmdClose);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::LorlaRio.Properties.Settings.Default, "SplashLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = global::LorlaRio.Properties.Settings.Default.SplashLocation;
            this.MaximizeBox = false;
            this.Name = "dlgSplash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "lorlaRio";
            this.Shown += new System.EventHandler(this.dlgSplash_Shown);
            this.Activated += new System.EventHandler(this.dlgSplash_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgSplash_FormClosing);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dlgSplash_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.cmdClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMinimize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProfileNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProfileChosen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLaunchLive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLaunch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTsLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArmaLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTsoLed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTsLedError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArmaLedError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTsoLedError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArmaLedLocked)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
