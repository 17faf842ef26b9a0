namespace LorlaRio
{
    partial class dlgPlugins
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgPlugins));
            this.lvPlugins = new System.Windows.Forms.ListView();
            this.colTitle = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colAuthor = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colVersion = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colHomepage = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvPlugins
            // 
            this.lvPlugins.AccessibleDescription = null;
            this.lvPlugins.AccessibleName = null;
            resources.ApplyResources(this.lvPlugins, "lvPlugins");
            this.lvPlugins.BackgroundImage = null;
            this.lvPlugins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTitle,
            this.colAuthor,
            this.colVersion,
            this.colHomepage});
            this.lvPlugins.Font = null;
            this.lvPlugins.Name = "lvPlugins";
            this.lvPlugins.UseCompatibleStateImageBehavior = false;
            this.lvPlugins.View = System.Windows.Forms.View.Details;
            // 
            // colTitle
            // 
            resources.ApplyResources(this.colTitle, "colTitle");
            // 
            // colAuthor
            // 
            resources.ApplyResources(this.colAuthor, "colAuthor");
            // 
            // colVersion
            // 
            resources.ApplyResources(this.colVersion, "colVersion");
            // 
            // colHomepage
            // 
            resources.ApplyResources(this.colHomepage, "colHomepage");
            // 
            // cmdClose
            // 
            this.cmdClose.AccessibleDescription = null;
            this.cmdClose.AccessibleName = null;
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.BackgroundImage = null;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.cmdClose.Font = null;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.UseVisualStyleBackColor = true;
            // 
            // dlgPlugins
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.lvPlugins);
            this.Font = null;
            this.Name = "dlgPlugins";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvPlugins;
        private System.Windows.Forms.ColumnHeader colTitle;
        private System.Windows.Forms.ColumnHeader colAuthor;
        private System.Windows.Forms.ColumnHeader colVersion;
        private System.Windows.Forms.ColumnHeader colHomepage;
        private System.Windows.Forms.Button cmdClose;

    }
}
