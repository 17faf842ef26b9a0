/*
 * Parses one tab-separated player line from the server into fields and exposes them through
 * read-only getters, plus derived strings for times and bitmask values. LoadFromPLSubString is the
 * only way to set state, so before a successful call the numbers are 0 and the strings are null.
 */
using System;
using System.Collections.Generic;

namespace LorlaRio
{
	public class PlayerInfo
	{
		int player_id = 0;
		int channel_id = 0;
		int bytssend = 0;
		int packsend = 0;
		int packrecieved = 0;
		int bytsrecieved = 0;
		int packloss = 0;
		int ping = 0;
		int online_time = 0;
		int last_contact = 0;
		int channel_privileges = 0;
		int player_privileges = 0;
		int flags = 0;
		string ip;
		string nick_name;
		string login_name;

		#region getter setter

		public int Player_id
		{
			get { return player_id; }
		}


		public int Channel_id
		{
			get { return channel_id; }
		}


		public int Bytssend
		{
			get { return bytssend; }
		}


		public int Packsend
		{
			get { return packsend; }
		}


		public int Packrecieved
		{
			get { return packrecieved; }
		}


		public int Bytsrecieved
		{
			get { return bytsrecieved; }
		}


		public int Packloss
		{
			get { return packloss; }
		}


		public int Ping
		{
			get { return ping; }
		}


		public int Online_time
		{
			get { return online_time; }
		}
		public string Online_time_hms
		{
			get
			{
				TimeSpan onlinetimeTS = TimeSpan.FromSeconds(online_time);
				// Total hours are cast to int, so times over a day keep their full hour count, and
				// no parts are zero-padded: 3725 seconds gives "1:2:5".
				return ((int)onlinetimeTS.TotalHours + ":" + onlinetimeTS.Minutes + ":" + onlinetimeTS.Seconds);
			}
		}

		public int Last_contact
		{
			get { return last_contact; }
		}
		public string Last_contact_hms
		{
			get
			{
				TimeSpan lastcontactTS = TimeSpan.FromSeconds(last_contact);
				// This uses Hours rather than TotalHours, so whole days are dropped: 90000 seconds
				// (25 hours) gives "1:0:0".
				return (lastcontactTS.Hours + ":" + lastcontactTS.Minutes + ":" + lastcontactTS.Seconds);
			}
		}

		public int Channel_privileges
		{
			get { return channel_privileges; }
		}
		public string Channel_privs_AsString
		{
			get
			{
				string retstr = "";
				// Each set bit adds an abbreviation with a trailing space, except the highest one:
				// a value of 5 gives "CA V ".
				if ((channel_privileges & 1) > 0)
					retstr += "CA ";
				if ((channel_privileges & 2) > 0)
					retstr += "O ";
				if ((channel_privileges & 4) > 0)
					retstr += "V ";
				if ((channel_privileges & 8) > 0)
					retstr += "AO ";
				if ((channel_privileges & 16) > 0)
					retstr += "AV";
				return retstr;
			}
		}
		public int Player_privileges
		{
			get { return player_privileges; }
		}
		public string Player_priv_AsString
		{
			get
			{
				string retstr = "";
				// Player privileges are decoded the same way: a value of 9 gives "SA IU ".
				if ((player_privileges & 1) > 0)
					retstr += "SA ";
				if ((player_privileges & 2) > 0)
					retstr += "Allow Reg. ";
				if ((player_privileges & 4) > 0)
					retstr += "R ";
				if ((player_privileges & 8) > 0)
					retstr += "IU ";
				if ((player_privileges & 16) > 0)
					retstr += "Stick";
				return retstr;
			}
		}
		public int Flags
		{
			get { return flags; }
		}
		public string FlagsAsString
		{
			get
			{
				string retstr = "";
				// Flags are decoded the same way: a value of 24 gives "Away MicMuted ".
				if ((flags & 1) > 0)
					retstr += "C_Cmder ";
				if ((flags & 2) > 0)
					retstr += "V_req ";
				if ((flags & 4) > 0)
					retstr += "NoWispers ";
				if ((flags & 8) > 0)
					retstr += "Away ";
				if ((flags & 16) > 0)
					retstr += "MicMuted ";
				if ((flags & 32) > 0)
					retstr += "SouMuted ";
				if ((flags & 64) > 0)
					retstr += "Rec";
				return retstr;
			}
		}
		public string Ip
		{
			get { return ip; }
		}


		public string Nick_name
		{
			get { return nick_name; }
		}


		public string Login_name
		{
			get { return login_name; }
		}
		#endregion

		public bool LoadFromPLSubString(string PL_Server_msg)
		{
			List<String> PLInfos = new List<string>(PL_Server_msg.Split('\t'));
			// List.Remove drops only the first matching entry, so later empty fields from doubled
			// tabs stay and shift the positional indexes below.
			PLInfos.Remove("");
			PLInfos.Remove("[TS]"); // some servers respond with "[TS]" -> invalid
			// Returning false here leaves every previously loaded value unchanged.
			if (PLInfos.Count < 16) // empty list means nobody is online
			{
				return false;
			}

			// Fields are read by position, and packets come before bytes. A non-numeric field
			// makes Convert.ToInt32 throw after earlier fields were already overwritten.
			this.player_id = Convert.ToInt32(PLInfos[0]); //player_id
			this.channel_id = Convert.ToInt32(PLInfos[1]); //channel_id
			this.packsend = Convert.ToInt32(PLInfos[2]); //packetssend
			this.bytssend = Convert.ToInt32(PLInfos[3]); //bytessend
			this.packrecieved = Convert.ToInt32(PLInfos[4]); //packetsreceived
			this.bytsrecieved = Convert.ToInt32(PLInfos[5]); //bytesreceived
			this.packloss = Convert.ToInt32(PLInfos[6]); //packetloss
			this.ping = Convert.ToInt32(PLInfos[7]); //ping
			this.online_time = Convert.ToInt32(PLInfos[8]); //online_time
			this.last_contact = Convert.ToInt32(PLInfos[9]); //last_contact
			this.channel_privileges = Convert.ToInt32(PLInfos[10]); //channel_privileges
			this.player_privileges = Convert.ToInt32(PLInfos[11]); //player_privileges
			this.flags = Convert.ToInt32(PLInfos[12]); //flags
			// Surrounding double quotes and spaces are trimmed from the three text fields.
			this.ip = PLInfos[13].Trim("\" ".ToCharArray()); //IP
			this.nick_name = PLInfos[14].Trim("\" ".ToCharArray()); //NickName
			this.login_name = PLInfos[15].Trim("\" ".ToCharArray()); //LoginName


			return true;
		}
	}
}
