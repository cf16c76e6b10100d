/*
 * An in-memory ILog that turns written messages and exceptions into LogEntry objects, raises
 * added-entry events and can keep the entries in its own collection. Every write path ends in the
 * explicit ILog.WriteMessage(LogEntry), which hands the entry to OnLogAddedEntry. The two flags
 * set in the constructor decide whether both events fire and whether entries are stored.
 */
using System;
using System.Collections;

namespace MileNex.Logs
{
   public class DummyLog : CollectionBase, ILog
   {
      private bool _GenerateEvents;
      private bool _CacheEntries;

      #region ctor
      /// <summary>
      /// By default, events are raised and entries are cached.
      /// </summary>
      public DummyLog() : this(true, true)
      {
      }

      public DummyLog(bool generateEvents, bool cacheEntries)
      {
         GenerateEvents = generateEvents;
         CacheEntries = cacheEntries;
      }

      #endregion ctor

      #region public member
      public bool GenerateEvents
      {
         get { return _GenerateEvents; }
         set { _GenerateEvents = value; }
      }

      public bool CacheEntries
      {
         get { return _CacheEntries; }
         set { _CacheEntries = value; }
      }

      [Obsolete("Use the LogAddedEntry EventHandler")]
      public event LogEntryAddedDelegate LogEntryAdded;
      public event EventHandler<LogEntryAddedEventArgs> LogAddedEntry;
      #endregion public member

      #region ILog Member
      public void WriteException(Exception ex)
      {
         ((ILog)this).WriteMessage(Log.ConvertExceptionToEntry(ex));
      }

      public void WriteMessage(String message, params object[] args)
      {
         ((ILog)this).WriteMessage(message, MessageType.Text, args);
      }

      void ILog.WriteMessage(String message, MessageType messageType, params object[] args)
      {
          // Without args the message is used as given, so braces in it are not treated as
          // placeholders. With args, String.Format fills them in and throws on a malformed
          // pattern.
          if (args.Length == 0)
              ((ILog)this).WriteMessage(new LogEntry(message, messageType));
          else
              ((ILog)this).WriteMessage(new LogEntry(String.Format(message, args), messageType));
      }

      void ILog.WriteMessage(LogEntry logEntry)
      {
         OnLogAddedEntry(new LogEntryAddedEventArgs(logEntry));
      }
      #endregion ILog Member

      #region internal helpers
      protected void OnLogAddedEntry(LogEntryAddedEventArgs e)
      {
         // The current event fires before the obsolete one, and both receive the same event-args
         // object.
         if (GenerateEvents && LogAddedEntry != null)
            LogAddedEntry(this, e);
         if (GenerateEvents && LogEntryAdded != null)
            LogEntryAdded(this, e);

         // Caching happens after the handlers run and does not depend on GenerateEvents.
         if (CacheEntries)
            this.List.Add(e.LogEntry);
      }
      #endregion internal helpers

   }
}
