namespace LorlaRio.PluginInterface
{
    using System.Collections.Generic;

    /// <summary>
    /// This is the Arma1 mods profile. It mirrors the Arma2 one, but the two are separate types
    /// held under different IProfile properties.
    /// </summary>
    public interface IArmedAssaultModsProfile
    {
        /// <summary>
        ///     Is this profile activated?
        /// </summary>
        bool Activated { get; set; }

        /// <summary>
        ///     Mods list
        /// </summary>
        List<string> Mods { get; set; }
    }
}
