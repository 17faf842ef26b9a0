using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static LorlaRio.Tests.Private;

namespace LorlaRio.Tests
{
    /// <summary>Voice server: query, profile list and super-admin kick against stubs/tsserver.py.</summary>
    public class TeamspeakTests : IDisposable
    {
        private readonly Process stub;
        private readonly int port = StandIns.FreePort(SocketType.Stream, ProtocolType.Tcp);

        public TeamspeakTests()
        {
            stub = StandIns.Python(Path.Combine(StandIns.Stubs, "tsserver.py") + " " + port + " --idle 120");
        }

        public void Dispose()
        {
            // Waiting after Kill makes sure the process is gone before the next test starts
            // another one.
            stub.Kill();
            stub.WaitForExit();
        }

        // "text(child child)" of a node and everything under it
        private static string Tree(TreeNode n)
        {
            // Leaves are bare text and parents wrap their children in brackets: a node A with
            // children B and C, where C holds D, gives "A(B C(D))".
            return n.Nodes.Count == 0 ? n.Text : n.Text + "(" + string.Join(" ", n.Nodes.Cast<TreeNode>().Select(Tree)) + ")";
        }

        [Fact]
        public void FullRefreshMapsChannelsSubChannelsAndPlayersIntoTree()
        {
            TeamspeakServerQueryInfo ts = new TeamspeakServerQueryInfo();
            // The stub's port is the query port and 8767 is the voice port; the shortest overload
            // is enough to fill the tree.
            ts.FullRefresh("127.0.0.1", port, 8767);

            TreeNode root = ts.MapStructureToNodes();
            // Players are leaves and sub-channels nest inside their channel: Lobby holds Alpha,
            // Bravo and Briefing, which holds Charlie.
            Assert.Equal("Loopback Squad (4) user(Lobby(Alpha Bravo Briefing(Charlie)) Squad(Delta))", Tree(root));
            // a server info value with '=' in it is kept whole
            Assert.Contains("http://127.0.0.1/rules?lang=en", root.ToolTipText);
        }

        /// <summary>
        /// When reachable is false, the query goes to a port that was freed again and has no
        /// listener. Port 1234 is not among the ports the stub lists (8767 and 9987). A wrong
        /// password still reports Success alongside LoginFailure.
        /// </summary>
        [Theory]
        [InlineData(false, 8767, "", TsInfoState.ConnectionFailure | TsInfoState.QueryPortNoResponse, "ConnectionFailure  QueryPortNoResponse)")]
        [InlineData(true, 1234, "", TsInfoState.TsPortNotListed, "TsPortNotListed(8767 9987))")]
        [InlineData(true, 8767, "wrong", TsInfoState.Success | TsInfoState.LoginFailure, "Loopback Squad (4) user(")]
        public void FailedStepsSetTheirFlags(bool reachable, int tsPort, string pass, TsInfoState expected, string shown)
        {
            TeamspeakServerQueryInfo ts = new TeamspeakServerQueryInfo();
            // twice, as the automatic refresh does with the same object
            for (int i = 0; i < 2; i++)
                Assert.Equal(expected, ts.FullRefresh("127.0.0.1", reachable ? port : StandIns.FreePort(SocketType.Stream, ProtocolType.Tcp), tsPort, "admin", pass, true, true));

            // Contains checks only the part of the tree that shows the failure, such as the error
            // node and its listed ports.
            Assert.Contains(shown, Tree(ts.MapStructureToNodes()));
        }

        [Fact]
        public void SuperAdminKickReachesTheServer()
        {
            TeamspeakControl page = new TeamspeakControl();
            Field<TextBox>(page, "radio_ip").Text = "127.0.0.1";
            Field<TextBox>(page, "radio_query_port").Text = port.ToString();
            Field<TextBox>(page, "radio_server_port").Text = "8767";
            Field<TextBox>(page, "radio_login_tbox").Text = "boss";
            Field<TextBox>(page, "radio_pass_tbox").Text = "topsecret";
            Field<CheckBox>(page, "radio_login_superA").Checked = true;
            TreeView tree = Field<TreeView>(page, "radio_status_tview");

            // The tree fills later, so the loop pumps messages with DoEvents for up to 100 rounds
            // of 50 ms (5 s) until the root shows the server name.
            Call(page, "radio_refresh_Click", null, EventArgs.Empty);
            for (int i = 0; i < 100 && !tree.Nodes[0].Text.StartsWith("Loopback"); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // right-click with no node selected
            tree.SelectedNode = null;
            Call(page, "contextMenuSuperAdmin_Opening", null, new CancelEventArgs());
            Assert.False(Field<ToolStripMenuItem>(page, "toolStrip_kick").Enabled);
            // Nodes["Bravo"] looks a node up by its key, so this path needs player nodes keyed by
            // nick: root, first channel Lobby, then Bravo.
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes["Bravo"];
            Call(page, "contextMenuSuperAdmin_Opening", null, new CancelEventArgs());
            Assert.True(Field<ToolStripMenuItem>(page, "toolStrip_kick").Enabled);
            Call(page, "kickToolStripMenuItem_Click", null, EventArgs.Empty);
            // This path goes through the second channel, Squad, to reach Delta.
            tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes["Delta"];
            Call(page, "banToolStripMenuItem_Click", null, EventArgs.Empty);

            // A separate query object reads the server state as it is after the kick and the ban.
            TeamspeakServerQueryInfo ts = new TeamspeakServerQueryInfo();
            ts.FullRefresh("127.0.0.1", port, 8767);
            Assert.Equal(new[] { "Alpha", "Charlie" }, ts.Playerlist.Select(p => p.Nick_name));
            Assert.Equal("kicked Bravo on 8767", stub.StandardOutput.ReadLine());
            Assert.Equal("banned Delta on 8767", stub.StandardOutput.ReadLine());
        }

        [Fact]
        public void VoiceProfileIsSavedReloadedAndDeleted()
        {
            // the data folder is in the scratch HOME of test.runsettings
            Directory.CreateDirectory(Path.GetDirectoryName(LorlaRioConfig.TsConfigFile));
            // an unreadable file is neither left open nor lost by the save below
            File.WriteAllText(LorlaRioConfig.TsConfigFile, "<ArrayOfTsServerData>");
            // Removing an old backup means the check below sees only the copy made by this save.
            File.Delete(LorlaRioConfig.TsConfigFile + ".bak");
            TeamspeakControl page = new TeamspeakControl();
            // no address, so picking the profile starts no query
            Field<TextBox>(page, "radio_name").Text = "Squad voice";
            Field<TextBox>(page, "radio_login_tbox").Text = "admin";
            Field<TextBox>(page, "radio_pass_tbox").Text = "s3cret pass";
            Call(page, "SaveServerSetting_Click", null, EventArgs.Empty);
            // The saved profile must not hold the password as typed.
            Assert.DoesNotContain("s3cret", File.ReadAllText(LorlaRioConfig.TsConfigFile));
            Assert.Equal("<ArrayOfTsServerData>", File.ReadAllText(LorlaRioConfig.TsConfigFile + ".bak"));

            // A second control loads the profiles from the file, as a restarted program would.
            TeamspeakControl restarted = new TeamspeakControl();
            using (Form window = new Form())
            {
                // Mono's ListView keeps a selection only once it has a window
                window.Controls.Add(restarted);
                window.Show();
                // Selecting the profile copies its fields back into the text boxes, including the
                // password.
                Field<ListView>(restarted, "radio_server_profile").Items[0].Selected = true;
                Assert.Equal("s3cret pass", Field<TextBox>(restarted, "radio_pass_tbox").Text);

                Call(restarted, "DeleteServerSetting_Click", null, EventArgs.Empty);
            }
            // A fresh control finds no profiles, so the deletion was written to the file.
            Assert.Empty(new TeamspeakControl().serverlist);
            // a null entry is dropped like an unnamed one
            File.WriteAllText(LorlaRioConfig.TsConfigFile, "<ArrayOfTsServerData xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><TsServerData xsi:nil=\"true\" /></ArrayOfTsServerData>");
            Assert.Empty(new TeamspeakControl().serverlist);
        }
    }
}
