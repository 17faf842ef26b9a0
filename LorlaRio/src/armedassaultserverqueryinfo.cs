using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;


namespace LorlaRio
{
    /// <summary>
    /// Queries one server over UDP and keeps its last reply as raw strings. The constructor already
    /// queries the server, so building an instance can block and throw.
    /// </summary>
    public class ArmedAssaultServerQueryInfo
    {
        private string actualVersion = "";
        private string equalModRequired = "";
        private string gameMode = "";
        private string gameName = "";
        private string gameState = "";
        private string gameType = "";
        private string gameVersion = "";
        private string groupID = "";
        private string hostname = "";
        private string implementation = "";
        private string mHost = "";
        private string mapName = "";
        private string maxPlayers = "";
        private string mission = "";
        private string mod = "";
        private string numberOfPlayers = "";
        private string parameter1 = "";
        private string parameter2 = "";
        private string password = "";
        private string platform = "";
        private List<Player> players = new List<Player>();
        private string hostport = "";
        private string requiredVersion = "";
        private string timeLeft = "";

        private int mPort;

        public ArmedAssaultServerQueryInfo(string host, int port)
        {
            mHost = host;
            mPort = port;
            // This blocks for up to the 10 second receive timeout and throws if the server does
            // not answer.
            Update();
        }

        /// <summary>
        /// Returns the actual version the server is running.
        /// </summary>
        public string ActualVersion
        {
            get { return actualVersion; }
        }
        /// <summary>
        /// True when the server requires all player to have exact the
        /// same modification to the game as the server itself.
        /// </summary>
        public bool EqualModRequired
        {
            // Any value other than "0" reads as true, including the empty default before any reply
            // sets it.
            get { return equalModRequired != "0"; }
        }
        /// <summary>
        /// Provides the game mode the server reports.
        /// </summary>
        public string GameMode
        {
            get { return gameMode; }
        }
        /// <summary>
        /// Provides the name of the game.
        /// </summary>
        public string GameName
        {
            get { return gameName; }
        }
        /// <summary>
        /// Provides the current state the server is in.
        /// </summary>
        public string GameState
        {
            get
            {
                string result = "";
                // Codes not listed here give an empty string.
                switch (gameState)
                {
                    case "2":
                        result = "No mission selected";
                        break;
                    case "6":
                        result = "Players assignment";
                        break;
                    case "9":
                        result = "Debriefing";
                        break;
                    case "13":
                        result = "Briefing";
                        break;
                    case "14":
                        result = "Game in progress";
                        break;
                }
                return result;
            }
        }
        /// <summary>
        /// Provides the type of the game, when there's a mission loaded.
        /// </summary>
        public string GameType
        {
            get
            {
                // An empty type means no mission is loaded.
                if (gameType == "")
                {
                    return "No mission loaded";
                }
                return gameType;
            }
        }
        /// <summary>
        /// Provides the version of the game.
        /// </summary>
        public string GameVersion
        {
            get { return gameVersion; }
        }
        /// <summary>
        /// Provides the group id of the server.
        /// </summary>
        public string GroupID
        {
            get { return groupID; }
        }
        /// <summary>
        /// Provides the name of the server.
        /// </summary>
        public string Hostname
        {
            get { return hostname; }
        }
        /// <summary>
        /// Provides the port of the server.
        /// </summary>
        public string Hostport
        {
            get { return hostport; }
        }
        /// <summary>
        /// Provides the implementation of the server.
        /// </summary>
        public string Implementation
        {
            get { return implementation; }
        }
        /// <summary>
        /// Provides the name of the current map.
        /// </summary>
        public string MapName
        {
            get { return mapName; }
        }
        /// <summary>
        /// Provides the maximum number of players.
        /// </summary>
        public int MaxPlayers
        {
            // Convert.ToInt32 throws FormatException when the field is empty or not a number, for
            // example before any reply has set it.
            get { return Convert.ToInt32(maxPlayers); }
        }
        /// <summary>
        /// Provides the name of the current mission.
        /// </summary>
        public string Mission
        {
            get
            {
                if (mission == "")
                {
                    return "No mission loaded";
                }
                return mission;
            }
        }
        /// <summary>
        /// Provides the name of the active adon.
        /// </summary>
        public string Mod
        {
            get { return mod; }
        }
        /// <summary>
        /// Provides the current number of players in the game.
        /// </summary>
        public int NumberOfPlayers
        {
            // This throws FormatException when the field is empty or not a number.
            get { return Convert.ToInt32(numberOfPlayers); }
        }
        /// <summary>
        /// The first parameter provided by the server.
        /// </summary>
        public string Parameter1
        {
            get { return parameter1; }
        }
        /// <summary>
        /// The second parameter provided by the server.
        /// </summary>
        public string Parameter2
        {
            get { return parameter2; }
        }
        /// <summary>
        /// True, when the server requires a password to get access to the game.
        /// </summary>
        public bool Password
        {
            // Any value other than "0" reads as true, including the empty default.
            get { return password != "0"; }
        }
        /// <summary>
        /// Provides the platform the server is running on.
        /// </summary>
        public string Platform
        {
            get { return platform; }
        }
        /// <summary>
        /// Returns the same list instance that Update clears and refills.
        /// </summary>
        public List<Player> Players
        {
            get { return players; }
        }
        /// <summary>
        /// Provides the version all player have to have when joining the server.
        /// </summary>
        public string RequiredVersion
        {
            get { return requiredVersion; }
        }
        /// <summary>
        /// Provides the time left for the current mission.
        /// </summary>
        public string TimeLeft
        {
            get { return timeLeft; }
        }

        /// <summary>
        /// Only keys present in the reply are overwritten. Fields the server does not send keep
        /// their previous values.
        /// </summary>
        public void Update()
        {
            parseServerData(getServerInfo());
        }

        private string getServerInfo()
        {
            string result = "";

            // This constructor resolves the host and fixes the remote endpoint, so Send and
            // Receive need no address.
            UdpClient udpc = new UdpClient(mHost, mPort);

            // The timeout is in milliseconds. When it runs out, Receive throws a SocketException,
            // which is rethrown below as a plain Exception.
            udpc.Client.ReceiveTimeout = 10000;

            try
            {
                byte[] serverInfoQuery = { 0xFE, 0xFD, 0x00, 0x04, 0x05, 0x06, 0x07, 0xFF, 0xFF, 0xFF };

                udpc.Send(serverInfoQuery, serverInfoQuery.Length);

                byte[] receivedPacket;
                IPEndPoint sender = null;

                // Only the first reply datagram is read.
                receivedPacket = udpc.Receive(ref sender);
                result = Encoding.UTF8.GetString(receivedPacket);
            }
            catch (SocketException e)
            {
                throw new Exception("Exception reading from Server: " + e.Message);
            }
            finally
            {
                udpc.Close();
            }

            return result;
        }

        private void parseServerData(string serverdata)
        {
            // Every NUL and every 0x07 character is a separator of its own, so two in a row give
            // an empty entry. Keys sit at even indexes and their values at the following odd
            // index.
            string[] serverinfo = serverdata.Split("\u0000\u0007".ToCharArray());
            for (int n = 0; n < serverinfo.Length; n += 2)
            {
                if (serverinfo[n] == "gamename")
                {
                    gameName = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "gamever")
                {
                    gameVersion = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "groupid")
                {
                    groupID = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "hostname")
                {
                    hostname = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "hostport")
                {
                    hostport = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "mapname")
                {
                    mapName = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "mission")
                {
                    mission = serverinfo[n + 1];
                    // Reading stops at the mission key. Keys that come after it are not read here
                    // and keep the values from an earlier Update.
                    break;
                }
                else if (serverinfo[n] == "gametype")
                {
                    gameType = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "numplayers")
                {
                    numberOfPlayers = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "maxplayers")
                {
                    maxPlayers = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "gamemode")
                {
                    gameMode = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "timeleft")
                {
                    timeLeft = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "timelimit")
                {
                    // timelimit writes the same field as timeleft, so whichever of the two comes
                    // later in the reply wins.
                    timeLeft = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "param1")
                {
                    parameter1 = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "param2")
                {
                    parameter2 = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "actver")
                {
                    actualVersion = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "reqver")
                {
                    requiredVersion = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "mod")
                {
                    mod = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "equalModRequired")
                {
                    equalModRequired = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "password")
                {
                    password = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "gameState")
                {
                    gameState = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "impl")
                {
                    implementation = serverinfo[n + 1];
                }
                else if (serverinfo[n] == "platform")
                {
                    platform = serverinfo[n + 1];
                }
            }

            // skip all server info till playerinfo structure
            int p = 48;
            while (p < serverinfo.Length && !serverinfo[p].Contains("player_")) p++;
            // Player records start five entries after the first entry that contains "player_".
            // Each record is four entries long.
            int l = p + 5;
            // The list is refilled in place, so repeated updates do not pile up players. Callers
            // holding the Players list see the change.
            players.Clear();
            for (int m = l; m < serverinfo.Length; m += 4)
            {
                // A trailing record with fewer than four entries throws when indexed. The empty
                // catch drops it, and the loop then ends.
                try
                {
                    // Empty first entries come from separators that follow each other, and they
                    // are not players.
                    if (serverinfo[m] != "")
                    {
                        int score = 0,
                            deaths = 0;
                        // The last two fields become 0 when they are not numbers.
                        int.TryParse(serverinfo[m + 2], out score);
                        int.TryParse(serverinfo[m + 3], out deaths);
                        Player player = new Player(
                                serverinfo[m], serverinfo[m + 1], score, deaths
                            );
                        players.Add(player);
                    }
                }
                catch { }
            }
        }

    }
}
