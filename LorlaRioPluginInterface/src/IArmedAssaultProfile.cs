namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// This is the Arma1 counterpart of IArmedAssault2Profile. It has no CpuCount or WinXp options,
    /// and its config pair is named ArmaConfig instead of Arma2Config. The value strings only
    /// matter while their matching Active flag is set, and they may arrive empty or unparsed.
    /// </summary>
    public interface IArmedAssaultProfile
    {
        /// <summary>
        ///     Get/Set - Is profile currently activated?
        /// </summary>
        bool Activated { get; set; }

        /// <summary>
        ///     Get/Set - Do we want to disable the splash screen?
        /// </summary>
        bool NoSplash { get; set; }

        /// <summary>
        ///     Get/Set - Do we want to start ArmA in window mode?
        /// </summary>
        bool Window { get; set; }

        /// <summary>
        ///     Get/Set - Do we want to activate a custom resolution?
        /// </summary>
        bool ResolutionActive { get; set; }

        /// <summary>
        ///     Resolution X value
        /// </summary>
        string ResolutionX { get; set; }

        /// <summary>
        ///     Resolution Y value
        /// </summary>
        string ResolutionY { get; set; }

        /// <summary>
        ///     Get/Set - Do we want to handle memory limit manually?
        /// </summary>
        bool LimitMemoryActive { get; set; }

        /// <summary>
        ///     Get/Set - Manual memory limit
        /// </summary>
        string LimitMemory { get; set; }

        /// <summary>
        ///     Get/Set - Arma config active?
        /// </summary>
        bool ArmaConfigActive { get; set; }

        /// <summary>
        ///     Get/Set - Arma config file
        /// </summary>
        string ArmaConfig { get; set; }

        /// <summary>
        ///     Get/Set - Init command active?
        /// </summary>
        bool InitCommandActive { get; set; }

        /// <summary>
        ///     Get/Set - Init command
        /// </summary>
        string InitCommand { get; set; }

        /// <summary>
        ///     Get/Set - Do we want to preload a certain island?
        /// </summary>
        bool IslandPreloadActive { get; set; }

        /// <summary>
        ///     Get/Set - Island preload
        /// </summary>
        string IslandPreload { get; set; }

        /// <summary>
        ///     Get/Set - Do we want to add special startup params?
        /// </summary>
        bool OtherParamsActive { get; set; }

        /// <summary>
        ///     Get/Set - Other params
        /// </summary>
        string OtherParams { get; set; }

        /// <summary>
        ///     Player name
        /// </summary>
        string PlayerName { get; set; }

        /// <summary>
        ///     Selected face
        /// </summary>
        string Face { get; set; }

        /// <summary>
        ///     Selected squad
        /// </summary>
        string Squad { get; set; }
    }
}
