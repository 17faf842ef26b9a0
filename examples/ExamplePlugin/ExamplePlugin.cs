/*
 * Shows a minimal plugin: a page with one text box whose text is stored under the key "message" in
 * this plugin's entry of a profile. ProfileSettings builds and reads that entry. ChangeActivation
 * and UpdateInterface enable the text box to match the activation flag. Initialize adds the launch
 * handler to the host's OnLaunch event and Dispose removes it. At each launch the handler reads
 * the launched profile from the host and writes the message of this plugin's active entry to the
 * trace log.
 */
namespace ExamplePlugin
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using LorlaRio.PluginInterface;

    /// <summary>
    /// Example plug-in: one page with one text setting kept in the launch profile. On launch it
    /// writes the profile's name and its message to the launcher's log.
    /// </summary>
    public class ExamplePlugin : IPlugin
    {
        private readonly UserControl page = new UserControl();
        private readonly TextBox message = new TextBox();
        /// <summary>
        /// This flag records whether the plugin is active in the profile being edited;
        /// ProfileSettings and ChangeActivation set it.
        /// </summary>
        private bool activated;

        public ExamplePlugin()
        {
            Label label = new Label();
            label.Text = "Message written to the log at each launch:";
            label.SetBounds(10, 10, 300, 20);
            message.SetBounds(10, 32, 300, 20);
            page.Controls.Add(label);
            page.Controls.Add(message);
        }

        public IPluginHost Host { get; set; }
        public string Name { get { return "ExamplePlugin"; } }
        public string Title { get { return "Example plug-in"; } }
        public string Author { get { return "lorlaRio"; } }
        public string Version { get { return "1.0"; } }
        public string InfoUrl { get { return "http://127.0.0.1:8080/"; } }
        public string UpdateUrl { get { return ""; } }
        public IPluginProfile GlobalSettings { get; set; }
        public bool GlobalActivation { get { return false; } }
        public UserControl UserInterface { get { return page; } }

        public IPluginProfile ProfileSettings
        {
            get
            {
                // Each get builds a new entry holding the current text, with Name set so that the
                // launch handler can find this plugin's entry.
                ExampleProfile settings = new ExampleProfile();
                settings.Activated = activated;
                settings.Name = Name;
                settings.Version = Version;
                settings.Settings.Add(new PluginSetting { Key = "message", Value = message.Text });
                return settings;
            }
            set
            {
                activated = value.Activated;
                // The box is cleared first, so a profile without a "message" key leaves it empty
                // instead of keeping the previous text; if the key appears twice, the last value
                // wins.
                message.Text = "";
                foreach (PluginSetting setting in value.Settings)
                {
                    if (setting.Key == "message") message.Text = setting.Value;
                }
            }
        }

        public void ChangeActivation(bool activated)
        {
            this.activated = activated;
            message.Enabled = activated;
        }

        public void UpdateInterface()
        {
            message.Enabled = activated;
        }

        public void Initialize()
        {
            // Host must already be set, as FindPlugins does before it calls Initialize.
            Host.OnLaunch += Launching;
        }

        public void Dispose()
        {
            Host.OnLaunch -= Launching;
        }

        private void Launching()
        {
            // the launched profile's own settings: a launch from the splash screen never loaded them into the page
            IProfile profile = Host.Profile;
            if (profile == null) return;
            foreach (IPluginProfile settings in profile.PluginSettings)
            {
                // Entries of other plugins, and this plugin's inactive entries, are skipped.
                if (settings.Name != Name || !settings.Activated) continue;
                foreach (PluginSetting setting in settings.Settings)
                {
                    if (setting.Key == "message") Trace.WriteLine("ExamplePlugin: launching '" + profile.Name + "': " + setting.Value);
                }
            }
        }

        private class ExampleProfile : IPluginProfile
        {
            private List<PluginSetting> settings = new List<PluginSetting>();
            public bool Activated { get; set; }
            public string Name { get; set; }
            public string Version { get; set; }
            public List<PluginSetting> Settings { get { return settings; } set { settings = value; } }
        }
    }
}
