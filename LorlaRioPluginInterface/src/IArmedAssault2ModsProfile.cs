namespace LorlaRio.PluginInterface
{
    using System.Collections.Generic;

    /// <summary>
    /// Each Activated flag gates its Mods list, so a consumer reads the list only when the flag is
    /// set.
    /// </summary>
    public interface IArmedAssault2ModsProfile
    {
        /// <summary>
        ///     Get/Set - Currently activated mods
        /// </summary>
        bool Activated { get; set; }

        /// <summary>
        ///     Get/Set - Mods list
        /// </summary>
        List<string> Mods { get; set; }
    }
}
