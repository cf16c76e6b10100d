using System;
using System.IO;
using System.Linq;
using DorroTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The local-folder connector as the program uses it.
    /// </summary>
    public class LocalConnectorTests : IDisposable
    {
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), "lc_" + Guid.NewGuid().ToString("N"));
        private readonly string _Other = Path.Combine(Path.GetTempPath(), "lc_" + Guid.NewGuid().ToString("N"));

        public LocalConnectorTests()
        {
            Directory.CreateDirectory(_Dir);
            Directory.CreateDirectory(_Other);
        }

        public void Dispose()
        {
            Directory.Delete(_Dir, true);
            Directory.Delete(_Other, true);
        }

        private DestConnector Open(string dir)
        {
            return new LocalFileDestination(dir).CreateConnector(true);
        }

        private static void Write(DestConnector cn, string name, string text, WhatToDoWhenFileExist action, out IFileID id)
        {
            id = new BasicFileID(name);
            using (var s = cn.CreateFile(ref id, action))
            {
                if (s == null) return;
                var b = System.Text.Encoding.UTF8.GetBytes(text);
                s.Write(b, 0, b.Length);
            }
        }

        [Fact]
        public void GetFilesFiltersOnTheMask()
        {
            foreach (var n in new[] { "a.txt", "B.TXT", "c.pdf", "d.txt.bak" })
                File.WriteAllText(Path.Combine(_Dir, n), n);
            var cn = Open(_Dir);
            var names = cn.GetFiles(DestConnector.ConvertMaskToFilter("*.txt"), true).Select(f => f.FileID.Name).OrderBy(n => n);
            Assert.Equal(new[] { "a.txt", "B.TXT" }, names);
            Assert.Equal(3, cn.GetFiles(DestConnector.ConvertMaskToFilter("*.pdf;?.txt"), true).Count);
            Assert.Equal(4, cn.GetFiles(DestConnector.ConvertMaskToFilter("*.*"), true).Count);
        }

        [Fact]
        public void CreateFileFollowsWhatToDoWhenFileExist()
        {
            var cn = Open(_Dir);
            IFileID id;
            Write(cn, "f.txt", "one", WhatToDoWhenFileExist.OverwriteFile, out id);
            Write(cn, "f.txt", "two", WhatToDoWhenFileExist.OverwriteFile, out id);
            Assert.Equal("two", File.ReadAllText(Path.Combine(_Dir, "f.txt")));
            Assert.Equal("f.txt", id.Name);

            Write(cn, "f.txt", "three", WhatToDoWhenFileExist.CreateNewFileName, out id);
            Assert.Equal("f_(1).txt", id.Name);
            Assert.Equal("three", File.ReadAllText(Path.Combine(_Dir, "f_(1).txt")));

            Write(cn, "f.txt", "four", WhatToDoWhenFileExist.SkipFile, out id);
            Assert.Equal("two", File.ReadAllText(Path.Combine(_Dir, "f.txt")));
            Write(cn, "g.txt", "five", WhatToDoWhenFileExist.SkipFile, out id);
            Assert.Equal("five", File.ReadAllText(Path.Combine(_Dir, "g.txt")));
        }

        [Fact]
        public void CopyMoveAndDeleteWorkAfterDispose()
        {
            File.WriteAllText(Path.Combine(_Dir, "m.txt"), "move me");
            File.WriteAllText(Path.Combine(_Dir, "c.txt"), "copy me");
            DestConnector src;
            using (src = Open(_Dir)) { }
            var dst = Open(_Other);

            IFileID target = new BasicFileID("c.txt");
            src.CopyTo(new BasicFileID("c.txt"), dst.CreateFile(ref target));
            Assert.Equal("copy me", File.ReadAllText(Path.Combine(_Other, "c.txt")));
            Assert.True(File.Exists(Path.Combine(_Dir, "c.txt")));

            target = new BasicFileID("m.txt");
            src.MoveTo(new BasicFileID("m.txt"), dst.CreateFile(ref target, WhatToDoWhenFileExist.CreateNewFileName));
            Assert.Equal("move me", File.ReadAllText(Path.Combine(_Other, "m.txt")));
            Assert.False(File.Exists(Path.Combine(_Dir, "m.txt")));

            Assert.True(src.DeleteFile(new BasicFileID("c.txt")));
            Assert.False(File.Exists(Path.Combine(_Dir, "c.txt")));

            dst.DeleteAllFiles();
            Assert.Empty(Directory.GetFiles(_Other));
        }
    }
}
