using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace LorlaRio.Tests
{
    /// <summary>
    /// Launches through Launcher.Launch against the stand-in game (stubs/standin) in a scratch game folder;
    /// My Documents is the scratch HOME that test.runsettings gives the test host.
    /// </summary>
    public class LaunchTests
    {
        /// <summary>
        /// My Documents, read through the Visual Basic special-folders helper.
        /// </summary>
        private static readonly string Docs = Microsoft.VisualBasic.FileIO.SpecialDirectories.MyDocuments;

        static LaunchTests()
        {
            // Player profile folders from earlier runs are removed once per test run, so the files
            // checked come from this run.
            foreach (string players in new string[] { "ArmA Other Profiles", "ArmA 2 Other Profiles" })
            {
                if (Directory.Exists(Path.Combine(Docs, players))) Directory.Delete(Path.Combine(Docs, players), true);
            }
        }

        private static void NewFolder(string folder)
        {
            // The folder is emptied by deleting it and creating it again.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
        }

        private static string InstallGame(string folder, string exe)
        {
            // A GUID level gives each install its own path, so WaitForStart tells launches apart.
            // The last folder name stays as given, because the beta test depends on it.
            string dir = Path.Combine(Docs, "games", Guid.NewGuid().ToString("N"), folder);
            Directory.CreateDirectory(dir);
            return StandIns.Link(Path.Combine(dir, exe));
        }

        /// <summary>
        /// Voice and overlay are turned off, so a launch starts only what each test enables.
        /// </summary>
        private static Profile NewProfile(string player)
        {
            Profile p = new Profile();
            p.TeamspeakSettings.Activated = false;
            p.Teamspeakoverlaysettings.Activated = false;
            p.ArmedAssault.PlayerName = player;
            p.ArmedAssault2.PlayerName = player;
            return p;
        }

        [Fact]
        public void LaunchStartsArmAWithTheProfilesCommandLineAndRewritesThePlayerProfile()
        {
            NewFolder(Path.Combine(Docs, "ArmA"));
            // The template's first line must survive the rewrite, which also adds an Identity
            // class and the squad URL.
            File.WriteAllText(Path.Combine(Docs, "ArmA", "Template.ArmAProfile"), "difficulty=\"veteran\";\r\nactiveKeys[]=\r\n{\r\n\"TT01\"\r\n};\r\n");
            Properties.Settings.Default.allSPMissions = true;
            string exe = InstallGame("ArmA", "ARMA.exe");
            LorlaRioConfig.Arma.ArmedAssaultExecutable = exe;
            Profile p = NewProfile("Launch Tester");
            p.ArmedAssault.NoSplash = true;
            p.ArmedAssault.Window = true;
            p.ArmedAssault.ResolutionActive = true;
            p.ArmedAssault.ResolutionX = "1024";
            p.ArmedAssault.ResolutionY = "768";
            p.ArmedAssault.Squad = "http://127.0.0.1/squad.xml";
            // as a plug-in sets it, before any server is assigned
            p.GameserverSettings.Host = "127.0.0.1";
            p.GameserverSettings.Port = 2302;
            p.ModSettings.Mods = new List<string>(new string[] { "@a", "@b" });

            Launcher.Launch(p);
            // The setting is reset right after the launch, so it does not carry into other tests.
            Properties.Settings.Default.allSPMissions = false;

            string[] start = StandIns.WaitForStart(exe);
            Assert.Equal(Path.GetDirectoryName(exe), start[1]);
            // The expected order is: flags, resolution, player name, connect host and port, then
            // the mods joined with ';'.
            Assert.Equal("-nosplash -window -x=1024 -y=768 -name=Launch Tester -connect=127.0.0.1 -port=2302 -mod=@a;@b", start[2]);
            // The rewritten profile sits at Other Profiles/<player>/<player>.ArmAProfile.
            string player = File.ReadAllText(Path.Combine(Docs, "ArmA Other Profiles", "Launch Tester", "Launch Tester.ArmAProfile"));
            Assert.StartsWith("difficulty=\"veteran\";", player);
            Assert.Contains("class Identity", player);
            Assert.Contains("squad=\"http://127.0.0.1/squad.xml\";", player);
            Assert.Contains("\"M09\"", player);
        }

        [Fact]
        public void OptionsListTheGameFolderSaveTheChosenExecutableForTheLaunchAndCancelReverts()
        {
            NewFolder(Path.Combine(Docs, "ArmA"));
            File.WriteAllText(Path.Combine(Docs, "ArmA", "Template.ArmAProfile"), "class Identity\r\n{\r\n};\r\n");
            string arma = InstallGame("ArmA", "ARMA.exe"), dir = Path.GetDirectoryName(arma);
            // Of these extras the combo box must list other.exe and start.bat, but not
            // arma_server.exe or uninstall.exe.
            foreach (string file in new[] { "other.exe", "start.bat", "arma_server.exe", "uninstall.exe" }) StandIns.Link(Path.Combine(dir, file));
            LorlaRioConfig.Arma.ArmedAssaultExecutable = arma;
            string other = Path.Combine(dir, "other.exe");

            // The first pass picks other.exe and saves it. The second picks start.bat and cancels,
            // after which the setting must still be other.exe.
            foreach (bool save in new[] { true, false })
            using (dlgOptions options = new dlgOptions())
            {
                options.Show();
                ComboBox box = Private.Field<ComboBox>(options, "cmbArmaExecutable");
                // The items are sorted by file name, so the assertion does not depend on the
                // listing order.
                Assert.Equal(new[] { "ARMA.exe", "other.exe", "start.bat" }, box.Items.Cast<string>().Select(Path.GetFileName).OrderBy(f => f));
                box.SelectedItem = Path.Combine(dir, save ? "other.exe" : "start.bat");
                Private.Click(options, save ? "cmdSave_Click" : "cmdAbort_Click");
                Assert.Equal(other, LorlaRioConfig.Arma.ArmedAssaultExecutable);
            }

            Launcher.Launch(NewProfile("Options Tester"));
            // The launch uses the saved executable, with its folder as the working directory.
            Assert.Equal(new[] { "other.exe", dir }, StandIns.WaitForStart(other).Take(2));
        }

        [Fact]
        public void LaunchStartsTheExternalApplicationAndTheOverlayWithTheProfilesSettings()
        {
            string app = InstallGame("tools", "helper.exe"), tso = InstallGame("overlay", "tso.exe");
            LorlaRioConfig.TeamspeakOverlayExecutable = tso;
            Properties.Settings.Default.AdjustTsoNickname = true;
            Profile p = NewProfile("Tools Tester");
            p.ArmedAssault.Activated = false;
            p.ExternalApplicationSettings.Activated = true;
            p.ExternalApplicationSettings.ExternalApplicationExecutable = app;
            p.ExternalApplicationSettings.Parameters = "-host=127.0.0.1 -quiet";
            p.Teamspeakoverlaysettings.Activated = true;
            p.Teamspeakoverlaysettings.EnableOnStart = true;
            p.Teamspeakoverlaysettings.NoBetaWarning = true;
            p.TeamspeakSettings.ServerData.NickName = "Voice Nick";

            Launcher.Launch(p);

            Assert.Equal("-host=127.0.0.1 -quiet", StandIns.WaitForStart(app)[2]);
            Assert.Equal(new[] { Path.GetDirectoryName(tso), "/AUTO /NOBETAWARNING" }, StandIns.WaitForStart(tso).Skip(1));
            // With AdjustTsoNickname set, the launch copies the voice nickname into the overlay
            // setting.
            Assert.Equal("Voice Nick", LorlaRioConfig.TeamspeakOverlayNickname);
        }

        /// <summary>
        /// If beta is not listed it goes in front of the mods. If it is listed it keeps its place
        /// and is not added twice.
        /// </summary>
        [Theory]
        [InlineData(false, "-mod=beta;@x")]
        [InlineData(true, "-mod=@x;beta")]
        public void ArmA2FromABetaFolderGetsTheBetaModOnceAndItsOwnSounds(bool betaListed, string mods)
        {
            NewFolder(Path.Combine(Docs, "ArmA 2"));
            File.WriteAllText(Path.Combine(Docs, "ArmA 2", "Template.ArmA2Profile"), "class Identity\r\n{\r\n\tsquad=\"\";\r\n};\r\n");
            string wav = Path.Combine(Docs, "beep.wav");
            File.WriteAllText(wav, "RIFF");
            List<SoundProfile> sounds = new List<SoundProfile>();
            sounds.Add(new SoundProfile());
            sounds[0].name = "arma2 sounds";
            sounds[0].files.Add(wav);
            // Sound profiles are stored as an XML-serialised List<SoundProfile>, and the profile
            // selects the one named here.
            Directory.CreateDirectory(Path.GetDirectoryName(LorlaRioConfig.SoundConfigFile));
            using (FileStream fs = new FileStream(LorlaRioConfig.SoundConfigFile, FileMode.Create))
            {
                new XmlSerializer(typeof(List<SoundProfile>)).Serialize(fs, sounds);
            }
            // The install folder is named "beta", which the test name ties to the beta mod.
            string exe = InstallGame("beta", "ARMA2.exe");
            LorlaRioConfig.Arma2.ArmedAssault2Executable = exe;
            // The flag in the player name gives each case its own profile folder.
            Profile p = NewProfile("Beta Tester " + betaListed);
            p.ArmedAssault2.Activated = true;
            p.ArmedAssault2Mods.Activated = true;
            p.ArmedAssault2Mods.Mods = new List<string>(betaListed ? new string[] { "@x", "beta" } : new string[] { "@x" });
            p.ArmedAssault2Sounds.Activated = true;
            p.ArmedAssault2Sounds.Selection = "arma2 sounds";
            p.SoundSettings.Selection = "";

            Launcher.Launch(p);

            // EndsWith is used because the player name and other arguments come before the mods.
            Assert.EndsWith(mods, StandIns.WaitForStart(exe)[2]);
            // The selected sound file must be copied into the player's Sound folder.
            Assert.True(File.Exists(Path.Combine(Docs, "ArmA 2 Other Profiles", p.ArmedAssault2.PlayerName, "Sound", "beep.wav")));
        }
    }
}
