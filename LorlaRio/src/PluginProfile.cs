/*
 * Holds a plugin's activation flag, name, version and key/value settings in a shape XmlSerializer
 * can write, with Activated stored as an XML attribute. The copy constructor takes all four values
 * from any IPluginProfile.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LorlaRio.PluginInterface;

namespace LorlaRio
{
	/// <summary>
	/// Settings of a plugin, saved in the profile under pluginsettings/plugin
	/// and as the global plugin settings.
	/// </summary>
	public class PluginProfile : IPluginProfile
	{
		private bool activated;
		private string name = "";
		private string version = "";
		private List<PluginSetting> settings = new List<PluginSetting>();

		public PluginProfile()
		{
		}

		public PluginProfile(IPluginProfile profile)
		{
			activated = profile.Activated;
			name = profile.Name;
			version = profile.Version;
			Settings = profile.Settings;
		}

		[XmlAttribute]
		public bool Activated { get { return activated; } set { activated = value; } }

		public string Name { get { return name; } set { name = value; } }

		public string Version { get { return version; } set { version = value; } }

		public List<PluginSetting> Settings
		{
			get { return settings; }
			// The setter copies the list, so later changes to the caller's list do not reach this
			// profile; a null value throws.
			set { settings = new List<PluginSetting>(value); }
		}
	}
}
