/*
 * Holds game launch settings as plain get/set properties over private fields for XmlSerializer,
 * with no logic beyond storing values. Activated is an XML attribute, and the other properties are
 * child elements. Several are renamed with XmlElement, so the XML uses names such as
 * Resolution_active and InitCmd rather than the property names. Renaming a property is safe, but
 * changing one of these strings means XmlSerializer skips those elements in existing files, and
 * the fields keep their defaults. Each flag and its value are separate fields, so turning a flag
 * off keeps its value.
 */
using System.Xml.Serialization;
using LorlaRio.PluginInterface;

namespace LorlaRio
{

  public class ArmedAssaultProfile : IArmedAssaultProfile
  {
    #region Interface-Implementierung

    [XmlAttribute]
    public bool Activated { get { return activated; } set { activated = value; } }
    /// <summary>
    /// Defaults to true, so XML without the attribute yields an activated profile.
    /// </summary>
    private bool activated = true;

    public bool NoSplash { get { return noSplash; } set { this.noSplash = value; } }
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

    [XmlElement("Resolution_active")]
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
    
    public string ResolutionX { get { return resolutionX; } set { this.resolutionX = value; } }
    private string resolutionX = "";
    public string ResolutionY { get { return resolutionY; } set { this.resolutionY = value; } }
    private string resolutionY = "";

    [XmlElement("LimitMemory_active")]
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
    /// No XmlElement here, so the element is "LimitMemory" beside the renamed "LimitMemory_active";
    /// the default "256" is kept as text.
    /// </summary>
    private string limitMemory = "256";
    
    [XmlElement("ArmAConfig_active")]
    public bool ArmaConfigActive
    {
        get
        {
            return armaConfigActive;
        }
        set
        {
            armaConfigActive = value;
        }
    }
    private bool armaConfigActive;

    [XmlElement("ArmAConfig")]
    public string ArmaConfig { get { return armaConfig; } set { this.armaConfig = value; } }
    private string armaConfig = "";

    [XmlElement("InitCmd_active")]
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

    [XmlElement("InitCmd")]
    public string InitCommand { get { return initCommand; } set { this.initCommand = value; } }
    private string initCommand = "";

    [XmlElement("IslandPreLoad_active")]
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

    [XmlElement("IslandPreLoad")]
    public string IslandPreload { get { return islandPreload; } set { this.islandPreload = value; } }
    private string islandPreload = "";

    [XmlElement("OtherParams_active")]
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


    /// <summary>
    /// Unlike its flag, this keeps its property name as the element name "OtherParams".
    /// </summary>
    public string OtherParams { get { return otherParams; } set { this.otherParams = value; } }
    private string otherParams = "";

    /// <summary>
    /// PlayerName, Face and Squad have no flag and no XmlElement, so they use their property names
    /// and default to empty strings.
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
