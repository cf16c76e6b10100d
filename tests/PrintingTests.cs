/*
 * Prints generated sample files through FileProcessAction, TiffFilePrinter and PrinterConfig, and
 * checks the PDFs that the CUPS queues write. Each test instance makes a temp folder named by a
 * random numeric tag and writes samples whose tag text or red fill can be recognised. It records
 * the highest job id before printing, then polls lpstat for newer jobs on the queue and inspects
 * each output with pdfinfo, pdftotext or pdftoppm until one has the expected page count and
 * content. A matching output is deleted, and Dispose removes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using JallaVo.Logic;
using MileNex.Interop;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Printing each file type on the cups-pdf queues PDF (default) and PDF2; each job lands in ~/PDF
    /// as [title]-job_[id].pdf.
    /// </summary>
    public class PrintingTests : IDisposable
    {
        /// <summary>
        /// The cups-pdf output folder under the user's home; if HOME is unset, Path.Combine throws
        /// on the null part.
        /// </summary>
        private static readonly string PdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
        /// <summary>Digits only: the text printer's font joins "ff" or "fi" into one glyph.</summary>
        private readonly string _Tag = "pr" + new Random().Next(10000000, 99999999);
        /// <summary>
        /// Per-instance temp folder; xUnit creates a new instance for each test case, so each case
        /// gets its own tag and folder.
        /// </summary>
        private readonly string _Dir;

        public PrintingTests()
        {
            GlobalVariables.Init();
            _Dir = Path.Combine(Path.GetTempPath(), _Tag);
            Directory.CreateDirectory(_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(_Dir, true);
        }

        [Theory]
        [InlineData(".xml", 1, true)]
        [InlineData(".eml", 1, true)]
        [InlineData(".html", 1, true)]
        [InlineData(".prn", 1, true)]
        [InlineData(".png", 1, false)]
        [InlineData(".tif", 2, false)]
        [InlineData(".wmf", 1, false)]
        [InlineData(".pdf", 2, false)]
        public void AFileInTheSelfPrintListIsPrintedByItsPrinterOnTheNamedPrinter(string ext, int pages, bool text)
        {
            string file = Sample(ext);
            // The highest job id on any queue before printing; DefaultIfEmpty(0) keeps Max from
            // throwing when no jobs are listed. Only jobs with a larger id count as this test's
            // output.
            int lastJob = Jobs("").DefaultIfEmpty(0).Max();
            // The extension is put in FileExtsToPrintSelf, and PrintTo aims the job at the PDF2
            // queue.
            var action = new FileProcessAction { ActionType = FileProcessActionType.PrintTo, PrinterName = "PDF2", FileExtsToPrintSelf = ext };

            Assert.True(action.ExecuteAction(new PrinterConfig(), file));

            AssertPrinted("PDF2", lastJob, pages, text);
        }

        [Theory]
        [InlineData(".pdf", 2, false)]
        [InlineData(".xyz", 1, true)]
        public void AFileNotInTheListGoesToTheOutsideProgramOrElseToTheProgramsOwnPrinter(string ext, int pages, bool text)
        {
            string file = Sample(ext);
            int lastJob = Jobs("").DefaultIfEmpty(0).Max();

            // Only ".txt" is in the list and no printer is named, so ".pdf" and ".xyz" take the
            // other path and their output is expected on the default queue PDF.
            Assert.True(new FileProcessAction { FileExtsToPrintSelf = ".txt" }.ExecuteAction(new PrinterConfig(), file));

            AssertPrinted("PDF", lastJob, pages, text);
        }

        [Fact]
        public void ApplySettingsAppliesTheLocationsSettingsAndItsResultRestoresThem()
        {
            var cfg = new PrinterConfig { UseSpecificOrientation = true, Orientation = JallaVo.Logic.Orientation.Landscape, UseSpecificCopies = true, Copies = 2 };

            // ApplySettings returns a config that undoes it; the printer's DEVMODE is read back
            // after applying and again after the undo.
            PrinterConfig reset = cfg.ApplySettings();
            var applied = User32.DEVMODE.CreateFromByteArray(PrinterSettingsEx.CreateDevModeForPrinter(cfg.PrinterName));
            reset.ApplySettings();
            var restored = User32.DEVMODE.CreateFromByteArray(PrinterSettingsEx.CreateDevModeForPrinter(cfg.PrinterName));

            // After applying, landscape and two copies read 2 and 2; after the undo both read 1,
            // meaning portrait and one copy.
            Assert.Equal(new short[] { 2, 2 }, new[] { applied.dmOrientation, applied.dmCopies });
            Assert.Equal(new short[] { 1, 1 }, new[] { restored.dmOrientation, restored.dmCopies });
        }

        [Fact]
        public void TheTiffPrinterTakesAFileThatCannotBeOpenedAfterAnother()
        {
            var printer = new TiffFilePrinter();
            string broken = Path.Combine(_Dir, "broken.tif");
            // A .tif name with plain text inside, so opening it as an image fails.
            File.WriteAllText(broken, "no image");
            int lastJob = Jobs("").DefaultIfEmpty(0).Max();
            // A good file is printed first, so the broken one comes after the same printer has
            // already handled a job.
            printer.PrintTo("PDF2", Sample(".tif"));
            AssertPrinted("PDF2", lastJob, 2, false);

            // Record.Exception returns null only if PrintTo raised nothing.
            Assert.Null(Record.Exception(() => printer.PrintTo("PDF2", broken)));
        }

        /// <summary>The ids of the CUPS jobs of a queue (all queues for "").</summary>
        private static IEnumerable<int> Jobs(string queue)
        {
            // "-W all -o" lists both done and pending jobs. Each line starts with queue and id,
            // and the regex takes the digits after the last hyphen that precedes whitespace, as in
            // "PDF2-17 user" giving 17.
            return Regex.Matches(Run("lpstat", "-W all -o " + queue), @"^\S+-(\d+)\s", RegexOptions.Multiline).Cast<Match>().Select(m => int.Parse(m.Groups[1].Value));
        }

        /// <summary>
        /// Waits for the output of a job that came after lastJob on the queue (Mono gives its jobs no title) with the
        /// page count, each page showing the tag (text) or red.
        /// </summary>
        private void AssertPrinted(string queue, int lastJob, int pages, bool text)
        {
            // Reset on every poll, so the failure message lists only the outputs of the last
            // round.
            string seen = string.Empty;
            // Up to 60 polls half a second apart, about 30 seconds in all.
            for (int i = 0; i < 60; i++)
            {
                Thread.Sleep(500);
                seen = string.Empty;
                // Each newer job on the queue is mapped to its cups-pdf file by the
                // "-job_[id].pdf" suffix, with a wildcard in place of the title.
                foreach (string pdf in Jobs(queue).Where(id => id > lastJob).SelectMany(id => Directory.GetFiles(PdfDir, "*-job_" + id + ".pdf")))
                {
                    // The count comes from pdfinfo's "Pages:" line; if that line is missing, the
                    // match fails and the file is only logged with an empty count.
                    Match m = Regex.Match(Run("pdfinfo", "\"" + pdf + "\""), @"Pages:\s+(\d+)");
                    seen += " " + Path.GetFileName(pdf) + ":" + m.Groups[1].Value;
                    // Text samples must show the tag on every page in pdftotext output; image
                    // samples must have a red pixel on every page.
                    if (m.Success && int.Parse(m.Groups[1].Value) == pages && Enumerable.Range(1, pages).All(page => text
                        ? Run("pdftotext", "-f " + page + " -l " + page + " \"" + pdf + "\" -").Contains(_Tag) : ShowsRed(pdf, page)))
                    {
                        // Deleted so a later test on the same queue cannot match this output
                        // again.
                        File.Delete(pdf);
                        return;
                    }
                }
            }
            Assert.Fail("no " + pages + "-page output on " + queue + ", seen:" + seen);
        }

        private static string Run(string exe, string args)
        {
            var psi = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // Standard output is read to the end before WaitForExit, so the child cannot stall on
            // a full output pipe.
            using (var p = Process.Start(psi)) { string s = p.StandardOutput.ReadToEnd(); p.WaitForExit(); return s; }
        }

        private static bool ShowsRed(string pdf, int page)
        {
            // With no output root given, pdftoppm writes the single page as PPM to standard
            // output, here at 20 dpi.
            var psi = new ProcessStartInfo("pdftoppm", "-r 20 -f " + page + " -l " + page + " \"" + pdf + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            var ppm = new MemoryStream();
            using (var p = Process.Start(psi)) { p.StandardOutput.BaseStream.CopyTo(ppm); p.WaitForExit(); }
            byte[] b = ppm.ToArray();
            int start = 0;
            // Skips the three header lines of binary PPM (magic, size, maximum value), leaving
            // start on the first pixel byte.
            for (int lines = 0; lines < 3; start++) if (b[start] == '\n') lines++;
            // Pixels are RGB triplets; one counts as red when R > 200 and both G and B < 80, which
            // white paper and grey text do not meet.
            for (int i = start; i + 2 < b.Length; i += 3)
                if (b[i] > 200 && b[i + 1] < 80 && b[i + 2] < 80) return true;
            return false;
        }

        private string Sample(string ext)
        {
            // Every sample carries the tag in its name and the text samples also in their content,
            // so its output can be told apart from other jobs.
            string path = Path.Combine(_Dir, _Tag + ext), text = _Tag + " content";
            switch (ext)
            {
                case ".png":
                    // A 40 x 40 bitmap cleared to solid red.
                    using (var bmp = new Bitmap(40, 40))
                    {
                        using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
                        bmp.Save(path, ImageFormat.Png);
                    }
                    break;
                case ".tif":
                    // Two frames (IFDs) of 40 x 40 red RGB pixels that share one strip.
                    using (var tif = new BinaryWriter(File.Create(path)))
                    {
                        tif.Write(new byte[] { 0x49, 0x49, 42, 0, 8, 0, 0, 0 });
                        foreach (int next in new[] { 122, 0 })
                        {
                            tif.Write((short)9);
                            foreach (int[] e in new[] { new[] { 256, 3, 1, 40 }, new[] { 257, 3, 1, 40 }, new[] { 258, 3, 3, 236 }, new[] { 259, 3, 1, 1 },
                                new[] { 262, 3, 1, 2 }, new[] { 273, 4, 1, 242 }, new[] { 277, 3, 1, 3 }, new[] { 278, 3, 1, 40 }, new[] { 279, 4, 1, 4800 } })
                            {
                                tif.Write((short)e[0]); tif.Write((short)e[1]); tif.Write(e[2]); tif.Write(e[3]);
                            }
                            tif.Write(next);
                        }
                        tif.Write(new byte[] { 8, 0, 8, 0, 8, 0 });
                        // 1600 pixels of three bytes each, one 40 x 40 red strip that both frames
                        // point to.
                        for (int i = 0; i < 1600; i++) tif.Write(new byte[] { 255, 0, 0 });
                    }
                    break;
                case ".wmf":
                    // A placeable metafile of 1000 x 1000 units (an inch) with a red rectangle.
                    var words = new List<int> { 0xCDD7, 0x9AC6, 0, 0, 0, 1000, 1000, 1000, 0, 0 };
                    // The eleventh word is the XOR of the ten words before it.
                    words.Add(words.Aggregate((x, y) => x ^ y));
                    words.AddRange(new[] { 1, 9, 0x300, 40, 0, 1, 7, 0, 0, 5, 0, 0x20B, 0, 0, 5, 0, 0x20C, 1000, 1000,
                        7, 0, 0x2FC, 0, 0xFF, 0, 0, 4, 0, 0x12D, 0, 7, 0, 0x41B, 900, 900, 100, 100, 3, 0, 0 });
                    // Each int is written as two bytes, low byte first.
                    File.WriteAllBytes(path, words.SelectMany(w => new[] { (byte)w, (byte)(w >> 8) }).ToArray());
                    break;
                case ".pdf":
                    // Two pages with a red square each.
                    string square = "1 0 0 rg 100 300 400 400 re f", page = "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 5 0 R >>";
                    // Both page objects share content stream 5, so each of the two pages draws the
                    // same red square.
                    string[] objs = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R 4 0 R] /Count 2 >>", page, page,
                        "<< /Length " + square.Length + " >>\nstream\n" + square + "\nendstream" };
                    var pdf = new StringBuilder("%PDF-1.4\n");
                    var offsets = new List<int>();
                    for (int i = 0; i < objs.Length; i++)
                    {
                        // StringBuilder lengths equal byte offsets here because all the text is
                        // ASCII and WriteAllText writes UTF-8 without a byte order mark.
                        offsets.Add(pdf.Length);
                        pdf.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
                    }
                    int xref = pdf.Length;
                    // Six xref entries: the free entry 0 and objects 1 to 5, each offset padded to
                    // ten digits.
                    pdf.Append("xref\n0 6\n0000000000 65535 f \n").Append(string.Concat(offsets.Select(o => o.ToString("D10") + " 00000 n \n")));
                    // startxref points at the "xref" keyword, whose position was recorded before
                    // the table was appended.
                    pdf.Append("trailer\n<< /Size 6 /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
                    File.WriteAllText(path, pdf.ToString());
                    break;
                case ".html":
                    File.WriteAllText(path, "<html><head><title>t</title></head><body><p>" + text + "</p></body></html>");
                    break;
                case ".eml":
                    File.WriteAllText(path, "From: a@example.com\r\nTo: b@example.com\r\nSubject: " + text + "\r\nDate: Mon, 1 Jun 2026 10:00:00 +0000\r\n"
                        + "Content-Type: text/plain\r\n\r\nHello.\r\n");
                    break;
                case ".prn":
                    File.WriteAllText(path, "%!PS\n/Helvetica findfont 12 scalefont setfont 72 700 moveto (" + text + ") show showpage\n");
                    break;
                default:
                    // Any other extension, such as .xml or .xyz, gets one XML element holding the
                    // tag text.
                    File.WriteAllText(path, "<a>" + text + "</a>");
                    break;
            }
            return path;
        }
    }
}
