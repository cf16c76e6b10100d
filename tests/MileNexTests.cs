using System;
using System.IO;
using MileNex;
using MileNex.Logs;
using Xunit;

namespace Tests
{
    public class MileNexTests
    {
        [Fact]
        public void LogWritesVisibleEntriesToItsFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            var log = new Log(path);
            log.WriteMessage("copied {0} files", 5);
            log.WriteException(new InvalidOperationException("disk full"));
            log.WriteMessage(new LogEntry("plain text"));
            log.Dispose();

            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            Assert.StartsWith("0 . ", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("0 . ") && l.EndsWith(" copied 5 files"));
            Assert.Contains(lines, l => l.StartsWith("2 . ") && l.EndsWith(" disk full"));
            Assert.DoesNotContain(lines, l => l.Contains("plain text"));
            Assert.EndsWith("[ log ended ]", lines[lines.Length - 1]);
        }
    }
}
