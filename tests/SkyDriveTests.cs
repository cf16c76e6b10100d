using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DorroTia;
using DorroTia.SharedContracts;
using FileProcessor.Connector.SkyDrive.Logic;
using FileProcessor.Connector.SkyDrive.SharedContracts;
using MileNex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SkyDrive plug-in against the service stand-in (stubs/skydrive), started for these tests.
    /// </summary>
    public class SkyDriveTests : IClassFixture<SkyDriveTests.StandIn>
    {
        /// <summary>
        /// One instance per test class, built before the first test and disposed after the last.
        /// </summary>
        public class StandIn : IDisposable
        {
            private readonly Process _Server;
            public readonly string Root = Path.Combine(Path.GetTempPath(), "sd_" + Guid.NewGuid().ToString("N"));

            public StandIn()
            {
                _Server = Process.Start(new ProcessStartInfo("python3",
                    string.Format("\"{0}\" \"{1}\" --port 0", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skydrive_standin.py"), Root))
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                // Standard error is drained and discarded, so a full pipe cannot stall the script.
                _Server.ErrorDataReceived += (s, e) => { };
                _Server.BeginErrorReadLine();
                string url = _Server.StandardOutput.ReadLine();
                Environment.SetEnvironmentVariable("JALLAVO_LIVE_LOGIN_URL", url);
                Environment.SetEnvironmentVariable("JALLAVO_SKYDRIVE_URL", url);
            }

            public void Dispose()
            {
                _Server.Kill();
                _Server.WaitForExit();
                // The process is waited for before Root is deleted.
                Directory.Delete(Root, true);
            }
        }

        private readonly StandIn _StandIn;

        public SkyDriveTests(StandIn standIn)
        {
            _StandIn = standIn;
            // Both folders are removed and made again before every test, so each test starts with
            // them empty; other entries under Root stay.
            foreach (var dir in new[] { "Inbox", "Done" })
            {
                if (Directory.Exists(Path.Combine(_StandIn.Root, dir)))
                    Directory.Delete(Path.Combine(_StandIn.Root, dir), true);
                Directory.CreateDirectory(Path.Combine(_StandIn.Root, dir));
            }
        }

        private string OnDisk(string path)
        {
            return Path.Combine(_StandIn.Root, path);
        }

        /// <summary>
        /// A new destination, signed in as the options control does: the sign-in page is followed
        /// to the address it ends on, which ConnectAsync trades for the tokens.
        /// </summary>
        private static ISkyDriveFileDestination SignIn()
        {
            var dst = (ISkyDriveFileDestination)new DestConnectorPlugin().CreateNewDestination();
            var session = new WLiveSession("JallaVo", dst);
            ConnectResultEventArgs result = null;
            var done = new ManualResetEvent(false);
            session.ConnectionResult += (s, e) => { result = e; done.Set(); };
            // WebRequest follows redirects by default, so ResponseUri is where the sign-in page
            // ends.
            using (var response = WebRequest.Create(session.GetSignInUri()).GetResponse())
                session.ConnectAsync(response.ResponseUri.AbsoluteUri);
            // The handler stores the result before Set, so it can be read once WaitOne returns
            // true within 30 s.
            Assert.True(done.WaitOne(30000));
            Assert.True(result.Connected);
            return dst;
        }

        /// <summary>
        /// Chooses a folder below the root in the plug-in's options control and saves it.
        /// </summary>
        private static Control ChooseFolder(ISkyDriveFileDestination dst, string name)
        {
            var ctrl = new DestConnectorPlugin().CreateOptionsCtrl(dst);
            var tree = ctrl.GetControl().Controls.OfType<TreeView>().Single();
            // The root node holds the top-level folders; Single fails if the name is missing or
            // appears twice.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            ctrl.Save();
            return ctrl.GetControl();
        }

        private static ISkyDriveFileDestination InFolder(ISkyDriveFileDestination signedIn, string name)
        {
            // The chosen folder is saved into the object DeepCopy returns, so signedIn can still
            // serve for another folder.
            var dst = (ISkyDriveFileDestination)signedIn.DeepCopy();
            ChooseFolder(dst, name);
            return dst;
        }

        [Fact]
        public void ConnectorManagerFindsThePluginInTheConnectorsFolder()
        {
            // Single fails unless exactly one loaded plug-in reports this type.
            var plugin = JallaVo.Connectors.ConnectorManager.Instance.DestConnectorPlugins.Single(p => p.Metadata.DestConnectorType == "SkyDrive");
            Assert.True(plugin.Metadata.CanWrite && plugin.Metadata.IsPluginUsable);
            Assert.Equal("Microsoft SkyDrive", plugin.Value.Title);
            Assert.Equal("SkyDrive", plugin.Value.CreateNewDestination().DestinationTypeID);
        }

        [Fact]
        public void OptionsShowTheFoldersAndQuotaAndSaveTheChosenFolder()
        {
            var dst = SignIn();
            var ctrl = ChooseFolder(dst, "Inbox");
            var tree = ctrl.Controls.OfType<TreeView>().Single();
            Assert.Equal("SkyDrive", tree.Nodes[0].Text);
            // The listed folders are the two the constructor makes, in this order, under a root
            // node named after the drive.
            Assert.Equal(new[] { "Done", "Inbox" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Contains(ctrl.Controls.OfType<Label>(), l => l.Text == "5 GB free of 5 GB");
            Assert.Equal("Inbox", dst.FolderName);
            Assert.Equal("SkyDrive:Inbox", dst.GetFriendlyFullPath());
            // The folder-ID forms of the URLs are those the folder listing asks for.
            var session = new WLiveSession("JallaVo", dst);
            // The folders URL and the items URL must each equal the generic builder's form with
            // the folder ID path.
            Assert.Equal(session.GetFullUrl(null, dst.FolderId + "/files", "folders"), session.GetFoldersUrl(dst.FolderId));
            Assert.Equal(session.GetFullUrl(null, dst.FolderId + "/files"), session.GetFolderItemsUrl(dst.FolderId));
        }

        [Fact]
        public void ConnectorListsReadsWritesMovesAndDeletes()
        {
            File.WriteAllText(OnDisk("Inbox/a.txt"), "first");
            File.WriteAllText(OnDisk("Inbox/b.pdf"), "second");
            var signedIn = SignIn();
            var inbox = InFolder(signedIn, "Inbox").CreateConnector(true);
            var done = InFolder(signedIn, "Done").CreateConnector(true);

            // The txt mask keeps only a.txt, whose size is the five bytes of its text.
            var files = inbox.GetFiles(DestConnector.ConvertMaskToFilter("*.txt"), true);
            Assert.Equal(new[] { "a.txt" }, files.Select(f => f.FileID.Name));
            Assert.Equal(5, files[0].FileSize);
            // The filtered and the unfiltered listings give equal IDs for the same file, so two
            // distinct IDs remain.
            Assert.Equal(2, files.Concat(inbox.GetFiles(null, true)).Select(f => f.FileID).Distinct().Count());
            var read = new MemoryStream();
            inbox.CopyTo(files[0].FileID, read);
            Assert.Equal("first", System.Text.Encoding.UTF8.GetString(read.ToArray()));

            IFileID written = new BasicFileID("new file.txt");
            // written is passed by ref to CreateFile; disposing the stream ends the write before
            // the file on disk is checked.
            using (var s = done.CreateFile(ref written, WhatToDoWhenFileExist.OverwriteFile))
                s.Write(new byte[] { 65, 66 }, 0, 2);
            Assert.Equal("AB", File.ReadAllText(OnDisk("Done/new file.txt")));
            // Names with characters that a URL reserves upload under their own name, in both modes.
            written = new BasicFileID("Q&A #1.txt");
            using (var s = done.CreateFile(ref written, WhatToDoWhenFileExist.OverwriteFile))
                s.Write(new byte[] { 65 }, 0, 1);
            written = new BasicFileID("why?.txt");
            // Both the overwrite and the new-name mode keep names with &, # and ?, characters a
            // URL reserves.
            using (var s = done.CreateFile(ref written, WhatToDoWhenFileExist.CreateNewFileName))
                s.Write(new byte[] { 66 }, 0, 1);
            Assert.Equal("A", File.ReadAllText(OnDisk("Done/Q&A #1.txt")));
            Assert.Equal("B", File.ReadAllText(OnDisk("Done/why?.txt")));

            // The post-process move: into a new name when the target exists.
            File.WriteAllText(OnDisk("Done/a.txt"), "old");
            var target = files[0].FileID;
            // Done already holds a.txt, so the move with the enum's default value puts the file
            // under a (1).txt and removes it from Inbox.
            inbox.MoveTo(files[0].FileID, done.CreateFile(ref target, default(WhatToDoWhenFileExist)));
            Assert.False(File.Exists(OnDisk("Inbox/a.txt")));
            Assert.Equal("first", File.ReadAllText(OnDisk("Done/a (1).txt")));

            var pdf = inbox.GetFiles(null, true).Single().FileID;
            ((ISkyDriveFileDestination)inbox.FileDst).AccessToken = "revoked".ToSecure();
            Assert.False(inbox.DeleteFile(pdf));
            Assert.True(File.Exists(OnDisk("Inbox/b.pdf")));
            // The Done connector still holds its signed-in token and deletes the file found by
            // mask.
            Assert.True(done.DeleteFile(done.GetFiles(DestConnector.ConvertMaskToFilter("new*"), true).Single().FileID));
            Assert.False(File.Exists(OnDisk("Done/new file.txt")));
        }

        [Fact]
        public void AnExpiredAccessTokenIsRenewedWithTheRefreshToken()
        {
            File.WriteAllText(OnDisk("Inbox/c.txt"), "third");
            var dst = InFolder(SignIn(), "Inbox");
            dst.AccessToken = "expired".ToSecure();
            // The listing still works with an expired token, and afterwards the destination holds
            // a different access token.
            Assert.Equal("c.txt", dst.CreateConnector(true).GetFiles(null, true).Single().FileID.Name);
            Assert.NotEqual("expired", dst.AccessToken.ToPlain());

            dst.AccessToken = "expired".ToSecure();
            dst.RefreshToken = "unknown".ToSecure();
            // When the refresh token is unknown too, creating the connector throws
            // CouldNotConnectException.
            Assert.Throws<CouldNotConnectException>(() => dst.CreateConnector(true));
        }
    }
}
