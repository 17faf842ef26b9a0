namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// One key/value pair of a plugin profile. Kept by XmlSerializer, so it has a public
    /// parameterless constructor.
    /// </summary>
    public class PluginSetting : IPluginSetting
    {
        /// <summary>
        ///     Setting key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        ///     Setting value.
        /// </summary>
        public string Value { get; set; }
    }
}
