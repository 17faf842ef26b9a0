/*
 * Fills the list with one row per entry in Launcher.Plugins.AvailablePlugins when the dialog is
 * built.
 */
using System;
using System.Windows.Forms;


namespace LorlaRio
{
    public partial class dlgPlugins : System.Windows.Forms.Form
    {
        public dlgPlugins()
        {
            InitializeComponent();
        // Plugins
            ListViewItem lvi;
            foreach (LorlaRio.Types.AvailablePlugin plugin in Launcher.Plugins.AvailablePlugins)
            {
                lvi = new ListViewItem();
                lvi.Text = plugin.Instance.Title;
                // Sub-items follow the title in column order: author, version, info URL.
                lvi.SubItems.Add(plugin.Instance.Author);
                lvi.SubItems.Add(plugin.Instance.Version);
                lvi.SubItems.Add(plugin.Instance.InfoUrl);
                
                lvPlugins.Items.Add(lvi);
            }
        }
    }
}
