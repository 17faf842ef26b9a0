namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// Selection is free text, so no set of allowed values is enforced by this contract.
    /// </summary>
    public interface IArmedAssaultSoundProfile
    {
        /// <summary>
        ///     Is this profile activated?
        /// </summary>
        bool Activated { get; set; }

        /// <summary>
        ///     Selected sound setting
        /// </summary>
        string Selection { get; set; }
    }
}
