using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LorlaRio
{
	/// <summary>
	/// The GeneralInfo contains all TS2 server properties
	/// the user can request with the GI command.
	/// </summary>
	public class GeneralInfo
	{
		private Dictionary<string, string> innerlist = new Dictionary<string, string>();

		// all serverproberties
		public string ServerUptime
		{
			get
			{
				string response;
				innerlist.TryGetValue("total_server_uptime", out response);
				return response;
			}
		}

		public string ServerVersion
		{
			get
			{
				string response;
				innerlist.TryGetValue("total_server_version", out response);
				return response;
			}
		}

		public string Plattform
		{
			get
			{
				string response;
				innerlist.TryGetValue("total_server_platform", out response);
				return response;
			}
		}

		public int ServerCount
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_servers", out response)) response = "-1";
				return Convert.ToInt32(response);
			}
		}

		public int UserCount
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_users_online", out response)) response = "-1";
				return Convert.ToInt32(response);
			}
		}

		public int MaxUsers
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_users_maximal", out response)) response = "-1";
				return Convert.ToInt32(response);
			}
		}

		public int ChannelCount
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_channels", out response)) response = "-1";
				return Convert.ToInt32(response);
			}
		}

		public long SendPackets
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_packetssend", out response)) response = "-1";
				return Convert.ToInt64(response);
			}
		}

		public long SendBytes
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_bytessend", out response)) response = "-1";
				return Convert.ToInt64(response);
			}
		}

		public long ReceivedPackets
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_packetsreceived", out response)) response = "-1";
				return Convert.ToInt64(response);
			}
		}

		public long ReceivedBytes
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_bytesreceived", out response)) response = "-1";
				return Convert.ToInt64(response);
			}
		}

		public int BwInLastsec
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_bwinlastsec", out response)) response = "-1";
				return Convert.ToInt32(response);
			}
		}

		public int BwOutLastsec
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_bwoutlastsec", out response)) response = "-1";
				return Convert.ToInt32(response);
			}
		}

		public int BwInLastmin
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_bwinlastmin", out response)) response = "-1";
				return Convert.ToInt32(response);
			}
		}

		public int BwOutLastmin
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("total_bwoutlastmin", out response)) response = "-1";
				return Convert.ToInt32(response);
			}
		}

		public string ISPName
		{
			get
			{
				string response;
				innerlist.TryGetValue("isp_ispname", out response);
				return response;
			}
		}

		public string LinkURL
		{
			get
			{
				string response;
				innerlist.TryGetValue("isp_linkurl", out response);
				return response;
			}
		}

		public string AdminMail
		{
			get
			{
				string response;
				innerlist.TryGetValue("isp_adminemail", out response);
				return response;
			}
		}

		public int CountryNumber
		{
			get
			{
				string response = "-1";
				if (!innerlist.TryGetValue("isp_countrynumber", out response)) response = "-1";
				return Convert.ToInt32(response);
			}
		}

		/// <summary>
		/// Dummy constructor, does nothing
		/// </summary>
		public GeneralInfo()
		{
		}

		public GeneralInfo(string[] GI_Server_msg)
		{
			LoadFromGIString(GI_Server_msg);
		}

		public bool LoadFromGIString(string[] GI_Server_msg)
		{
			// clear all data
			innerlist.Clear();

			Regex breakItUp = new Regex("=");

			for (int i = 0; i < GI_Server_msg.GetLength(0); i++)
			{
				string[] Pair = breakItUp.Split(GI_Server_msg[i], 2);
				if (Pair.GetLength(0) == 2)
				{
					innerlist.Add(Pair[0], Pair[1]);
				}
			}
			return true;
		}

		/// <summary>
		/// bekommt direkten zugriff auf die intern gespeicherten key value paare 
		/// </summary>
		/// <param name="key"> key des wertes zu dem value von interesse ist, also zB "total_servers"</param>
		public string GetDirektAccess(string key)
		{
			string retval = "false"; // setzt den standard rückgabewert auf false
			if (!innerlist.TryGetValue(key, out retval)) retval = "false"; // gibt den gewünschten wert zurück
			return retval;
		}

		/// <summary>
		/// bekommt direkten zugriff auf die intern gespeicherten key value paare
		/// mit ausgabe, ob ein ergebnis gefunden wurde
		/// </summary>
		/// <param name="key">key des wertes zu dem value von interesse ist, also zB "total_servers"</param>
		/// <param name="succsees">true wenn der key gefunden wurde </param>
		/// <returns>value des jeweiligen keys</returns>
		public string GetDirektAccess(string key, out bool succsees)
		{
			string retval = "false"; // setzt den standard rückgabewert auf false
			succsees = innerlist.TryGetValue(key, out retval); // gibt den gewünschten wert zurück
			if (!succsees) retval = "false";
			return retval;
		}

		public string[] GetKeys()
		{
			return new List<string>(innerlist.Keys).ToArray();
		}

		public string[] GetValues()
		{
			return new List<string>(innerlist.Values).ToArray();
		}
	}
}
