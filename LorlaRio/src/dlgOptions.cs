/*
 * Edits the application settings through controls bound to Settings with OnPropertyChanged, so
 * each change reaches the in-memory settings as soon as it is made. Save persists them, Abort
 * reloads the stored values and Default resets them, while the buttons' DialogResult values of OK
 * and Abort let the caller tell the outcome. After InitializeComponent, the constructor fills the
 * executable combo box with the full paths of the .exe and .bat files in the game directory and
 * drops the first entries ending in arma_server.exe and uninstall.exe. A path can also be typed in
 * or picked with the file dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorlaRio
{
	/// <summary>
	/// Zusammenfassung für dlgOptions.
	/// </summary>
	public class dlgOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in InitializeComponent. It owns the tooltip and is disposed with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkAutoUpdate;
		private System.Windows.Forms.CheckBox chkCloseLauncher;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdAbort;
		private System.Windows.Forms.NumericUpDown numQueryDelay;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkServerListWarning;
		private System.Windows.Forms.CheckBox chkQueryWhilePlaying;
		private System.Windows.Forms.CheckBox chkAdjustTsoNickname;
		/// <summary>
		/// Bound to the DoAutoServerQuery setting in the same way as the named check boxes.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Button cmdDefault;
		private System.Windows.Forms.CheckBox chkAllTheMissions;
		private System.Windows.Forms.Button cmdApplicationSelection;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ComboBox cmbArmaExecutable;
		private System.Windows.Forms.ToolTip toolTip;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgOptions));
			this.chkCloseLauncher = new System.Windows.Forms.CheckBox();
			this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
			this.cmdSave = new System.Windows.Forms.Button();
			this.cmdAbort = new System.Windows.Forms.Button();
			this.numQueryDelay = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.chkServerListWarning = new System.Windows.Forms.CheckBox();
			this.chkQueryWhilePlaying = new System.Windows.Forms.CheckBox();
			this.chkAdjustTsoNickname = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.cmdDefault = new System.Windows.Forms.Button();
			this.chkAllTheMissions = new System.Windows.Forms.CheckBox();
			this.cmdApplicationSelection = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.cmbArmaExecutable = new System.Windows.Forms.ComboBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numQueryDelay)).BeginInit();
			this.SuspendLayout();
			// 
			// chkCloseLauncher
			// 
			resources.ApplyResources(this.chkCloseLauncher, "chkCloseLauncher");
			this.chkCloseLauncher.Checked = LorlaRio.Properties.Settings.Default.CloseAfterLaunch;
			this.chkCloseLauncher.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LorlaRio.Properties.Settings.Default, "CloseAfterLaunch", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkCloseLauncher.Name = "chkCloseLauncher";
			this.chkCloseLauncher.UseVisualStyleBackColor = true;
			// 
			// chkAutoUpdate
			// 
			resources.ApplyResources(this.chkAutoUpdate, "chkAutoUpdate");
			this.chkAutoUpdate.Checked = LorlaRio.Properties.Settings.Default.CheckForUpdates;
			this.chkAutoUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAutoUpdate.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LorlaRio.Properties.Settings.Default, "CheckForUpdates", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAutoUpdate.Name = "chkAutoUpdate";
			this.chkAutoUpdate.UseVisualStyleBackColor = true;
			// 
			// cmdSave
			// 
			resources.ApplyResources(this.cmdSave, "cmdSave");
			this.cmdSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.UseVisualStyleBackColor = true;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdAbort
			// 
			resources.ApplyResources(this.cmdAbort, "cmdAbort");
			this.cmdAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.cmdAbort.Name = "cmdAbort";
			this.cmdAbort.UseVisualStyleBackColor = true;
			this.cmdAbort.Click += new System.EventHandler(this.cmdAbort_Click);
			// 
			// numQueryDelay
			// 
			this.numQueryDelay.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::LorlaRio.Properties.Settings.Default, "ServerQueryRefreshSeconds", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.numQueryDelay, "numQueryDelay");
			this.numQueryDelay.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numQueryDelay.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numQueryDelay.Name = "numQueryDelay";
			this.numQueryDelay.Value = LorlaRio.Properties.Settings.Default.ServerQueryRefreshSeconds;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// chkServerListWarning
			// 
			resources.ApplyResources(this.chkServerListWarning, "chkServerListWarning");
			this.chkServerListWarning.Checked = LorlaRio.Properties.Settings.Default.NoOutdatedServerListWarning;
			this.chkServerListWarning.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LorlaRio.Properties.Settings.Default, "NoOutdatedServerListWarning", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkServerListWarning.Name = "chkServerListWarning";
			this.chkServerListWarning.UseVisualStyleBackColor = true;
			// 
			// chkQueryWhilePlaying
			// 
			resources.ApplyResources(this.chkQueryWhilePlaying, "chkQueryWhilePlaying");
			this.chkQueryWhilePlaying.Checked = LorlaRio.Properties.Settings.Default.QueryWhilePlaying;
			this.chkQueryWhilePlaying.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LorlaRio.Properties.Settings.Default, "QueryWhilePlaying", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkQueryWhilePlaying.Name = "chkQueryWhilePlaying";
			this.chkQueryWhilePlaying.UseVisualStyleBackColor = true;
			// 
			// chkAdjustTsoNickname
			// 
			resources.ApplyResources(this.chkAdjustTsoNickname, "chkAdjustTsoNickname");
			this.chkAdjustTsoNickname.Checked = LorlaRio.Properties.Settings.Default.AdjustTsoNickname;
			this.chkAdjustTsoNickname.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAdjustTsoNickname.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LorlaRio.Properties.Settings.Default, "AdjustTsoNickname", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAdjustTsoNickname.Name = "chkAdjustTsoNickname";
			this.chkAdjustTsoNickname.UseVisualStyleBackColor = true;
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Checked = LorlaRio.Properties.Settings.Default.DoAutoServerQuery;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LorlaRio.Properties.Settings.Default, "DoAutoServerQuery", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// cmdDefault
			// 
			resources.ApplyResources(this.cmdDefault, "cmdDefault");
			this.cmdDefault.Name = "cmdDefault";
			this.cmdDefault.UseVisualStyleBackColor = true;
			this.cmdDefault.Click += new System.EventHandler(this.cmdDefault_Click);
			// 
			// chkAllTheMissions
			// 
			resources.ApplyResources(this.chkAllTheMissions, "chkAllTheMissions");
			this.chkAllTheMissions.Checked = LorlaRio.Properties.Settings.Default.allSPMissions;
			this.chkAllTheMissions.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LorlaRio.Properties.Settings.Default, "allSPMissions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAllTheMissions.Name = "chkAllTheMissions";
			this.chkAllTheMissions.UseVisualStyleBackColor = true;
			// 
			// cmdApplicationSelection
			// 
			resources.ApplyResources(this.cmdApplicationSelection, "cmdApplicationSelection");
			this.cmdApplicationSelection.Name = "cmdApplicationSelection";
			this.cmdApplicationSelection.UseVisualStyleBackColor = true;
			this.cmdApplicationSelection.Click += new System.EventHandler(this.cmdApplicationSelection_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "exe";
			this.openFileDialog.FileName = "arma.exe";
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			// 
			// cmbArmaExecutable
			// 
			this.cmbArmaExecutable.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LorlaRio.Properties.Settings.Default, "ArmedAssaultExecutable", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cmbArmaExecutable.FormattingEnabled = true;
			resources.ApplyResources(this.cmbArmaExecutable, "cmbArmaExecutable");
			this.cmbArmaExecutable.Name = "cmbArmaExecutable";
			this.cmbArmaExecutable.Text = LorlaRio.Properties.Settings.Default.ArmedAssaultExecutable;
			// 
			// dlgOptions
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmbArmaExecutable);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmdApplicationSelection);
			this.Controls.Add(this.chkAllTheMissions);
			this.Controls.Add(this.cmdDefault);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.chkAdjustTsoNickname);
			this.Controls.Add(this.chkQueryWhilePlaying);
			this.Controls.Add(this.chkServerListWarning);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numQueryDelay);
			this.Controls.Add(this.cmdAbort);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.chkCloseLauncher);
			this.Controls.Add(this.chkAutoUpdate);
			this.Name = "dlgOptions";
			((System.ComponentModel.ISupportInitialize)(this.numQueryDelay)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

        /// <summary>
        /// Constructor for controls initialized in InitializeComponent
        /// </summary>
        public dlgOptions()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // An empty or missing path falls back to the configured game executable, so the combo
            // box never starts with a file that doesn't exist.
            if (LorlaRio.Properties.Settings.Default.ArmedAssaultExecutable == string.Empty || !System.IO.File.Exists(LorlaRio.Properties.Settings.Default.ArmedAssaultExecutable))
			{
				// This change lives only in memory until Save. Abort's Reload takes it back.
				LorlaRio.Properties.Settings.Default.ArmedAssaultExecutable = LorlaRioConfig.Arma.ArmedAssaultExecutable;
            }

            // The file picker opens in the same directory the list below is read from.
            openFileDialog.InitialDirectory = LorlaRioConfig.Arma.ArmedAssaultDirectory;

            // Both .exe and .bat files in the game directory are offered as launch targets.
            cmbArmaExecutable.Items.AddRange(System.IO.Directory.GetFiles(LorlaRioConfig.Arma.ArmedAssaultDirectory, "*.exe"));
            // GetFiles returns full paths, so the suffix checks below match the end of each file
            // name.
            cmbArmaExecutable.Items.AddRange(System.IO.Directory.GetFiles(LorlaRioConfig.Arma.ArmedAssaultDirectory, "*.bat"));

			// The loop must break right after Remove, because changing Items while enumerating it
			// would throw on the next step. Only the first match is removed.
			foreach (string item in cmbArmaExecutable.Items)
            {
                if (item.EndsWith("arma_server.exe"))
                {
                    cmbArmaExecutable.Items.Remove(item);
                    break;
                }
            }

			// A fresh enumeration starts here, so the earlier Remove cannot upset it.
			foreach (string item in cmbArmaExecutable.Items)
			{
				if (item.EndsWith("uninstall.exe"))
				{
					cmbArmaExecutable.Items.Remove(item);
					break;
				}
			}
        }

		/// <summary>
		/// The bindings write every edit into Settings as soon as it happens, so Reload is what
		/// throws away unsaved changes on cancel.
		/// </summary>
		private void cmdAbort_Click(object sender, System.EventArgs e)
		{
			LorlaRio.Properties.Settings.Default.Reload();
		}

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// Writes the values the bindings have already copied in. The button's DialogResult of
			// OK then closes the dialog when it is shown modally.
			LorlaRio.Properties.Settings.Default.Save();
		}

		/// <summary>
		/// After Reset, the executable is set to the configured path, and the binding writes it
		/// back into the setting.
		/// </summary>
		private void cmdDefault_Click(object sender, System.EventArgs e)
		{
			LorlaRio.Properties.Settings.Default.Reset();
            // Set after Reset so the combo box holds the configured path instead of the setting's
            // default.
            cmbArmaExecutable.Text = LorlaRioConfig.Arma.ArmedAssaultExecutable;
		}

		private void cmdApplicationSelection_Click(object sender, System.EventArgs e)
		{
			// The chosen file replaces the text only on OK. Cancelling the picker leaves the
			// current path.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// FileName is a full path, in the same form as the listed entries.
				cmbArmaExecutable.Text = openFileDialog.FileName;
			}
		}
	}
}
