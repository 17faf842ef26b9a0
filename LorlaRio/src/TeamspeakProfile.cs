/*
 * Presents a TsServerData instance through the profile interface, converting between the int ports
 * the interface uses and the strings stored inside it. The wrappers are XmlIgnore, so
 * XmlSerializer writes only Activated and ServerData.
 */
using System;
using System.Xml.Serialization;
using LorlaRio.PluginInterface;

namespace LorlaRio
{
  public class TeamspeakProfile : ITeamspeakProfile
  {
    [XmlAttribute]
    public bool Activated { get { return activated; } set { activated = value; } }
    private bool activated = true;

    /// <summary>
    /// Created at construction so the wrapper properties can dereference it without a null check.
    /// </summary>
    public TsServerData ServerData = new TsServerData();

    [XmlIgnore]
    public string Name { get { return ServerData.Name; } set { ServerData.Name = value; } }
    [XmlIgnore]
    public string Host { get { return ServerData.ServerAdr; } set { ServerData.ServerAdr = value; } }
    [XmlIgnore]
    public int Port
    {
      get
      {
        // Convert.ToInt32 turns "1234" into 1234, and a null string into 0. Non-numeric or
        // out-of-range text throws, and the catch turns that into 0.
        try { return Convert.ToInt32(ServerData.ServerPort); }
        catch { return 0; }
      }
      set { ServerData.ServerPort = value.ToString(); }
    }
    [XmlIgnore]
    public int QueryPort
    {
      get
      {
        try { return Convert.ToInt32(ServerData.QueryPort); }
        catch { return 0; }
      }
      set { ServerData.QueryPort = value.ToString(); }
    }
    [XmlIgnore]
    public string LoginName { get { return ServerData.LoginName; } set { ServerData.LoginName = value; } }
    [XmlIgnore]
    public string NickName { get { return ServerData.NickName; } set { ServerData.NickName = value; } }
    [XmlIgnore]
    public string Password { get { return ServerData.PassWord; } set { ServerData.PassWord = value; } }
    [XmlIgnore]
    public string Channel { get { return ServerData.Channel; } set { ServerData.Channel = value; } }
    
  }
}
