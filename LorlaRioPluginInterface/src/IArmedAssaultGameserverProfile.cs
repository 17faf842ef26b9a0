namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// Game server chosen for Arma1.
    /// </summary>
    public interface IArmedAssaultGameserverProfile
    {
        /// <summary>
        ///     Is this profile activated?
        /// </summary>
        bool Activated { get; set; }

        /// <summary>
        ///     Server name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        ///     Server host name or IP address
        /// </summary>
        string Host { get; set; }

        /// <summary>
        ///     Server port
        /// </summary>
        int Port { get; set; }

        /// <summary>
        ///     Server password
        /// </summary>
        string Password { get; set; }
    }
}
