/*
 * Acts as the plugin host. The constructor scans the "plugins" folder beside the launcher and
 * creates each exported non-abstract IPlugin type, hands it this host and its saved global
 * settings, and calls its Initialize. Plugins read the current profile through Profile and
 * subscribe to OnLaunch, which Launch raises. SaveGlobalPluginSettings writes the global settings
 * of the loaded plugins back into one XML list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using LorlaRio.PluginInterface;
using LorlaRio.Types;

namespace LorlaRio
{
	/// <summary>
	/// Plugin host: loads the plugins from the "plugins" folder beside the program, keeps their
	/// global settings and tells them when a game is launched.
	/// </summary>
	public class PluginServices : IPluginHost
	{
		private AvailablePlugins availablePlugins = new AvailablePlugins();

		/// <summary>
		/// The open profile editor, otherwise null.
		/// </summary>
		public ProfileEditorForm RenretraLauncher = null;

		public event LaunchEventHandler OnLaunch;

		public PluginServices()
		{
			FindPlugins(LorlaRioConfig.LauncherPath + Path.DirectorySeparatorChar + "plugins");
		}

		public AvailablePlugins AvailablePlugins { get { return availablePlugins; } }

		public IProfile Profile
		{
			get
			{
				// An open editor's current page contents come first; otherwise the static current
				// profile is used, and with neither of them plugins get null.
				if (RenretraLauncher != null)
				{
					return new PluginProfileAdapter(RenretraLauncher.Settings);
				}
				if (ProfileEditorForm.CurrentProfile != null)
				{
					return new PluginProfileAdapter(ProfileEditorForm.CurrentProfile);
				}
				return null;
			}
		}

		public void FindPlugins(string path)
		{
			// Clearing first lets a rescan replace the list instead of adding duplicates; a
			// missing folder leaves the list empty.
			availablePlugins.Clear();
			if (!Directory.Exists(path))
			{
				return;
			}
			List<PluginProfile> globalSettings = LoadGlobalPluginSettings();
			foreach (string file in Directory.GetFiles(path, "*.dll"))
			{
				try
				{
					// A failure anywhere in one file (a bad assembly, or a constructor or
					// Initialize that throws) skips that file's remaining types, while plugins
					// already added from it stay in the list.
					foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
					{
						if (type.IsAbstract || type.GetInterface(typeof(IPlugin).FullName) == null)
						{
							continue;
						}
						AvailablePlugin plugin = new AvailablePlugin();
						plugin.Instance = (IPlugin)Activator.CreateInstance(type);
						plugin.Instance.Host = this;
						// Saved settings are matched by plugin Name; a plugin with no saved entry
						// gets an empty PluginProfile, not null.
						plugin.Instance.GlobalSettings = globalSettings.Find(delegate(PluginProfile p) { return p.Name == plugin.Instance.Name; }) ?? new PluginProfile();
						plugin.Instance.Initialize();
						availablePlugins.Add(plugin);
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "PluginServices: no plugin loaded from " + file + ": " + ex.Message);
				}
			}
		}

		public void Launch()
		{
			if (OnLaunch != null)
			{
				OnLaunch();
			}
		}

		private static List<PluginProfile> LoadGlobalPluginSettings()
		{
			try
			{
				using (FileStream fs = new FileStream(LorlaRioConfig.PluginSettingsFile, FileMode.Open, FileAccess.Read))
				{
					return (List<PluginProfile>)new XmlSerializer(typeof(List<PluginProfile>)).Deserialize(fs);
				}
			}
			catch
			{
				// A missing or malformed file yields an empty list, so every plugin starts with an
				// empty PluginProfile.
				return new List<PluginProfile>();
			}
		}

		public void SaveGlobalPluginSettings()
		{
			List<PluginProfile> settings = new List<PluginProfile>();
			foreach (AvailablePlugin plugin in availablePlugins)
			{
				if (plugin.Instance.GlobalSettings != null)
				{
					PluginProfile profile = new PluginProfile(plugin.Instance.GlobalSettings);
					// The name is set to the plugin's own Name so that FindPlugins can match the
					// entry again on the next load.
					profile.Name = plugin.Instance.Name;
					settings.Add(profile);
				}
			}
			try
			{
				using (FileStream fs = new FileStream(LorlaRioConfig.PluginSettingsFile, FileMode.Create))
				{
					new XmlSerializer(typeof(List<PluginProfile>)).Serialize(fs, settings);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "PluginServices: can't save plugin settings: " + ex.Message);
			}
		}
	}
}

namespace LorlaRio.Types
{
	/// <summary>
	/// A loaded plugin.
	/// </summary>
	public class AvailablePlugin
	{
		public IPlugin Instance = null;
	}

	/// <summary>
	/// The loaded plugins; Find looks them up by IPlugin.Name.
	/// </summary>
	public class AvailablePlugins : List<AvailablePlugin>
	{
		public AvailablePlugin Find(string name)
		{
			return base.Find(delegate(AvailablePlugin plugin) { return plugin.Instance.Name == name; });
		}
	}
}
