namespace LorlaRio
{
    partial class dlgServerList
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgServerList));
            this.lvServers = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colIp = new System.Windows.Forms.ColumnHeader();
            this.colPort = new System.Windows.Forms.ColumnHeader();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdAbort = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lvServers
            // 
            this.lvServers.AccessibleDescription = null;
            this.lvServers.AccessibleName = null;
            resources.ApplyResources(this.lvServers, "lvServers");
            this.lvServers.BackgroundImage = null;
            this.lvServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colIp,
            this.colPort});
            this.lvServers.Font = null;
            this.lvServers.FullRowSelect = true;
            this.lvServers.HideSelection = false;
            this.lvServers.MultiSelect = false;
            this.lvServers.Name = "lvServers";
            this.lvServers.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvServers.UseCompatibleStateImageBehavior = false;
            this.lvServers.View = System.Windows.Forms.View.Details;
            this.lvServers.DoubleClick += new System.EventHandler(this.lvServers_DoubleClick);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colIp
            // 
            resources.ApplyResources(this.colIp, "colIp");
            // 
            // colPort
            // 
            resources.ApplyResources(this.colPort, "colPort");
            // 
            // cmdOK
            // 
            this.cmdOK.AccessibleDescription = null;
            this.cmdOK.AccessibleName = null;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.BackgroundImage = null;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Font = null;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // cmdAbort
            // 
            this.cmdAbort.AccessibleDescription = null;
            this.cmdAbort.AccessibleName = null;
            resources.ApplyResources(this.cmdAbort, "cmdAbort");
            this.cmdAbort.BackgroundImage = null;
            this.cmdAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.cmdAbort.Font = null;
            this.cmdAbort.Name = "cmdAbort";
            this.cmdAbort.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // txtFilter
            // 
            this.txtFilter.AccessibleDescription = null;
            this.txtFilter.AccessibleName = null;
            resources.ApplyResources(this.txtFilter, "txtFilter");
            this.txtFilter.BackgroundImage = null;
            this.txtFilter.Font = null;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // dlgServerList
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdAbort);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lvServers);
            this.Font = null;
            this.Name = "dlgServerList";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colIp;
        private System.Windows.Forms.ColumnHeader colPort;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdAbort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilter;
        public System.Windows.Forms.ListView lvServers;
    }
}
