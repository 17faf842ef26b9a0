/*
 * Locates a game install and the player data around it. The executable and install folder come
 * from the saved application setting or, failing that, from the machine registry; mod folders are
 * then found by scanning the install directory. Player profiles and squad URLs are read from the
 * user's documents folder, the last player name from the user registry, and faces from the
 * application's face folder. Most lists are computed on first read and kept until a setter
 * replaces them, while Faces is rescanned on every read. EncodedPlayerProfiles is filled only as a
 * side effect of reading PlayerProfiles, so PlayerProfiles must be read first.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Web;
using System.Text.RegularExpressions;
using LorlaRio.PluginInterface;
#endregion

namespace LorlaRio
{
    public class ArmedAssault2Config
    {
        #region private variables

        /// <summary>
        /// Default executable file name, appended to the install path when the settings hold no
        /// usable executable.
        /// </summary>
        private string armedAssault2Executable = "ARMA2.exe";
        private string armedAssault2Path = "";
        private string defaultFace = "Default";
        private string[] faces;
        private string[] installedMods;
        private string lastPlayerName = "";
        private string name = "Armed Assault 2";
        /// <summary>
        /// Maps each decoded profile name to its encoded name on disk. It is filled only while
        /// PlayerProfiles builds its list, and an entry is overwritten if two encoded names decode
        /// to the same text.
        /// </summary>
        private Dictionary<string, string> encodedPlayerProfiles = new Dictionary<string, string>();

        private string[] playerProfiles;
        private string[] squads;

        private string shortName = "ARMA2";

        #endregion

        #region public functions

        public string ArmedAssault2Directory
        {
            get
            {
                // Starts from the executable's folder. If that folder's parent holds the dta,
                // addons, campaigns, missions and mpmissions folders plus the expected executable,
                // the parent is taken as the install root. Example: for X\Sub\arma2.exe with those
                // folders and files under X, the result is X; otherwise it is X\Sub.
                string armedAssault2Dir = Path.GetDirectoryName(ArmedAssault2Executable);

                if (Directory.Exists(Path.GetDirectoryName(armedAssault2Dir) + Path.DirectorySeparatorChar + "dta") &&
                        Directory.Exists(Path.GetDirectoryName(armedAssault2Dir) + Path.DirectorySeparatorChar + "addons") &&
                        Directory.Exists(Path.GetDirectoryName(armedAssault2Dir) + Path.DirectorySeparatorChar + "campaigns") &&
                        Directory.Exists(Path.GetDirectoryName(armedAssault2Dir) + Path.DirectorySeparatorChar + "missions") &&
                        Directory.Exists(Path.GetDirectoryName(armedAssault2Dir) + Path.DirectorySeparatorChar + "mpmissions") &&
                        File.Exists(Path.GetDirectoryName(armedAssault2Dir) + Path.DirectorySeparatorChar + "arma2.exe"))
                {
                    armedAssault2Dir = Path.GetDirectoryName(armedAssault2Dir);
                }

                return armedAssault2Dir;
            }
        }

        public string ArmedAssault2Executable
        {
            get
            {
                // A saved setting is used only if it is non-empty and the file exists. Otherwise
                // the path is rebuilt from the install path and the default file name on each
                // read.
                if (Properties.Settings.Default.ArmedAssault2Executable != "" &&
                    File.Exists(Properties.Settings.Default.ArmedAssault2Executable))
                {
                    return Properties.Settings.Default.ArmedAssault2Executable;
                }

                return (this.ArmedAssault2Path + Path.DirectorySeparatorChar + armedAssault2Executable);
            }
            set
            {
                // Only changes the setting value; the getter ignores it again if the file does not
                // exist.
                Properties.Settings.Default.ArmedAssault2Executable = value;
            }
        }

        public string DefaultFace
        {
            get
            {
                return defaultFace;
            }
            set
            {
                defaultFace = value;
            }
        }

        public Dictionary<string, string> EncodedPlayerProfiles
        {
            get
            {
                return encodedPlayerProfiles;
            }
        }

        public string[] Faces
        {
            get
            {
                // A missing face folder is created and treated as holding no faces. The folder is
                // rescanned on every read, so new images appear without a reset.
                if (!Directory.Exists(LorlaRioConfig.Arma2FacePath))
                {
                    Directory.CreateDirectory(LorlaRioConfig.Arma2FacePath);
                    return new string[] { };
                }

                faces = Directory.GetFiles(LorlaRioConfig.Arma2FacePath, "*.jpg");
                for (int i = 0; i < faces.GetLength(0); i++)
                {
                    // Paths are stripped in place, so callers get bare names such as face1.jpg.
                    faces[i] = Path.GetFileName(faces[i]);
                }

                return faces;
            }
        }

        public string[] InstalledMods
        {
            get
            {
                // Scanned once. If the install folder does not exist, the field stays null, null
                // is returned, and the scan is retried on the next read.
                if (installedMods == null)
                {
                    string armedAssault2Dir = ArmedAssault2Directory;
                    if (Directory.Exists(armedAssault2Dir))
                    {
                        List<string> dirs = new List<string>();

                        // Only direct subfolders of the install root are checked; nested folders
                        // are not searched.
                        foreach (string dir in Directory.GetDirectories(armedAssault2Dir))
                        {
                            // If a directory exists and contains one of the following:
                            //  a) it's name starts with '@'
                            //  b) an 'addons' or 'dta' folder
                            if (((Path.GetFileName(dir).StartsWith("@")) ||
                                (Directory.Exists(dir + Path.DirectorySeparatorChar + "addons")) ||
                                (Directory.Exists(dir + Path.DirectorySeparatorChar + "dta"))) && (Path.GetFileName(dir).ToLower() != "res"))
                            {
                                // Only the folder name is kept, such as @mymod, not its full path.
                                // A folder named res in any letter case is skipped even if it has
                                // an addons folder.
                                dirs.Add(Path.GetFileName(dir));
                            }
                        }
                        installedMods = dirs.ToArray();
                    }
                }
                return installedMods;
            }
            set
            {
                installedMods = value;
            }
        }

        public string LastPlayerName
        {
            get
            {
                // An empty name triggers a read of the user registry value. If the key or value is
                // missing, the name stays empty and the lookup repeats on the next read.
                if (lastPlayerName == "")
                {
                    using (RegistryKey armedAssault2Key = Registry.CurrentUser.OpenSubKey(@"Software\Bohemia Interactive Studio\ArmA 2"))
                    {
                        if (armedAssault2Key != null)
                        {
                            // The empty-string default keeps ToString from running on null when
                            // the value is absent.
                            lastPlayerName = armedAssault2Key.GetValue("Player Name", "").ToString();
                        }
                    }
                }

                return lastPlayerName;
            }
            set
            {
                lastPlayerName = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string[] PlayerProfiles
        {
            get
            {
                // Built once from two places under the documents folder: each subfolder of the
                // other-profiles folder and each profile file in the default folder. A missing
                // folder is skipped silently by its empty catch.
                if (playerProfiles == null)
                {
                    List<string> playerProfilesList = new List<string>();

                    try
                    {
                        playerProfilesList.AddRange(Directory.GetDirectories(SpecialDirectories.MyDocuments + Path.DirectorySeparatorChar + "ArmA 2 Other Profiles"));
                    }
                    catch { }
                    try
                    {
                        playerProfilesList.AddRange(Directory.GetFiles(SpecialDirectories.MyDocuments + Path.DirectorySeparatorChar + "ArmA 2", "*.ArmA2Profile"));
                    }
                    catch { }

                    playerProfiles = new string[playerProfilesList.Count];

                    for (int i = 0; i < playerProfilesList.Count; i++)
                    {
                        // Names on disk hold the player name encoded, so the extension is dropped
                        // and the rest is decoded. For example, Player%20One becomes Player One,
                        // and a doubled %% turns back into a single %.
                        string encodedName = Path.GetFileNameWithoutExtension(playerProfilesList[i]);

                        playerProfiles[i] = HttpUtility.UrlDecode(encodedName);
                        playerProfiles[i] = playerProfiles[i].Replace("%%", "%");

                        // Keeps the encoded form so a decoded display name can be mapped back to
                        // its name on disk.
                        encodedPlayerProfiles[playerProfiles[i]] = encodedName;
                    }
                }
                return playerProfiles;
            }
            set
            {
                playerProfiles = value;
            }
        }

        public string ShortName
        {
            get
            {
                return shortName;
            }
            set
            {
                shortName = value;
            }
        }

        public string[] Squads
        {
            get
            {
                // Collected from every profile file in the default folder and in each
                // other-profiles subfolder, then cached until the setter replaces it.
                if (squads == null)
                {
                    List<string> playerProfilesList = new List<string>();
                    List<string> squadsList = new List<string>();
                    // Each folder has its own try block: if reading one fails, the other is still
                    // read.
                    try
                    {
                        // read default playerprofiles
                        playerProfilesList.AddRange(Directory.GetFiles(SpecialDirectories.MyDocuments + Path.DirectorySeparatorChar + "ArmA 2", "*.ArmA2Profile"));
                    }
                    catch (Exception error)
                    {
                        Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "Error while reading ArmAProfiles, faces:\n" + error);
                    }
                    try
                    {
                        // read other playerprofiles
                        string[] dirs = Directory.GetDirectories(SpecialDirectories.MyDocuments + Path.DirectorySeparatorChar + "ArmA 2 Other Profiles");
                        foreach (string dir in dirs)
                        {
                            playerProfilesList.AddRange(Directory.GetFiles(dir, "*.ArmA2Profile"));
                        }
                    }
                    catch (Exception error)
                    {
                        Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "Error while reading ArmAProfiles, faces:\n" + error);
                    }

                    foreach (string playerProf in playerProfilesList)
                    {
                        if (File.Exists(playerProf))
                        {
                            FileStream stream = new FileStream(playerProf, FileMode.Open, FileAccess.Read);
                            StreamReader reader = new StreamReader(stream);

                            // Only the first squad assignment in a file is used. The greedy
                            // pattern runs to the last closing quote-semicolon on that line, so
                            // squad="abc"; yields the url group abc.
                            Match m = Regex.Match(reader.ReadToEnd(), "(squad=\")(?<url>.*)(\";)");

                            // Empty values and URLs already listed are skipped, so each squad
                            // appears once, in the order it was found.
                            if ((m.Groups["url"].Length > 0) && (!squadsList.Contains(m.Groups["url"].Value)))
                            {
                                squadsList.Add(m.Groups["url"].Value);
                            }

                            reader.Close();
                            stream.Close();
                        }
                    }

                    squads = squadsList.ToArray();
                }
                return squads;
            }
            set
            {
                squads = value;
            }
        }

        #endregion

        #region private functions

        private string ArmedAssault2Path
        {
            get
            {
                // A saved executable that exists takes precedence on every read, ahead of the
                // cached registry result.
                if (Properties.Settings.Default.ArmedAssault2Executable != "" &&
                    File.Exists(Properties.Settings.Default.ArmedAssault2Executable))
                {
                    return new FileInfo(Properties.Settings.Default.ArmedAssault2Executable).DirectoryName;
                }
                if (armedAssault2Path == "")
                {
                    // The native registry view is tried first, then the Wow6432Node view used for
                    // 32-bit installs on 64-bit Windows.
                    RegistryKey armedAssault2Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Bohemia Interactive Studio\ArmA 2");
                    if (armedAssault2Key == null)
                    {
                        armedAssault2Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Bohemia Interactive Studio\ArmA 2");
                    }
                    if (armedAssault2Key != null)
                    {
                        using (armedAssault2Key)
                        {
                            // The Main value is expanded to a full path and cached, so the
                            // registry is read only once per instance after a success.
                            armedAssault2Path = Path.GetFullPath(armedAssault2Key.GetValue("Main").ToString());
                        }
                    }
                    else
                    {
                        // Left empty so the lookup repeats on the next read. Until then, callers
                        // get paths built from an empty root.
                        armedAssault2Path = "";
                        Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "LauncherConfig: Path to Arma 2 not found in registry!");
                    }
                }
                return armedAssault2Path;
            }
            set
            {
                armedAssault2Path = value;
            }
        }

        #endregion
    }
}
