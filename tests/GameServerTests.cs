using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static LorlaRio.Tests.Private;

namespace LorlaRio.Tests
{
    /// <summary>Starts stubs/gameserver.py and python3's http.server on free 127.0.0.1 ports, data in a scratch folder.</summary>
    public class GameServerStandIns : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps each fixture's data apart from other runs in the same
        /// temp folder.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "lorlaRio-gs-" + Guid.NewGuid().ToString("N"));
        public readonly int GamePort, HttpPort, TsPort;
        private readonly Process game, http, ts;

        public GameServerStandIns()
        {
            Directory.CreateDirectory(Dir);
            // The data file is written before the stub starts, so the path on its command line
            // already exists.
            WriteGameData(false);
            // The game stub gets a UDP port and the HTTP server a TCP port, each from
            // StandIns.FreePort.
            GamePort = StandIns.FreePort(SocketType.Dgram, ProtocolType.Udp);
            HttpPort = StandIns.FreePort(SocketType.Stream, ProtocolType.Tcp);
            game = StandIns.Python(Path.Combine(StandIns.Stubs, "gameserver.py") + " " + GamePort + " " + Path.Combine(Dir, "gameserver.json"));
            http = StandIns.Python("-m http.server --bind 127.0.0.1 " + HttpPort + " --directory " + Dir);
            TsPort = StandIns.FreePort(SocketType.Stream, ProtocolType.Tcp);
            ts = StandIns.Python(Path.Combine(StandIns.Stubs, "tsserver.py") + " " + TsPort + " --idle 300");
        }

        /// <summary>
        /// The data is fixed apart from the password flag: two players, one of them with an empty
        /// team. The tests assert on these exact values.
        /// </summary>
        public void WriteGameData(bool password)
        {
            File.WriteAllText(Path.Combine(Dir, "gameserver.json"), "{\"hostname\": \"Test Host\", \"gamever\": \"1.18\", \"mission\": \"Coop Sunrise\","
                + " \"island\": \"sara\", \"maxplayers\": 10, \"password\": " + (password ? "true" : "false") + ", \"players\": ["
                + "{\"name\": \"Miller\", \"team\": \"Alpha\", \"score\": 12, \"deaths\": 3}, {\"name\": \"Cooper\", \"team\": \"\", \"score\": 7, \"deaths\": 5}]}");
        }

        public void Dispose()
        {
            // Each process is killed and awaited separately, and its exceptions are swallowed, so
            // one failed kill does not stop cleanup of the others or of the folder.
            foreach (Process p in new[] { game, http, ts }) { try { p.Kill(); p.WaitForExit(); } catch { } }
            // The folder is removed after the processes stop, because they read and serve files
            // from it.
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    public class GameServerTests : IClassFixture<GameServerStandIns>
    {
        private readonly GameServerStandIns stubs;
        /// <summary>
        /// The tests read the program's own message resources, so they compare against the same
        /// strings the dialogs show.
        /// </summary>
        private static readonly ResourceManager rm = new ResourceManager("LorlaRio.Messages", typeof(LorlaRioConfig).Assembly);

        public GameServerTests(GameServerStandIns stubs) { this.stubs = stubs; }

        /// <summary>
        /// Holds a chain of restore actions. It starts as a no-op, and Dispose runs the whole chain
        /// once.
        /// </summary>
        private sealed class Undo : IDisposable { public Action Action = () => { }; public void Dispose() { Action(); } }

        /// <summary>Sets program settings (name, value, ...) in memory; disposing puts the old values back.</summary>
        private static IDisposable Settings(params object[] pairs)
        {
            // Settings.Default is found by type name through reflection.
            object settings = typeof(LorlaRioConfig).Assembly.GetType("LorlaRio.Properties.Settings").GetProperty("Default").GetValue(null);
            var undo = new Undo();
            // Even indexes hold property names and odd indexes hold values. An odd count throws at
            // pairs[i + 1].
            for (int i = 0; i < pairs.Length; i += 2)
            {
                PropertyInfo p = settings.GetType().GetProperty((string)pairs[i]);
                object old = p.GetValue(settings);
                Action before = undo.Action;
                // Each new action restores its own value and then calls the previous one, so
                // values come back in reverse order. For example, pairs (A, 1, B, 2) restore B,
                // then A. If a name appears twice, its first saved value is written last and wins.
                undo.Action = () => { p.SetValue(settings, old); before(); };
                p.SetValue(settings, pairs[i + 1]);
            }
            return undo;
        }

        private static bool PumpUntil(Func<bool> done, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // DoEvents lets timers and BackgroundWorker completions run on the UI thread while the
            // test waits.
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            // done() is checked once more after the loop, so a condition met right at the deadline
            // still counts as success.
            return done();
        }

        [Fact]
        public void QueryReadsHostNameAndPlayers()
        {
            stubs.WriteGameData(false);
            // The assertions follow the constructor directly, so the query has already finished
            // when it returns.
            var info = new ArmedAssaultServerQueryInfo("127.0.0.1", stubs.GamePort);

            Assert.Equal("Test Host", info.Hostname);
            Assert.Equal("Coop Sunrise", info.Mission);
            Assert.Equal(2, info.NumberOfPlayers);
            // Cooper's team is empty, so the joined text holds two spaces.
            Assert.Equal(new[] { "Miller Alpha 12 3", "Cooper  7 5" }, info.Players.Select(p => p.Name + " " + p.Team + " " + p.Score + " " + p.Deaths));
        }

        [Fact]
        public void InfoDialogRefreshShowsAFailedQuery()
        {
            stubs.WriteGameData(false);
            using (var dlg = new dlgArmaInfo(new ArmedAssaultServerQueryInfo("127.0.0.1", stubs.GamePort)))
            {
                // Broken data (a text maxplayers) goes in after the dialog is built, so only the
                // refresh query fails.
                File.WriteAllText(Path.Combine(stubs.Dir, "gameserver.json"), "{\"maxplayers\": \"many\"}");
                try
                {
                    // The failed refresh must show exactly one message box, which is answered with
                    // OK.
                    Assert.Single(Dialogs.Answer(DialogResult.OK, () => Click(dlg, "btn_refresh_Click")));
                }
                finally
                {
                    // Restored in finally, so later tests get valid data even if the assertion
                    // fails.
                    stubs.WriteGameData(false);
                }
                // After the failure the dialog's cursor must be back to the default.
                Assert.Equal(Cursors.Default, dlg.Cursor);
            }
        }

        [Fact]
        public void ServerPageAddsQueriesRemovesAndKeepsTheList()
        {
            stubs.WriteGameData(false);
            // Nothing listens on this free UDP port, so queries to it fail.
            int silentPort = StandIns.FreePort(SocketType.Dgram, ProtocolType.Udp);
            // The port number in the names keeps these entries distinct from ones left by other
            // runs.
            string a = "Page A " + silentPort, b = "Page B " + silentPort; // the test home's data folder is shared
            using (Settings("ServerQueryRefreshSeconds", 0))
            using (var form = new Form())
            {
                var page = new ArmedAssault2GameserverControl();
                form.Controls.Add(page);
                form.Show();
                TreeView tree = Field<TreeView>(page, "server_status_tree");
                // Returns "" while the tree is empty, so PumpUntil can poll before the first node
                // appears.
                Func<string> root = () => tree.Nodes.Count > 0 ? tree.Nodes[0].Text : "";
                Action<string, int, string> add = (name, port, password) =>
                {
                    Field<TextBox>(page, "txtName").Text = name;
                    Field<TextBox>(page, "txtIP").Text = "127.0.0.1";
                    Field<TextBox>(page, "txtPort").Text = port.ToString();
                    Field<TextBox>(page, "txtPassword").Text = password;
                    Click(page, "server_add_Click");
                };

                add(a, stubs.GamePort, "");
                // root() is the assertion message, so a timeout reports the last text the tree
                // showed.
                Assert.True(PumpUntil(() => root() == "Test Host"), root());
                // 99999999999 exceeds both the int range and the port range, so adding must fail
                // with a single error box.
                Field<TextBox>(page, "txtPort").Text = "99999999999";
                Assert.StartsWith(rm.GetString("error") + ": ", Assert.Single(Dialogs.Answer(DialogResult.OK, () => Click(page, "server_add_Click"))));
                add(b, silentPort, "pw");
                // The tree's first node now shows the newest server, which cannot be reached.
                Assert.True(PumpUntil(() => root() == rm.GetString("query_failed")), root());
                // Adding under an existing name asks whether to replace it. Answering Yes stores
                // the new port and password, which the checks below confirm.
                Assert.Equal(new[] { rm.GetString("replace_server_question") }, Dialogs.Answer(DialogResult.Yes, () => add(b, silentPort + 1, "pw2")));

                // reopened editor: it builds the ArmA 2 page before the ArmA page
                page = new ArmedAssault2GameserverControl();
                new ArmedAssaultGameserverControl();
                form.Controls.Add(page);
                // Entry a is selected in the new page's list before remove is clicked.
                Field<ListView>(page, "lvServers").Items.Cast<ListViewItem>().First(i => i.Text == a).Selected = true;
                Click(page, "server_remove_Click");
            }

            try
            {
                // A fresh control loads the list from saved configuration, so these checks test
                // persistence: a is gone and b holds its replaced values.
                ListView reloaded = Field<ListView>(new ArmedAssaultGameserverControl(), "lvServers");
                Assert.DoesNotContain(reloaded.Items.Cast<ListViewItem>(), i => i.Text == a);
                GameServerData kept = (GameServerData)reloaded.Items.Cast<ListViewItem>().Single(i => i.Text == b).Tag;
                Assert.Equal(silentPort + 1, kept.Port);
                Assert.Equal("pw2", kept.Password);
            }
            finally
            {
                // The test entries are removed from configuration and saved, whatever the outcome.
                LorlaRioConfig.GameServers.RemoveAll(s => s.Name == a || s.Name == b);
                LorlaRioConfig.SaveGameServers();
            }
        }

        /// <summary>
        /// A 5-minute-old list never warns. A 45-minute-old list warns unless
        /// NoOutdatedServerListWarning is set.
        /// </summary>
        [Theory]
        [InlineData(5, false, false)]
        [InlineData(45, false, true)]
        [InlineData(45, true, false)]
        public void ServerListIsParsedFilteredAndWarnsWhenOld(int ageMinutes, bool noWarning, bool warns)
        {
            // The created stamp is UTC minus ageMinutes. The third server has no port and must not
            // show as a row.
            File.WriteAllText(Path.Combine(stubs.Dir, "serverlist.txt"), "<serverlist created=\"" + DateTime.UtcNow.AddMinutes(-ageMinutes).ToString("yyyy-MM-dd HH:mm:ss") + "\">"
                + "<server><name>Alpha One</name><ip>127.0.0.1</ip><port>2302</port></server>"
                + "<server><name>Bravo Two</name><ip>127.0.0.1</ip><port>2402</port></server>"
                + "<server><name>No Port</name><ip>127.0.0.1</ip></server></serverlist>");
            List<string> boxes;
            using (Settings("NoOutdatedServerListWarning", noWarning))
            using (var dlg = new dlgServerList("http://127.0.0.1:" + stubs.HttpPort + "/serverlist.txt"))
            {
                dlg.Show();
                // Each row is the server name followed by its last column, the port.
                Func<string[]> rows = () => dlg.lvServers.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[i.SubItems.Count - 1].Text).ToArray();
                // The wait runs inside Dialogs.Answer, so any outdated-list warning is answered
                // with OK and recorded in boxes.
                boxes = Dialogs.Answer(DialogResult.OK, () => PumpUntil(() => rows().Length == 2));
                Assert.Equal(new[] { "Alpha One 2302", "Bravo Two 2402" }, rows());

                // The lowercase "bravo" still matches "Bravo Two", so filtering ignores case.
                Field<TextBox>(dlg, "txtFilter").Text = "bravo";
                Assert.Equal(new[] { "Bravo Two 2402" }, rows());
            }
            Assert.Equal(warns ? new[] { rm.GetString("server_list_too_old") } : new string[0], boxes);
        }

        /// <summary>
        /// The cases: a reachable server without a password gives the plain LED; a server password
        /// with no profile password gives the locked LED; a profile password gives the plain LED
        /// again; an unreachable server gives the error LED.
        /// </summary>
        [Theory]
        [InlineData(true, false, "", "picArmaLed")]
        [InlineData(true, true, "", "picArmaLedLocked")]
        [InlineData(true, true, "secret", "picArmaLed")]
        [InlineData(false, false, "", "picArmaLedError")]
        public void SplashLedShowsServerState(bool answers, bool serverPassword, string profilePassword, string lit)
        {
            stubs.WriteGameData(serverPassword);
            var profile = new Profile();
            profile.Name = "Splash " + Guid.NewGuid().ToString("N");
            profile.TeamspeakSettings.Activated = answers; // the voice stand-in answers along
            profile.TeamspeakSettings.ServerData.ServerAdr = "127.0.0.1";
            profile.TeamspeakSettings.ServerData.ServerPort = "8767";
            profile.TeamspeakSettings.ServerData.QueryPort = stubs.TsPort.ToString();
            profile.Teamspeakoverlaysettings.Activated = false;
            profile.GameserverSettings.Server = new GameServerData();
            profile.GameserverSettings.Server.IPAddress = "127.0.0.1";
            // When no answer is wanted, the port is a free UDP port with nothing listening.
            profile.GameserverSettings.Server.Port = answers ? stubs.GamePort : StandIns.FreePort(SocketType.Dgram, ProtocolType.Udp);
            profile.GameserverSettings.Server.Password = profilePassword;
            // The profile is saved so the splash can load it by name through LastUsedProfile.
            LorlaRioConfig.SaveProfile(profile);

            // disposed, not closed: closing would save these settings into the shared test home
            // the splash opens with the last used profile, as at the program's start
            using (Settings("CheckForUpdatesAsked", true, "CheckForUpdates", false, "ServerQueryRefreshSeconds", 1, "LastUsedProfile", profile.Name))
            using (var splash = new dlgSplash())
            try
            {
                splash.Show();
                // Both query timers being disabled is taken as the end of both queries.
                Assert.True(PumpUntil(() => !Field<System.Windows.Forms.Timer>(splash, "timerArma").Enabled && !Field<System.Windows.Forms.Timer>(splash, "timerTs").Enabled));
                // The condition is never true, so this always pumps a full second for pending UI
                // updates.
                PumpUntil(() => false, 1);
                // Only the expected LED may be visible.
                foreach (string led in new[] { "picArmaLed", "picArmaLedLocked", "picArmaLedError" })
                    Assert.True(Field<PictureBox>(splash, led).Visible == (led == lit), led);
                // a LED or label made on the query thread gets no paint or clicks (Mono hands its events to that thread)
                var shown = new Control[] { Field<PictureBox>(splash, lit), Field<Label>(splash, "lblArmaPlayers"), Field<PictureBox>(splash, "picTsLed"), Field<Label>(splash, "lblTsPlayers") };
                // On failure only the LED is checked, because the labels and the voice LED are
                // filled only when servers answer.
                Assert.DoesNotContain(shown.Take(answers ? 4 : 1), c => c.InvokeRequired);
                if (answers)
                {
                    // The game data lists two players.
                    Assert.Equal("2", shown[1].Text);
                    Assert.True(shown[2].Visible);
                    Assert.Equal("4", shown[3].Text);
                }
            }
            finally
            {
                // The workers are told to cancel so they do not keep running past the test, and
                // then the profile is deleted.
                Field<System.ComponentModel.BackgroundWorker>(splash, "ArmaQueryWorker").CancelAsync();
                Field<System.ComponentModel.BackgroundWorker>(splash, "TsQueryWorker").CancelAsync();
                LorlaRioConfig.DeleteProfile(profile.Name);
            }
        }
    }
}
