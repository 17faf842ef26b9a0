using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LorlaRio
{
    /// <summary>
    /// Klasse die ein von einem Ts3-Server empfangenenes Message-Array der Serverinformations-Abfrage für die Programminterne Nutzung umwandelt 
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        /// Keys are compared case-sensitively with the default comparer, so "server_name" and
        /// "Server_Name" are different entries.
        /// </summary>
        private Dictionary<string, string> innerlist = new Dictionary<string, string>();
        
        /// <summary> 
        ///  default Konstruktor ohne abfrage, es muss erst später mit <see cref="LoadFromStringArry( string[] )"/> 
        ///  eine Serverinfo geladen werden
        /// </summary>
        public ServerInfo() { }

        /// <summary> 
        ///  Konstruktor der lädt die übergebene Serverinfo direkt aus dem verwendeten Array  und 
        ///  die einzelnen 'Parameter' als Werte der Innerbn liste ablegt und stellt sie so zur speziellen  Abfrage bereit.
        /// </summary>
        /// <param name="SI_Server_msg">string array  bestehend aus einer serverinfo</param>
        public ServerInfo(string[] SI_Server_msg)
        {
            LoadFromStringArry(SI_Server_msg);
        }

        /// <summary> 
        ///  läd die übergebene Serverinfo direkt aus dem verwendeten Array  und legt die einzelnen 'Parameter' als Werte der
        ///  Innerbn liste ab und stellt sie so zur speziellen  Abfrage bereit.
        /// </summary> 
        /// <param name="SI_Server_msg">string array  bestehend aus einer serverinfo</param>
        /// <returns>gibt immer true auch wenn falsches Array</returns>
        public bool LoadFromStringArry(string[] SI_Server_msg)
        {
            // alte eventuelele angeherrte werde entfernt 
            innerlist.Clear();
            // Aufbau gleichungszeichen  im zurüchgebenend ts-Message-String
            Regex reg_first_equal =  new Regex("=");           
            

            // A null array throws here and a null element throws in Split; in both cases the list
            // keeps only the entries read before.
            for (int i = 0; i < SI_Server_msg.GetLength(0); i++)
            {

                // Split cuts at the first '=' only: "server_name=Alpha" gives two parts, "a=b=c"
                // gives "a" and "b=c", "flag" gives one, and "server_name=" gives the name plus an
                // empty value.
                String[] _nam_value = reg_first_equal.Split(SI_Server_msg[i], 2);
                // Only exactly two parts are kept, so entries without '=' are dropped without
                // notice.
                if (_nam_value.GetLength(0) == 2)
                {                    
                    // Add throws ArgumentException on a key that appears twice in the array; the
                    // entries read before it stay loaded.
                    innerlist.Add(_nam_value[0], _nam_value[1]);
                }

            }

            // Always true; problems show up only as exceptions from the loop or as missing keys.
            return true;
        }

        #region gets

        /// <summary> 
        ///  gibt den Wert der übergebenen aus der Serverinfo stammenden Parameter zurück 
        ///  der wert besteht immer aus einem String der  in der Serverinfo verwendet wird.
        /// </summary>
        /// <param name="key">gültige Keys sind z.B. server_name , server_maxusers , server_bytessend  u. v.m. </param>
        /// <returns>der gewünschte Wert oder false wenn falscher key verwendet wird</returns>
        public string GetDirektAccess(string key)
        {
            // TryGetValue writes null into _value on a miss, so the initial "false" is overwritten
            // and the next line has to set it again.
            string _value = "false";
            // A stored value of "false" looks the same as a missing key; use the overload with
            // succsees to tell them apart.
            if (!innerlist.TryGetValue(key, out _value)) _value = "false";
            return _value;
           
        }

        /// <summary> 
        /// gibt den Wert der übergebenen aus der Serverinfo stammenden Parameter zurück der wert besteht immer aus
        /// einem String der  in der Serverinfo verwendet wird.
        /// </summary>
        /// <param name="key">gültige Keys sind z.B. server_name , server_maxusers , server_bytessend  u. v.m. </param>
        /// <param name="succsees"> true wenn key-Value gefunden</param>
        /// <returns>der gewünschte Wert oder false wenn falscher key verwendet wird</returns>
        public string GetDirektAccess(string key,out bool succsees)
        {
            string _value = "false";
            // succsees is false only for a missing key; the returned text is then "false", as in
            // the single-argument overload.
            succsees = innerlist.TryGetValue(key, out _value);
            if (!succsees) _value = "false";
            return _value;
        }

        /// <summary> 
        ///  gibt die zur verfügbung stehenden keys eines Servers an diese können mit 
        ///  <see cref="GetDirektAccess(string)"/> benutzt werden um das entsprechende Value aus der 
        ///  Serverinfo-Liste zu lade
        /// </summary>
        /// <returns>stringarray mit allen keys</returns>
        public string[] GetKeys()
        {
            // Returns a copy, so callers can change the array without touching the list; GetValues
            // lists the values in the same order as long as nothing is loaded in between.
            return new List<string>(innerlist.Keys).ToArray();
        }

        /// <summary> 
        ///  gibt die zur verfügbung stehenden values eines Servers an
        /// </summary>
        /// <returns>stringarray mit allen values</returns>
        public string[] GetValues()
        {
            return new List<string>(innerlist.Values).ToArray();
        }
        #endregion

        #region Properties
        /// <summary> id oder -1 bei fehler </summary>
        public int Id
        {
            get {
                    string _serv_id = "-1";
                    if (!innerlist.TryGetValue("server_id", out _serv_id)) _serv_id = "-1";
                    // The -1 fallback only covers a missing key; a present but non-numeric or
                    // empty value throws FormatException, and one beyond the int range throws
                    // OverflowException. The same holds for every numeric property below.
                    return Convert.ToInt32(_serv_id);
                }
        }

        /// <summary> name oder leer </summary>
        public string Name
        {
            get {
                    string _serv_name = "";
                    // String properties return "" for a missing key; a present key always has a
                    // non-null value because Split never yields null.
                    if (!innerlist.TryGetValue("server_name", out _serv_name)) _serv_name = "";
                    return _serv_name;
                }
        }

        /// <summary> plattform oder leer </summary>
        public string Plattform
         {
             get {
                    string _serv_plattform = "";
                    if (!innerlist.TryGetValue("server_platform", out _serv_plattform)) _serv_plattform = "";
                    return _serv_plattform;
                 }
         }

        /// <summary> welcome_msg oder leer </summary>
        public string Welcome_msg
        {
             get {
                    string _serv_welcome_msg = "";
                    if (!innerlist.TryGetValue("server_welcomemessage", out _serv_welcome_msg)) _serv_welcome_msg = "";
                    return _serv_welcome_msg;
                 }
        }

        /// <summary> url oder leer </summary>
        public string WebpostLinkUrl 
        {
            get
            {
                string _serv_linkurl = "";
                if (!innerlist.TryGetValue("server_webpost_linkurl", out _serv_linkurl)) _serv_linkurl = "";
                return _serv_linkurl;
            }
       }

        /// <summary> post url oder leer </summary>
        public string Webpost_PostUrl 
        {
            get
            {
                string _serv_posturl = "";
                if (!innerlist.TryGetValue("server_webpost_posturl", out _serv_posturl)) _serv_posturl = "";
                return _serv_posturl;
            }
        }

        /// <summary> gibt 1 wenn Server Passwort geschützt oder 0 </summary>
        public int Has_password
        {
            get
            {
                string _serv_haspassword = "";
                // No fallback here: a missing key leaves null, and Convert.ToInt32 returns 0 for
                // null, so a missing entry reads as 0 rather than -1.
                innerlist.TryGetValue("server_password", out _serv_haspassword);
                return Convert.ToInt32(_serv_haspassword);
            }
        }

        /// <summary> gibt 1 wenn CLan Server oder 0 </summary>
        public int IsClanServer
        {
            get
            {
                string _serv_clanserver = "";
                // As with Has_password, a missing "server_clan_server" reads as 0.
                innerlist.TryGetValue("server_clan_server", out _serv_clanserver);
                return Convert.ToInt32(_serv_clanserver);

            }
        }

        /// <summary> udpport oder leer </summary>
        public string Udp_port
        {
            get
            {
                string _serv_udpport = "";
                if (!innerlist.TryGetValue("server_udpport", out _serv_udpport)) _serv_udpport = "";
                return _serv_udpport;
            }
        }

        /// <summary> maxusers oder -1 bei fehler </summary>
        public int Max_users
        {
            get
            {
                string _serv_maxnrusers = "-1";
                if (!innerlist.TryGetValue("server_maxusers", out _serv_maxnrusers)) _serv_maxnrusers = "-1";
                return Convert.ToInt32(_serv_maxnrusers);
            }
        }

        /// <summary> send Packages  oder -1 bei fehler </summary>
        public long SendPackets
        {
            get
            {
                string _serv_sendpackets = "-1";
                if (!innerlist.TryGetValue("server_packetssend", out _serv_sendpackets)) _serv_sendpackets = "-1";
                // Packet and byte counters use Int64 because totals past 2147483647 would overflow
                // an int; the uptime and bandwidth values stay Int32.
                return Convert.ToInt64(_serv_sendpackets);

            }
        }

        /// <summary> send Bytes  oder -1 bei fehler </summary>
        public long SendBytes
        {
            get {
                    string _serv_sendbytes = "-1";
                    if (!innerlist.TryGetValue("server_bytessend", out _serv_sendbytes)) _serv_sendbytes = "-1";
                    return Convert.ToInt64(_serv_sendbytes);
                 }
        }

        /// <summary> receive Packages  oder -1 bei fehler </summary>
        public long ReceivedPackets
        {
            get
            {
                string _serv_receivedpackets = "-1";
                if (!innerlist.TryGetValue("server_packetsreceived", out _serv_receivedpackets)) _serv_receivedpackets = "-1";
                return Convert.ToInt64(_serv_receivedpackets);

            }
        }

        /// <summary> receive Bytes  oder -1 bei fehler </summary>
        public long ReceivedBytes
        {
            get {
                    string _serv_receivedbytes = "-1";
                    if (!innerlist.TryGetValue("server_bytesreceived", out _serv_receivedbytes)) _serv_receivedbytes = "-1";
                    return Convert.ToInt64(_serv_receivedbytes);
                }
        }

        /// <summary> uptime  oder -1 bei fehler  in Sekunden</summary>
        public int UpTime
        {
            get
            {
                string _serv_uptime = "-1";
                if (!innerlist.TryGetValue("server_uptime", out _serv_uptime)) _serv_uptime = "-1";
                // In seconds; Int32 holds about 68 years, e.g. 86400 for one day.
                return Convert.ToInt32(_serv_uptime);
            }
        }

        /// <summary> posiniereter curuser  oder -1 bei fehler </summary>
        public int CurUsersCount
        {
            get {
                    string _serv_curuserscount = "-1";
                    if (!innerlist.TryGetValue("server_currentusers", out _serv_curuserscount)) _serv_curuserscount = "-1";
                    return Convert.ToInt32(_serv_curuserscount);
                }
        }

        /// <summary> posiniereter Current Channel  oder -1 bei fehler </summary>
        public int CurChannelCount
        {
            get {
                    string _serv_curchannelcount = "-1";
                    if (!innerlist.TryGetValue("server_currentchannels", out _serv_curchannelcount)) _serv_curchannelcount = "-1";
                    return Convert.ToInt32(_serv_curchannelcount);
                }
        }

        /// <summary> posiniereter bwInLastsec  oder -1 bei fehler </summary>
        public int BwInLastsec
        {
            get {
                    string _serv_bwin_last_sek = "-1";
                    if (!innerlist.TryGetValue("server_bwinlastsec", out _serv_bwin_last_sek)) _serv_bwin_last_sek = "-1";
                    return Convert.ToInt32(_serv_bwin_last_sek);
                }
        }

        /// <summary> posiniereter bwOutLastsec  oder -1 bei fehler </summary>
        public int BwOutLastsec
        {
            get
            {
                string _serv_bwout_last_sek = "-1";
                if (!innerlist.TryGetValue("server_bwoutlastsec", out _serv_bwout_last_sek)) _serv_bwout_last_sek = "-1";
                return Convert.ToInt32(_serv_bwout_last_sek);
            }
        }

        /// <summary> posiniereter bwInLastmin  oder -1 bei fehler </summary>
        public int BwInLastmin
        {
            get
            {
                string _serv_bwin_last_min = "-1";
                if (!innerlist.TryGetValue("server_bwinlastmin", out _serv_bwin_last_min)) _serv_bwin_last_min = "-1";
                return Convert.ToInt32(_serv_bwin_last_min);
            }
        }

        /// <summary> posiniereter bwOutLastmin  oder -1 bei fehler </summary>
        public int BwOutLastmin
        {
            get {
                    string _serv_bwout_last_min = "-1";
                    if (!innerlist.TryGetValue("server_bwoutlastmin", out _serv_bwout_last_min)) _serv_bwout_last_min = "-1";
                    return Convert.ToInt32(_serv_bwout_last_min);
                }
        }
       #endregion
    }
}
