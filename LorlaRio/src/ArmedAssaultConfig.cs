/*
 * Locates the game installation and reads player data from the Windows registry, the user's My
 * Documents folder and the application settings. ArmaPath and ArmedAssaultExecutable prefer a
 * saved executable path that still exists and otherwise fall back to an install path from the
 * registry; ArmedAssaultDirectory, and through it InstalledMods, build on that result.
 * InstalledMods, PlayerProfiles and Squads scan the disk once and cache the array in a field, and
 * their setters replace that cache, while Faces rescans on every read. EncodedPlayerProfiles is
 * filled only as a side effect of reading PlayerProfiles, so it stays empty until that getter has
 * run.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using FileIO = Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Linq;
using System.Web;
using System.IO;
using System.Diagnostics;
using LorlaRio.Properties;

namespace LorlaRio {
        public class ArmedAssaultConfig {
                /// <summary>
                /// Cache for ArmaPath's registry lookup; the empty string means not yet found, so
                /// the lookup is retried on each read while it stays empty.
                /// </summary>
                private string armaPath = "";

                /// <summary>
                /// File name appended to ArmaPath when no usable saved executable path exists.
                /// </summary>
                private string armaExecutable = "ARMA.exe";

                private string name = "Armed-Assault";

                private string shortName = "ARMA";

                /// <summary>
                /// Null until InstalledMods has scanned a folder that exists.
                /// </summary>
                private string[] installedMods;

                /// <summary>
                /// Null until PlayerProfiles has scanned; assigning null again forces a rescan on
                /// the next read.
                /// </summary>
                private string[] playerProfiles = null;

                private string[] squads;

                private string[] faces;

                private string defaultFace = "Default";

                /// <summary>
                /// Empty until LastPlayerName finds a non-empty registry value.
                /// </summary>
                private string lastPlayerName = "";

                public string ArmedAssaultExecutable {
                        // A saved path is used only if it is non-empty and the file still exists;
                        // otherwise the executable is assumed to sit directly in ArmaPath, so
                        // install folder D:\Game gives D:\Game\ARMA.exe.
                        get {
                                if(Settings.Default.ArmedAssaultExecutable != "" && File.Exists(Settings.Default.ArmedAssaultExecutable))
                                        return Settings.Default.ArmedAssaultExecutable;
                                else
                                        return ArmaPath + Path.DirectorySeparatorChar + armaExecutable;
                        }
                        // Only writes the setting; the getter ignores that value again whenever
                        // the file does not exist.
                        set { Settings.Default.ArmedAssaultExecutable = value; }
                }

                public string ArmedAssaultDirectory {
                        // Normally returns the executable's folder, but if that folder's parent
                        // holds the dta, addons, campaigns, missions and mpmissions folders plus
                        // arma.exe, the parent is returned instead, so an executable one level
                        // below the install root still resolves to the root.
                        get {
                                string result = Path.GetDirectoryName(ArmedAssaultExecutable);
                                if(Directory.Exists(Path.GetDirectoryName(result) + Path.DirectorySeparatorChar + "dta")
                                && Directory.Exists(Path.GetDirectoryName(result) + Path.DirectorySeparatorChar + "addons")
                                && Directory.Exists(Path.GetDirectoryName(result) + Path.DirectorySeparatorChar + "campaigns")
                                && Directory.Exists(Path.GetDirectoryName(result) + Path.DirectorySeparatorChar + "missions")
                                && Directory.Exists(Path.GetDirectoryName(result) + Path.DirectorySeparatorChar + "mpmissions")
                                && File.Exists(Path.GetDirectoryName(result) + Path.DirectorySeparatorChar + "arma.exe")) {
                                        return Path.GetDirectoryName(result);
                                }
                                else
                                        return result;
                        }
                        // Assignments are discarded; the value is always derived from
                        // ArmedAssaultExecutable.
                        set { }
                }

                public string[] InstalledMods {
                        get {
                                // Scans once; if the directory does not exist the field stays
                                // null, null is returned, and the next read scans again.
                                if(installedMods == null) {
                                        string armaDir = ArmedAssaultDirectory;
                                        if(Directory.Exists(armaDir)) {
                                                List<String> mods = new List<string>();
                                                // A subfolder counts as a mod if its name starts
                                                // with @, or if it contains an addons or dta folder
                                                // and is not named res in any letter case; @extra
                                                // qualifies, and so does @res, but Res holding an
                                                // addons folder does not. Only folder names are
                                                // kept, not full paths.
                                                foreach(var path in Directory.GetDirectories(armaDir))
                                                        if(Path.GetFileName(path).StartsWith("@") || ((Directory.Exists(path + Path.DirectorySeparatorChar + "addons")
                                                        || Directory.Exists(path + Path.DirectorySeparatorChar + "dta")) && Path.GetFileName(path).ToLower() != "res"))
                                                                mods.Add(Path.GetFileName(path));

                                                installedMods = mods.ToArray();
                                        }
                                }
                                return installedMods;
                        }
                        // Replaces the cache; assigning null makes the next read rescan.
                        set { installedMods = value; }
                }

                private string ArmaPath {
                        get {
                                // A valid saved executable setting overrides both the cached value
                                // and the registry.
                                if(Settings.Default.ArmedAssaultExecutable != "" && File.Exists(Settings.Default.ArmedAssaultExecutable))
                                        return Path.GetDirectoryName(Settings.Default.ArmedAssaultExecutable);
                                else {
                                        if(armaPath == "") {
                                                // Tries the machine-wide key first, then its
                                                // Wow6432Node copy, where Windows keeps 32-bit
                                                // program keys on 64-bit systems; the Main value is
                                                // expanded to a full path.
                                                RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Bohemia Interactive Studio\\ArmA");
                                                if(rk == null)
                                                        rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Bohemia Interactive Studio\\ArmA");
                                                if(rk != null)
                                                        using(rk)
                                                                armaPath = Path.GetFullPath(rk.GetValue("Main").ToString());
                                                else {
                                                        // Left empty so the next read retries the registry;
                                                        // the warning is traced only when the log switch
                                                        // allows warnings.
                                                        armaPath = "";
                                                        Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceWarning, "LauncherConfig: Path to Arma not found in Registry!");
                                                }
                                        }
                                        return armaPath;
                                }
                        }
                        // Sets the cache, but a valid saved executable still takes precedence in
                        // the getter.
                        set { armaPath = value; }
                }

                public string Name {
                        get { return name; }
                        set { name = value; }
                }

                public string ShortName {
                        get { return shortName; }
                        set { shortName = value; }
                }

                public string[] PlayerProfiles {
                        get {
                                // Built once; later reads return the cached array even if profiles
                                // are added on disk.
                                if(this.playerProfiles == null) {
                                        List<string> profiles = new List<string>();
                                        try {
                                                // Profile subfolders are listed before the profile
                                                // files of the ArmA folder; a missing folder or
                                                // access error is swallowed and simply contributes
                                                // no entries.
                                                profiles.AddRange(Directory.GetDirectories(FileIO.SpecialDirectories.MyDocuments + Path.DirectorySeparatorChar + "ArmA Other Profiles"));
                                        }
                                        catch { }
                                        try {
                                                profiles.AddRange(Directory.GetFiles(FileIO.SpecialDirectories.MyDocuments + Path.DirectorySeparatorChar + "ArmA", "*.ArmAProfile"));
                                        }
                                        catch { }
                                        playerProfiles = new string[profiles.Count];
                                        for(int i = 0; i < profiles.Count; i++) {
                                                // Names on disk are URL-encoded: the name without
                                                // extension is decoded, with UrlDecode also turning
                                                // + into a space, and %% is then collapsed to %, so
                                                // Player%20One becomes Player One.
                                                string name = Path.GetFileNameWithoutExtension(profiles[i]);
                                                playerProfiles[i] = HttpUtility.UrlDecode(name);
                                                playerProfiles[i] = playerProfiles[i].Replace("%%", "%");
                                                // Maps each decoded name back to its on-disk name;
                                                // if two entries decode alike, the later one
                                                // overwrites the mapping while the array keeps both.
                                                encodedPlayerProfiles[playerProfiles[i]] = name;
                                        }
                                }
                                return playerProfiles;
                        }
                        set { playerProfiles = value; }
                }

                /// <summary>
                /// Filled only when PlayerProfiles builds its cache; assigning PlayerProfiles does
                /// not update it.
                /// </summary>
                public Dictionary<string, string> EncodedPlayerProfiles { get { return this.encodedPlayerProfiles; } }

                private Dictionary<string, string> encodedPlayerProfiles = new Dictionary<string, string>();

                public string[] Faces {
                        get {
                                // A missing face folder is created and reported as empty; nothing
                                // is cached, so every read queries the disk.
                                if(!Directory.Exists(LorlaRioConfig.FacePath)) {
                                        Directory.CreateDirectory(LorlaRioConfig.FacePath);
                                        return new string[0];
                                }
                                else {
                                        // Only .jpg files are listed, and only their file names
                                        // are returned, without the folder.
                                        faces = Directory.GetFiles(LorlaRioConfig.FacePath, "*.jpg");
                                        for(int i = 0; i < faces.GetLength(0); i++) {
                                                faces[i] = Path.GetFileName(faces[i]);
                                        }
                                        return faces;
                                }
                        }
                }

                public string DefaultFace {
                        get { return defaultFace; }
                        set { defaultFace = value; }
                }

                public string[] Squads {
                        get {
                                // Built once and cached; a read error in one source is traced at
                                // error level and the other source is still read.
                                if(squads == null) {
                                        List<string> playerProfilesList = new List<string>();
                                        List<string> squadsList = new List<string>();

                                        try {
                                                // Files in "ArmA" are gathered before the subfolders
                                                // of "ArmA Other Profiles". A missing folder is logged
                                                // and the other is still read.
                                                playerProfilesList.AddRange(Directory.GetFiles(FileIO.SpecialDirectories.MyDocuments + Path.DirectorySeparatorChar + "ArmA", "*.ArmAProfile"));
                                        }
                                        catch(Exception e) {
                                                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "Error while reading ArmAProfiles, faces:\n" + e);
                                        }
                                        try {
                                                foreach(var folder in Directory.GetDirectories(FileIO.SpecialDirectories.MyDocuments + Path.DirectorySeparatorChar + "ArmA Other Profiles")) {
                                                        playerProfilesList.AddRange(Directory.GetFiles(folder, "*.ArmAProfile"));
                                                }
                                        }
                                        catch(Exception e) {
                                                Trace.WriteLineIf(LorlaRioConfig.LogSwitch.TraceError, "Error while reading ArmAProfiles, faces:\n" + e);
                                        }

                                        // Each profile's whole text is searched for the first
                                        // squad="..."; pattern; the capture is greedy within one
                                        // line, so it runs to the last "; on that line, and
                                        // squad="abc"; yields abc.
                                        foreach(string path in playerProfilesList) {
                                                if(File.Exists(path)) {
                                                        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                                                        StreamReader sr = new StreamReader(fs);
                                                        Match match = Regex.Match(sr.ReadToEnd(), @"(squad="")(?<url>.*)("";)");
                                                        // Empty captures and values already seen are
                                                        // skipped, leaving one entry per distinct squad in
                                                        // first-seen order.
                                                        if((match.Groups["url"].Length != 0) && !squadsList.Contains(match.Groups["url"].Value)) {
                                                                squadsList.Add(match.Groups["url"].Value);
                                                        }
                                                        sr.Close();
                                                        fs.Close();
                                                }
                                        }

                                        this.squads = squadsList.ToArray();
                                }
                                return squads;
                        }
                        set { squads = value; }
                }

                public string LastPlayerName {
                        get {
                                // Queries the current user's registry only while the cached name
                                // is empty, so an absent key or empty value is looked up again on
                                // the next read.
                                if(lastPlayerName == "") {
                                        using(RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Bohemia Interactive Studio\\ArmA"))
                                                if(rk != null)
                                                        lastPlayerName = rk.GetValue("Player Name", "").ToString();
                                }
                                return lastPlayerName;
                        }
                        // Assigning an empty string makes the next read fall back to the registry.
                        set { lastPlayerName = value; }
                }
        }
}
