/*
 * Starts a configured set of programs for one Profile: an external application, a TeamSpeak
 * client, a TeamSpeak overlay, plugins, and then one of two ArmA games. Launch calls the
 * per-program methods in a fixed order, and each of those first checks ProcessExists so that a
 * program already running is not started a second time. The two game launchers build a
 * command-line string from the profile and locate or create the player's profile file under My
 * Documents. They then rewrite identity fields in that file, refresh its Sound folder from an XML
 * list of SoundProfile entries, add server and mod switches and start the executable. Settings
 * come from the Profile passed in, from LorlaRioConfig and from the application's
 * Properties.Settings, and a Resources class exposes an embedded bitmap.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;
using System.ComponentModel;
using Microsoft.VisualBasic.FileIO;
using System.Text.RegularExpressions;

namespace LorlaRio
{
	/// <summary>
	/// All members are static; the only state held here is Plugins, besides the global
	/// LorlaRioConfig and Settings values that the methods read and, in the two-argument LaunchTSO,
	/// write.
	/// </summary>
	public static class Launcher
	{
		/// <summary>
		/// Single shared plugin host; Launch calls its Launch after the TeamSpeak tools and before
		/// the game, so plugins start in that slot of the sequence.
		/// </summary>
		public static PluginServices Plugins = new PluginServices();
		/// <summary>
		/// Runs the enabled steps in order: external application, TeamSpeak, overlay, plugins, then
		/// the game. Each enabled step is followed by a 500 ms pause, even when the step returned
		/// early because its process was already running. Plugins run unconditionally and with no
		/// pause.
		/// </summary>
		public static void Launch(Profile currentprofile)
		{
			if (currentprofile.ExternalApplicationSettings.Activated == true) {
				Launcher.LaunchExternalApplication(currentprofile.ExternalApplicationSettings);
				System.Threading.Thread.Sleep(500);
			}
			if (currentprofile.TeamspeakSettings.Activated == true) {
				Launcher.LaunchTS(currentprofile.TeamspeakSettings);
				System.Threading.Thread.Sleep(500);
			}
			if (currentprofile.Teamspeakoverlaysettings.Activated == true) {
				// With AdjustTsoNickname set, the two-argument overload first copies the TeamSpeak
				// nickname into the overlay config before starting the overlay.
				if (LorlaRio.Properties.Settings.Default.AdjustTsoNickname == true) {
					Launcher.LaunchTSO(currentprofile.Teamspeakoverlaysettings, currentprofile.TeamspeakSettings);
				} else {
					Launcher.LaunchTSO(currentprofile.Teamspeakoverlaysettings);
				}
				System.Threading.Thread.Sleep(500);
			}
			Launcher.Plugins.Launch();
			// ArmA 2 takes precedence: if both game entries are activated, only LaunchArmA2 runs.
			if (currentprofile.ArmedAssault2.Activated == true) {
				// Start ArmA2
				Launcher.LaunchArmA2(currentprofile);
				System.Threading.Thread.Sleep(500);
			} else if (currentprofile.ArmedAssault.Activated == true) {
				// Start ArmA
				Launcher.LaunchArmA(currentprofile);
				System.Threading.Thread.Sleep(500);
			}
		}
		public static void LaunchTS(TeamspeakProfile settings)
		{
			if (ProcessExists("teamspeak") == true) {
				Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceInfo, "not starting teamspeak: teamspeak.exe is already running");
				return;
			}
			string tsadress = "teamspeak://" + settings.ServerData.ServerAdr + ":" + settings.ServerData.ServerPort;
			if (settings.ServerData.NickName != "") {
				tsadress += "?nickname=" + settings.ServerData.NickName;
			}
			if (settings.ServerData.PassWord != "") {
				tsadress += "?password=" + settings.ServerData.PassWord;
			}
			if (settings.ServerData.LoginName != "") {
				tsadress += "?loginname=" + settings.ServerData.LoginName;
			}
			if (settings.ServerData.Channel != "") {
				tsadress += "?channel=" + settings.ServerData.Channel;
			}
			System.Diagnostics.Process.Start(tsadress);
		}
		/// <summary>
		/// Builds the ArmA command line, prepares the player's profile folder and files, then
		/// starts the game. Any failure before the start shows a message and returns without
		/// launching, and the switches gathered so far are discarded.
		/// </summary>
		public static void LaunchArmA(Profile currentprofile)
		{
			if (ProcessExists("ARMA") == true) {
				Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceInfo, "not starting ArmA: ARMA.exe is already running");
				return;
			}
			// Every switch is added with a leading space, so a non-empty args string starts with a
			// space.
			string args;
			args = "";
			if (currentprofile.ArmedAssault.NoSplash == true) {
				args += " -nosplash";
			}
			if (currentprofile.ArmedAssault.Window == true) {
				args += " -window";
			}
			if (currentprofile.ArmedAssault.ResolutionActive == true) {
				args += " -x=" + currentprofile.ArmedAssault.ResolutionX + " -y=" + currentprofile.ArmedAssault.ResolutionY;
			}
			if (currentprofile.ArmedAssault.LimitMemoryActive == true) {
				args += " -maxmem=" + currentprofile.ArmedAssault.LimitMemory;
			}
			if (currentprofile.ArmedAssault.InitCommandActive == true) {
				// The init command is wrapped in quotes so that spaces inside it stay part of one
				// argument.
				args += " \"-init=" + currentprofile.ArmedAssault.InitCommand + "\"";
			}
			if (currentprofile.ArmedAssault.IslandPreloadActive == true) {
				args += " -world=" + currentprofile.ArmedAssault.IslandPreload;
			}
			if (currentprofile.ArmedAssault.ArmaConfigActive == true) {
				args += " -cfg=" + currentprofile.ArmedAssault.ArmaConfig;
			}
			if (currentprofile.ArmedAssault.OtherParamsActive == true) {
				// OtherParams is appended verbatim, so it may hold several switches.
				args += " " + currentprofile.ArmedAssault.OtherParams;
			}
			if (currentprofile.ArmedAssault.PlayerName != "") {
				// The name is converted to UTF-8 bytes, and those bytes are read back in the
				// system's default ANSI code page. Each non-ASCII character therefore becomes two
				// or more characters; for example, one accented letter turns into a two-character
				// sequence.
				args += " \"-name=" + System.Text.Encoding.Default.GetString(System.Text.Encoding.UTF8.GetBytes(currentprofile.ArmedAssault.PlayerName)) + "\"";
			}
			string playername;
			playername = currentprofile.ArmedAssault.PlayerName;
			// EncodedPlayerProfiles maps the entered name to the name used for the profile folder
			// and file; names not in the map are used unchanged.
			if (LorlaRioConfig.Arma.EncodedPlayerProfiles.ContainsKey(playername)) {
				playername = LorlaRioConfig.Arma.EncodedPlayerProfiles[playername];
			}

			string playerpath;
			string playerprofile;
			playerpath = "";
			playerprofile = "";
			// Profile lookup order is <MyDocuments>\ArmA\<name>.ArmAProfile, then
			// <MyDocuments>\ArmA Other Profiles\<name>\<name>.ArmAProfile; otherwise a new profile
			// is made in the second location. playerpath always ends with a backslash because
			// later code appends "Sound" to it directly.
			try {
				if (System.IO.File.Exists(SpecialDirectories.MyDocuments + "\\ArmA\\" + playername + ".ArmAProfile") == true) {
					playerpath = SpecialDirectories.MyDocuments + "\\ArmA\\";
					playerprofile = SpecialDirectories.MyDocuments + "\\ArmA\\" + playername + ".ArmAProfile";
				} else if (System.IO.File.Exists(SpecialDirectories.MyDocuments + "\\ArmA Other Profiles\\" + playername + "\\" + playername + ".ArmAProfile") == true) {
					playerpath = SpecialDirectories.MyDocuments + "\\ArmA Other Profiles\\" + playername + "\\";
					playerprofile = SpecialDirectories.MyDocuments + "\\ArmA Other Profiles\\" + playername + "\\" + playername + ".ArmAProfile";
				} else {
					// Create new ArmA Profile
					try {
						// A new profile is created by copying the first *.ArmAProfile found in the
						// main ArmA folder as a template; with none there, launching stops with an
						// error. GetFiles returns no defined order, so when several exist, which
						// template is used is not fixed.
						System.IO.Directory.CreateDirectory(SpecialDirectories.MyDocuments + "\\ArmA Other Profiles\\" + playername);
						string[] filedir = System.IO.Directory.GetFiles(SpecialDirectories.MyDocuments + Path.DirectorySeparatorChar + "ArmA", "*.ArmAProfile");
						if (filedir.GetLength(0) < 1) {
							string msg;
							msg = "Launcher: " + SpecialDirectories.MyDocuments + "\\ArmA\\*.ArmAProfile not found.";
							Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceError, msg);
							System.Windows.Forms.MessageBox.Show("Error while launching ArmA\n\n" + msg, "Error", MessageBoxButtons.OK);
							return;
						}
						// The copy does not overwrite, and the target cannot exist at this point
						// because both existence checks above failed.
						System.IO.File.Copy(filedir[0], SpecialDirectories.MyDocuments + "\\ArmA Other Profiles\\" + playername + "\\" + playername + ".ArmAProfile");
					} catch (Exception ex) {
						Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceError, "Launcher: Player(" + playername + ") dose not exists and can't be created - major errors may follow");
						System.Windows.Forms.MessageBox.Show(ex.Message);
						return;
					}
					playerpath = SpecialDirectories.MyDocuments + "\\ArmA Other Profiles\\" + playername + "\\";
					playerprofile = SpecialDirectories.MyDocuments + "\\ArmA Other Profiles\\" + playername + "\\" + playername + ".ArmAProfile";
				}
			} catch (Exception ex) {
				// The outer catch covers the existence checks and the path building; any error
				// here aborts the launch.
				Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "Launcher: Error while scanning for Players-Directory" + ex);
				System.Windows.Forms.MessageBox.Show(ex.Message);
				return;
			}
			// Copy custom face to \face.jpg
			if (currentprofile.ArmedAssault.Face != "") {
				try {
					// Copies the chosen face image from FacePath into the profile folder as
					// face.jpg, replacing an older one. On failure, Face is cleared on the profile
					// object, which makes the rewrite below restore the default face instead of
					// marking it Custom.
					System.IO.File.Copy(LorlaRioConfig.FacePath + "\\" + currentprofile.ArmedAssault.Face, playerpath + "\\face.jpg", true);
				} catch (Exception ex) {
					Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "Launcher: Copying custom face failed: (System:)" + ex);
					currentprofile.ArmedAssault.Face = "";
				}
			}
			//Replacements in Profile
			if (playerprofile.Length > 0) {
				System.IO.StreamReader profilereader;
				string profilecontent;
				// The whole profile is read into memory, edited as text with regexes and written
				// back over the same file; no copy of the old content is kept.
				profilereader = new StreamReader(playerprofile);
				profilecontent = profilereader.ReadToEnd();
				profilereader.Close();
				System.Text.RegularExpressions.Match match;
				// Add Class Identity if not exists
				match = System.Text.RegularExpressions.Regex.Match(profilecontent, "class Identity");
				if (!match.Success) {
					profilecontent += "\r\nclass Identity";
					profilecontent += "\r\n{";
					profilecontent += "\r\n\tface=\"Default\";";
					profilecontent += "\r\n\tglasses=\"None\";";
					profilecontent += "\r\n\tspeaker=\"dan\";";
					profilecontent += "\r\n\tpitch=1.000000;";
					profilecontent += "\r\n\tsquad=\"www.squad.example\";";
					profilecontent += "\r\n};";
				}
				// Squad
				Regex r1;
				// The dot does not match newlines, so each match runs from squad=" to the last ";
				// on the same line. Replace changes every such line in the file, not only the one
				// inside Identity.
				r1 = new Regex("squad=\".*\";");
				profilecontent = r1.Replace(profilecontent, "squad=\"" + currentprofile.ArmedAssault.Squad + "\";");
				// Custom Profil
				if (currentprofile.ArmedAssault.Face != "") {
					Regex r2;
					r2 = new Regex("face=\".*\";");
					// Every face entry in the file is set to Custom when a face image is
					// configured.
					profilecontent = r2.Replace(profilecontent, "face=\"Custom\";");
				}
				// Default Face if not custom
				if (currentprofile.ArmedAssault.Face == "") {
					Regex r2;
					// With no custom image, only a face already marked Custom is changed back to
					// DefaultFace; any other named face in the profile stays as it is.
					r2 = new Regex("face=\"Custom\";");
					profilecontent = r2.Replace(profilecontent, "face=\"" + LorlaRioConfig.Arma.DefaultFace + "\";");
				}
				// All SP-Missions active
				if (LorlaRio.Properties.Settings.Default.allSPMissions == true) {
					System.Text.RegularExpressions.Match m2;
					m2 = System.Text.RegularExpressions.Regex.Match(profilecontent, "activeKeys\\[\\].*");
					string s;
					s = "";
					s += "\r\nactiveKeys[]=";
					s += "\r\n{";
					s += "\r\n\"TT01\", \r\n\"TT02\", \r\n\"TT03\", \r\n\"TT04\", \r\n\"TT05\", \r\n\"TT06\", \r\n\"M01\",";
					s += "\r\n\"M02\", \r\n\"M03\", \r\n\"M04\", \r\n\"M05\", \r\n\"M06\", \r\n\"M07\",";
					s += "\r\n\"M08\", \r\n\"M09\"";
					s += "\r\n};";
					if (!m2.Success) {
						// Add activeKeys
						profilecontent += s;
					} else {
						// Replace activeKeys
						Regex r2;
						// Singleline lets .*? span lines, so the lazy match ends at the first "};"
						// after activeKeys[], and the count of 1 limits the change to the first
						// array.
						r2 = new Regex("activeKeys\\[\\].*?};", System.Text.RegularExpressions.RegexOptions.Singleline);
						profilecontent = r2.Replace(profilecontent, s, 1);
					}
				}
				// Clean Newlines
				Regex rn;
				rn = new Regex("\r\n\r\n");
				// This is one left-to-right pass in which each pair of CRLFs becomes one: a run of
				// four becomes two, and a run of three also becomes two. It removes the blank
				// lines the appended blocks add but does not collapse every run to one.
				profilecontent = rn.Replace(profilecontent, "\r\n");
				// Save cfg
				System.IO.StreamWriter writer;
				// false means the file is overwritten; the writer's default encoding is UTF-8.
				writer = new System.IO.StreamWriter(playerprofile, false);
				writer.Write(profilecontent);
				writer.Close();
			}
			// Refreshes <profile>\Sound: every file already in it is deleted, then the files of
			// the SoundProfile whose name equals SoundSettings.Selection are copied in. If the XML
			// cannot be read, the list is empty and the folder ends up empty.
			if (currentprofile.SoundSettings.Activated == true && playerpath != "") {
				System.IO.Directory.CreateDirectory(playerpath + "Sound");
				foreach (string file in System.IO.Directory.GetFiles(playerpath.Replace('\\', Path.DirectorySeparatorChar) + "Sound")) {
					System.IO.File.Delete(file);
				}
				List<SoundProfile> soundprofiles = new List<SoundProfile>();
				// XmlSerializer over List<SoundProfile> relies on SoundProfile's public fields and
				// its parameterless constructor.
				XmlSerializer sserial = new XmlSerializer(typeof(List<SoundProfile>));
				try {
					using (FileStream sfs = new FileStream(LorlaRioConfig.SoundConfigFile, FileMode.Open, FileAccess.Read)) {
						soundprofiles = (List<SoundProfile>)sserial.Deserialize(sfs);
					}
				} catch (Exception) {
					Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "Launcher: Can't read soundprofiles (" + LorlaRioConfig.SoundConfigFile + ")");
					soundprofiles = new List<SoundProfile>();
				}
				// Names are compared case-sensitively; if several profiles share the selected
				// name, all their files are copied, and later ones overwrite earlier files with
				// the same name.
				foreach (SoundProfile p in soundprofiles) {
					if (p.name == currentprofile.SoundSettings.Selection) {
						foreach (string file in p.files) {
							try {
								// Each file keeps its own name; a failed copy is logged and the
								// remaining files continue.
								System.IO.File.Copy(file, playerpath + "Sound\\" + System.IO.Path.GetFileName(file), true);
							} catch (Exception ex) {
								Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "Launcher: Can't copy soundfile: " + ex.Message);
							}
						}
					}
				}
			}
			// A null Server with the flag on adds nothing. For example, IPAddress "host" and Port
			// 2302 give " -connect=host -port=2302", with -password only when one is set.
			if (currentprofile.GameserverSettings.Activated == true) {
				if (currentprofile.GameserverSettings.Server != null) {
					args += " -connect=" + currentprofile.GameserverSettings.Server.IPAddress;
					args += " -port=" + currentprofile.GameserverSettings.Server.Port;
					if (currentprofile.GameserverSettings.Server.Password != "") {
						args += " -password=" + currentprofile.GameserverSettings.Server.Password;
					}
				}
			}
			if (currentprofile.ModSettings.Activated == true) {
				if (currentprofile.ModSettings.Mods.Count > 0) {
					args += " -mod=";
					// GetDirectoryName gives the folder holding the executable. If that path ends
					// with "beta" in any case, beta is put first in the mod list unless the user
					// listed it. Example: an exe in ...\beta with mods @A and @B gives "
					// -mod=beta;@A;@B".
					if (Path.GetDirectoryName(LorlaRioConfig.Arma.ArmedAssaultExecutable).EndsWith("beta", StringComparison.OrdinalIgnoreCase) == true && currentprofile.ModSettings.ContainsMod("beta") == false) {
						args += "beta;";
					}
					foreach (string mod in currentprofile.ModSettings.Mods) {
						args += mod + ";";
					}
					// Drops the trailing semicolon left by the loop; Mods.Count > 0 guarantees
					// there is one.
					args = args.Remove(args.Length - 1);
				} else {
					//mod to avoid crash on single beta versions
					if (Path.GetDirectoryName(LorlaRioConfig.Arma.ArmedAssaultExecutable).EndsWith("beta", StringComparison.OrdinalIgnoreCase) == true) {
						args += " -mod=beta";
					}
				}
			} else {
				//mod to avoid crash on single beta versions
				if (Path.GetDirectoryName(LorlaRioConfig.Arma.ArmedAssaultExecutable).EndsWith("beta", StringComparison.OrdinalIgnoreCase) == true) {
					args += " -mod=beta";
				}
			}
			{
				// The working directory is the configured game folder, not necessarily the
				// executable's folder.
				System.Diagnostics.Process p = new System.Diagnostics.Process();
				p.StartInfo.FileName = LorlaRioConfig.Arma.ArmedAssaultExecutable;
				p.StartInfo.WorkingDirectory = LorlaRioConfig.Arma.ArmedAssaultDirectory;
				p.StartInfo.Arguments = args;
				try {
					p.Start();
				} catch (Exception ex) {
					// A failed start is reported and the launcher stays open.
					string msg = "Launcher: " + p.StartInfo.FileName + " can't be started: " + ex.Message;
					Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceError, msg);
					System.Windows.Forms.MessageBox.Show("Error while launching ArmA\n\n" + msg, "Error", MessageBoxButtons.OK);
					return;
				}
				// Only reached after a successful start; Application.Exit closes the launcher's
				// windows.
				if (LorlaRio.Properties.Settings.Default.CloseAfterLaunch == true) {
					Application.Exit();
				}
			}
		}
		/// <summary>
		/// Same flow as LaunchArmA but with the ArmA 2 paths, the .ArmA2Profile extension and the
		/// ArmedAssault2 settings. It also offers -winxp and -cpucount and does not touch
		/// activeKeys.
		/// </summary>
		public static void LaunchArmA2(Profile currentprofile)
		{
			if (ProcessExists("ARMA2") == true) {
				Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceInfo, "not starting ArmA: ARMA2.exe is already running");
				return;
			}
			string args;
			args = "";
			if (currentprofile.ArmedAssault2.NoSplash == true) {
				args += " -nosplash";
			}
			if (currentprofile.ArmedAssault2.Window == true) {
				args += " -window";
			}
			if (currentprofile.ArmedAssault2.WinXp == true) {
				args += " -winxp";
			}
			if (currentprofile.ArmedAssault2.ResolutionActive == true) {
				args += " -x=" + currentprofile.ArmedAssault2.ResolutionX + " -y=" + currentprofile.ArmedAssault2.ResolutionY;
			}
			if (currentprofile.ArmedAssault2.LimitMemoryActive == true) {
				args += " -maxmem=" + currentprofile.ArmedAssault2.LimitMemory;
			}
			if (currentprofile.ArmedAssault2.CpuCountActive == true) {
				args += " -cpucount=" + currentprofile.ArmedAssault2.CpuCount;
			}
			if (currentprofile.ArmedAssault2.InitCommandActive == true) {
				args += " \"-init=" + currentprofile.ArmedAssault2.InitCommand + "\"";
			}
			if (currentprofile.ArmedAssault2.IslandPreloadActive == true) {
				args += " -world=" + currentprofile.ArmedAssault2.IslandPreload;
			}
			if (currentprofile.ArmedAssault2.Arma2ConfigActive == true) {
				args += " -cfg=" + currentprofile.ArmedAssault2.Arma2Config;
			}
			if (currentprofile.ArmedAssault2.OtherParamsActive == true) {
				args += " " + currentprofile.ArmedAssault2.OtherParams;
			}
			if (currentprofile.ArmedAssault2.PlayerName != "") {
				// Same UTF-8-to-ANSI reinterpretation as for ArmA.
				args += " \"-name=" + System.Text.Encoding.Default.GetString(System.Text.Encoding.UTF8.GetBytes(currentprofile.ArmedAssault2.PlayerName)) + "\"";
			}
			string playername;
			playername = currentprofile.ArmedAssault2.PlayerName;
			if (LorlaRioConfig.Arma2.EncodedPlayerProfiles.ContainsKey(playername)) {
				playername = LorlaRioConfig.Arma2.EncodedPlayerProfiles[playername];
			}
			string playerpath;
			string playerprofile;
			playerpath = "";
			playerprofile = "";
			try {
				// Lookup order mirrors LaunchArmA: the main ArmA 2 folder first, then ArmA 2 Other
				// Profiles\<name>\, then creation from a template.
				if (System.IO.File.Exists(SpecialDirectories.MyDocuments + "\\ArmA 2\\" + playername + ".ArmA2Profile") == true) {
					playerpath = SpecialDirectories.MyDocuments + "\\ArmA 2\\";
					playerprofile = SpecialDirectories.MyDocuments + "\\ArmA 2\\" + playername + ".ArmA2Profile";
				} else if (System.IO.File.Exists(SpecialDirectories.MyDocuments + "\\ArmA 2 Other Profiles\\" + playername + "\\" + playername + ".ArmA2Profile") == true) {
					playerpath = SpecialDirectories.MyDocuments + "\\ArmA 2 Other Profiles\\" + playername + "\\";
					playerprofile = SpecialDirectories.MyDocuments + "\\ArmA 2 Other Profiles\\" + playername + "\\" + playername + ".ArmA2Profile";
				} else {
					// Create new ArmA Profile
					try {
						System.IO.Directory.CreateDirectory(SpecialDirectories.MyDocuments + "\\ArmA 2 Other Profiles\\" + playername);
						string[] filedir = System.IO.Directory.GetFiles(SpecialDirectories.MyDocuments + Path.DirectorySeparatorChar + "ArmA 2", "*.ArmA2Profile");
						if (filedir.GetLength(0) < 1) {
							string msg;
							msg = "Launcher: " + SpecialDirectories.MyDocuments + "\\ArmA 2\\*.ArmA2Profile not found.";
							Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceError, msg);
							System.Windows.Forms.MessageBox.Show("Error while launching ArmA\n\n" + msg, "Error", MessageBoxButtons.OK);
							return;
						}
						System.IO.File.Copy(filedir[0], SpecialDirectories.MyDocuments + "\\ArmA 2 Other Profiles\\" + playername + "\\" + playername + ".ArmA2Profile");
					} catch (Exception ex) {
						Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceError, "Launcher: Player(" + playername + ") dose not exists and can't be created - major errors may follow");
						System.Windows.Forms.MessageBox.Show(ex.Message);
						return;
					}
					playerpath = SpecialDirectories.MyDocuments + "\\ArmA 2 Other Profiles\\" + playername + "\\";
					playerprofile = SpecialDirectories.MyDocuments + "\\ArmA 2 Other Profiles\\" + playername + "\\" + playername + ".ArmA2Profile";
				}
			} catch (Exception ex) {
				Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "Launcher: Error while scanning for Players-Directory" + ex);
				System.Windows.Forms.MessageBox.Show(ex.Message);
				return;
			}
			// Copy custom face to \face.jpg
			if (currentprofile.ArmedAssault2.Face != "") {
				try {
					// Uses Arma2FacePath, a separate face folder from the one ArmA uses; clearing
					// Face on failure again makes the rewrite restore the default face.
					System.IO.File.Copy(LorlaRioConfig.Arma2FacePath + "\\" + currentprofile.ArmedAssault2.Face, playerpath + "\\face.jpg", true);
				} catch (Exception ex) {
					Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "Launcher: Copying custom face failed: (System:)" + ex);
					currentprofile.ArmedAssault2.Face = "";
				}
			}
			//Replacements in Profile
			if (playerprofile.Length > 0) {
				System.IO.StreamReader profilereader;
				string profilecontent;
				profilereader = new StreamReader(playerprofile);
				profilecontent = profilereader.ReadToEnd();
				profilereader.Close();
				System.Text.RegularExpressions.Match match;
				// Add Class Identity if not exists
				match = System.Text.RegularExpressions.Regex.Match(profilecontent, "class Identity");
				if (!match.Success) {
					profilecontent += "\r\nclass Identity";
					profilecontent += "\r\n{";
					profilecontent += "\r\n\tface=\"Default\";";
					profilecontent += "\r\n\tglasses=\"None\";";
					profilecontent += "\r\n\tspeaker=\"dan\";";
					profilecontent += "\r\n\tpitch=1.000000;";
					profilecontent += "\r\n\tsquad=\"www.squad.example\";";
					profilecontent += "\r\n};";
				}
				// Squad
				Regex r1;
				r1 = new Regex("squad=\".*\";");
				profilecontent = r1.Replace(profilecontent, "squad=\"" + currentprofile.ArmedAssault2.Squad + "\";");
				// Custom Profil
				if (currentprofile.ArmedAssault2.Face != "") {
					Regex r2;
					r2 = new Regex("face=\".*\";");
					profilecontent = r2.Replace(profilecontent, "face=\"Custom\";");
				}
				// Default Face if not custom
				if (currentprofile.ArmedAssault2.Face == "") {
					Regex r2;
					r2 = new Regex("face=\"Custom\";");
					profilecontent = r2.Replace(profilecontent, "face=\"" + LorlaRioConfig.Arma2.DefaultFace + "\";");
				}
				// Clean Newlines
				Regex rn;
				rn = new Regex("\r\n\r\n");
				profilecontent = rn.Replace(profilecontent, "\r\n");
				// Save cfg
				System.IO.StreamWriter writer;
				writer = new System.IO.StreamWriter(playerprofile, false);
				writer.Write(profilecontent);
				writer.Close();
			}
			// Uses ArmedAssault2Sounds but reads the same SoundConfigFile as ArmA, so both games
			// choose from one list of sound profiles.
			if (currentprofile.ArmedAssault2Sounds.Activated == true && playerpath != "") {
				System.IO.Directory.CreateDirectory(playerpath + "Sound");
				foreach (string file in System.IO.Directory.GetFiles(playerpath.Replace('\\', Path.DirectorySeparatorChar) + "Sound")) {
					System.IO.File.Delete(file);
				}
				List<SoundProfile> soundprofiles = new List<SoundProfile>();
				XmlSerializer sserial = new XmlSerializer(typeof(List<SoundProfile>));
				try {
					using (FileStream sfs = new FileStream(LorlaRioConfig.SoundConfigFile, FileMode.Open, FileAccess.Read)) {
						soundprofiles = (List<SoundProfile>)sserial.Deserialize(sfs);
					}
				} catch (Exception) {
					Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "Launcher: Can't read soundprofiles (" + LorlaRioConfig.SoundConfigFile + ")");
					soundprofiles = new List<SoundProfile>();
				}
				foreach (SoundProfile p in soundprofiles) {
					if (p.name == currentprofile.ArmedAssault2Sounds.Selection) {
						foreach (string file in p.files) {
							try {
								System.IO.File.Copy(file, playerpath + "Sound\\" + System.IO.Path.GetFileName(file), true);
							} catch (Exception ex) {
								Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "Launcher: Can't copy soundfile: " + ex.Message);
							}
						}
					}
				}
			}
			// Server and mod switches are built as in LaunchArmA, from the ArmedAssault2Server and
			// ArmedAssault2Mods settings.
			if (currentprofile.ArmedAssault2Server.Activated == true) {
				if (currentprofile.ArmedAssault2Server.Server != null) {
					args += " -connect=" + currentprofile.ArmedAssault2Server.Server.IPAddress;
					args += " -port=" + currentprofile.ArmedAssault2Server.Server.Port;
					if (currentprofile.ArmedAssault2Server.Server.Password != "") {
						args += " -password=" + currentprofile.ArmedAssault2Server.Server.Password;
					}
				}
			}
			if (currentprofile.ArmedAssault2Mods.Activated == true) {
				if (currentprofile.ArmedAssault2Mods.Mods.Count > 0) {
					args += " -mod=";
					// The executable's folder decides the beta prefix, unless "beta" is listed already.
					if (Path.GetDirectoryName(LorlaRioConfig.Arma2.ArmedAssault2Executable).EndsWith("beta", StringComparison.OrdinalIgnoreCase) == true && currentprofile.ArmedAssault2Mods.ContainsMod("beta") == false) {
						args += "beta;";
					}
					foreach (string mod in currentprofile.ArmedAssault2Mods.Mods) {
						args += mod + ";";
					}
					args = args.Remove(args.Length - 1);
				} else {
					//mod to avoid crash on single beta versions
					if (Path.GetDirectoryName(LorlaRioConfig.Arma2.ArmedAssault2Executable).EndsWith("beta", StringComparison.OrdinalIgnoreCase) == true) {
						args += " -mod=beta";
					}
				}
			} else {
				//mod to avoid crash on single beta versions
				if (Path.GetDirectoryName(LorlaRioConfig.Arma2.ArmedAssault2Executable).EndsWith("beta", StringComparison.OrdinalIgnoreCase) == true) {
					args += " -mod=beta";
				}
			}
			{
				System.Diagnostics.Process p = new System.Diagnostics.Process();
				p.StartInfo.FileName = LorlaRioConfig.Arma2.ArmedAssault2Executable;
				p.StartInfo.WorkingDirectory = LorlaRioConfig.Arma2.ArmedAssault2Directory;
				p.StartInfo.Arguments = args;
				try {
					p.Start();
				} catch (Exception ex) {
					string msg = "Launcher: " + p.StartInfo.FileName + " can't be started: " + ex.Message;
					Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceError, msg);
					System.Windows.Forms.MessageBox.Show("Error while launching ArmA\n\n" + msg, "Error", MessageBoxButtons.OK);
					return;
				}
				if (LorlaRio.Properties.Settings.Default.CloseAfterLaunch == true) {
					Application.Exit();
				}
			}
		}
		/// <summary>
		/// Overload used when AdjustTsoNickname is on: it writes the TeamSpeak nickname into the
		/// shared LorlaRioConfig value before starting the overlay, and assigns only when the two
		/// values differ.
		/// </summary>
		public static void LaunchTSO(TeamspeakOverlayProfile TsOSettings, TeamspeakProfile TsSettings)
		{
			//Nickname adjust (TeaSpeak is not always the same)
			if (LorlaRioConfig.TeamspeakOverlayNickname != TsSettings.ServerData.NickName) {
				LorlaRioConfig.TeamspeakOverlayNickname = TsSettings.ServerData.NickName;
			}
			LaunchTSO(TsOSettings);
		}
		public static void LaunchTSO(TeamspeakOverlayProfile settings)
		{
			// Skipped when tso is running; the overlay is also skipped, with no message, if its
			// executable does not exist.
			if (ProcessExists("tso") == true) {
				Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceInfo, "not starting teamspeakoverlay: tso.exe is already running");
				return;
			}
			if (System.IO.File.Exists(LorlaRioConfig.TeamspeakOverlayExecutable) == true) {
				string args;
				args = "";
				if (settings.EnableOnStart == true) {
					// Flags are appended with a leading space; with both on, args is " /AUTO
					// /NOBETAWARNING".
					args = args + " /AUTO";
				}
				if (settings.NoBetaWarning == true) {
					args = args + " /NOBETAWARNING";
				}
				{
					System.Diagnostics.Process p = new System.Diagnostics.Process();
					p.StartInfo.FileName = LorlaRioConfig.TeamspeakOverlayExecutable;
					// The overlay runs with its own folder as the working directory.
					p.StartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(LorlaRioConfig.TeamspeakOverlayExecutable);
					p.StartInfo.Arguments = args;
					try {
						Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceInfo, "starting teamspeakoverlay: '" + LorlaRioConfig.TeamspeakOverlayExecutable + " " + args + "'");
						// Start errors are discarded with no log or message, unlike in the game
						// launchers.
						p.Start();
					} catch {
					}
				}
			}
		}
		public static void LaunchExternalApplication(ExternalApplicationProfile settings)
		{
			// The running check uses the file name without extension; for example, Tools\app.exe
			// becomes app, which is the form in which process names are reported.
			if (ProcessExists(System.IO.Path.GetFileNameWithoutExtension(settings.ExternalApplicationExecutable)) == true) {
				Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceInfo, "not starting external application: " + settings.ExternalApplicationExecutable + " is already running");
				return;
			}
			if (System.IO.File.Exists(settings.ExternalApplicationExecutable) == true) {
				{
					System.Diagnostics.Process p = new System.Diagnostics.Process();
					p.StartInfo.FileName = settings.ExternalApplicationExecutable;
					// Arguments are set only when Parameters is non-empty. No working directory is
					// set, so the program starts in the launcher's current directory.
					if (settings.Parameters != "") {
						p.StartInfo.Arguments = settings.Parameters;
					}
					try {
						Trace.WriteIf(LorlaRioConfig.LogSwitch.TraceInfo, "starting external application: '" + settings.ExternalApplicationExecutable + " " + settings.Parameters + "'");
						p.Start();
					} catch {
					}
				}
			}
		}
		/// <summary>
		/// Compares case-insensitively against ProcessName, which carries no .exe extension, so
		/// callers pass names like "ARMA2" rather than "ARMA2.exe". Returns at the first match.
		/// </summary>
		public static bool ProcessExists(string name)
		{
			System.Diagnostics.Process[] processlist;
			processlist = System.Diagnostics.Process.GetProcesses();
			foreach (System.Diagnostics.Process process in processlist) {
				try {
					if (process.ProcessName.ToLower() == name.ToLower()) {
						return true;
					}
				} catch (InvalidOperationException) {
					// The process ended after the list was taken.
				}
			}
			// Also reached when the only matching process ended during the scan.
			return false;
		}
	}
	/// <summary>
	/// One selectable sound set: name is matched against a profile's sound Selection, and files
	/// lists source paths copied into the player's Sound folder. The fields are public so that
	/// XmlSerializer can fill them.
	/// </summary>
	public class SoundProfile
	{
		public string name = "";
		public System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>();
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor.
		/// </summary>
		public SoundProfile()
		{
		}
	}
	namespace Properties
	{
		/// <summary>
		/// Gives typed access to the assembly's embedded resources.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
		internal class Resources
		{
			/// <summary>
			/// Created on first use of ResourceManager and reused afterwards.
			/// </summary>
			private static global::System.Resources.ResourceManager resourceMan;
			/// <summary>
			/// While null, lookups use the current UI culture; Culture lets callers override it.
			/// </summary>
			private static global::System.Globalization.CultureInfo resourceCulture;
			[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
			internal Resources()
			{
			}
			[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
			internal static global::System.Resources.ResourceManager ResourceManager {
				get {
					if (object.ReferenceEquals(resourceMan, null)) {
						global::System.Resources.ResourceManager temp;
						temp = new global::System.Resources.ResourceManager("LorlaRio.Properties.Resources", typeof(LorlaRio.Properties.Resources).Assembly);
						resourceMan = temp;
					}
					return resourceMan;
				}
			}
			[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
			internal static global::System.Globalization.CultureInfo Culture {
				get {
					return resourceCulture;
				}
				set {
					resourceCulture = value;
				}
			}
			internal static System.Drawing.Bitmap face_sommer {
				get {
					object obj;
					// GetObject returns null when no resource of that name exists, and the cast
					// fails if the stored object is not a Bitmap.
					obj = ResourceManager.GetObject("face_sommer", resourceCulture);
					return ((System.Drawing.Bitmap)(obj));
				}
			}
		}
	}
}
