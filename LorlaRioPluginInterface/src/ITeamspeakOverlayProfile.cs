namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// EnableOnStart applies only while Activated is set.
    /// </summary>
    public interface ITeamspeakOverlayProfile
    {
        /// <summary>
        ///     Is this profile activated?
        /// </summary>
        bool Activated { get; set; }

        /// <summary>
        ///     Suppress the TS3Overlay beta warning?
        /// </summary>
        bool NoBetaWarning { get; set; }

        /// <summary>
        ///     Do we want to autostart teamspeak overlay?
        /// </summary>
        bool EnableOnStart { get; set; }
    }
}
