/*
 * Reads a text log into a LogReader: a regular expression finds each entry header, and the text
 * from one header to the next goes to LogEntry.TryParseString. IsValidLogFile runs the same parser
 * on the first line only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace MileNex.Logs
{
	[Serializable]public class LogReader : Log, ISerializable
	{
		public static LogReader Load(String path)
		{
			// A blank path returns null rather than throwing.
			if(String.IsNullOrWhiteSpace(path)) return null;
			LogReader rtn=null;
			// FileShare.ReadWrite allows reading while another process still writes the file.
			using(Stream iStream=new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				rtn=Load(iStream);
			}
			return rtn;
		}
		public static LogReader Load(Stream iStream)
		{
			LogReader rtn=new LogReader(null);
			String text=String.Empty;
			using(StreamReader sr=new StreamReader(iStream))
			{
				text=sr.ReadToEnd();
			}
			foreach(LogEntry entry in ParseText(text)) rtn.List.Add(entry);
			return rtn;
		}
		public static bool IsValidLogFile(String path)
		{
			bool rtn=false;
			if(File.Exists(path))
			{
				using(Stream iStream=new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					using(StreamReader sr=new StreamReader(iStream))
					{
						// An empty file yields an empty string and so false.
						rtn=ParseText(sr.ReadLine()??String.Empty).Length>0;
					}
				}
			}
			return rtn;
		}
		private static LogEntry[] ParseText(String logText)
		{
			List<LogEntry> rtn=new List<LogEntry>();
			Regex rx=new Regex(@"^[0123]\s([0-9]+|\.)\s\d\d/\d\d/\d\d\s\d\d:\d\d:\d\d\s.*", RegexOptions.Multiline);
			MatchCollection mc=rx.Matches(logText);
			for(int ctr=0; ctr<mc.Count; ctr++)
			{
				Match m=mc[ctr];
				// Each entry runs to the next header, keeping continuation lines; headers at 0 and
				// 40 in 100 characters give lengths 40 and 60.
				int length=((ctr+1)<mc.Count ? mc[ctr+1].Index-m.Index : logText.Length-m.Index);
				String logMsg=logText.Substring(m.Index, length);
				rtn.AddIfNotNull(LogEntry.TryParseString(logMsg));
			}
			return rtn.ToArray();
		}
		private LogReader(string path) : base(path) { }
		public LogReader(SerializationInfo info, StreamingContext context) : base(info, context) { }
		protected override void InitLog(bool writeStartMsg) { }
		public override void WriteMessage(LogEntry logEntry, bool write2Stream) { }
	}
}
