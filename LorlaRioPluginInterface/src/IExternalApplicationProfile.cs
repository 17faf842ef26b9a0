namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// The executable and its parameters are both plain strings. Nothing here checks that the path
    /// exists or that the parameters are valid.
    /// </summary>
    public interface IExternalApplicationProfile
    {
        /// <summary>
        ///     Is this profile activated?
        /// </summary>
        bool Activated { get; set; }

        /// <summary>
        ///     Path to program executable
        /// </summary>
        string ExternalApplicationExecutable { get; set; }

        /// <summary>
        ///     Path to program parameters
        /// </summary>
        string Parameters { get; set; }
    }
}
