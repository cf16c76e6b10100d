/*
 * Event data carrying one LogEntry. The string constructor wraps the text in a new Text-type entry
 * stamped with the current time.
 */
using System;

namespace MileNex.Logs
{
   public class LogEntryAddedEventArgs : EventArgs
   {
      LogEntry _LogEntry = null;

      public LogEntryAddedEventArgs(LogEntry logEntry)
      {
         _LogEntry = logEntry;
      }

      public LogEntryAddedEventArgs(String message) : this(new LogEntry(message))
      {
      }

      public LogEntry LogEntry
      {
         get { return _LogEntry; }
      }
   }
}
