namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// This takes no arguments and returns nothing, so handlers must read whatever state they need
    /// from IPluginHost.Profile.
    /// </summary>
    public delegate void LaunchEventHandler();

    /// <summary>
    /// OnLaunch is a plain event, so a plugin that subscribes should unsubscribe in Dispose to
    /// avoid being called after it is released.
    /// </summary>
    public interface IPluginHost
    {
        /// <summary>
        ///     Profile used by Launcher.
        /// </summary>
        IProfile Profile { get; }

        /// <summary>
        ///     Called when LorlaRio Launcher is starting.
        /// </summary>
        event LaunchEventHandler OnLaunch;
    }
}
