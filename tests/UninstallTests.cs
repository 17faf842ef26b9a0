using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LorlaRio.Tests
{
    /// <summary>
    /// InstallerActions.Uninstall deletes the lorlaRio data folders of every user folder beside the
    /// current one. The user folders are a scratch folder: XDG_CONFIG_HOME / XDG_DATA_HOME point
    /// the data folders of "me" into it, so its parent ("users") is all that Uninstall walks.
    /// </summary>
    public class UninstallTests
    {
        [Theory]
        [InlineData(DialogResult.Yes, false)]
        [InlineData(DialogResult.No, true)]
        public void UninstallDeletesTheDataFoldersOnlyOnYes(DialogResult answer, bool kept)
        {
            string users = Path.Combine(Path.GetTempPath(), "lorlaRio-uninstall-" + Guid.NewGuid().ToString("N"), "users");
            string[] folders = {
                Path.Combine(users, "me", ".config", "lorlaRio", "profiles"),
                Path.Combine(users, "me", ".local", "share", "lorlaRio"),
                Path.Combine(users, "other", ".config", "lorlaRio"),
            };
            foreach (string folder in folders) Directory.CreateDirectory(folder);
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(users, "me", ".config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(users, "me", ".local", "share"));
            try
            {
                // Uninstall walks the parent of the user folder: never let it walk outside the scratch folder
                Assert.StartsWith(users, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                Assert.StartsWith(users, Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
                object installer = Activator.CreateInstance(typeof(Launcher).Assembly.GetType("LorlaRio.InstallerActions"));

                // what installutil /u calls
                var texts = Dialogs.Answer(answer, delegate { Private.Call(installer, "OnAfterUninstall", new Hashtable()); });

                Assert.Single(texts);
                foreach (string folder in folders) Assert.Equal(kept, Directory.Exists(folder));
                Assert.True(Directory.Exists(Path.Combine(users, "me", ".config")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
                Directory.Delete(Path.GetDirectoryName(users), true);
            }
        }
    }
}
