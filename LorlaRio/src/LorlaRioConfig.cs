/*
 * Keeps the launcher's process-wide state in static members: the trace switch for logging, one
 * config object per game and the in-memory server list. All data files live in a "lorlaRio" folder
 * under the user's application-data folder, and profiles are stored as one XML file per name in
 * its "profiles" subfolder. The URLs come from the appSettings of the .config file, and the
 * overlay values come from the user settings. The shared GameServers list reaches its file only
 * through LoadGameServers, which replaces the list, and SaveGameServers, which writes it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace LorlaRio
{
	/// <summary>
	/// Central settings of the launcher: paths of the data files in the user's "lorlaRio" folder,
	/// saved profiles, the server list and the URLs from the program's .config file.
	/// </summary>
	public static class LorlaRioConfig
	{
		/// <summary>
		/// The level is read from the switch named LogSwitch in the config file; TraceWarning gates
		/// the warnings written here and by the plugin host.
		/// </summary>
		public static TraceSwitch LogSwitch = new TraceSwitch("LogSwitch", "lorlaRio log level");

		public static ArmedAssaultConfig Arma = new ArmedAssaultConfig();
		public static ArmedAssault2Config Arma2 = new ArmedAssault2Config();

		public static List<GameServerData> GameServers = new List<GameServerData>();

		private static string DataPath
		{
			get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "lorlaRio"; }
		}

		public static string LauncherPath
		{
			// This is the folder of the assembly itself, not the working directory; the plugin
			// host looks for plugins beside it.
			get { return Path.GetDirectoryName(typeof(LorlaRioConfig).Assembly.Location); }
		}

		public static string ProfilePath { get { return DataPath + Path.DirectorySeparatorChar + "profiles"; } }
		public static string FacePath { get { return DataPath + Path.DirectorySeparatorChar + "faces"; } }
		public static string Arma2FacePath { get { return DataPath + Path.DirectorySeparatorChar + "faces_arma2"; } }
		public static string SoundConfigFile { get { return DataPath + Path.DirectorySeparatorChar + "sounds.xml"; } }
		public static string Squadsfile { get { return DataPath + Path.DirectorySeparatorChar + "squads.xml"; } }
		public static string TsConfigFile { get { return DataPath + Path.DirectorySeparatorChar + "teamspeak.xml"; } }
		private static string GameServersFile { get { return DataPath + Path.DirectorySeparatorChar + "gameservers.xml"; } }
		internal static string PluginSettingsFile { get { return DataPath + Path.DirectorySeparatorChar + "plugins.xml"; } }

		public static string AutoUpdateURL { get { return ConfigurationManager.AppSettings["AutoUpdateURL"]; } }
		public static string ServerListURL { get { return ConfigurationManager.AppSettings["ServerListURL"]; } }
		public static string HelpURL { get { return ConfigurationManager.AppSettings["HelpURL"]; } }

		public static string TeamspeakOverlayExecutable
		{
			get { return Properties.Settings.Default.TeamspeakOverlayExecutable; }
			// The setter changes the value in memory only, while the nickname setter below also
			// saves the settings.
			set { Properties.Settings.Default.TeamspeakOverlayExecutable = value; }
		}

		public static string TeamspeakOverlayNickname
		{
			get { return Properties.Settings.Default.TeamspeakOverlayNickname; }
			set { Properties.Settings.Default.TeamspeakOverlayNickname = value; Properties.Settings.Default.Save(); }
		}

		private static string ProfileFile(string name)
		{
			// The name is used unchanged as the file name, e.g. "Editor profile" maps to
			// profiles/Editor profile.xml.
			return ProfilePath + Path.DirectorySeparatorChar + name + ".xml";
		}

		public static string[] ProfileNames
		{
			get
			{
				// Before the first profile is saved the folder is missing, and the result is an
				// empty array rather than an exception.
				if (!Directory.Exists(ProfilePath))
				{
					return new string[0];
				}
				string[] files = Directory.GetFiles(ProfilePath, "*.xml");
				for (int i = 0; i < files.Length; i++)
				{
					files[i] = Path.GetFileNameWithoutExtension(files[i]);
				}
				// File names are returned without ".xml" and sorted, e.g. b.xml and a.xml give
				// "a", "b".
				Array.Sort(files);
				return files;
			}
		}

		public static Profile GetProfile(string name)
		{
			// An empty name or a missing file returns null without loading, so callers must handle
			// null.
			if (name == "" || !File.Exists(ProfileFile(name)))
			{
				return null;
			}
			return Profile.LoadProfile(ProfileFile(name));
		}

		public static void SaveProfile(Profile profile)
		{
			// The folder is created on the first save; the call does nothing when the folder
			// already exists.
			Directory.CreateDirectory(ProfilePath);
			profile.Save(ProfileFile(profile.Name));
		}

		public static void DeleteProfile(string name)
		{
			File.Delete(ProfileFile(name));
		}

		public static void LoadGameServers()
		{
			try
			{
				using (FileStream fs = new FileStream(GameServersFile, FileMode.Open, FileAccess.Read))
				{
					// This assigns a new list to the field, so any reference to the old list held
					// elsewhere does not see the loaded servers.
					GameServers = (List<GameServerData>)new XmlSerializer(typeof(List<GameServerData>)).Deserialize(fs);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(LogSwitch.TraceWarning, "LorlaRioConfig: Can't read game servers (" + GameServersFile + "): " + ex.Message);
				// A missing or unreadable file logs a warning and leaves an empty list, so
				// GameServers is not left null.
				GameServers = new List<GameServerData>();
			}
		}

		public static void SaveGameServers()
		{
			Directory.CreateDirectory(DataPath);
			// FileMode.Create truncates an existing file, so the whole list is rewritten on every
			// save.
			using (FileStream fs = new FileStream(GameServersFile, FileMode.Create))
			{
				new XmlSerializer(typeof(List<GameServerData>)).Serialize(fs, GameServers);
			}
		}
	}
}
