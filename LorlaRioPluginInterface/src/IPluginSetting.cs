namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// Both Key and Value are strings, so plugins must convert any typed values themselves.
    /// </summary>
    public interface IPluginSetting
    {
        /// <summary>
        ///     Setting key.
        /// </summary>
        string Key { get; set; }

        /// <summary>
        ///     Setting value.
        /// </summary>
        string Value { get; set; }
    }
}
