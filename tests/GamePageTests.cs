/*
 * Tests the ArmA and ArmA 2 pages by creating them through reflection, showing them on one form,
 * and triggering their private handlers and menu items. Each test instance gets a fresh temp
 * folder for game installs, sound files and served squad files. Dispose deletes that folder along
 * with the form and any HTTP server process started. The static game config objects are shared
 * between tests, so their cached lists are reset before each check, and file and message dialogs
 * are answered by timers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static LorlaRio.Tests.Private;

namespace LorlaRio.Tests
{
    /// <summary>
    /// The ArmA and ArmA 2 pages (player, squads, faces, mods, sounds) driven through their own handlers.
    /// My Documents and the data folder are the scratch HOME that test.runsettings gives the test host.
    /// </summary>
    public class GamePageTests : IDisposable
    {
        /// <summary>
        /// This is resolved once from the test host's environment; the player profile files are
        /// written beneath it.
        /// </summary>
        private static readonly string Docs = Microsoft.VisualBasic.FileIO.SpecialDirectories.MyDocuments;
        private readonly string scratch = Path.Combine(Path.GetTempPath(), "lorlaRio-pages-" + Guid.NewGuid().ToString("N"));
        private readonly Form form = new Form();
        /// <summary>
        /// Only ServeSquads sets this. Dispose kills the process and waits for it to exit, so it is
        /// no longer running when the folder is deleted.
        /// </summary>
        private Process server;

        public GamePageTests()
        {
            Directory.CreateDirectory(scratch);
            // The data folder may not exist yet in a fresh HOME, and removing the squads file
            // makes every test start with no saved squad URLs.
            Directory.CreateDirectory(Path.GetDirectoryName(LorlaRioConfig.Squadsfile));
            File.Delete(LorlaRioConfig.Squadsfile);
        }

        public void Dispose()
        {
            form.Dispose();
            if (server != null)
            {
                server.Kill();
                server.WaitForExit();
            }
            Directory.Delete(scratch, true);
        }

        private static object Config(string game)
        {
            return game == "ArmA" ? (object)LorlaRioConfig.Arma : LorlaRioConfig.Arma2;
        }

        /// <summary>Empties the cached lists of the game's config object (through its setters).</summary>
        private static void Reset(string game, params string[] lists)
        {
            // LastPlayerName gets an empty string and every other named property gets null; Config
            // returns the same static object on both calls.
            foreach (string list in lists) Config(game).GetType().GetProperty(list).SetValue(Config(game), list == "LastPlayerName" ? "" : null);
        }

        /// <summary>Makes the game's player folders in My Documents empty.</summary>
        private static string Players(string game)
        {
            foreach (string dir in new string[] { game, game + " Other Profiles" })
            {
                if (Directory.Exists(Path.Combine(Docs, dir))) Directory.Delete(Path.Combine(Docs, dir), true);
                Directory.CreateDirectory(Path.Combine(Docs, dir));
            }
            // Returns the profile file extension, e.g. "ArmA 2" gives ".ArmA2Profile" and "ArmA"
            // gives ".ArmAProfile".
            return "." + game.Replace(" ", "") + "Profile";
        }

        private T Show<T>(T page) where T : Control
        {
            form.Controls.Add(page);
            form.Show();
            return page;
        }

        private Control Page(string arma, string arma2, string game)
        {
            // The page type is found by short name in the program's assembly under the LorlaRio
            // namespace; "ArmA" picks the first name and any other game picks the second.
            return Show((Control)Activator.CreateInstance(typeof(ArmedAssaultConfig).Assembly.GetType("LorlaRio." + (game == "ArmA" ? arma : arma2))));
        }

        /// <summary>Installs a game folder: executable, the root folders that mark it, and the given subfolders.</summary>
        private string InstallGame(string game, string exeFolder, params string[] folders)
        {
            string root = Path.Combine(scratch, "game");
            // The five root folders, the executable's folder and every extra folder are created;
            // nested paths such as "beta/addons" create their parents too.
            foreach (string dir in new string[] { "dta", "addons", "campaigns", "missions", "mpmissions", exeFolder }.Concat(folders))
                Directory.CreateDirectory(Path.Combine(root, dir));
            string exe = game == "ArmA" ? "arma.exe" : "arma2.exe";
            // The executable is written both at the root and in exeFolder, and the config points
            // at the copy in exeFolder, e.g. game/beta/arma2.exe.
            File.WriteAllText(Path.Combine(root, exe), "");
            File.WriteAllText(Path.Combine(root, exeFolder, exe), "");
            Config(game).GetType().GetProperty(game == "ArmA" ? "ArmedAssaultExecutable" : "ArmedAssault2Executable").SetValue(Config(game), Path.Combine(root, exeFolder, exe));
            Reset(game, "InstalledMods");
            return root;
        }

        /// <summary>Runs action and answers the file dialog it opens with the given file name text.</summary>
        private static void Choose(FileDialog dialog, string text, Action action)
        {
            // Mono's dialog starts in the scratch HOME's remembered folder; one gone since makes it refuse Open
            dialog.InitialDirectory = Path.GetTempPath();
            // A WinForms timer ticks on the UI thread while the modal dialog pumps messages, which
            // is how the timer reaches the open dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Until the dialog's private form exists and is visible, each tick returns and
                // waits for the next one.
                Form dialogForm = Field<Form>(dialog, "form");
                if (dialogForm == null || !dialogForm.Visible) return;
                timer.Stop();
                // Several files can be given at once as quoted names separated by a space, as the
                // faces test does.
                Field<ComboBox>(dialog, "fileNameComboBox").Text = text;
                Click(dialog, "OnClickOpenSaveButton");
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
        }

        private static void Jpeg(string path, int size)
        {
            // Writes a blank square JPEG of size by size pixels, e.g. 16 gives the 16x16 image the
            // preview is checked against.
            using (Bitmap bitmap = new Bitmap(size, size)) bitmap.Save(path, ImageFormat.Jpeg);
        }

        private string ServeSquads()
        {
            string www = Path.Combine(scratch, "www");
            Directory.CreateDirectory(www);
            // Each file is a squad with one member, so each URL belongs to exactly one player
            // nick.
            File.WriteAllText(Path.Combine(www, "alpha.xml"), "<squad nick=\"A\">\n<member id=\"1\" nick=\"Sgt Smith\">\n</member>\n</squad>\n");
            File.WriteAllText(Path.Combine(www, "bravo.xml"), "<squad nick=\"B\">\n<member id=\"2\" nick=\"Cpl Miller\">\n</member>\n</squad>\n");
            int port = StandIns.FreePort(SocketType.Stream, ProtocolType.Tcp);
            server = StandIns.Python("-m http.server --bind 127.0.0.1 " + port + " --directory " + www);
            return "http://127.0.0.1:" + port + "/";
        }

        [Theory]
        [InlineData("ArmA")]
        [InlineData("ArmA 2")]
        public void PlayerNamesAndSquadsComeFromThePlayerProfiles(string game)
        {
            string url = ServeSquads(), ext = Players(game);
            // The main profile's file name is URL-encoded, and its squad line points at alpha.xml
            // on the local server.
            File.WriteAllText(Path.Combine(Docs, game, "Sgt%20Smith" + ext), "squad=\"" + url + "alpha.xml\";\n");
            // The second player sits in a subfolder of Other Profiles with the same encoding, and
            // points at bravo.xml.
            Directory.CreateDirectory(Path.Combine(Docs, game + " Other Profiles", "Cpl%20Miller"));
            File.WriteAllText(Path.Combine(Docs, game + " Other Profiles", "Cpl%20Miller", "Cpl%20Miller" + ext), "squad=\"" + url + "bravo.xml\";\n");
            // The registry's Player Name value makes Sgt Smith the selected player when the page
            // opens.
            Registry.CurrentUser.CreateSubKey("Software\\Bohemia Interactive Studio\\" + game).SetValue("Player Name", "Sgt Smith");
            Reset(game, "PlayerProfiles", "Squads", "LastPlayerName");
            // an unreadable squads file must not stay open for the save of the squads found
            File.WriteAllText(LorlaRioConfig.Squadsfile, "<ArrayOfString>");

            Control page = Page("ArmedAssaultGameControl", "ArmedAssault2GameControl", game);
            ComboBox player = Field<ComboBox>(page, "equip_plname"), squad = Field<ComboBox>(page, "equip_xml");

            Assert.Equal("Sgt Smith", player.Text);
            Assert.Equal(new[] { "Cpl Miller", "Sgt Smith" }, player.Items.Cast<string>().OrderBy(s => s));
            // The list holds the empty entry plus both players' squad URLs, and the selected
            // player's URL is shown.
            Assert.Equal(new[] { "", url + "alpha.xml", url + "bravo.xml" }, squad.Items.Cast<string>().OrderBy(s => s));
            Assert.Equal(url + "alpha.xml", squad.Text);
            Field<ToolStripMenuItem>(page, "showALLSquadUrlsToolStripMenuItem").PerformClick();
            player.SelectedItem = "Cpl Miller";
            // After the show-all item is clicked and Cpl Miller is selected, the list must be
            // exactly his URL followed by the empty entry.
            Assert.Equal(new[] { url + "bravo.xml", "" }, squad.Items.Cast<string>());

            squad.Text = url + "charlie.xml";
            // Enter saves the typed URL to the squads file, even though no player profile refers
            // to that URL.
            Call(page, "equip_xml_KeyDown", squad, new KeyEventArgs(Keys.Return));
            Assert.Contains(url + "charlie.xml", File.ReadAllText(LorlaRioConfig.Squadsfile));
            squad.Text = url + "charlie.xml";
            // The menu item removes the URL in the box after one confirmation, while the URLs
            // found in player profiles stay in the file.
            Assert.Single(Dialogs.Answer(DialogResult.Yes, delegate { Field<ToolStripMenuItem>(page, "toolStripMenuItem3").PerformClick(); }));
            Assert.DoesNotContain("charlie.xml", File.ReadAllText(LorlaRioConfig.Squadsfile));
            Assert.Contains(url + "bravo.xml", File.ReadAllText(LorlaRioConfig.Squadsfile));
        }

        [Theory]
        [InlineData("ArmA")]
        [InlineData("ArmA 2")]
        public void FacesAreInsertedWithOverwriteAndDeleted(string game)
        {
            string faces = game == "ArmA" ? LorlaRioConfig.FacePath : LorlaRioConfig.Arma2FacePath;
            // The faces folder starts holding only a text file named face.jpg, which the insert
            // must overwrite.
            if (Directory.Exists(faces)) Directory.Delete(faces, true);
            Directory.CreateDirectory(faces);
            File.WriteAllText(Path.Combine(faces, "face.jpg"), "old face");
            Jpeg(Path.Combine(scratch, "face.jpg"), 8);
            Jpeg(Path.Combine(scratch, "new.jpg"), 16);
            Control page = Page("ArmedAssaultGameControl", "ArmedAssault2GameControl", game);
            ComboBox face = Field<ComboBox>(page, "equip_face");
            PictureBox picture = Field<PictureBox>(page, "equip_face_pic");

            List<string> asked = Dialogs.Answer(DialogResult.Yes, delegate
            {
                // Both files are chosen at once and only face.jpg already exists, so exactly one
                // overwrite question is expected, and it is answered Yes.
                Choose(Field<OpenFileDialog>(page, "openFaceFile"), "\"" + Path.Combine(scratch, "face.jpg") + "\" \"" + Path.Combine(scratch, "new.jpg") + "\"",
                    delegate { Field<ToolStripMenuItem>(page, "insertToolStripMenuItem").PerformClick(); });
            });

            Assert.Contains("overwrite", Assert.Single(asked));
            Assert.Equal(File.ReadAllBytes(Path.Combine(scratch, "face.jpg")), File.ReadAllBytes(Path.Combine(faces, "face.jpg")));
            Assert.Equal(new[] { "", "face.jpg", "new.jpg" }, face.Items.Cast<string>().OrderBy(s => s));
            face.SelectedItem = "new.jpg";
            Assert.Equal(new Size(16, 16), picture.Image.Size);
            Assert.Contains(new FileInfo(Path.Combine(faces, "new.jpg")).Length + " byte", Field<ToolTip>(page, "face_tooltip").GetToolTip(picture));
            string bin = Path.Combine(scratch, "bin"), path = Environment.GetEnvironmentVariable("PATH");
            Directory.CreateDirectory(bin);
            // A program placed first on PATH as rundll32.exe receives the edit command, and PATH
            // is restored right after the click; the colon is the Unix PATH separator.
            StandIns.Link(bin + "/rundll32.exe");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            Field<ToolStripMenuItem>(page, "editToolStripMenuItem").PerformClick();
            Environment.SetEnvironmentVariable("PATH", path);
            // The third recorded item must end with OpenAs_RunDLL followed by the face path.
            Assert.EndsWith("OpenAs_RunDLL " + Path.Combine(faces, "new.jpg"), StandIns.WaitForStart(bin + "/rundll32.exe")[2]);
            Assert.Single(Dialogs.Answer(DialogResult.Yes, delegate { Field<ToolStripMenuItem>(page, "deleteToolStripMenuItem").PerformClick(); }));
            Assert.False(File.Exists(Path.Combine(faces, "new.jpg")));
            Assert.Equal(new[] { "face.jpg", "" }, face.Items.Cast<string>());
        }

        [Theory]
        [InlineData("ArmA")]
        [InlineData("ArmA 2")]
        public void ModsAreListedTickedCountedAndRefreshed(string game)
        {
            // beta is the executable's folder and has its own addons folder; together with @cba
            // and mymod, the page should list three mods.
            string root = InstallGame(game, "beta", "beta/addons", "@cba", "mymod/addons");
            Control page = Page("ArmedAssaultModsControl", "ArmedAssault2ModsControl", game);
            TreeView mods = Field<TreeView>(page, "mod_view");
            Assert.Equal("1", Field<Label>(page, "mod_use").Text);
            PropertyInfo settings = page.GetType().GetProperty("Settings");
            object profile = Activator.CreateInstance(settings.PropertyType);
            ((List<string>)profile.GetType().GetProperty("Mods").GetValue(profile)).AddRange(new[] { "@cba", "gone" });

            settings.SetValue(page, profile);

            Assert.Equal(new[] { "@cba", "beta", "mymod" }, mods.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(s => s));
            // beta is ticked although the profile lists only @cba and "gone"; with @cba this gives
            // a use count of 2, and "gone" is not installed, so it is not listed.
            Assert.True(mods.Nodes["beta"].Checked);
            Assert.Equal("3", Field<Label>(page, "mod_count").Text);
            Assert.Equal("2", Field<Label>(page, "mod_use").Text);
            // A folder created after the page opened shows up only after Refresh, which raises the
            // count from 3 to 4.
            Directory.CreateDirectory(Path.Combine(root, "@new"));
            Field<Button>(page, "cmdRefresh").PerformClick();
            Assert.Equal("4", Field<Label>(page, "mod_count").Text);
            object saved = settings.GetValue(page);
            // The saved Mods keep only @cba: beta is not stored and "gone" is dropped.
            Assert.Equal(new[] { "@cba" }, (List<string>)saved.GetType().GetProperty("Mods").GetValue(saved));
        }

        [Theory]
        [InlineData("ArmA")]
        [InlineData("ArmA 2")]
        public void SoundProfilesAreSavedLoadedAndDeleted(string game)
        {
            // an unreadable list is neither left open nor lost by the save below
            File.WriteAllText(LorlaRioConfig.SoundConfigFile, "<ArrayOfSoundProfile>");
            // There is no backup before the save, so the .bak checked later can only come from
            // that save.
            File.Delete(LorlaRioConfig.SoundConfigFile + ".bak");
            string sounds = Path.Combine(scratch, "sounds");
            Directory.CreateDirectory(sounds);
            // c.txt is the file the source list must leave out, keeping only the .wav and .ogg
            // files.
            foreach (string file in new[] { "a.wav", "b.ogg", "c.txt" }) File.WriteAllText(Path.Combine(sounds, file), "sound");
            Control page = Page("ArmedAssaultSoundControl", "ArmedAssault2SoundControl", game);
            TextBox folder = Field<TextBox>(page, "source_folder_tbox");
            ListView source = Field<ListView>(page, "source_files_view");
            ComboBox selection = Field<ComboBox>(page, "cmbSelection");

            folder.Text = sounds;
            Call(page, "source_folder_tbox_KeyDown", folder, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "a.wav", "b.ogg" }, source.Items.Cast<ListViewItem>().Select(i => i.Text));
            foreach (ListViewItem item in source.Items) item.Selected = true;
            Field<Button>(page, "add_to_target").PerformClick();
            selection.Text = "Mine";
            Field<Button>(page, "save_file_setting").PerformClick();
            // The save keeps the unreadable old list as a .bak with its text unchanged.
            Assert.Equal("<ArrayOfSoundProfile>", File.ReadAllText(LorlaRioConfig.SoundConfigFile + ".bak"));
            // Deleting b.ogg before the reload checks that files gone from disk are dropped from
            // the loaded profile and from the saved list.
            File.Delete(Path.Combine(sounds, "b.ogg"));

            Control reloaded = Page("ArmedAssaultSoundControl", "ArmedAssault2SoundControl", game);
            Assert.Equal("Mine", Field<ComboBox>(reloaded, "cmbSelection").Text);
            Assert.Equal(new[] { "a.wav" }, Field<ListView>(reloaded, "target_files_view").Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.DoesNotContain("b.ogg", File.ReadAllText(LorlaRioConfig.SoundConfigFile));
            // Removing the only profile rewrites the file without it and empties the selection
            // list.
            Field<Button>(reloaded, "removeSoundProfile").PerformClick();
            Assert.DoesNotContain("Mine", File.ReadAllText(LorlaRioConfig.SoundConfigFile));
            Assert.Empty(Field<ComboBox>(reloaded, "cmbSelection").Items);
        }

        [Theory]
        [InlineData("@cba", "", true)]
        [InlineData("mymod", "addons", true)]
        [InlineData("oldmod", "dta", true)]
        [InlineData("res", "addons", false)]
        [InlineData("RES", "dta", false)]
        [InlineData("maps", "", false)]
        public void AModIsAnAtFolderOrOneWithAddonsOrDtaButNotRes(string folder, string inside, bool listed)
        {
            foreach (string game in new[] { "ArmA", "ArmA 2" })
            {
                // bin is the executable's folder and folder/inside is the candidate mod, e.g.
                // "oldmod/dta" is listed, while "res/addons" is not, whatever the case of res.
                InstallGame(game, "bin", Path.Combine(folder, inside));
                string[] mods = (string[])Config(game).GetType().GetProperty("InstalledMods").GetValue(Config(game));
                Assert.Equal(listed, mods.Contains(folder));
                Directory.Delete(Path.Combine(scratch, "game"), true);
            }
        }

        [Theory]
        [InlineData("Sgt%20Smith", "Sgt Smith")]
        [InlineData("100%%", "100%")]
        public void PlayerNamesAreUrlDecoded(string file, string name)
        {
            foreach (string game in new[] { "ArmA", "ArmA 2" })
            {
                string ext = Players(game);
                File.WriteAllText(Path.Combine(Docs, game, file + ext), "");
                Reset(game, "PlayerProfiles");
                object config = Config(game);
                // Each file name must map to the given name, and EncodedPlayerProfiles must map
                // that name back to the file name as written.
                Assert.Equal(new[] { name }, (string[])config.GetType().GetProperty("PlayerProfiles").GetValue(config));
                Assert.Equal(file, ((Dictionary<string, string>)config.GetType().GetProperty("EncodedPlayerProfiles").GetValue(config))[name]);
            }
        }
    }
}
