/*
 * Tests the update check and the package download against Python's http.server on fixed port
 * 18080, which serves a new temp folder for each test. Each test writes version.txt or a package
 * there first. Dialogs.Answer answers the message boxes and returns their texts, which are
 * compared with the program's own resource strings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace LorlaRio.Tests
{
    /// <summary>
    /// The update check and the download against files served on 127.0.0.1:18080 (tests/App.config).
    /// </summary>
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// Reading the program's resources keeps the expected texts in step with whatever the
        /// current UI culture shows.
        /// </summary>
        private static readonly ResourceManager Messages = new ResourceManager("LorlaRio.Messages", typeof(Launcher).Assembly);
        private readonly string www = Path.Combine(Path.GetTempPath(), "lorlaRio-www-" + Guid.NewGuid().ToString("N"));
        private readonly Process server;

        public UpdateTests()
        {
            Directory.CreateDirectory(www);
            server = StandIns.Python("-m http.server --bind 127.0.0.1 18080 --directory " + www);
        }

        public void Dispose()
        {
            // The server is killed only if it is still running, and the wait frees port 18080 for
            // the next test.
            if (!server.HasExited) server.Kill();
            server.WaitForExit();
        }

        [Theory]
        [InlineData("9.9.9", "new_version")]
        [InlineData("1.0.0", "up_to_date")]
        public void OnlyANewerVersionOffersTheDownload(string version, string message)
        {
            // version.txt holds the version on its first line and the package URL on its second.
            File.WriteAllText(Path.Combine(www, "version.txt"), version + "\nhttp://127.0.0.1:18080/lorlaRio-" + version + ".msi\n");

            // Answering No declines the offer, so no download starts.
            var texts = Dialogs.Answer(DialogResult.No, delegate { ProfileEditorForm.AutoUpdate(); });

            Assert.Single(texts);
            Assert.StartsWith(Messages.GetString(message), texts[0]);
        }

        [Fact]
        public void AMalformedVersionFileSaysError()
        {
            File.WriteAllText(Path.Combine(www, "version.txt"), "not a version\n");

            var texts = Dialogs.Answer(DialogResult.OK, delegate { ProfileEditorForm.AutoUpdate(); });

            // Assert.Single returns the one text, which must begin with the error string.
            Assert.StartsWith(Messages.GetString("error") + ": ", Assert.Single(texts));
        }

        [Fact]
        public void TheDownloadDialogFetchesThePackage()
        {
            File.WriteAllText(Path.Combine(www, "lorlaRio-9.9.9.msi"), "package");
            string target = Path.Combine(www, "downloaded.msi");

            // ShowDialog returns only when the download dialog closes; OK together with the copied
            // content confirms the fetch.
            DialogResult result = new dlgDownloadProgress("http://127.0.0.1:18080/lorlaRio-9.9.9.msi", target).ShowDialog();

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("package", File.ReadAllText(target));
        }
    }
}
