/*
 * Holds a mods profile for XML serialization: an Activated flag stored as an attribute, and a list
 * of mod names stored as "mods" elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using LorlaRio.PluginInterface;

namespace LorlaRio {
    public class ArmedAssault2ModsProfile : IArmedAssault2ModsProfile {
        private bool activated = false;
        private List<string> mods = new List<string>();

        [XmlAttribute]
        public bool Activated {
            get {
                return this.activated;
            } set {
                this.activated = value;
            }
        }

        [XmlElement("mods")]
        public List<string> Mods {
            get {
                return this.mods;
            } set {
                this.mods = value;
            }
        }

        /// <summary>
        /// Linear, case-insensitive search over Mods; a null mod throws on the Equals call.
        /// </summary>
        public bool ContainsMod(string mod) {
            foreach (string modName in this.mods) {
                if (mod.Equals(modName, StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }
    }
}
