/*
 * Drives a real ProfileEditorForm through its private fields and handlers. The first test checks
 * that each node of the profile tree carries, in Tag, the page control for its game and section.
 * The second test saves a profile and clears the pages. It then loads the profile back by
 * selecting its name, deletes it, and finally checks the message shown when saving with no name.
 */
using System.Resources;
using System.Windows.Forms;
using Xunit;
using static LorlaRio.Tests.Private;

namespace LorlaRio.Tests
{
    /// <summary>
    /// The profile editor as Program opens it (-nosplash), driven through its own handlers.
    /// </summary>
    public class EditorTests
    {
        [Fact]
        public void EveryTreeNodeHoldsItsPage()
        {
            using (ProfileEditorForm editor = new ProfileEditorForm())
            {
                // Nodes are looked up by key, so a missing key makes the Tag access throw rather
                // than the type check fail.
                TreeNodeCollection nodes = Field<TreeView>(editor, "profileTree").Nodes;

                Assert.IsType<ArmedAssault2GameControl>(nodes["arma2Node"].Tag);
                Assert.IsType<ArmedAssault2ModsControl>(nodes["arma2Node"].Nodes["arma2ModsNode"].Tag);
                Assert.IsType<ArmedAssault2SoundControl>(nodes["arma2Node"].Nodes["arma2SoundNode"].Tag);
                Assert.IsType<ArmedAssault2GameserverControl>(nodes["arma2Node"].Nodes["arma2ServerNode"].Tag);
                Assert.IsType<ArmedAssaultGameControl>(nodes["ArmA"].Tag);
                Assert.IsType<ArmedAssaultGameserverControl>(nodes["ArmA"].Nodes["ServerSelect"].Tag);
                Assert.IsType<ArmedAssaultSoundControl>(nodes["ArmA"].Nodes["InGameSound"].Tag);
                Assert.IsType<ArmedAssaultModsControl>(nodes["ArmA"].Nodes["mods"].Tag);
                Assert.IsType<TeamspeakControl>(nodes["TeamSpeak"].Tag);
                Assert.IsType<TeamspeakOverlayControl>(nodes["TeamSpeak"].Nodes["TSO"].Tag);
                Assert.IsType<ExternalApplicationControl>(nodes["ExternalApplication"].Tag);
            }
        }

        [Fact]
        public void ProfilesAreSavedLoadedIntoThePagesAndDeleted()
        {
            using (ProfileEditorForm editor = new ProfileEditorForm())
            {
                ComboBox profiles = Field<ToolStripComboBox>(editor, "cmbProfiles").ComboBox;
                TreeNodeCollection nodes = Field<TreeView>(editor, "profileTree").Nodes;
                profiles.Text = "Editor profile";
                // The unticked mods node is part of the saved state that is checked after the
                // reload.
                nodes["ArmA"].Nodes["mods"].Checked = false;
                ArmedAssault2Profile arma2 = new ArmedAssault2Profile();
                arma2.PlayerName = "Editor Tester";
                arma2.ResolutionActive = true;
                arma2.ResolutionX = "1024";
                arma2.ResolutionY = "768";
                ((ArmedAssault2GameControl)nodes["arma2Node"].Tag).Settings = arma2;

                // Save writes the profile under the name in the box. New resets the pages, which
                // the next assertion proves before the reload.
                Click(editor, "cmdSaveProfile_Click");
                Click(editor, "cmdNew_Click");
                Assert.NotEqual("Editor Tester", editor.Settings.ArmedAssault2.PlayerName);
                profiles.Text = "Editor profile";
                // Calling the selection handler directly loads the profile named in the box into
                // every page.
                Click(editor, "cmbProfiles_SelectedIndexChanged");

                Assert.Contains("Editor profile", LorlaRioConfig.ProfileNames);
                Assert.Equal("Editor Tester", editor.Settings.ArmedAssault2.PlayerName);
                Assert.True(editor.Settings.ArmedAssault2.ResolutionActive);
                Assert.False(nodes["ArmA"].Nodes["mods"].Checked);
                // Deleting asks for confirmation exactly once, and the Yes answer lets the file be
                // removed.
                Assert.Single(Dialogs.Answer(DialogResult.Yes, delegate { Click(editor, "cmdDeleteProfile_Click"); }));
                Assert.DoesNotContain("Editor profile", LorlaRioConfig.ProfileNames);
                // The expected text is read from the program's own resources instead of being
                // repeated, and saving now must show exactly one box, with that text.
                string message = new ResourceManager("LorlaRio.Messages", typeof(Launcher).Assembly).GetString("enter_profile_name");
                Assert.Equal(message, Assert.Single(Dialogs.Answer(DialogResult.OK, delegate { Click(editor, "cmdSaveProfile_Click"); })));
            }
        }
    }
}
