/*
 * Defines the byte-sized values of log message kinds, with alias names, and a log contract with
 * write methods and two entry-added events, one of them through an obsolete delegate type.
 */
using System;

namespace MileNex.Logs
{
    [Serializable]
    public enum MessageType : byte
    {
        Info,
        Warning,
        Error,
        Success,
        // Other names the callers use for the same stored values.
        Information = Info,
        MSGInformation = Info,
        MSGWarning = Warning,
        MSGError = Error,
        /// <summary>
        /// Text stores 3, the same as Success, so the two compare equal and can't be told apart
        /// once stored.
        /// </summary>
        Text = Success
    }    

    [Obsolete("Use the LogAddedEntry EventHandler")]
    public delegate void LogEntryAddedDelegate(object sender, LogEntryAddedEventArgs e);

    public interface ILog
    {
        [Obsolete("Use the LogAddedEntry EventHandler")]
        event LogEntryAddedDelegate LogEntryAdded;
        event EventHandler<LogEntryAddedEventArgs> LogAddedEntry;

        void WriteException(Exception ex);

        void WriteMessage(string message, params object[] args);

        void WriteMessage(string message, MessageType messageType, params object[] args);

        void WriteMessage(LogEntry logEntry);
    }


}
