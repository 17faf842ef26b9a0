#region Using Directives

using System.Xml.Serialization;
using LorlaRio.PluginInterface;

#endregion

namespace LorlaRio
{
    /// <summary>
    /// Server profile whose connection fields live in Server; only Activated and Server are
    /// serialized.
    /// </summary>
    public class ArmedAssault2GameserverProfile : IArmedAssault2GameserverProfile
    {
        #region private variables

        private bool activated;
      #endregion

        #region public variables

        public GameServerData Server;

        #endregion

        #region public functions

        [XmlAttribute]
        public bool Activated
        {
            get
            {
                return activated;
            }
            set
            {
                activated = value;
            }
        }

        /// <summary>
        /// These forward to Server and are XmlIgnore so the values are not written twice; a setter
        /// creates Server when it is not set yet, the getters need it set.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return Server.Name; }
            set { if (Server == null) Server = new GameServerData(); Server.Name = value; }
        }

        [XmlIgnore]
        public string Host
        {
            get { return Server.IPAddress; }
            set { if (Server == null) Server = new GameServerData(); Server.IPAddress = value; }
        }

        [XmlIgnore]
        public int Port
        {
            get { return Server.Port; }
            set { if (Server == null) Server = new GameServerData(); Server.Port = value; }
        }

        [XmlIgnore]
        public string Password
        {
            get { return Server.Password; }
            set { if (Server == null) Server = new GameServerData(); Server.Password = value; }
        }

        #endregion
    }
}
