/*
 * Holds one channel of a voice server, parsed from a tab-separated channel-list line.
 * LoadFromCLSubString fills the read-only fields, the flag properties each test bits of the parsed
 * flags value, and CodecAsString maps the codec number to a label. CompareTo sorts channels by
 * Order and then by Name, while Playerlist is a separate name-to-number map the class only stores.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

using Microsoft.VisualBasic;
using System.Linq;
using System.IO.Ports;
namespace LorlaRio {
        public class ChannelInfo : IComparable {
                private int id;
                private int codec;
                private int parent;
                private int order;
                private int maxusers;
                private string name;
                private string topic;
                private int flags;

                /// <summary>
                /// Created empty by the constructor; nothing in this class reads or fills it.
                /// </summary>
                private Dictionary<string, int> playerlist;

                public int Id {
                        get {
                                return id;
                        }
                }

                public int Codec {
                        get {
                                return codec;
                        }
                }

                public string CodecAsString {
                        get {
                                // Indexes 0 through 12 map to labels, so codec 5 returns Speex
                                // 3.4, while -1 or 13 fall outside the table and return Codec
                                // unknown.
                                string[] codecNames = new string[]
                                {
                                        "CELP 5.2" // 0
					, "CELP 6.3"    // 1
					, "GSM 14.8"    // 2
					, "GSM 16.4"    // 3
					, "Windows CELP 5.2"    // 4
					, "Speex 3.4"   // 5
					, "Speex 5.2"   // 6
					, "Speex 7.2"   // 7
					, "Speex 9.3"   // 8
					, "Speex 12.3"  // 9
					, "Speex 16.3"  // 10
					, "Speex 19.5"  // 11
					, "Speex 25.9" // 12
                                };
                                if(codec < 0 || codec > codecNames.GetUpperBound(0)) {
                                        return "Codec unknown";
                                }
                                else {
                                        return codecNames[codec];
                                }
                        }
                }

                public int Parent {
                        get {
                                return parent;
                        }
                }

                public int Order {
                        get {
                                return order;
                        }
                }

                public int Maxusers {
                        get {
                                return maxusers;
                        }
                }

                public string Name {
                        get {
                                return name;
                        }
                }

                public string Topic {
                        get {
                                return topic;
                        }
                }

                /// <summary>
                /// Returns true when bit 0x01 of flags is clear and false when it is set.
                /// </summary>
                public bool Is_registerd {
                        get {
                                if((this.flags & 0x01) == 0)
                                        return true;
                                else
                                        return false;
                        }
                }

                /// <summary>
                /// This and the password and default-channel properties test bits 0x02, 0x04 and
                /// 0x10 respectively, each true when its bit is set.
                /// </summary>
                public bool Is_moderated {
                        get {
                                if((this.flags & 0x02) == 0)
                                        return false;
                                else
                                        return true;
                        }
                }

                public bool Is_pw_required {
                        get {
                                if((this.flags & 0x04) == 0)
                                        return false;
                                else
                                        return true;
                        }
                }

                /// <summary>
                /// Depends on parent rather than flags: any parent id other than -1 counts as a
                /// subchannel.
                /// </summary>
                public bool Is_subchannel {
                        get {
                                if(parent != -1)
                                        return true;
                                else
                                        return false;
                        }
                }

                public bool Is_defaultchannel {
                        get {
                                if((this.flags & 0x10) == 0)
                                        return false;
                                else
                                        return true;
                        }
                }

                public Dictionary<string, int> Playerlist {
                        get { return this.playerlist; }
                        set { this.playerlist = value; }
                }

                public ChannelInfo() {
                        this.playerlist = new Dictionary<string, int>();
                }

                public bool LoadFromCLSubString(string CL_Server_msg) {
                        // Splitting on tabs and dropping the first empty entry and the first [TS]
                        // marker leaves id at index 0, codec 1, parent 2, order 3, maxusers 4,
                        // name 5, flags 6 and topic 8.
                        List<string> CL_elements = new List<string>(CL_Server_msg.Split('\t'));
                        CL_elements.Remove("");
                        CL_elements.Remove("[TS]");

                        // Fewer than nine fields returns false and leaves every field unchanged.
                        if(CL_elements.Count < 9)
                                return false;

                        // A non-numeric field makes Convert.ToInt32 throw instead of returning
                        // false, and fields assigned before it keep their new values.
                        id = Convert.ToInt32(CL_elements[0]);
                        codec = Convert.ToInt32(CL_elements[1]);
                        parent = Convert.ToInt32(CL_elements[2]);
                        order = Convert.ToInt32(CL_elements[3]);
                        maxusers = Convert.ToInt32(CL_elements[4]);
                        // Surrounding double quotes and spaces are trimmed from name and topic, so
                        // "Lobby" becomes Lobby.
                        name = CL_elements[5].Trim("\" ".ToCharArray());
                        flags = Convert.ToInt32(CL_elements[6]);
                        topic = CL_elements[8].Trim("\" ".ToCharArray());
                        return true;
                }

                /// <summary>
                /// Ties on Order are broken by a culture-sensitive comparison of Name; any argument
                /// that is not a ChannelInfo throws ArgumentException.
                /// </summary>
                public int CompareTo(object obj) {
                        if(obj is ChannelInfo) {
                                ChannelInfo other = (ChannelInfo)obj;
                                int retVal = this.Order.CompareTo(other.Order);
                                if(retVal != 0) return retVal;
                                return this.Name.CompareTo(other.Name);
                        }
                        else {
                                throw new ArgumentException("object is not of type TSInfo.channelinfo");
                        }
                }
        }
}
