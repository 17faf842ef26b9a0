namespace LorlaRio
{
    partial class TeamspeakOverlayControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeamspeakOverlayControl));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmdLaunch = new System.Windows.Forms.Button();
            this.tso_username = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tso_enable = new System.Windows.Forms.CheckBox();
            this.tso_warnings = new System.Windows.Forms.CheckBox();
            this.tso_path_tbox = new System.Windows.Forms.TextBox();
            this.tso_select = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.cmdLaunch);
            this.groupBox2.Controls.Add(this.tso_username);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.tso_enable);
            this.groupBox2.Controls.Add(this.tso_warnings);
            this.groupBox2.Controls.Add(this.tso_path_tbox);
            this.groupBox2.Controls.Add(this.tso_select);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cmdLaunch
            // 
            this.cmdLaunch.AccessibleDescription = null;
            this.cmdLaunch.AccessibleName = null;
            resources.ApplyResources(this.cmdLaunch, "cmdLaunch");
            this.cmdLaunch.BackgroundImage = null;
            this.cmdLaunch.Font = null;
            this.cmdLaunch.Name = "cmdLaunch";
            this.cmdLaunch.UseVisualStyleBackColor = true;
            this.cmdLaunch.Click += new System.EventHandler(this.cmdLaunch_Click);
            // 
            // tso_username
            // 
            this.tso_username.AccessibleDescription = null;
            this.tso_username.AccessibleName = null;
            resources.ApplyResources(this.tso_username, "tso_username");
            this.tso_username.BackgroundImage = null;
            this.tso_username.Font = null;
            this.tso_username.Name = "tso_username";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // tso_enable
            // 
            this.tso_enable.AccessibleDescription = null;
            this.tso_enable.AccessibleName = null;
            resources.ApplyResources(this.tso_enable, "tso_enable");
            this.tso_enable.BackgroundImage = null;
            this.tso_enable.Checked = true;
            this.tso_enable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tso_enable.Font = null;
            this.tso_enable.Name = "tso_enable";
            this.tso_enable.UseVisualStyleBackColor = true;
            // 
            // tso_warnings
            // 
            this.tso_warnings.AccessibleDescription = null;
            this.tso_warnings.AccessibleName = null;
            resources.ApplyResources(this.tso_warnings, "tso_warnings");
            this.tso_warnings.BackgroundImage = null;
            this.tso_warnings.Checked = true;
            this.tso_warnings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tso_warnings.Font = null;
            this.tso_warnings.Name = "tso_warnings";
            this.tso_warnings.UseVisualStyleBackColor = true;
            // 
            // tso_path_tbox
            // 
            this.tso_path_tbox.AccessibleDescription = null;
            this.tso_path_tbox.AccessibleName = null;
            resources.ApplyResources(this.tso_path_tbox, "tso_path_tbox");
            this.tso_path_tbox.BackgroundImage = null;
            this.tso_path_tbox.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LorlaRio.Properties.Settings.Default, "TeamspeakOverlayExecutable", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tso_path_tbox.Font = null;
            this.tso_path_tbox.Name = "tso_path_tbox";
            this.tso_path_tbox.Text = global::LorlaRio.Properties.Settings.Default.TeamspeakOverlayExecutable;
            // 
            // tso_select
            // 
            this.tso_select.AccessibleDescription = null;
            this.tso_select.AccessibleName = null;
            resources.ApplyResources(this.tso_select, "tso_select");
            this.tso_select.BackgroundImage = null;
            this.tso_select.Font = null;
            this.tso_select.Name = "tso_select";
            this.tso_select.UseVisualStyleBackColor = true;
            this.tso_select.Click += new System.EventHandler(this.tso_select_Click);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "exe";
            this.openFileDialog.FileName = "tso.exe";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // TSOControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox2);
            this.Font = null;
            this.MinimumSize = new System.Drawing.Size(260, 120);
            this.Name = "TSOControl";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tso_username;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox tso_enable;
        private System.Windows.Forms.CheckBox tso_warnings;
        private System.Windows.Forms.TextBox tso_path_tbox;
        private System.Windows.Forms.Button tso_select;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button cmdLaunch;
    }
}
