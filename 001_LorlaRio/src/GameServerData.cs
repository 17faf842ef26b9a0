using System;
using System.Xml.Serialization;

namespace LorlaRio
{
	/// <summary>
	/// Ein Spielserver der Serverliste; wird per XmlSerializer im Profil und in der Serverliste gespeichert.
	/// </summary>
	[XmlRoot("gameserver")]
	public class GameServerData
	{
		public string Name = "";

		public string IPAddress = "";

		public int Port;

		public string Password = "";
	}
}
