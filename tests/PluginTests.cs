/*
 * Checks that Launcher.Plugins finds ExamplePlugin, hosts it and gives it global settings. It also
 * checks that its per-profile settings survive a save and reload through ProfileEditorForm, and
 * that its OnLaunch event sees the profile being launched. The tests share the static
 * Launcher.Plugins, so they undo what they change in it.
 */
using System.Windows.Forms;
using LorlaRio.PluginInterface;
using LorlaRio.Types;
using Xunit;

namespace LorlaRio.Tests
{
    public class PluginTests
    {
        [Fact]
        public void ExamplePluginIsLoadedHostedAndInitialised()
        {
            AvailablePlugin plugin = Launcher.Plugins.AvailablePlugins.Find("ExamplePlugin");

            Assert.NotNull(plugin);
            Assert.Same(Launcher.Plugins, plugin.Instance.Host);
            Assert.NotNull(plugin.Instance.GlobalSettings);
            // No plugin is registered under the name "ArmA".
            Assert.Null(Launcher.Plugins.AvailablePlugins.Find("ArmA"));
        }

        [Fact]
        public void PluginSettingsAreKeptInTheProfile()
        {
            IPlugin plugin = Launcher.Plugins.AvailablePlugins.Find("ExamplePlugin").Instance;
            using (ProfileEditorForm editor = new ProfileEditorForm())
            {
                TreeNode node = Private.Field<TreeView>(editor, "profileTree").Nodes["ExamplePlugin"];
                PluginProfile settings = new PluginProfile();
                settings.Settings.Add(new PluginSetting { Key = "message", Value = "kept" });
                plugin.ProfileSettings = settings;
                // Checking the plugin's tree node marks it active in the profile that
                // editor.Settings builds.
                node.Checked = true;
                Profile profile = editor.Settings;
                profile.Name = "plugin settings";
                LorlaRioConfig.SaveProfile(profile);
                // The settings are cleared and the node unchecked, so only the reload can bring
                // them back.
                plugin.ProfileSettings = new PluginProfile();
                node.Checked = false;

                // Assigning Settings must restore both the node's check and the plugin's settings
                // from the saved profile.
                editor.Settings = LorlaRioConfig.GetProfile("plugin settings");

                Assert.True(node.Checked);
                Assert.True(plugin.ProfileSettings.Activated);
                Assert.Equal("kept", plugin.ProfileSettings.Settings.Find(delegate(PluginSetting s) { return s.Key == "message"; }).Value);
                LorlaRioConfig.DeleteProfile("plugin settings");
            }
        }

        [Fact]
        public void OnLaunchSeesTheProfileBeingLaunched()
        {
            Profile profile = new Profile();
            profile.Name = "plugin launch";
            profile.ArmedAssault.Activated = false;
            profile.TeamspeakSettings.Activated = false;
            profile.Teamspeakoverlaysettings.Activated = false;
            ProfileEditorForm.CurrentProfile = profile;
            Launcher.Plugins.RenretraLauncher = null;
            string seen = null;
            // The handler reads Plugins.Profile during the event, which shows the launched profile
            // is current at that point.
            LaunchEventHandler handler = delegate { seen = Launcher.Plugins.Profile.Name; };
            Launcher.Plugins.OnLaunch += handler;
            try
            {
                Launcher.Launch(profile);
            }
            finally
            {
                // The handler is removed in finally, so later launches do not run it.
                Launcher.Plugins.OnLaunch -= handler;
                ProfileEditorForm.CurrentProfile = null;
            }
            Assert.Equal("plugin launch", seen);
        }
    }
}
