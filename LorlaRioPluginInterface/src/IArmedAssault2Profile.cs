namespace LorlaRio.PluginInterface
{
    /// <summary>
    /// Every value here is paired with an Active flag; read a value only when its flag is set.
    /// ResolutionX, ResolutionY and LimitMemory are strings rather than numbers, so consumers parse
    /// them and handle empty or non-numeric text themselves. CpuCount is the only numeric option
    /// and takes effect only while CpuCountActive is set.
    /// </summary>
    public interface IArmedAssault2Profile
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
        ///     Get/Set - Do we want to start ArmA2 in window mode?
        /// </summary>
        bool Window { get; set; }

        /// <summary>
        ///     Get/Set - Do we want to activate Win XP mode for OFP1?
        /// </summary>
        bool WinXp { get; set; }

        /// <summary>
        ///     Get/Set - Do we want to activate a custom CPU count setting?
        /// </summary>
        bool CpuCountActive { get; set; }

        /// <summary>
        ///     Number of cpu to be used
        /// </summary>
        int CpuCount { get; set; }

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
        ///     Get/Set - Arma2 config active?
        /// </summary>
        bool Arma2ConfigActive { get; set; }

        /// <summary>
        ///     Get/Set - Arma2 config file
        /// </summary>
        string Arma2Config { get; set; }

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
