/*
 * Runs a full FileProcessor pass over a local temp folder and checks where the files end up and
 * what the cups-pdf queue printed. The constructor swaps the processor's locations, action and
 * work folder for test values, and Dispose puts the old ones back, saves ProgramSettings.Instance
 * and deletes the tagged files from the processed and failed folders. Tests hook FilesProcessed or
 * OperationObserver.OperationProgress to see results or to cancel during a pass, and the last test
 * drives an OperationObserver on its own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using DorroTia;
using JallaVo.Logic;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The processing pass over a local folder as Program joins it, printing on the cups-pdf
    /// queue (jobs land as PDF files in ~/PDF). The settings it changes are put back.
    /// </summary>
    public class ProcessingTests : IDisposable
    {
        /// <summary>
        /// Six hex characters of a GUID; every file made here starts with it, which Dispose uses to
        /// find what the passes left behind.
        /// </summary>
        private readonly string _Tag = "pt" + Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly string _Dir, _Work;
        private readonly JallaVo.Logic.FileProcessor _Fp;
        private readonly FileProcessCfg _Cfg;
        private readonly List<FileLocation> _OldLocations;
        private readonly FileProcessAction _OldAction;
        private readonly LocalFileDestination _OldWork;
        /// <summary>
        /// One second early, so outputs written in the same second as the start still pass the time
        /// filter.
        /// </summary>
        private readonly DateTime _Start = DateTime.Now.AddSeconds(-1);

        public ProcessingTests()
        {
            GlobalVariables.Init();
            _Dir = Path.Combine(Path.GetTempPath(), _Tag);
            _Work = _Dir + "_work";
            Directory.CreateDirectory(_Dir);
            _Fp = new JallaVo.Logic.FileProcessor();
            // _Cfg is the processor's own config object, changed in place below, so the old values
            // are kept for Dispose to restore.
            _Cfg = _Fp.Cfg;
            _OldLocations = _Cfg.FileLocations;
            _OldAction = _Cfg.Action;
            _OldWork = _Cfg.WorkDirectory;
            _Cfg.FileLocations = new List<FileLocation> { new FileLocation { Destination = new LocalFileDestination(_Dir) } };
            _Cfg.Action = new FileProcessAction();
            // The work folder is not created here, yet tests list its files afterwards, so they
            // rely on the pass creating it.
            _Cfg.WorkDirectory = new LocalFileDestination(_Work);
        }

        public void Dispose()
        {
            _Cfg.FileLocations = _OldLocations;
            _Cfg.Action = _OldAction;
            _Cfg.WorkDirectory = _OldWork;
            // Saves after restoring, so the stored settings carry the original locations, action
            // and work folder.
            ProgramSettings.Instance.Save();
            foreach (string d in new[] { _Dir, _Work }.Where(Directory.Exists))
                Directory.Delete(d, true);
            // Processed and failed files keep their names under the user folder, so the tag prefix
            // picks out this class's files.
            foreach (string f in new[] { "Processed Files", "Failed Files" }.Select(d => Path.Combine(GlobalVariables.LocalUserFolder, d))
                .Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, _Tag + "*")))
                File.Delete(f);
        }

        private string Src(string name, string text = null)
        {
            string path = Path.Combine(_Dir, name);
            // A PNG gets a real 37 x 23 blue bitmap, whose size the print check looks for in
            // pdfimages output; every other name gets text.
            if (name.EndsWith(".png"))
                using (var bmp = new Bitmap(37, 23))
                {
                    using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Blue);
                    bmp.Save(path);
                }
            else
                File.WriteAllText(path, text ?? ("content " + name));
            return path;
        }

        private static bool In(string folder, string path)
        {
            // Checks the file name alone in the given folder under the user folder.
            return File.Exists(Path.Combine(GlobalVariables.LocalUserFolder, folder, Path.GetFileName(path)));
        }

        /// <summary>
        /// Waits until each pattern matches one of the cups-pdf outputs since the test began (each
        /// described by its title, text and image sizes).
        /// </summary>
        private void AssertPrinted(params string[] patterns)
        {
            string pdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            string[] missing = patterns;
            // Polls up to 60 times, half a second apart, and stops early once every pattern is
            // found.
            for (int i = 0; i < 60 && missing.Any(); i++)
            {
                Thread.Sleep(500);
                // Each PDF written since _Start becomes one string made of its info, its text and
                // its image list, so one regex can match a title, content or image size.
                var jobs = Directory.GetFiles(pdfDir, "*.pdf").Where(f => File.GetLastWriteTime(f) >= _Start)
                    .Select(f => "\"" + f + "\"").Select(f => Run("pdfinfo", f) + Run("pdftotext", f + " -") + Run("pdfimages", "-list " + f)).ToList();
                // Recomputed from the full pattern list each round, so a pattern only counts if it
                // matches in the current round.
                missing = patterns.Where(p => !jobs.Any(j => Regex.IsMatch(j, p))).ToArray();
            }
            Assert.Empty(missing);
        }

        private static string Run(string exe, string args)
        {
            var psi = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi)) { string s = p.StandardOutput.ReadToEnd(); p.WaitForExit(); return s; }
        }

        [Fact]
        public void OnePassPrintsMovesAndEmptiesTheWorkFolder()
        {
            string[] files = { Src(_Tag + ".txt"), Src(_Tag + ".png"), Src(_Tag + ".xml", "<a>content " + _Tag + ".xml</a>") };
            ICollection<IFileID> done = null;
            _Fp.FilesProcessed += (s, e) => done = e.SucceededFiles;

            _Fp.ProcessFiles();

            // done is set by the FilesProcessed handler, and all three files must be in it.
            Assert.Equal(3, done.Count);
            Assert.All(files, f => Assert.True(!File.Exists(f) && In("Processed Files", f)));
            // A full pass leaves the work folder empty.
            Assert.Empty(Directory.GetFiles(_Work));
            Assert.True(_Cfg.LastExecutionTime >= _Start);
            Assert.False(_Fp.IsBusy);
            // .txt goes to the outside program (lp, titled with the file name); .png and .xml are
            // printed by the program itself.
            AssertPrinted(@"Title:\s+\(" + _Tag + @"\.txt\)", "content " + _Tag + @"\.xml", @"image\s+37\s+23\s");
        }

        [Fact]
        public void MaskPicksTheFilesAndTheRenamedCopyIsPrinted()
        {
            FileLocation fl = _Cfg.FileLocations[0];
            fl.Mask = "*.txt";
            // The format is "r_" plus the file-name parameter, so the printed title becomes "r_"
            // followed by the tag and ".txt".
            fl.Renaming = new FileRenaming { Enabled = true, Format = "r_" + TextParams.FileName.GetParsableParameter(string.Empty) };
            string txt = Src(_Tag + ".txt"), log = Src(_Tag + ".log");

            _Fp.ProcessFiles();

            Assert.True(In("Processed Files", txt));
            // The .log file does not match the mask and stays where it was.
            Assert.True(File.Exists(log));
            AssertPrinted(@"Title:\s+\(r_" + _Tag + @"\.txt\)");
        }

        [Fact]
        public void AFileWithNoPrintProgramOrThatItsOwnPrinterCannotReadEndsInFailedFiles()
        {
            // With self printing of unknown files off, .xyz has nothing to print it, and the .jpg
            // holds text its image printer cannot read.
            _Cfg.Action.PrintUnkownFilesSelf = false;
            string xyz = Src(_Tag + ".xyz"), jpg = Src(_Tag + ".jpg", "not an image");

            _Fp.ProcessFiles();

            Assert.All(new[] { xyz, jpg }, f => Assert.True(In("Failed Files", f) && !In("Processed Files", f)));
        }

        [Fact]
        public void CancelStopsAfterTheCurrentFileWhichStillGetsItsPostAction()
        {
            string[] files = { Src(_Tag + "a.txt"), Src(_Tag + "b.txt"), Src(_Tag + "c.txt") };
            DateTime? last = _Cfg.LastExecutionTime;
            // Cancels when progress first reaches 1, during the first file.
            _Fp.OperationObserver.OperationProgress += (s, e) => { if (e.ProgressInfo.Progress == 1) _Fp.CancelAction(); };

            _Fp.ProcessFiles();

            // Only the first file was printed and moved; the others wait for the next pass.
            Assert.Single(Directory.GetFiles(_Work));
            Assert.Single(files, f => In("Processed Files", f));
            Assert.Equal(2, files.Count(File.Exists));
            // A cancelled pass leaves LastExecutionTime unchanged.
            Assert.Equal(last, _Cfg.LastExecutionTime);
            Assert.False(_Fp.IsBusy);
        }

        [Fact]
        public void ACallWhileBusyKeepsAPendingCancel()
        {
            _Cfg.Action.PrintUnkownFilesSelf = false;
            Src(_Tag + "a.xyz"); Src(_Tag + "b.xyz"); Src(_Tag + "c.xyz");
            // The scheduler's next call comes while the pass still runs.
            _Fp.OperationObserver.OperationProgress += (s, e) => { if (e.ProgressInfo.Progress == 1) { _Fp.CancelAction(); _Fp.ProcessFiles(); } };

            // The nested call from the handler must not clear the cancel, so the pass still stops
            // after one file, as in the plain cancel test.
            _Fp.ProcessFiles();

            Assert.Single(Directory.GetFiles(_Work));
        }

        [Fact]
        public void ASubObserverReportsItsBoundAndRestartsAfterReset()
        {
            var owner = new OperationObserver();
            OperationObserver sub = owner.CreateSubObserver();
            // Reset(4) sets the sub-observer's bound to 4; the second Reset drops the steps "a"
            // and "b".
            sub.Reset(4);
            sub.IncrementProgress("a");
            sub.IncrementProgress("b");
            sub.Reset(4);
            sub.IncrementProgress("c");

            // After the restart one step was taken, so the owner reports 1 of 4, not 3.
            Assert.Equal(new[] { 1, 4 }, new[] { owner.ProgressInfo.Progress, owner.ProgressInfo.UpperBounds });
        }
    }
}
