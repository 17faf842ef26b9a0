using LorlaRio.PluginInterface;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorlaRio
{
	/// <summary>
	/// encapsulates the activated state and named list of mods to be encoded 
	/// into an ArmedAssault generated mods string, for use as a Plugin parameter
	/// </summary>
	public class ArmedAssaultModsProfile : IArmedAssaultModsProfile
	{
		/// <summary>
		/// XML without the Activated attribute loads as activated.
		/// </summary>
		private bool activated = true;
		private List<string> mods = new List<string>();



		#region Properties

		[XmlAttribute]
		public bool Activated
		{
			get { return this.activated; }
			set { this.activated = value; }
		}

		[XmlElement("mods")]
		public List<string> Mods
		{
			get { return this.mods; }
			set { this.mods = value; }
		}
		#endregion


		public bool ContainsMod(string mod)
		{
			foreach (string s in this.mods)
			{
				 // Ordinal and case-insensitive, so "@CBA" matches "@cba"; a null mod throws,
				 // while null list entries never match.
				 if (mod.Equals(s, StringComparison.OrdinalIgnoreCase))
				 {
					 return true;
				 }
			}
			return false;
		}
		
	}
}
