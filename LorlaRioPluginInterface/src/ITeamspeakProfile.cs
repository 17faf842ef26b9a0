namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// Voice server profile. Port and QueryPort read as 0 when no valid number is stored.
    /// </summary>
    public interface ITeamspeakProfile
    {
        /// <summary>
        ///     Is this profile activated?
        /// </summary>
        bool Activated { get; set; }

        /// <summary>
        ///     Server profile name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        ///     Server host name or IP address
        /// </summary>
        string Host { get; set; }

        /// <summary>
        ///     Voice port
        /// </summary>
        int Port { get; set; }

        /// <summary>
        ///     Query port
        /// </summary>
        int QueryPort { get; set; }

        /// <summary>
        ///     Account login name
        /// </summary>
        string LoginName { get; set; }

        /// <summary>
        ///     Nickname shown on the server
        /// </summary>
        string NickName { get; set; }

        /// <summary>
        ///     Server password
        /// </summary>
        string Password { get; set; }

        /// <summary>
        ///     Channel to join
        /// </summary>
        string Channel { get; set; }
    }
}
