namespace LorlaRio.PluginInterface
{
    using System.Collections.Generic;

    /// <summary>
    /// Every member is get-only, so a plugin cannot replace whole sections. It can still change
    /// values through the setters on each section. PluginSettings is a mutable List, so adding or
    /// removing entries changes the shared profile. The Arma1 sections have no "ArmedAssault"
    /// prefix, while the Arma2 ones do.
    /// </summary>
    public interface IProfile
    {
        /// <summary>
        ///     Profile name.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     Profile settings for Arma2.
        /// </summary>
        IArmedAssault2Profile ArmedAssault2 { get; }

        /// <summary>
        ///     Selected mods for Arma2.
        /// </summary>
        IArmedAssault2ModsProfile ArmedAssault2ModSettings { get; }

        /// <summary>
        ///     Profile settings for Arma.
        /// </summary>
        IArmedAssaultProfile ArmedAssault { get; }

        /// <summary>
        ///     Gameserver properties object.
        /// </summary>
        IArmedAssaultGameserverProfile GameserverSettings { get; }

        /// <summary>
        ///     Sound properties class for Arma1.
        /// </summary>
        IArmedAssaultSoundProfile SoundSettings { get; }

        /// <summary>
        ///     Selected mods for Arma1.
        /// </summary>
        IArmedAssaultModsProfile ModSettings { get; }

        /// <summary>
        ///     Teamspeak properties class for Arma1.
        /// </summary>
        ITeamspeakProfile TeamspeakSettings { get; }

        /// <summary>
        ///     Teamspeak overlay properties class for Arma1.
        /// </summary>
        ITeamspeakOverlayProfile TeamspeakOverlaySettings { get; }

        /// <summary>
        ///     External application properties class for Arma1.
        /// </summary>
        IExternalApplicationProfile ExternalApplicationSettings { get; }

        /// <summary>
        ///     Plugins list.
        /// </summary>
        List<IPluginProfile> PluginSettings { get; }
    }
}
