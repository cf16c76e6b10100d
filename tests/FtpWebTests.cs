/*
 * Runs the FTP and web destination connectors against real server processes, each started by Start
 * on a free loopback port with a new temp folder, _Root, as the server's root. Start stores the
 * process in _Server, and Dispose kills it and deletes _Root, so every test starts exactly one
 * server. Write and Read wrap CreateFile and CopyTo in UTF-8 text. Results on the server side are
 * checked by reading files under _Root directly. WithLogin attaches a handler to the static
 * RequestCredentials event for the length of one action and returns how often it fired.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using DorroTia;
using MileNex.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The FTP and web connectors against the stand-in servers in stubs/ (vsftpd, a python3 HTTP
    /// server), each started on a free port for the test and stopped after it.
    /// </summary>
    public class FtpWebTests : IDisposable
    {
        /// <summary>
        /// A new name for each test instance; the server scripts get it as their root, so a remote
        /// folder such as "in" is the local folder _Root/in.
        /// </summary>
        private readonly string _Root = Path.Combine(Path.GetTempPath(), "fw_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by Start and used by Dispose; every test here calls Start before Dispose runs.
        /// </summary>
        private Process _Server;

        /// <summary>
        /// Runs once, before any instance exists, so every FTP connector in these tests is built
        /// with OnlyUseNetFTP set.
        /// </summary>
        static FtpWebTests()
        {
            FTPFileDestination.OnlyUseNetFTP = true;
        }

        public void Dispose()
        {
            _Server.Kill();
            // Waiting for the exit means the process is gone before its root folder is deleted
            // recursively.
            _Server.WaitForExit();
            Directory.Delete(_Root, true);
        }

        /// <summary>
        /// CallerFilePath fills self at compile time with this source file's path, so the stubs
        /// folder is found next to the tests folder whatever the working directory is.
        /// </summary>
        private static string Stubs([CallerFilePath] string self = "")
        {
            return Path.Combine(Path.GetDirectoryName(self), "..", "stubs");
        }

        /// <summary>Starts the server and waits until it takes connections; returns its port.</summary>
        private int Start(string exe, string script, string login)
        {
            // Binding port 0 lets the OS choose a free port; the listener is stopped right after
            // reading it so the server can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // The script gets its port, root and login as arguments, in that order. Reading stderr
            // asynchronously keeps the redirected pipe drained while the server runs.
            _Server = Process.Start(new ProcessStartInfo(exe, string.Format("{0} {1} {2} {3}", script, port, _Root, login)) { UseShellExecute = false, RedirectStandardError = true });
            _Server.BeginErrorReadLine();
            // The Sleep in the increment clause runs only after a failed connect: up to 100 tries
            // 100 ms apart, about 10 seconds, before the exception.
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                try { new TcpClient("127.0.0.1", port).Close(); return port; } catch (SocketException) { }
            throw new Exception("server did not start");
        }

        private FTPFileDestination Ftp(string login, string folder)
        {
            // The login string becomes the server script's last argument; RemotePath is relative
            // to _Root.
            return new FTPFileDestination { DestinationURL = "127.0.0.1", Port = Start("sh", Path.Combine(Stubs(), "ftp", "start.sh"), login), RemotePath = folder };
        }

        /// <summary>
        /// The id starts as the wanted name and CreateFile may replace it through ref (for example
        /// with f_(1).txt); the out parameter hands the final id back.
        /// </summary>
        private static void Write(DestConnector cn, string name, string text, WhatToDoWhenFileExist action, out IFileID id)
        {
            id = new BasicFileID(name);
            using (var s = cn.CreateFile(ref id, action))
            {
                // A null stream is taken as nothing to write, and id is left as CreateFile set it.
                if (s == null) return;
                var b = Encoding.UTF8.GetBytes(text);
                s.Write(b, 0, b.Length);
            }
        }

        private static string Read(DestConnector cn, string name)
        {
            var m = new MemoryStream();
            cn.CopyTo(new BasicFileID(name), m);
            return Encoding.UTF8.GetString(m.ToArray());
        }

        /// <summary>Answers every credentials request with the given login, or cancels.</summary>
        private static int WithLogin(string user, string pwd, Action act)
        {
            int asked = 0;
            // A null user sets Cancel, so the connector's request is refused; the tests pair that
            // case with an expected FileConnectionError.
            EventHandler<RequestCredentialsEventArgs> h = (s, e) => { asked++; e.Username = user; e.Password = pwd; e.Cancel = user == null; };
            DestConnector.RequestCredentials += h;
            try { act(); }
            finally { DestConnector.RequestCredentials -= h; }
            return asked;
        }

        [Fact]
        public void FtpListsFetchesMovesAndDeletes()
        {
            var dst = Ftp("", "in");
            File.WriteAllText(Path.Combine(_Root, "in", "a.txt"), "first");
            File.WriteAllText(Path.Combine(_Root, "in", "b.txt"), "second");
            File.WriteAllText(Path.Combine(_Root, "in", "c.pdf"), "third");
            var src = dst.CreateConnector(true);

            // The mask keeps a.txt and b.txt and drops c.pdf; sorting by name keeps the assertion
            // independent of the server's listing order.
            var files = src.GetFiles(DestConnector.ConvertMaskToFilter("*.txt"), true).OrderBy(f => f.FileID.Name).ToList();
            Assert.Equal(new[] { "a.txt", "b.txt" }, files.Select(f => f.FileID.Name));
            // 5 is the byte length of "first" in UTF-8.
            Assert.Equal(5, files[0].FileSize);
            Assert.NotNull(files[0].ModificationTime);
            Assert.Equal("first", Read(src, "a.txt"));

            var outDst = (FTPFileDestination)dst.DeepCopy();
            outDst.RemotePath = "out";
            var target = new BasicFileID("a.txt") as IFileID;
            // The target stream is opened on a connector for "out", so the move goes from _Root/in
            // to _Root/out, as the next two asserts check.
            src.MoveTo(files[0].FileID, outDst.CreateConnector(true).CreateFile(ref target, default(WhatToDoWhenFileExist)));
            Assert.Equal("first", File.ReadAllText(Path.Combine(_Root, "out", "a.txt")));
            Assert.False(File.Exists(Path.Combine(_Root, "in", "a.txt")));

            Assert.True(src.DeleteFile(files[1].FileID));
            // A null filter lists everything; after the move and the delete only c.pdf is left.
            Assert.Equal(new[] { "c.pdf" }, src.GetFiles(null).Select(f => f.FileID.Name));
        }

        [Fact]
        public void FtpCreateFileFollowsWhatToDoWhenFileExist()
        {
            var cn = Ftp("", "out").CreateConnector(true);
            IFileID id;
            Write(cn, "f.txt", "one", WhatToDoWhenFileExist.OverwriteFile, out id);
            // A second OverwriteFile write replaces the content with "two" and keeps the name
            // f.txt.
            Write(cn, "f.txt", "two", WhatToDoWhenFileExist.OverwriteFile, out id);
            Assert.Equal("f.txt", id.Name);
            // f.txt exists, so CreateNewFileName gives the first free variant, f_(1).txt.
            Write(cn, "f.txt", "three", WhatToDoWhenFileExist.CreateNewFileName, out id);
            Assert.Equal("f_(1).txt", id.Name);
            // SkipFile on the existing f.txt leaves "two" in place, while on the new g.txt it
            // writes "five", as the final assert reads back.
            Write(cn, "f.txt", "four", WhatToDoWhenFileExist.SkipFile, out id);
            Write(cn, "g.txt", "five", WhatToDoWhenFileExist.SkipFile, out id);
            string dir = Path.Combine(_Root, "out");
            Assert.Equal(new[] { "two", "three", "five" }, new[] { "f.txt", "f_(1).txt", "g.txt" }.Select(n => File.ReadAllText(Path.Combine(dir, n))));
        }

        [Fact]
        public void FtpChangesIntoAnExistingFolder()
        {
            // The subfolder is made before the server starts, so the server sees it from the
            // start.
            Directory.CreateDirectory(Path.Combine(_Root, "in", "sub"));
            var dst = Ftp("", "in");
            var cn = dst.CreateConnector(true);
            // InnerChangeDir is non-public and is reached by reflection; it takes a folder name
            // and a bool and returns whether the change worked.
            var changeDir = typeof(DestConnector).GetMethod("InnerChangeDir", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.False((bool)changeDir.Invoke(cn, new object[] { "missing", false }));
            // After the change into "sub", the connector's writes land in in/sub, as the assert
            // below reads.
            Assert.True((bool)changeDir.Invoke(cn, new object[] { "sub", true }));
            IFileID id;
            Write(cn, "s.txt", "sub", WhatToDoWhenFileExist.OverwriteFile, out id);
            Assert.Equal("sub", File.ReadAllText(Path.Combine(_Root, "in", "sub", "s.txt")));
        }

        [Fact]
        public void FtpLoginIsAskedForThenKept()
        {
            // This server is started with the login "secret", so connecting needs credentials.
            var dst = Ftp("secret", "in");
            // Cancelling the single request makes CreateConnector throw FileConnectionError.
            Assert.Equal(1, WithLogin(null, null, () => Assert.Throws<FileConnectionError>(() => dst.CreateConnector(true))));
            Assert.Equal(1, WithLogin("anonymous", "secret", () => Assert.Empty(dst.CreateConnector(true).GetFiles(null))));
            // The password given in answer is stored on the destination object.
            Assert.Equal("secret", dst.Password);
            // With the password stored, a new connector asks for nothing, so the count is 0.
            Assert.Equal(0, WithLogin(null, null, () => dst.CreateConnector(true)));
        }

        [Fact]
        public void WebWritesWithPutAndReadsWithGet()
        {
            // The path part "/up" of the URL maps to _Root/up on the server.
            var dst = new WebFileDestination { DestinationURL = "127.0.0.1/up", Port = Start("python3", Path.Combine(Stubs(), "web", "server.py"), "") };
            var cn = dst.CreateConnector(true);
            IFileID id;
            // The name w.txt is free, so CreateNewFileName keeps it, as the read below confirms.
            Write(cn, "w.txt", "web", WhatToDoWhenFileExist.CreateNewFileName, out id);
            Assert.Equal("web", File.ReadAllText(Path.Combine(_Root, "up", "w.txt")));
            Assert.Equal("web", Read(cn, "w.txt"));
        }

        [Fact]
        public void WebLoginIsAskedForOn401()
        {
            // The last argument "u:p" is the server's required login, given as user and password.
            var dst = new WebFileDestination { DestinationURL = "127.0.0.1", Port = Start("python3", Path.Combine(Stubs(), "web", "server.py"), "u:p") };
            Assert.Equal(1, WithLogin(null, null, () => Assert.Throws<FileConnectionError>(() => dst.CreateConnector(true))));
            Assert.Equal(1, WithLogin("u", "p", () => dst.CreateConnector(true)));
            IFileID id;
            // No credentials handler is attached here, so this write works only because the login
            // answered just before is kept by dst.
            Write(dst.CreateConnector(true), "w.txt", "web", WhatToDoWhenFileExist.OverwriteFile, out id);
            // The URL has no path, so the file lands directly in _Root.
            Assert.Equal("web", File.ReadAllText(Path.Combine(_Root, "w.txt")));
        }
    }
}
