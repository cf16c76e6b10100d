/*
 * Exercises MileNex helpers directly, each test building its own inputs: an IMemoryStream that
 * reports byte counts through an unmanaged pointer, the LocalizedEnumConverter attached to a
 * nested enum, a VirtualFileDataObject wrapping a virtual file, and FindCombinations over
 * decimals. FailingFile and FailingStream feed the virtual-file test a content stream that breaks
 * after its first kilobyte.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using MileNex;
using MileNex.Utils;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Library helpers of MileNex that nothing in the program reaches yet: streams, converters,
    /// virtual files and combinations.
    /// </summary>
    public class MileNexUtilsTests
    {
        /// <summary>
        /// The attribute is what TypeDescriptor.GetConverter finds in the converter test; without
        /// it the plain EnumConverter for enums would be returned.
        /// </summary>
        [TypeConverter(typeof(LocalizedEnumConverter))]
        public enum Letter { Alpha, Beta }

        private class FailingFile : IVirtualFile
        {
            public string FileName { get { return "f.txt"; } }
            public long FileSize { get { return 2048; } }
            public DateTime WriteTime { get { return DateTime.Now; } }
            public Stream GetFileContent() { return new FailingStream(); }
        }

        /// <summary>Gives 1024 bytes, then fails as a broken disk or connection would.</summary>
        private class FailingStream : MemoryStream
        {
            /// <summary>
            /// A zero-filled buffer of 1024 bytes, so Length is 1024 and reads succeed until
            /// Position reaches it.
            /// </summary>
            public FailingStream() : base(new byte[1024]) { }
            public override int Read(byte[] buffer, int offset, int count)
            {
                // Throws only once everything has been read, so a reader copying the whole content
                // fails on the call after the first 1024 bytes instead of seeing the normal end of
                // stream, where Read returns 0.
                if (Position == Length) throw new IOException("read failed");
                return base.Read(buffer, offset, count);
            }
        }

        [Fact]
        public void MemoryStreamCountsFillOnlyTheirFourBytes()
        {
            var ms = new IMemoryStream();
            // Eight bytes are filled with -1, every bit set, so the assertion can tell whether the
            // stream wrote four bytes or all eight.
            IntPtr count = Marshal.AllocHGlobal(8);
            try
            {
                Marshal.WriteInt64(count, -1);
                ms.Write(new byte[] { 1, 2, 3 }, 3, count);
                // On a little-endian machine the four written bytes are the low half: the count 3
                // sits there while the high half stays 0xFFFFFFFF.
                Assert.Equal(unchecked((long)0xFFFFFFFF00000003), Marshal.ReadInt64(count));
                Marshal.WriteInt64(count, -1);
                // Rewinds so the Read below has the three bytes just written to return.
                ms.Position = 0;
                ms.Read(new byte[3], 3, count);
                Assert.Equal(unchecked((long)0xFFFFFFFF00000003), Marshal.ReadInt64(count));
            }
            finally
            {
                Marshal.FreeHGlobal(count);
            }
        }

        [Fact]
        public void LocalizedEnumConverterNamedOnTheEnumGivesItsName()
        {
            Assert.Equal("Beta", TypeDescriptor.GetConverter(typeof(Letter)).ConvertToString(Letter.Beta));
        }

        [Fact]
        public void VirtualFileContentThatFailsToReadIsNotHandedOn()
        {
            var data = new VirtualFileDataObject(new FailingFile());
            // The test passes only if the IOException raised by FailingStream comes out of GetData
            // for the file-contents format.
            Assert.Throws<IOException>(() => data.GetData("FileContents", false));
        }

        [Fact]
        public void FindCombinationsKeepsZeroValuesWhenAsked()
        {
            // The combination 0 + 0 + 3 sums to the target 3m, and the assertion requires it to
            // appear with both zeros in it.
            var found = new[] { 0m, 0m, 3m }.FindCombinations(x => x, 3m, 0m, false);
            Assert.Contains(found, c => c.SequenceEqual(new[] { 0m, 0m, 3m }));
        }
    }
}
