namespace LorlaRio.PluginInterface
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The host is assigned through the Host setter, so a plugin should not use Host, and through
    /// it the launch profile, before that assignment. Initialize is the hook that runs after setup.
    /// ProfileSettings and GlobalSettings both use IPluginProfile: one holds values kept with the
    /// active launch profile, the other holds values shared across profiles. Dispose is a member of
    /// this interface rather than coming from IDisposable, so a using block will not call it.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        ///     Plugin host.
        /// </summary>
        IPluginHost Host { get; set; }

        /// <summary>
        ///     Plugin name.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     Plugin UI title.
        /// </summary>
        string Title { get; }

        /// <summary>
        ///     Plugin author.
        /// </summary>
        string Author { get; }

        /// <summary>
        ///     Plugin version string.
        /// </summary>
        string Version { get; }

        /// <summary>
        ///     Plugin info url string.
        /// </summary>
        string InfoUrl { get; }

        /// <summary>
        ///     Plugin update url string.
        /// </summary>
        string UpdateUrl { get; }

        /// <summary>
        ///     Current profile plugin settings.
        /// </summary>
        IPluginProfile ProfileSettings { get; set; }

        /// <summary>
        ///     Global plugin settings.
        /// </summary>
        IPluginProfile GlobalSettings { get; set; }

        /// <summary>
        ///     Get global setting activation.
        /// </summary>
        bool GlobalActivation { get; }

        /// <summary>
        ///     Plugin UserInterface.
        /// </summary>
        UserControl UserInterface { get; }
        
        /// <summary>
        ///     Change current UI activation state. Refresh all settings according if.
        /// </summary>
        /// <param name="activated">If true, active all settings.</param>
        void ChangeActivation(bool activated);

        /// <summary>
        ///     Forces plugin to refresh it's UI.
        /// </summary>
        void UpdateInterface();

        /// <summary>
        ///     Executed after plugin has been initialized.
        /// </summary>
        void Initialize();

        /// <summary>
        ///     Delegate to dispose the plugin from memory
        /// </summary>
        void Dispose();
    }
}
