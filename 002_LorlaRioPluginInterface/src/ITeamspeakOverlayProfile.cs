namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// NoBetaWarning is true when the warning should be suppressed; the name reads inverted against
    /// its summary. EnableOnStart applies only while Activated is set.
    /// </summary>
    public interface ITeamspeakOverlayProfile
    {
        /// <summary>
        ///     Is this profile activated?
        /// </summary>
        bool Activated { get; set; }

        /// <summary>
        ///     Display TS3Overlay beta warning?
        /// </summary>
        bool NoBetaWarning { get; set; }

        /// <summary>
        ///     Do we want to autostart teamspeak overlay?
        /// </summary>
        bool EnableOnStart { get; set; }
    }
}
