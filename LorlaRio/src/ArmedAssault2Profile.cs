/*
 * Holds game launch settings as plain get/set properties over private fields, with no logic beyond
 * storing values, and carries XmlSerializer attributes. Activated is written as an XML attribute,
 * and every other public property as a child element named exactly after the property. Most
 * options pair a bool flag with a value, such as CpuCountActive with CpuCount or ResolutionActive
 * with ResolutionX and ResolutionY. Setting one never changes the other, so a value is kept while
 * its flag is off. Field initializers serve as defaults for any element missing from the XML.
 */
using System.Xml.Serialization;
using LorlaRio.PluginInterface;

namespace LorlaRio
{
    public class ArmedAssault2Profile : IArmedAssault2Profile
    {
        #region Interface-Implementierung
        
        [XmlAttribute]
        public bool Activated { get { return activated; } set { activated = value; } }
        /// <summary>
        /// Has no initializer, so a new profile, or one read from XML without the attribute, is not
        /// activated; ArmedAssaultProfile starts at true instead.
        /// </summary>
        private bool activated;

        public bool NoSplash { get { return noSplash; } set { this.noSplash = value; } }
        /// <summary>
        /// Defaults to true, unlike the other flags, which start false.
        /// </summary>
        private bool noSplash = true;
        public bool Window
        {
            get
            {
              return window;
            }
            set
            {
              window = value;
            }
        }
        private bool window;

        public bool WinXp
        {
            get
            {
                return winXp;
            }
            set
            {
                winXp = value;
            }
        }
        private bool winXp;

        public bool CpuCountActive
        {
            get
            {
                return cpuCountActive;
            }
            set
            {
              cpuCountActive = value;
            }
        }
        private bool cpuCountActive;

        public int CpuCount { get { return cpuCount; } set { this.cpuCount = value; } }
        /// <summary>
        /// Starts at 1 and is an int with no range check, so zero or negative values are stored as
        /// given.
        /// </summary>
        private int cpuCount = 1;

        public bool ResolutionActive
        {
            get
            {
                return resolutionActive;
            }
            set
            {
              resolutionActive = value;
            }
        }
        private bool resolutionActive;
        
        /// <summary>
        /// Width and height are strings that are never parsed here, so empty or non-numeric text
        /// passes through unchanged.
        /// </summary>
        public string ResolutionX { get { return resolutionX; } set { this.resolutionX = value; } }
        private string resolutionX = "";
        public string ResolutionY { get { return resolutionY; } set { this.resolutionY = value; } }
        private string resolutionY = "";

        public bool LimitMemoryActive
        {
            get
            {
              return limitMemoryActive;
            }
            set
            {
              limitMemoryActive = value;
            }
        }
        private bool limitMemoryActive;

        public string LimitMemory { get { return limitMemory; } set { this.limitMemory = value; } }
        /// <summary>
        /// Kept as text with a default of "256", not as a number.
        /// </summary>
        private string limitMemory = "256";
        public bool Arma2ConfigActive
        {
            get
            {
              return arma2ConfigActive;
            }
            set
            {
              arma2ConfigActive = value;
            }
        }
        private bool arma2ConfigActive;

        public string Arma2Config { get { return arma2Config; } set { this.arma2Config = value; } }
        private string arma2Config = "";

        public bool InitCommandActive
        {
            get
            {
                return initCommandActive;
            }
            set
            {
              initCommandActive = value;
            }
        }
        private bool initCommandActive;

        public string InitCommand { get { return initCommand; } set { this.initCommand = value; } }
        private string initCommand = "";

        public bool IslandPreloadActive
        {
            get
            {
              return islandPreloadActive;
            }
            set
            {
              islandPreloadActive = value;
            }
        }
        private bool islandPreloadActive;

        public string IslandPreload { get { return islandPreload; } set { this.islandPreload = value; } }
        private string islandPreload = "";

        public bool OtherParamsActive
        {
            get
            {
              return otherParamsActive;
            }
            set
            {
              otherParamsActive = value;
            }
        }
        private bool otherParamsActive;

        public string OtherParams { get { return otherParams; } set { this.otherParams = value; } }
        private string otherParams = "";

        /// <summary>
        /// These three have no flag and default to empty strings.
        /// </summary>
        public string PlayerName { get { return playerName; } set { this.playerName = value; } }
        private string playerName = "";

        public string Face { get { return face; } set { this.face = value; } }
        private string face = "";

        public string Squad { get { return squad; } set { this.squad = value; } }
        private string squad = "";
        #endregion
    }
}
