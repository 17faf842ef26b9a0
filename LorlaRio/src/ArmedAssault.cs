/*
 * Holds one named profile made of settings groups plus a list of plugin settings, and reads and
 * writes it as XML. Profile is the stored form: XmlSerializer writes each group under the element
 * name from its attribute. LoadProfile builds a Profile from a file, and Save writes the current
 * instance back. PluginProfileAdapter takes a Profile and exposes its parts through the IProfile
 * interface types. An adapter can only be built from an existing Profile, because its constructor
 * reads every part at once.
 */
using System;
using System.Collections.Generic; 
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using System.IO;
using LorlaRio.PluginInterface;

/* Diese Datei enthält die Klassen wichtig zur Verwaltung der Profile */
namespace LorlaRio
{
    /// <summary>
    /// Only the name and the first three groups can be replaced through setters here; the other
    /// groups are read-only. The ArmedAssault2Sounds and ArmedAssault2Server groups of Profile are
    /// not carried over.
    /// </summary>
    public class PluginProfileAdapter : IProfile
    {
        /// <summary>
        /// Every initial value below is overwritten by the constructor, because field initializers
        /// run before the constructor body.
        /// </summary>
        private string name = "";
        private IArmedAssault2Profile armedAssault2 = new ArmedAssault2Profile();
        private IArmedAssault2ModsProfile armedAssault2ModSettings = new ArmedAssault2ModsProfile();
        private IArmedAssaultProfile armedAssault = new ArmedAssaultProfile();
        private IArmedAssaultGameserverProfile gameserverselectsettings = new ArmedAssaultGameserverProfile();
        private IArmedAssaultSoundProfile soundsettings = new ArmedAssaultSoundProfile();
        private IArmedAssaultModsProfile modsettings = new ArmedAssaultModsProfile();
        private ITeamspeakProfile teamspeaksettings = new TeamspeakProfile();
        private ITeamspeakOverlayProfile teamspeakoverlaysettings = new TeamspeakOverlayProfile();
        private IExternalApplicationProfile externalapplicationsettings = new ExternalApplicationProfile();
        /// <summary>
        /// After construction this is the same List instance as the Profile's PluginSettings.
        /// </summary>
        private List<PluginProfile> pluginsettings = new List<PluginProfile>();

        /// <summary>
        /// A null profile throws NullReferenceException at the first member access. Replacing a
        /// group on the Profile later through its setter does not reach the adapter, which keeps
        /// the objects read here.
        /// </summary>
        public PluginProfileAdapter(Profile profile)
        {
            name = profile.Name;
            armedAssault2 = profile.ArmedAssault2;
            armedAssault2ModSettings = profile.ArmedAssault2Mods;
            armedAssault = profile.ArmedAssault;
            gameserverselectsettings = profile.GameserverSettings;
            soundsettings = profile.SoundSettings;
            modsettings = profile.ModSettings;
            teamspeaksettings = profile.TeamspeakSettings;
            teamspeakoverlaysettings = profile.Teamspeakoverlaysettings;
            externalapplicationsettings = profile.ExternalApplicationSettings;
            pluginsettings = profile.PluginSettings;
        }

        /// <summary>
        /// Setting the name changes only the adapter's field, not Profile.Name.
        /// </summary>
        public string Name { get { return name; } set { name = value; } }

        public IArmedAssault2Profile ArmedAssault2 { get { return armedAssault2; } set { armedAssault2 = value; } }
        public IArmedAssault2ModsProfile ArmedAssault2ModSettings { get { return armedAssault2ModSettings; } set { armedAssault2ModSettings = value; } }

        public IArmedAssaultProfile ArmedAssault { get { return armedAssault; } set { armedAssault = value; } }
        public IArmedAssaultGameserverProfile GameserverSettings { get { return gameserverselectsettings; } }
        public IArmedAssaultSoundProfile SoundSettings { get { return soundsettings; } }
        public IArmedAssaultModsProfile ModSettings { get { return modsettings; } }

        public ITeamspeakProfile TeamspeakSettings { get { return teamspeaksettings; } }
        public ITeamspeakOverlayProfile TeamspeakOverlaySettings { get { return teamspeakoverlaysettings; } }
        public IExternalApplicationProfile ExternalApplicationSettings { get { return externalapplicationsettings; } }

        /// <summary>
        /// ConvertAll builds a new list on every read, so adding or removing entries in the
        /// returned list leaves the stored list unchanged. The entries themselves are the same
        /// objects.
        /// </summary>
        public List<IPluginProfile> PluginSettings { get { return pluginsettings.ConvertAll<IPluginProfile>(this.PluginSettingsToInterface); } }

        /// <summary>
        /// This is the converter for ConvertAll. It returns the entry itself, typed as the
        /// interface, which compiles because PluginProfile implements IPluginProfile.
        /// </summary>
        private IPluginProfile PluginSettingsToInterface(PluginProfile theSet)
        {
            return theSet;
        }
    }

    /// <summary> Klasse die ein Profil enthält und dieses "Load" and "Save" fähig macht </summary>
    public class Profile
    {
        /// <summary>
        /// Because of these initializers, a new Profile has non-null groups. So does one read from
        /// XML that lacks an element, since the serializer leaves that property at its default.
        /// </summary>
        private string name = "";
        private ArmedAssault2Profile armedAssault2 = new ArmedAssault2Profile();
        private ArmedAssault2ModsProfile armedAssault2Mods = new ArmedAssault2ModsProfile();
        private ArmedAssaultSoundProfile armedAssault2Sounds = new ArmedAssaultSoundProfile();
        private ArmedAssault2GameserverProfile armedAssault2Server = new ArmedAssault2GameserverProfile();
        private ArmedAssaultProfile armedAssault = new ArmedAssaultProfile();
        private ArmedAssaultGameserverProfile gameserverselectsettings = new ArmedAssaultGameserverProfile();
        private ArmedAssaultSoundProfile soundsettings = new ArmedAssaultSoundProfile();
        private ArmedAssaultModsProfile modsettings = new ArmedAssaultModsProfile();
        private TeamspeakProfile teamspeaksettings = new TeamspeakProfile();
        private TeamspeakOverlayProfile teamspeakoverlaysettings = new TeamspeakOverlayProfile();
        private ExternalApplicationProfile externalapplicationsettings = new ExternalApplicationProfile();
        private List<PluginProfile> pluginsettings = new List<PluginProfile>();

        /// <summary>
        /// Name has no XmlElement attribute, so it is written under its property name.
        /// </summary>
        public String Name { get { return name; } set { name = value; } }

        /// <summary>
        /// The strings in these attributes are the element names in saved files. Changing one means
        /// existing files no longer fill that property, while renaming only the C# property keeps
        /// the format.
        /// </summary>
        [XmlElement("ArmedAssault2Settings")]
        public ArmedAssault2Profile ArmedAssault2 { get { return armedAssault2; } set { armedAssault2 = value; } }

        [XmlElement("ArmedAssault2Mods")]
        public ArmedAssault2ModsProfile ArmedAssault2Mods { get { return armedAssault2Mods; } set { armedAssault2Mods = value; } }

        [XmlElement("ArmedAssault2Sounds")]
        public ArmedAssaultSoundProfile ArmedAssault2Sounds { get { return armedAssault2Sounds; } set { armedAssault2Sounds = value; } }

        [XmlElement("ArmedAssault2Server")]
        public ArmedAssault2GameserverProfile ArmedAssault2Server { get { return armedAssault2Server; } set { armedAssault2Server = value; } }

        [XmlElement("gamesettings")]
        public ArmedAssaultProfile ArmedAssault { get { return armedAssault; } set { armedAssault = value; } }

        [XmlElement("gameserverselectsettings")]
        public ArmedAssaultGameserverProfile GameserverSettings { get { return gameserverselectsettings; } set { gameserverselectsettings = value; } }

        [XmlElement("soundsettings")]
        public ArmedAssaultSoundProfile SoundSettings { get { return soundsettings; } set { soundsettings = value; } }

        [XmlElement("modsettings")]
        public ArmedAssaultModsProfile ModSettings { get { return modsettings; } set { modsettings = value; } }
        
        [XmlElement("teamspeaksettings")]
        public TeamspeakProfile TeamspeakSettings { get { return teamspeaksettings; } set { teamspeaksettings = value; } }

        [XmlElement("teamspeakoverlaysettings")]
        public TeamspeakOverlayProfile Teamspeakoverlaysettings { get { return teamspeakoverlaysettings; } set { teamspeakoverlaysettings = value; } }

        [XmlElement("externalapplicationsettings")]
        public ExternalApplicationProfile ExternalApplicationSettings { get { return externalapplicationsettings; } set { externalapplicationsettings = value; } }

        /// <summary>
        /// The list is written as a pluginsettings element holding one plugin element per entry.
        /// </summary>
        [XmlArray("pluginsettings")]
        [XmlArrayItem("plugin")]
        public List<PluginProfile> PluginSettings { get { return pluginsettings; } set { pluginsettings = value; } }

        /// <summary> 
        ///  Lädt ein Profil und gibt es im Anschluss als Rückgabe wert zurück 
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static Profile LoadProfile(string filename)
        {
            // This stays null if any step below throws, so callers must check the result for null.
            Profile ret = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Profile));
                // FileMode.Open throws when the file does not exist, and the catch below handles
                // it.
                using (FileStream rd = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    ret = (Profile)serializer.Deserialize(rd);
                }
            }
            catch (Exception ex)
            {
                // Every exception, from a missing file to malformed XML, is shown in a message box
                // and not rethrown.
                MessageBox.Show("Error loading profile from disk: " + ex.Message);
            }
            return ret;
        }

        /// <summary> 
        ///  speichert das Profil im aus dem eine Save Aufgerufen wird in die gewünschte Datei
        /// </summary>
        /// <param name="filename">dateiname auffestplatte</param>
        public void Save(string filename)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Profile));
                // FileMode.Create makes a new file or truncates an existing one before writing.
                using (FileStream wt = new FileStream(filename, FileMode.Create))
                {
                    serializer.Serialize(wt, this);
                }
            }
            catch (Exception ex)
            {
                // The error is shown but not rethrown, so the caller cannot tell from Save whether
                // the file was written.
                MessageBox.Show("Error saving profile to disk: " + ex.Message);
            }
        }
         
    }

}
