namespace LorlaRio.PluginInterface
{
    using System.Collections.Generic;

    /// <summary>
    /// Name and Version have setters, so a stored profile can be matched against a plugin's Name
    /// and Version when it is loaded.
    /// </summary>
    public interface IPluginProfile
    {
        /// <summary>
        ///     Is current profile active?
        /// </summary>
        bool Activated { get; set; }

        /// <summary>
        ///     Plugin name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        ///     Plugin version.
        /// </summary>
        string Version { get; set; }

        /// <summary>
        /// This list uses the concrete PluginSetting type, not IPluginSetting, so entries must be
        /// that type. Duplicate keys are not prevented.
        /// </summary>
        List<PluginSetting> Settings { get; set; }
    }
}
