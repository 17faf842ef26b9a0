namespace LorlaRio
{
	/// <summary>
	/// A game server of the server list; XmlSerializer saves it in the profile and in the server list.
	/// </summary>
	public class GameServerData
	{
		public string Name = "";

		public string IPAddress = "";

		public int Port;

		public string Password = "";
	}
}
