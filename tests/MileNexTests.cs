using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using MileNex;
using MileNex.Logs;
using MileNex.Serialization;
using Xunit;

namespace Tests
{
    public class MileNexTests
    {
        [Serializable]
        public class Settings : ISerializable
        {
            public Settings() { }
            public Settings(SerializationInfo info, StreamingContext context)
            {
                PropsSerializationSurrogate.DefaultSetObjectData(this, info, context, null);
            }
            public string Name { get; set; }
            public int Count { get; set; } = 7;
            [XmlIgnore]
            public string Ignored { get; set; }
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                PropsSerializationSurrogate.DefaultGetObjectData(this, info, context);
            }
        }

        [Fact]
        public void PropsSurrogateRoundTripsPublicPropertiesOnly()
        {
            var copy = (Settings)SerializationHelpers.DeepCopyObject(new Settings { Name = "a", Count = 3, Ignored = "x" }, true);
            Assert.Equal("a", copy.Name);
            Assert.Equal(3, copy.Count);
            Assert.Null(copy.Ignored);

            // Data from an older version lacks Count: the property keeps its own value.
            var info = new SerializationInfo(typeof(Settings), new FormatterConverter());
            info.AddValue("Name", "b");
            var old = new Settings(info, new StreamingContext());
            Assert.Equal("b", old.Name);
            Assert.Equal(7, old.Count);
        }

        [Theory]
        [InlineData(45, "1 month, 2 weeks and 1 day")]
        [InlineData(396, "1 year, 1 month and 1 day")]
        [InlineData(14, "2 weeks")]
        [InlineData(0.5, "0 days")]
        public void FormatTimeSpanSpellsOutDays(double days, string expected)
        {
            Assert.Equal(expected, DateStrings.FormatTimeSpan(TimeSpan.FromDays(days)));
        }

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
