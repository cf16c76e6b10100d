/*
 * Checks the local-folder connector against two new temp folders that are made for each test and
 * deleted with their contents afterwards. The single test disposes the source connector first,
 * then copies, moves and deletes through it and expects each step to still work. It ends by
 * emptying the destination with DeleteAllFiles.
 */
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

        [Fact]
        public void CopyMoveAndDeleteWorkAfterDispose()
        {
            File.WriteAllText(Path.Combine(_Dir, "m.txt"), "move me");
            File.WriteAllText(Path.Combine(_Dir, "c.txt"), "copy me");
            DestConnector src;
            // The empty using block disposes src at once; every later call on src runs on a
            // disposed connector.
            using (src = Open(_Dir)) { }
            var dst = Open(_Other);

            IFileID target = new BasicFileID("c.txt");
            // CreateFile is called here without a WhatToDoWhenFileExist argument.
            src.CopyTo(new BasicFileID("c.txt"), dst.CreateFile(ref target));
            Assert.Equal("copy me", File.ReadAllText(Path.Combine(_Other, "c.txt")));
            Assert.True(File.Exists(Path.Combine(_Dir, "c.txt")));

            target = new BasicFileID("m.txt");
            // No m.txt exists in the target yet, so CreateNewFileName keeps the name the asserts
            // read.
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
