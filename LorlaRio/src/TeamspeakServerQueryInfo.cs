using System;
using System.Collections.Generic;
using System.Text;

using System.Net.Sockets;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace LorlaRio
{
    /// <summary>
    /// Verbindet per TCP mit dem Teamspeak QueryServer und überträgt Informationen geordnet in Objekte 
    /// </summary>
    public class TeamspeakServerQueryInfo
    {
        #region VARIABLES
        /// <summary>
        /// Hostname des Arma-Profil-Servers auf dem der TeamSpeak-Prog installiert ist
        /// </summary>
        private string mHost = "";
        /// <summary>
        /// mQuery_Port ist der Port des Teamspeaks auf den sich der Code per tcp verbindet
        /// </summary>
        private int mPort;
        /// <summary>
        /// mTs_Port ist der Port im der Teamspeak Server läuft (9987 ist für teamspeak 3 der Standart Port)
        /// </summary>
        private int ts_port;

        //Infos über die letze exeption
        private string exeption_msg = "";
        //Liste der auf dem IP verfügbaren ports!
        private List<string> portlist = new List<string>();
        //Channel-Liste der in dem Instanz laufenden Teamspeaks-Server(die in dem Port angegeben sind)
        private List<ChannelInfo> channellist = new List<ChannelInfo>();
        //Player-Liste des Teamspeak-Server(die in dem Port angegeben sind)
        private List<PlayerInfo> playerlist = new List<PlayerInfo>();
        //Informationen über den angegebene Teamspeak-Server (in dem Port)
        private ServerInfo serverinfos = new ServerInfo();
        //Allgmeine ts3-Server des Teamspeaks
        private GeneralInfo generalinfos = new GeneralInfo();

        /// <summary>
        /// Set only by FullRefresh. It starts from Unknown, ORs in a flag for each step that fails,
        /// and adds Success once no exception has occurred. The availability checks below read
        /// these flags without contacting the server.
        /// </summary>
        private TsInfoState status;
        #endregion

        #region PROPERTYS
        /// <summary>
        /// Gib die Manager-Ip des Teamspeak-Servers
        /// </summary>
        public string HostIP
        {
            get { return mHost; }
            set { mHost = value; }
        }

        /// <summary>
        /// Gib den Query-Port des Teamspeak-Servers
        /// </summary>
        public int QueryPort
        {
            get { return mPort; }
            set { mPort = value; }
        }
        public string QueryPortAsString
        {
            get
            {
                if (mPort == 0)
                {
                    return "";
                }
                return Convert.ToString(mPort);
            }
        }

        /// <summary>
        /// Gib den Teamspeak-Server-Port des Query-Servers
        /// </summary>
        public int TSPort
        {
            get { return ts_port; }
            set { ts_port = value; }
        }
        public string TSPortAsString
        {
            get
            {
                // Port 0 becomes an empty string, and FullRefresh looks this text up in the port
                // list.
                if (ts_port == 0)
                {
                    return "";
                }
                return Convert.ToString(ts_port);
            }
        }
        /// <summary>
        /// Gibt die zuletzt verfügbare ExeptionNachricht iwelche in einem Repport ausgewertet werden muss
        /// </summary>
        public string GetLastERRMsg
        {
            get { return exeption_msg; }
        }

        /// <summary>
        /// Gibt den Status der Verbindung
        /// </summary>
        public TsInfoState Status
        {
            get { return status; }
        }

        /// <summary>
        /// Die Channel-Liste 
        /// </summary>
        public List<ChannelInfo> Channellist
        {
            get { return channellist; }
        }

        /// <summary>
        /// Die Player-Liste 
        /// </summary>
        public List<PlayerInfo> Playerlist
        {
            get { return playerlist; }
        }

        /// <summary>
        /// Infos über die aktieven Server-Subserver etc.
        /// </summary>
        public ServerInfo Serverinfos
        {
            get { return serverinfos; }
        }

        /// <summary>
        /// Insgesamte Infos über gesamten Server
        /// </summary>
        public GeneralInfo Generalinfos
        {
            get { return generalinfos; }
        }
        #endregion



        #region INIT
        public TeamspeakServerQueryInfo()
        {

        }

        /// <summary>
        /// Verbindet zu einem Teamspeak-Manager welche aus der angegebenen HostIP und dem Query-Port besteht unde fragt alle verfügbaren Ports ab
        /// Die angegebenen Server Port wird verwendet um alle Infos über den jeweiligen Teamspeak zu ermitteln (Player/Channel+Server und allgmeine Info Liste)
        /// </summary>
        /// <param name="host">IP des Teamspeak Server *.*.*.* oder Hostname</param>
        /// <param name="query_port">der Port des Teamspeak Query-Managers zur Regelung des Servers</param>
        /// <param name="tsserver_port">Der Port des Teamspeaks in dem sich die Spieler verbinden müssen z.B. 9897</param>
        public TeamspeakServerQueryInfo(string host, int query_port, int tsserver_port)
            : this()
        {
            mHost = host;
            mPort = query_port;
            ts_port = tsserver_port;
            // Uses the five-argument overload with empty credentials, so no login is tried and
            // both login failure flags end up set. Connection failures are reported through
            // Status, not thrown.
            FullRefresh(host, query_port, tsserver_port, "", "");
        }

        /// <summary>
        /// Refreshed alle Infos ohne LoginDaten
        /// </summary>
        /// <returns>true wenn erfolgreich refreshed </returns>
        public bool Refresh()
        {
            return Refresh("", "");
        }


        /// <summary>
        /// Refreshed alle Infos mit den angegeben LoginDaten damit versucht wird alle serverspezifischen Variabelen auszulesen
        /// </summary>
        /// <param name="loginname">Admin Login-Name für den TS-Server </param>
        /// <param name="pw">Passwort des Servers </param>
        public bool Refresh(string loginname, string pw)
        {
            //Checke ob der Server/ QueryServer auf die Verbindung reagiert
            if (!QueryServiceAvailable())
            {
                // Refresh neither reconnects nor resets Status; it relies on the flags of the last
                // FullRefresh.
                return false;
            }

            //wenn versucht wird zu loggen aber das loggen fehlschlägt
            if (loginname != "" && pw != "")
            {
                if (!LoginAvailable(loginname, pw))
                {
                    return false;
                }
            }

            // Each of these calls opens its own connection. SortPlayersToChannels must run last
            // because it needs both freshly loaded lists.
            RefreshServerInfo();
            RefreshGeneralInfo();
            RefreshChannelList(loginname, pw);
            RefreshPlayerList(loginname, pw);
            SortPlayersToChannels();

            return true;
        }

        #region REFRESH_SUBFUNCS
        //Refreshed die Server-Infos über den gewählten Port
        private void RefreshServerInfo()
        {
            // si and gi carry the port as argument, so no sel is sent first.
            serverinfos = new ServerInfo(GetMsgFromServer("si " + ts_port));
        }

        //Refreshed die allgemeinen Infos über den Server
        private void RefreshGeneralInfo()
        {
            generalinfos = new GeneralInfo(GetMsgFromServer("gi " + ts_port));
        }

        //Refreshed die Channel-Liste ohne Login (unsichtbare Channel)
        private void RefreshChannelList()
        {
            RefreshChannelList("", "");
        }

        //Refreshed die Channels-List mit allen sichtbaren Channels
        private void RefreshChannelList(string loginname, string pw)
        {

            string tosend = "sel " + ts_port;

            if (loginname != "" && pw != "")
            {
                // The login goes into the same batch because each call is a separate session.
                // RemoveLineBreaks keeps a name or password from splitting into extra command
                // lines.
                tosend += "\nlogin " + RemoveLineBreaks(loginname) + " " + RemoveLineBreaks(pw);
            }

            tosend += "\ncl " + ts_port;

            channellist.Clear();

            string[] recv_msg = GetMsgFromServer(tosend);
            // The first two reply lines are skipped. The loop stops before the last element, which
            // is the empty string the trailing newline leaves after Split. An earlier empty line
            // ends the list, and lines LoadFromCLSubString rejects are dropped.
            for (int i = 2; i < recv_msg.GetUpperBound(0); i++)
            {
                if (recv_msg[i] == null)
                {
                    break;
                }
                if (recv_msg[i] == "")
                {
                    return;
                }
                ChannelInfo tmpchannel = new ChannelInfo();
                if (tmpchannel.LoadFromCLSubString(recv_msg[i]))
                {
                    channellist.Add(tmpchannel);
                }
            }
        }

        //Refreshed die Player-Liste ohne Login (nur sichtbare Player)
        private void RefreshPlayerList()
        {
            RefreshPlayerList("", "");
        }

        //Refreshed die Player-Liste mit allen sichtbaren Playern
        private void RefreshPlayerList(string loginname, string pw)
        {

            string tosend = "sel " + ts_port;

            if (loginname != "" && pw != "")
            {
                tosend += "\nlogin " + RemoveLineBreaks(loginname) + " " + RemoveLineBreaks(pw);
            }
            tosend += "\npl " + ts_port;

            playerlist.Clear();

            string[] recv_msg = GetMsgFromServer(tosend);
            // The reply is read like the channel list: the first two lines are skipped, the
            // trailing empty element is excluded, and an empty line ends the list.
            for (int i = 2; i < recv_msg.GetUpperBound(0); i++)
            {
                if (recv_msg[i] == null)
                {
                    break;
                }
                if (recv_msg[i] == "")
                {
                    return;
                }
                PlayerInfo player = new PlayerInfo();
                if (player.LoadFromPLSubString(recv_msg[i]))
                {
                    playerlist.Add(player);
                }
            }
        }
        #endregion
        #endregion

        #region GetFuncs
        /// <summary>
        /// Erforderlich bevor property-Werte abgerufen oder Funktionen(Refresh, Sendmsg,Kick,Ban) verwendet werden !!!!
        /// </summary>
        public bool QueryServiceAvailable()
        {
            //Checke ob der Server erreichbar ist
            if (status == TsInfoState.Unknown)
            {
                return false;
            }

            //checke ob ein Path zum QueryService besteht
            if ((status & TsInfoState.QueryPortNoResponse) != TsInfoState.QueryPortNoResponse)
            {
                // QueryPortNoResponse is set only by FullRefresh, and only when the TCP connect
                // failed.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gibt ein String-Array mit den verfügbaren Teamspeak-Server Ports zurück
        /// </summary>
        public string[] GetTsPortsOnServer()
        {
            return portlist.ToArray();
        }


        /// <summary>
        /// Checkt ob der Teamspeak-Port gelistet wird
        /// </summary>
        public bool IsATsServerPort(int tsport)
        {
            if (status == TsInfoState.Unknown)
            {
                return false;
            }

            // Ports are compared as decimal strings against the lines of the sl reply, so 9987 is
            // looked up as "9987".
            if (portlist.Contains(Convert.ToString(tsport)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ermittel ob der Login mit den angegebene Daten möglich ist.
        /// Von Daten: muss QueryServiceAvailable oder Refresh Success gelaufen sein
        /// </summary>
        /// <param name="loginname">Name des Accounts</param>
        /// <param name="pass">Passwortdes Accounts</param>
        public bool LoginAvailable(string loginname, string pass)
        {
            //Checke ob der Server erreichbar ist
            if (status == TsInfoState.Unknown)
            {
                return false;
            }

            //checke ob loggen überhaupt möglich ist
            if ((status & TsInfoState.LoginFailure) != TsInfoState.LoginFailure)
            {
                // The arguments are not compared with anything; the answer reflects the login
                // tried by the last FullRefresh.
                return true;
            }

            return false;

        }

        /// <summary>
        /// Ermittel ob der Login mit den angegebene Daten möglich ist.
        /// Von Daten: muss QueryServiceAvailable oder Refresh Success gelaufen sein
        /// </summary>
        /// <param name="superadmin_loginname">Name des Accounts</param>
        /// <param name="pass">Passwortdes Accounts</param>
        public bool LoginSUPERAvailable(string superadmin_loginname, string pass)
        {
            //Checke ob der Server erreichbar ist
            if (status == TsInfoState.Unknown)
            {
                return false;
            }

            //checke ob loggen überhaupt möglich ist
            if ((status & TsInfoState.LoginSuperAdminFailure) != TsInfoState.LoginSuperAdminFailure)
            {
                // The flag comes from the last FullRefresh, which sets it whenever slogin was not
                // tried or failed.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ermittelt ob der SuePeradmin Login verfügbar ist (Ist erst verfügbar wenn vorher/mit Login Refesh gelaufen ist!!!!)
        /// Von Daten: muss QueryServiceAvailable oder Refresh Success gelaufen sein
        /// </summary>
        public bool LoginSUPERAvailable()
        {
            //Checke ob der Server erreichbar ist
            if (status == TsInfoState.Unknown)
            {
                return false;
            }

            // The super-admin login counts as available only when the plain login succeeded as
            // well.
            if (!LoginAvailable("", ""))
            {
                return false;
            }

            //checke ob loggen überhaupt möglich ist
            if ((status & TsInfoState.LoginSuperAdminFailure) != TsInfoState.LoginSuperAdminFailure)
            {
                return true;
            }

            return false;
        }
        #endregion



        #region GET INFO FUNC
        /// <summary>
        /// Gibt den hinterlsetgten Admin-Mail im des Teamspeaks zurück
        /// </summary>
        public string GetAdminMail()
        {
            if (status == TsInfoState.Unknown)
            {
                return "";
            }
            return generalinfos.AdminMail;
        }

        /// <summary>
        /// Gibt die Anzahl der angemeldeten Player zurück. Einzelne hinterlegte DB-Datensätze werden nicht angezeigt
        /// </summary>
        public int GetPlayerCount()
        {
            //Checke ob der Server erreichbar ist
            if (status == TsInfoState.Unknown)
            {
                // -1 separates "no refresh yet" from a server with zero users. The count comes
                // from the server info, not from Playerlist.
                return -1;
            }

            return serverinfos.CurUsersCount;
        }

        /// <summary>
        /// Ermittel ob der angegebene string ein Channel Name ist
        /// </summary>
        /// <param name="name">channel name</param>
        /// <returns>true wenn ein channel</returns>
        public bool Is_ChannelName(string name)
        {

            //Checke ob der Server erreichbar ist
            if (status == TsInfoState.Unknown)
            {
                return false;
            }

            foreach (ChannelInfo channel in channellist)
            {
                // Exact, case-sensitive comparison against the list from the last refresh;
                // Is_PlayerName works the same way.
                if (channel.Name == name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Ermittel ob der angegebene String ein Playername ist
        /// </summary>
        /// <param name="nickname">Player-name</param>
        /// <returns>true wenn ein player</returns>
        public bool Is_PlayerName(string nickname)
        {

            //Checke ob der Server erreichbar ist
            if (status == TsInfoState.Unknown)
            {
                return false;
            }

            foreach (PlayerInfo player in playerlist)
            {
                if (player.Nick_name == nickname)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region SERVER ADMIN FUNCS
        /// <summary>
        /// Sendet eine Nachricht an einen bestimmten User. Dieser Versucht zu loggen, wenn kein login stattfindet wird die Nachricht nicht zugestellt 
        /// </summary>
        /// <param name="chatmsg">Nachricht die gesendet werden soll</param>
        /// <param name="player_id">Tsd3 PlayerId des Spielers</param>
        /// <param name="loginname">anmelden als</param>
        /// <param name="pass">passwort</param>
        public void SA_SendMSGUser(string chatmsg, int player_id, string loginname, string pass)
        {
            string tsport = Convert.ToString(ts_port);

            // slogin is sent here rather than login. The reply is read but discarded, so a failed
            // login or delivery is not reported to the caller.
            string send_string = "sel " + tsport + "\n";
            send_string += "slogin " + RemoveLineBreaks(loginname) + " " + RemoveLineBreaks(pass) + "\n";
            // Line breaks are removed from the message, so "a\nb" is sent as "ab" on the one msgu
            // line.
            send_string += "msgu " + Convert.ToString(player_id) + " " + RemoveLineBreaks(chatmsg);
            GetMsgFromServer(send_string);
        }
        public void SA_SendMSGUser(string chatmsg, string player_name, string loginname, string pass)
        {
            // Uses the player list from the last refresh. The first player with exactly this
            // nickname is targeted, and nothing is sent when none matches.
            foreach (PlayerInfo p in playerlist)
            {
                if (p.Nick_name == player_name)
                {
                    SA_SendMSGUser(chatmsg, p.Player_id, loginname, pass);
                    return;
                }
            }
        }

        /// <summary>
        /// Sendet eine Nachricht an alle User auf dme Teamspeak. Dieser Versucht zu loggen, wenn kein login stattfindet wird die Nachricht nicht zugestellt 
        /// </summary>
        /// <param name="chatmsg">Nachricht die gesendet werden soll</param>
        /// <param name="loginname">anmelden als</param>
        /// <param name="pass">passwort</param>
        public void SA_SendMSGServer(string chatmsg, string loginname, string pass)
        {
            string tsport = Convert.ToString(ts_port);

            string send_string = "sel " + tsport + "\n";
            send_string += "slogin " + RemoveLineBreaks(loginname) + " " + RemoveLineBreaks(pass) + "\n";
            send_string += "msg " + RemoveLineBreaks(chatmsg);
            GetMsgFromServer(send_string);
        }

        /// <summary>
        /// Kickt einen Player auf dem Server.
        /// </summary>
        /// <param name="player_id">Player-Instanz ID on The Server</param>
        /// <param name="loginname"> Login-Name der Admin-Gruppe</param>
        /// <param name="pass">Passwort des Login-Accounts </param>
        public void SA_kick(int player_id, string loginname, string pass)
        {
            string tsport = Convert.ToString(ts_port);

            string send_string = "sel " + tsport + "\n";
            send_string += "slogin " + RemoveLineBreaks(loginname) + " " + RemoveLineBreaks(pass) + "\n";
            send_string += "kick " + Convert.ToString(player_id) + "\n";
            GetMsgFromServer(send_string);
        }
        public void SA_kick(string player_name, string loginname, string pass)
        {
            foreach (PlayerInfo p in playerlist)
            {
                if (p.Nick_name == player_name)
                {
                    SA_kick(p.Player_id, loginname, pass);
                    return;
                }
            }
        }

        /// <summary>
        /// Bannt einen Player auf dem Server.
        /// </summary>
        /// <param name="player_id">Player-Instanz ID on The Server</param>
        /// <param name="loginname"> Login-Name der Admin-Gruppe</param>
        /// <param name="pass">Passwort des Login-Accounts </param>
        public void SA_banplayer(int player_id, string loginname, string pass)
        {
            string tsport = Convert.ToString(ts_port);

            string send_string = "sel " + tsport + "\n";
            send_string += "slogin " + RemoveLineBreaks(loginname) + " " + RemoveLineBreaks(pass) + "\n";
            send_string += "banplayer " + Convert.ToString(player_id) + "\n";
            GetMsgFromServer(send_string);
        }
        public void SA_banplayer(string player_name, string loginname, string pass)
        {
            foreach (PlayerInfo p in playerlist)
            {
                if (p.Nick_name == player_name)
                {
                    SA_banplayer(p.Player_id, loginname, pass);
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// Entfernt Zeilenumbrüche, damit ein Wert keine weiteren Befehle an den Query-Server anhängen kann
        /// </summary>
        private static string RemoveLineBreaks(string value)
        {
            // null is passed through, and string concatenation in the callers turns it into an
            // empty argument.
            if (value == null)
            {
                return value;
            }
            // Both characters are removed, so "ab\r\ncd" becomes "abcd".
            return value.Replace("\r", "").Replace("\n", "");
        }


        /// <summary>
        /// Funktion sortiert die Player-Liste in die Channel-Liste. Wird von Refresh aufgerufen
        /// </summary>
        private void SortPlayersToChannels()
        {
            foreach (ChannelInfo c in channellist)
            {
                // Each channel's map is rebuilt from scratch, keyed by nickname with the player id
                // as value. The tree code later matches players to channels through these keys.
                // The work grows with channels times players.
                c.Playerlist.Clear();
                foreach (PlayerInfo p in playerlist)
                {
                    if (p.Channel_id == c.Id)
                    {
                        c.Playerlist.Add(p.Nick_name, p.Player_id);
                    }
                }
            }
        }

        /// <summary>
        /// Mappt physisch die Channel-Liste und die Player-Liste in Windowsstyled Treenodes um 
        /// diese ohne weiteres in TreeViews anzeigen zu lassen
        /// </summary>
        /// <returns>Das Root-Node des Servers, unter dem die Channels mit ihren Playern liegen</returns>
        public TreeNode MapStructureToNodes()
        {
            //could not create server
            if ((status & TsInfoState.Success) != TsInfoState.Success)
            {
                // Without Success a diagnostic tree is returned instead. It has the host as root,
                // a "status" node with one child per flag, the known ports under the unlisted-port
                // flag, and the last error text.
                TreeNode hostnode = new TreeNode(mHost);
                hostnode.Nodes.Add("status", "status:");
                // For a flags value such as ConnectionFailure | QueryPortNoResponse, ToString
                // gives "ConnectionFailure, QueryPortNoResponse". Splitting on ',' leaves a
                // leading space in " QueryPortNoResponse", which is why the check below uses
                // Contains rather than equality.
                string[] statuscodes = status.ToString().Split(",".ToCharArray());
                foreach (string code in statuscodes)
                {
                    hostnode.Nodes["status"].Nodes.Add(code, code);
                    if (code.Contains(nameof(TsInfoState.TsPortNotListed)))
                    {
                        foreach (string port in portlist)
                        {
                            hostnode.Nodes["status"].Nodes[code].Nodes.Add(port, port);
                        }
                    }
                }

                if (exeption_msg != "")
                {
                    hostnode.Nodes.Add("exmsg", exeption_msg);
                }
                hostnode.ExpandAll();

                return hostnode;
            }

            string tooltiptext = "";

            #region ROOT-NODE
            /////////////////////////////////////////////
            //Erstelle die Abschnitte (server,channels,user)
            TreeNode treenode_root = new TreeNode(serverinfos.Name + " (" + serverinfos.CurUsersCount + ") user", 0, 0);

            tooltiptext = "User-Count:\t" + serverinfos.CurUsersCount + "/" + serverinfos.Max_users + "\n";
            tooltiptext += "TS-UDP-Port:\t" + serverinfos.Udp_port + "\n";
            tooltiptext += "Password:\t" + Convert.ToBoolean(serverinfos.Has_password).ToString() + "\n";
            tooltiptext += "\nWelcomeMsg:\n";

            if (serverinfos.Welcome_msg != null)
            {
                // Breaks the welcome text after the 8th word and then after every 7th. A 20-word
                // text gives lines of 8, 7 and 5 words.
                int wordcounter = 0;
                foreach (string word in serverinfos.Welcome_msg.Split(" ".ToCharArray()))
                {
                    tooltiptext = tooltiptext + word + " ";
                    if (wordcounter > 6)
                    {
                        tooltiptext += "\n";
                        wordcounter = 0;
                    }
                    wordcounter++;

                }
            }
            treenode_root.ToolTipText = tooltiptext;


            treenode_root.Expand();
            /////////////////////////////////////////////
            #endregion


            #region BASECHANNELS
            /////////////////////////////////////////////
            //Füge die Base-Channels dem Channelsnode unter
            channellist.Sort();
            // Sort uses ChannelInfo's own comparison (List.Sort throws InvalidOperationException
            // if there is none) and reorders the public Channellist in place. This order becomes
            // the order of the channel nodes.
            foreach (ChannelInfo c in channellist)
            {
                // Node keys are Name plus Id, so channel "Lobby" with Id 12 gets "Lobby12". Every
                // channel with Id 0 shares the key "something". Lookups by key below return the
                // first node with that key.
                string nodename = "something";
                if (c.Id != 0)
                {
                    nodename = c.Name + Convert.ToString(c.Id);
                }
                treenode_root.Nodes.Add(nodename, c.Name, 1, 1);

                tooltiptext = "Topic:\t\t" + c.Topic + "\n";
                // The count is 0 for every channel when SortPlayersToChannels was skipped because
                // a list failed to load.
                tooltiptext += "UserCount:\t" + c.Playerlist.Count + "/" + c.Maxusers + "\n";
                tooltiptext += "Password:\t" + Convert.ToString(c.Is_pw_required) + "\n";
                tooltiptext += "Codec:\t\t" + c.CodecAsString;

                treenode_root.Nodes[nodename].ToolTipText = tooltiptext;

                if (c.Playerlist.Count != 0)
                {
                    treenode_root.Nodes[nodename].Expand();
                }

                // Player nodes are keyed by nickname, and Nodes[p.Nick_name] below finds the first
                // such node in this channel.
                foreach (PlayerInfo p in playerlist)
                {
                    if (c.Playerlist.ContainsKey(p.Nick_name))
                    {
                        treenode_root.Nodes[nodename].Nodes.Add(p.Nick_name, p.Nick_name, 2, 2);

                        tooltiptext = "Ping:\t\t" + p.Ping + "\n";
                        tooltiptext += "IP:\t\t" + p.Ip + "\n";
                        tooltiptext += "Player privs:\t (" + p.Player_priv_AsString + ")\n";
                        tooltiptext += "Channel privs:\t(" + p.Channel_privs_AsString + ")\n";
                        tooltiptext += "Flags:\t\t(" + p.FlagsAsString + ")\n";
                        tooltiptext += "Online:\t\t" + p.Online_time_hms + "\n";
                        tooltiptext += "LastContact:\t" + p.Last_contact_hms;

                        treenode_root.Nodes[nodename].Nodes[p.Nick_name].ToolTipText = tooltiptext;

                        // Any of the bits 8, 16 or 32 switches the player to image 3, so the
                        // TreeView's ImageList needs at least four images (0 server, 1 channel, 2
                        // player, 3).
                        if ((p.Flags & 0b001000) > 0 || (p.Flags & 0b010000) > 0 || (p.Flags & 0b100000) > 0)
                        {
                            treenode_root.Nodes[nodename].Nodes[p.Nick_name].ImageIndex = 3;
                            treenode_root.Nodes[nodename].Nodes[p.Nick_name].SelectedImageIndex = 3;
                        }

                        // Bit 64 colors the node background, independently of the image chosen
                        // above.
                        if ((p.Flags & 0b1000000) > 0)
                        {
                            treenode_root.Nodes[nodename].Nodes[p.Nick_name].BackColor = Color.IndianRed;
                        }

                    }
                }
            }
            /////////////////////////////////////////////
            #endregion

            #region SUB_CHANNELS
            /////////////////////////////////////////////
            //Gehe die 2. und weiteren Sub channels durch und füge/verschiebe sie
            //im richtigen Parent channel ein.
            //Wichtig lediglich eine Steigerung des Sub channels ist nur eine stufe auch wenn
            //er direkt unter den BaseChannels steht
            foreach (ChannelInfo c in channellist)
            {
                // Both the subchannel and its parent are looked up among the root's direct
                // children, so only one level of nesting is handled. A parent that has itself been
                // moved under another channel is no longer found there.
                if (c.Is_subchannel == true)
                {
                    foreach (ChannelInfo head in channellist)
                    {
                        if (head.Id == c.Parent)
                        {
                            string nodename = "something";
                            string headnodename = "something";
                            if (c.Id != 0)
                            {
                                nodename = c.Name + Convert.ToString(c.Id);
                            }

                            if (head.Id != 0)
                            {
                                headnodename = head.Name + Convert.ToString(head.Id);
                            }

                            // Clone copies the channel node together with its player nodes. The
                            // top-level original is then removed, so each subchannel appears once.
                            treenode_root.Nodes[headnodename].Nodes.Add((TreeNode)treenode_root.Nodes[nodename].Clone());
                            treenode_root.Nodes[nodename].Remove();
                            if (head.Playerlist.Count != 0)
                            {
                                treenode_root.Nodes[headnodename].Expand();
                            }

                            if (c.Playerlist.Count != 0)
                            {
                                // ExpandAll also opens the moved subchannel so its players stay
                                // visible.
                                treenode_root.Nodes[headnodename].ExpandAll();
                            }
                        }
                    }
                }
            }
            /////////////////////////////////////////////
            #endregion
            return treenode_root;
        }

        /// <summary>
        /// GetMsgFromServer kümmert sich ordnungsgemäß um die Verbindung und bricht die Verbindung bei 
        /// Fertigstellung wieder ab. Das Problem zwischenzeitlicher Error Nacgrichten vom Query wurde beseitigt.
        /// </summary>
        /// <param name="comand">Befehlt der an den TS Manager gesendet wird </param>
        private string[] GetMsgFromServer(string comand)
        {
            // Every call opens its own connection. A command that needs a selected server or a
            // login must therefore carry sel and login in the same string, and the appended quit
            // ends that session after the last command.
            comand += "\nquit\n";

            TcpClient client;
            try
            {
                // A failed connect is replaced by a plain Exception naming host and port. Refresh
                // and the SA_ methods do not catch it.
                client = new TcpClient(mHost, mPort);
            }
            catch
            {
                throw new Exception("Failed to connect to server at " + mHost + ":" + Convert.ToString(mPort));
            }

            string received_msg = "";

            // On an error line the text read so far, including that line, is still returned, and
            // the caller parses it like a normal reply.
            try
            {
                GetMsgFromSocket(comand, client, ref received_msg);
            }
            finally
            {
                client.Close();
            }
            return received_msg.Split("\n".ToCharArray());
        }

        /// <summary>
        /// Sendet einen Befehl an den TS-Manger und versucht die Ergebnisse entgegen zu nehmen.
        /// Gibt wnn möglich true and schreibt die Rückmeldung in die Ref-Variable.
        /// Gibt falls es Fehlermeldung bei der Verbindung gab falsch zurück und schreibt die letzt einkommende 
        /// Nachricht welches den Fehler enthält in die Ref-Variable.
        /// </summary>
        /// <param name="comand">zu sendender Befehl an den Telspeak-Query-Manager</param>
        /// <param name="client">Verbindung zum Query-Port</param>
        /// <param name="received_msg">Die Ref-Var. in den die abgeholten Ergebnisse geschrieben werden.</param>
        /// <returns>Erfolg des abfragens. True=Ohne Fehler false=Fehler</returns>
        private static bool GetMsgFromSocket(string comand, TcpClient client, ref string received_msg)
        {

            received_msg = "";

            string lastReceivedMsg = "";

            try
            {
                // Neither wrapper is disposed, because disposing would close the network stream
                // that FullRefresh keeps using for further commands on the same client. Commands
                // are written as UTF-8, the StreamWriter default, while replies are decoded with
                // Encoding.Default, the system ANSI code page.
                StreamWriter writer = new StreamWriter(client.GetStream());
                StreamReader reader = new StreamReader(client.GetStream(), Encoding.Default);

                writer.WriteLine(comand);
                writer.Flush();
                // Reads one reply line at a time. Each command of the batch (quit aside) answers
                // with an "ok" or "error" line (any case), so in a batch such as "sel …\ncl …"
                // the ok after sel does not stop it. Once every command has answered, the read
                // ends with true on ok and false on error. If the server closes the connection
                // before, ReadLine returns null and ToLower throws, which reaches the caller.
                int pending = 0;
                foreach (string line in comand.Split('\n'))
                    if (line.Trim() != "" && line.Trim().ToLower() != "quit") pending++;
                do
                {
                    lastReceivedMsg = reader.ReadLine();
                    received_msg += lastReceivedMsg + "\n";
                    if (lastReceivedMsg.ToLower().StartsWith("ok") || lastReceivedMsg.ToLower().StartsWith("error")) pending--;
                    if (lastReceivedMsg.ToLower().StartsWith("ok"))
                    {
                        if (pending <= 0)
                        {
                            return (true);
                        }
                    }
                }
                while ((lastReceivedMsg.ToLower().StartsWith("error") == false) || (pending > 0));


                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public TsInfoState FullRefresh(string host, int query_port, int tsserver_port)
        {
            return FullRefresh(host, query_port, tsserver_port, "", "", false, false);
        }

        public TsInfoState FullRefresh(string host, int query_port, int tsserver_port, string loginname, string pass)
        {
            return FullRefresh(host, query_port, tsserver_port, loginname, pass, true, false);
        }

        /// <param name="trylogin">manuel auto-login</param>
        public TsInfoState FullRefresh(string host, int query_port, int tsserver_port, string loginname, string pass, bool trylogin, bool trysuperlogin)
        {
            //Setze ip und Port auf die angegebenen Werte
            HostIP = host;
            // Overwrites the stored connection data, so later Refresh and SA_ calls go to this
            // host and these ports.
            QueryPort = query_port;
            TSPort = tsserver_port;
            string tsport = TSPortAsString;

            string received_msg = "";
            exeption_msg = "";
            status = TsInfoState.Unknown;

            TcpClient client;
            try
            {
                client = new TcpClient(HostIP, QueryPort);
            }
            catch
            {
                // Both flags are set so that QueryServiceAvailable returns false; exeption_msg
                // stays empty.
                status = TsInfoState.ConnectionFailure | TsInfoState.QueryPortNoResponse;
                return status;
            }

            try
            {
                //Checke welche ports welchen Verfübbar sind
                GetMsgFromSocket("sl \n", client, ref received_msg);
                // Each line of the sl reply becomes an entry. List.Remove drops only the first
                // "[TS]", the first "OK" and the first empty line, and the remaining lines are
                // taken as port strings.
                string[] lines = received_msg.Split("\n".ToCharArray());
                portlist.Clear();
                foreach (string port in lines)
                {
                    portlist.Add(port);
                }
                portlist.Remove("[TS]");
                portlist.Remove("OK");
                portlist.Remove("");

                //Wenn port nicht gelistet ist -> break
                if ((portlist.Contains(tsport) == false))
                {
                    // An unlisted port stops here without Success, which makes MapStructureToNodes
                    // list the known ports instead of building the channel tree.
                    status |= TsInfoState.TsPortNotListed;
                    client.Close();
                    return status;
                }

                //Versuche für den Manuel auto-login zu verwenden wenn überhaupt login angegeben wurde
                //und der richtige Ziel Port des Teamspeak-Servers ausgewählt werden kann
                if (trylogin == true && (loginname != "") && (pass != "") && GetMsgFromSocket("sel " + tsport + "\n", client, ref received_msg))
                {
                    //Versuche einen Login durchzuführen
                    if (GetMsgFromSocket("login " + RemoveLineBreaks(loginname) + " " + RemoveLineBreaks(pass) + "\n", client, ref received_msg) == false)
                    {
                        // Reached only when trylogin is set, both credentials are non-empty and
                        // sel succeeded. Otherwise the else branch below marks both logins as
                        // failed.
                        status |= TsInfoState.LoginFailure;
                    }
                    else if (trysuperlogin)
                    {
                        //Versuche einen Login durchzuführen
                        if (GetMsgFromSocket("slogin " + RemoveLineBreaks(loginname) + " " + RemoveLineBreaks(pass) + "\n", client, ref received_msg) == false)
                        {
                            status |= TsInfoState.LoginSuperAdminFailure;
                        }
                    }
                    else
                    {
                        // The plain login succeeded but no slogin was requested, so the
                        // super-admin login is reported as unavailable.
                        status |= TsInfoState.LoginSuperAdminFailure;
                    }
                }
                else
                {
                    // Without a login attempt both failure flags are set. LoginAvailable is then
                    // false, and Refresh with credentials returns false until a FullRefresh with a
                    // successful login has run.
                    status |= TsInfoState.LoginFailure | TsInfoState.LoginSuperAdminFailure;
                }

                //Gehe die allgemeinen Infos durch
                if (GetMsgFromSocket("gi " + tsserver_port + "\n", client, ref received_msg))
                {
                    // gi and si pass the port explicitly, so they work even when no sel was sent
                    // above. The whole reply, markers included, goes to the parser.
                    generalinfos = new GeneralInfo(received_msg.Split("\n".ToCharArray()));
                }
                else
                {
                    status |= TsInfoState.GenerelInfoFailure;
                }

                //Gehe die SeverInfos durch
                if (GetMsgFromSocket("si " + tsserver_port + "\n", client, ref received_msg))
                {
                    serverinfos = new ServerInfo(received_msg.Split("\n".ToCharArray()));
                }
                else
                {
                    status |= TsInfoState.ServerInfoFailure;
                }

                //Gehe die Channels ein Splitte die Str in Listenelemente Listelemente im Strnig[] ch
                if (GetMsgFromSocket("cl " + tsserver_port + "\n", client, ref received_msg))
                {
                    //hole die alte channellist raus
                    channellist.Clear();
                    // The old channel list is cleared only on success; when cl fails, the channels
                    // from the previous refresh stay in place.
                    List<string> ch = new List<string>(received_msg.Split("\n".ToCharArray()));
                    //Marker und leerzeilen entfernen
                    ch.Remove("[TS]");
                    // Remove takes out only the first "[TS]" and the first empty line. The loop
                    // then skips the first remaining line, and each later line that
                    // LoadFromCLSubString accepts becomes a channel.
                    ch.Remove("");

                    //jeder Listeintrag soll unter eizelnen Klassenobjekten verwaltet werden
                    for (int location = 1; location < ch.Count; location++)
                    {//Solange noch Listen da sind->nächsten Eintrag
                        ChannelInfo channel = new ChannelInfo();

                        if (channel.LoadFromCLSubString(ch[location]))
                        {
                            channellist.Add(channel);
                        }
                    }
                }
                else
                {
                    status |= TsInfoState.ChannelListFailure;
                }

                //Gehe die Clients durch in Splitte die Str in Listenelemente Listelemente im Strnig[] ch
                if (GetMsgFromSocket("pl " + tsserver_port + "\n", client, ref received_msg))
                {
                    //hole die alte playerlist raus
                    playerlist.Clear();
                    List<string> ch = new List<string>(received_msg.Split("\n".ToCharArray()));
                    //Marker und leerzeilen entfernen
                    ch.Remove("[TS]");
                    ch.Remove("");

                    //jeder Listeintrag soll unter eizelnen Klassenobjekten verwaltet werden
                    for (int location = 1; location < ch.Count; location++)
                    {//Solange noch Listen da sind->nächsten Eintrag
                        PlayerInfo player = new PlayerInfo();

                        if (player.LoadFromPLSubString(ch[location]))
                        {
                            playerlist.Add(player);
                        }
                    }
                }
                else
                {
                    status |= TsInfoState.PlayerListFailure;
                }

                // SortPlayersToChannels works on the lists already in memory and runs only when
                // both loaded. Otherwise each channel keeps its previous player map, or an empty
                // one if it was newly loaded.
                client.Close();

                //Sortiere die Playerliste in den/die richtigen Channel
                if (((status & TsInfoState.ChannelListFailure) == 0) && ((status & TsInfoState.PlayerListFailure) == 0))
                {
                    SortPlayersToChannels();
                }
            }
            catch
            {
                if (client != null)
                {
                    client.Close();
                }
                //Fehler Info bekommen? Bei Verbindungs probleme liefer das query einen Error-code zurück
                status |= TsInfoState.ConnectionFailure;
                // received_msg holds whatever the failing GetMsgFromSocket call had read before the
                // exception, so the query server's last reply text becomes GetLastERRMsg.
                exeption_msg = received_msg;
                return status;
            }

            // Success is added whenever no exception occurred, even when login, info or list flags
            // were set above. MapStructureToNodes checks only this flag. Only the failed connect
            // and the unlisted port return without it.
            status |= TsInfoState.Success;
            return status;
        }
    }
}
