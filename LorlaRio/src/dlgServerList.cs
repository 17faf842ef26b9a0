/*
 * Downloads an XML server list asynchronously from the constructor and shows a loading row until
 * it arrives. The completion handler fills the list view and keeps every parsed item in a separate
 * list. The filter box rebuilds the view from that list, so typing never loses entries. Callers
 * read the chosen server from the public lvServers, with OK or Abort set by the two buttons.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Resources;

namespace LorlaRio
{
    public partial class dlgServerList : Form
	{
        /// <summary>
        /// Message texts come from the LorlaRio.Messages resources in the assembly of
        /// ArmedAssaultGameserverControl.
        /// </summary>
        private ResourceManager rm = new ResourceManager("LorlaRio.Messages", typeof(ArmedAssaultGameserverControl).Assembly);

        private WebClient webclient = new WebClient();

        /// <summary>
        /// Holds only real server rows, never the loading or failure rows.
        /// </summary>
        private List<ListViewItem> listViewItems = new List<ListViewItem>();

        public dlgServerList(string serverListUrl)
        {
            InitializeComponent();
            // The handler is attached before the download starts, so completion cannot be missed.
            webclient.DownloadDataCompleted += DownloadCompleted;
            webclient.Headers.Add("Referer", LorlaRioConfig.AutoUpdateURL);
            webclient.DownloadDataAsync(new Uri(serverListUrl));

            // This single-column row is replaced when the download completes.
            this.lvServers.Items.Add(rm.GetString("loading_server_list"));
        }

        // internal function to parse the data from server list and add it to the list view
        private void DownloadCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                lvServers.Items.Clear();
                lvServers.Items.Add(rm.GetString("loading_server_list_failed") + ": " + e.Error.Message);
                return;
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            try
            {
                // Loaded from the bytes, so they are decoded with the encoding the document declares.
                doc.Load(new System.IO.MemoryStream(e.Result));

                XmlElement root = doc.DocumentElement;

                lvServers.BeginUpdate();
                lvServers.Items.Clear();

                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node["name"] != null && node["ip"] != null && node["port"] != null)
                    {
                        ListViewItem item = new ListViewItem(node["name"].InnerText);
                        item.SubItems.Add(node["ip"].InnerText);
                        item.SubItems.Add(node["port"].InnerText);
                        lvServers.Items.Add(item);
						listViewItems.Add(item);
                    }
                }
                
                try {
                    // A missing or badly formatted created attribute is ignored. For example, a
                    // created time of 12:00 triggers the warning once DateTime.Now passes 12:31,
                    // unless NoOutdatedServerListWarning is set.
                    if (root.Attributes["created"] != null)
                    {
                        var created = DateTime.ParseExact(root.Attributes["created"].Value, 
                            "yyyy-MM-dd HH:mm:ss", new System.Globalization.CultureInfo("de-DE"), System.Globalization.DateTimeStyles.AssumeUniversal);

                        // server list is udpated every ~30 minutes (because of cronjob)
                        if (created.AddMinutes(31) < DateTime.Now && !Properties.Settings.Default.NoOutdatedServerListWarning)
                        {
                            MessageBox.Show(rm.GetString("server_list_too_old"));
                        }
                    }
                } catch {}

                // When no valid entry is found, a failure row is shown instead of an empty list.
                if (lvServers.Items.Count <= 0) {
                    lvServers.Items.Add(rm.GetString("loading_server_list_failed"));
                }

                lvServers.EndUpdate();
            }
            catch (Exception ex)
            {
                // Any load or parse exception replaces all rows with a single failure row.
                lvServers.Items.Clear();
                lvServers.Items.Add(rm.GetString("loading_server_list_failed") + ": " + ex.Message);
                return;
            }
        }

        /// <summary>
        /// The filter matches case-insensitively on the name column only. An empty filter shows
        /// every server.
        /// </summary>
        void txtFilter_TextChanged(object sender, EventArgs e)
        {
            this.lvServers.BeginUpdate();
            this.lvServers.Items.Clear();
            foreach (ListViewItem item in this.listViewItems)
            {
				if (item.Text.ToLower().Contains(this.txtFilter.Text.ToLower())) {
                    this.lvServers.Items.Add(item);
                }
            }
            this.lvServers.EndUpdate();
        }

        void lvServers_DoubleClick(object sender, EventArgs e)
        {
            // Message rows have one column, so this check lets only a real server row trigger OK,
            // which closes the dialog with DialogResult.OK.
            if (this.lvServers.SelectedItems.Count > 0
                && this.lvServers.SelectedItems[0].SubItems.Count > 1) {
                this.cmdOK.PerformClick();
            }
        }
    }
}
