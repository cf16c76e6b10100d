/*
 * Unit checks of the MileNex helpers: the file log, BackgroundWorkerNT, the path helpers, the
 * company lookups, the encryption round trip, SerializationInfoWrapper and GetInteger. Tests that
 * touch files use unique temp names and delete them afterwards. A test that changes the thread
 * culture sets it back in finally. One test runs logs in a child process through the csharp
 * command, to see whether that process ends cleanly.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Threading;
using MileNex;
using MileNex.IO;
using MileNex.Logs;
using MileNex.Security;
using MileNex.Serialization;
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
            // Each line starts with the entry's level digit: 0 for the message, 2 for the
            // exception.
            Assert.StartsWith("0 . ", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("0 . ") && l.EndsWith(" copied 5 files"));
            Assert.Contains(lines, l => l.StartsWith("2 . ") && l.EndsWith(" disk full"));
            Assert.DoesNotContain(lines, l => l.Contains("plain text"));
            // The last line is the end marker that Dispose writes.
            Assert.EndsWith("[ log ended ]", lines[lines.Length - 1]);
        }

        [Fact]
        public void LogSaveThreadNeitherEndsNorHoldsTheProcess()
        {
            // A log whose folder is missing is disposed, then a log is left open as the script ends.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "log.txt");
            string open = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // The escaped quotes put \" into the -e argument, so the log paths arrive in the
            // script as quoted strings.
            string script = string.Format("var l = new MileNex.Logs.Log(\\\"{0}\\\"); l.Dispose(); System.Threading.Thread.Sleep(1000); " +
                                          "new MileNex.Logs.Log(\\\"{1}\\\");", missing, open);
            var psi = new ProcessStartInfo("csharp", string.Format("-r:\"{0}\" -e \"{1}\"", typeof(Log).Assembly.Location, script))
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                // A log thread that kept the process alive would hang here; after 60 seconds the
                // process is killed and the test fails.
                bool exited = p.WaitForExit(60000);
                if (!exited)
                    p.Kill();
                File.Delete(open);
                Assert.True(exited);
                // Exit code 0 means the log whose folder was missing did not end the process with
                // an error.
                Assert.Equal(0, p.ExitCode);
            }
        }

        [Fact]
        public void BackgroundWorkerTakesProgressAfterARun()
        {
            var worker = new BackgroundWorkerNT();
            var completed = new ManualResetEvent(false);
            worker.RunWorkerCompleted += (s, e) => completed.Set();
            worker.RunWorkerAsync();
            Assert.True(completed.WaitOne(10000));
            // ReportProgress, called after the run has completed, is expected to return true.
            Assert.True(worker.ReportProgress(100));
        }

        [Fact]
        public void RenameFilesRenamesInAFolderWhoseNameHoldsTheText()
        {
            // The folder name also contains "report", so the check is that only the file name is
            // renamed.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + " report");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "report.txt"), "x");
            PathEx.RenameFiles(dir, "report", "summary");
            string[] names = Directory.GetFiles(dir).Select(Path.GetFileName).ToArray();
            Directory.Delete(dir, true);
            Assert.Equal(new[] { "summary.txt" }, names);
        }

        [Fact]
        public void NamelessFilesGetDifferentNames()
        {
            // Null and the empty string must not map to the same file name.
            Assert.NotEqual(PathEx.MakeFileNameValid(null), PathEx.MakeFileNameValid(""));
        }

        [Fact]
        public void CompanyLookupsRefuseANumberWithTextAroundIt()
        {
            // Text around the number makes each of the four lookups refuse it and return false.
            Assert.False(Internet.KBOSearchCompanyNumber("VAT BE0123.456.789"));
            Assert.False(Internet.NBBSearchAnnualReports("VAT BE0123.456.789"));
            Assert.False(Internet.FGOVSearchPublications("VAT BE0123.456.789"));
            Assert.False(Internet.SocialSecuritySearchRSZ("VAT BE0123.456.789"));
        }

        [Fact]
        public void DecryptGivesBackThePlaintext()
        {
            // 100 bytes with values 1 to 100, not a multiple of the 16-byte AES block.
            byte[] plain = Enumerable.Range(0, 100).Select(i => (byte)(i + 1)).ToArray();
            using (var aes = Aes.Create())
                Assert.Equal(plain, Encryption.Decrypt(Encryption.Encrypt(plain, aes), aes));
        }

        [Fact]
        public void SerializationInfoWrapperGivesDefaultForMissingValue()
        {
            var wrapper = new SerializationInfoWrapper(new SerializationInfo(typeof(object), new FormatterConverter()));
            // The SerializationInfo is empty, so the missing name gives default(int), which is 0.
            Assert.Equal(0, wrapper.GetValue<int>("Missing"));
        }

        [Fact]
        public void GetIntegerReadsGroupSeparators()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // In en-US the comma is the group separator, so "1,500" reads as 1500.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                Assert.Equal(1500, "1,500".GetInteger(-1));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
