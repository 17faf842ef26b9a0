using System.Xml.Serialization;
using LorlaRio.PluginInterface;

namespace LorlaRio
{
  public class ArmedAssaultGameserverProfile : IArmedAssaultGameserverProfile
  {
    [XmlAttribute]
    public bool Activated { get { return activated; } set { activated = value; } }
    private bool activated = true;

    /// <summary>
    /// Not created here, so it stays null until assigned, loaded or one of the properties below
    /// is set; their getters use it directly, and only this field is serialized.
    /// </summary>
    public GameServerData Server;

    [XmlIgnore]
    public string Name { get { return Server.Name; } set { if (Server == null) Server = new GameServerData(); Server.Name = value; } }
    [XmlIgnore]
    public string Host { get { return Server.IPAddress; } set { if (Server == null) Server = new GameServerData(); Server.IPAddress = value; } }
    [XmlIgnore]
    public int Port
    {
      get
      {
        return Server.Port;
      }
      set { if (Server == null) Server = new GameServerData(); Server.Port = value; }
    }
    [XmlIgnore]
    public string Password { get { return Server.Password; } set { if (Server == null) Server = new GameServerData(); Server.Password = value; } }
  }
}
