/*
 * Keeps log entries in memory as a typed collection and, when a file path is given, appends each
 * entry's text to that file from a background thread. WriteMessage filters by the static
 * VisibleMSGs list, queues the text under the queue's SyncRoot lock, stores the entry and raises
 * the added-entry events. The save thread drains the queue every 50 ms and rotates the file once
 * it grows past MaxFileSize kilobytes. Dispose queues closing lines, then waits for the thread to
 * flush them. Each constructed Log registers itself in a static list for DisposeActiveLogs, and
 * MainLogFile hands out a shared, lazily created log at a configurable folder and name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using MileNex.Serialization;
using MileNex.IO;

namespace MileNex.Logs
{
    #region Public Classes

    [Serializable]
    public class Log : CollectionBase, IDisposable, ILog, ISerializable
    {
        #region Private Static Fields

        /// <summary>
        /// Each constructor adds the new Log here and Dispose removes it, so DisposeActiveLogs
        /// reaches every log not yet disposed.
        /// </summary>
        private static List<Log> ActiveLogs = new List<Log>();
        /// <summary>
        /// Entries whose type is not in this list are dropped by WriteMessage before they are
        /// stored or queued. The setter replaces the list for all logs at once; it must not be
        /// null, because WriteMessage calls Contains on it.
        /// </summary>
        private static List<MessageType> _VisibleMSGs = new List<MessageType>
		                                                	{MessageType.MSGInformation, MessageType.MSGError, MessageType.MSGWarning}; 
        #endregion

        #region Public Static Properties

        public static List<MessageType> VisibleMSGs
        {
            get { return _VisibleMSGs; }
            set { _VisibleMSGs = value; }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Walks backwards because each Dispose removes its log from ActiveLogs, which would
        /// otherwise shift the remaining items under the index.
        /// </summary>
        public static void DisposeActiveLogs()
        {
            for (int i = ActiveLogs.Count - 1; i >= 0; i--)
                ActiveLogs[i].Dispose();
        }

        /// <summary>
        /// The first line is always the outer message. The chain is walked only when the exception
        /// has a stack trace, which means it was thrown. For an outer exception with one inner, two
        /// blocks follow, each with type name, message and stack. The entry is always MSGError, so
        /// it is dropped on writing if VisibleMSGs lacks that type.
        /// </summary>
        public static LogEntry ConvertExceptionToEntry(Exception ex)
        {
            string message = string.Format("{0}{1}", ex.Message, Environment.NewLine);
            if (!string.IsNullOrEmpty(ex.StackTrace))
            {
                while (ex != null)
                {
                    message += string.Format("{0}{1}: {2}{0}Stack: {3}{0}",
                                             Environment.NewLine,
                                             ex.GetType().Name,
                                             ex.Message ?? string.Empty,
                                             ex.StackTrace ?? string.Empty);
                    ex = ex.InnerException;
                }
            }
            return new LogEntry(message, MessageType.MSGError);
        }

        #endregion

        #region Public Events

        [Obsolete("Use the LogAddedEntry EventHandler")]
        public event LogEntryAddedDelegate LogEntryAdded;
        public event EventHandler<LogEntryAddedEventArgs> LogAddedEntry;

        #endregion

        #region Constructors Destructors

        /// <summary>
        /// Without a path no save thread starts, so entries live only in memory.
        /// </summary>
        public Log() : this (null) { }
        public Log(string path) : this(path, DefaultMaxFileSize) { }
        /// <summary>
        /// maxFileSize is in kilobytes; OpenLog compares it with the file length divided by 1024.
        /// </summary>
        public Log (string path, int maxFileSize)
        {
            ActiveLogs.Add (this);
            _MsgsToWrite = new List<string>();
            _StartTime = DateTime.Now;
            _Path = path;
            _MaxFileSize = maxFileSize;
            // The save thread starts before the start message is written, so that message is
            // queued for the file.
            InitLog(true);
        }

        /// <summary>
        /// Restores the entries through SerializationInfoWrapper. No path is restored, so the log
        /// stays in memory and writes no start message.
        /// </summary>
        public Log (SerializationInfo info, StreamingContext context)
        {
            SerializationInfoWrapper wrapper = new SerializationInfoWrapper(info);
            wrapper.GetList("LogEntries", typeof(LogEntry), this);
            
            ActiveLogs.Add(this);
       		_MsgsToWrite = new List<string>();
            _StartTime = DateTime.Now;
            InitLog(false);
        }

        #endregion

        #region Public Properties

        public bool Disposed
        {
            get { return _Disposed; }
        }

        public string FilePath
        {
            get { return _Path; }
        }

        public int MaxFileSize
        {
            get { return _MaxFileSize; }
        }

        /// <summary>
        /// 1024 KB, so at the default the file is rotated once it passes 1 MB.
        /// </summary>
        private const int DefaultMaxFileSize = 1024;

        #endregion

        #region Public Methods

        /// <summary>
        /// Disposes first, so the closing lines are flushed and the save thread stops before the
        /// path is passed to FileEx.TryToDeleteFile.
        /// </summary>
        public void Delete()
        {
            Dispose();
            FileEx.TryToDeleteFile(FilePath, 1);
        }

        #endregion

        #region Private Fields

        private string _Path = string.Empty;

        private bool _Disposing = false;

        private bool _Disposed = false;

        private int _MaxFileSize = DefaultMaxFileSize;

        #endregion

        #region Public Indexers

        public LogEntry this[int i]
        {
            get { return (LogEntry)this.List[i]; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clearing the collection runs OnClear, which also deletes the log file; any exception is
        /// swallowed.
        /// </summary>
        public void ClearLog()
        {
            try
            {
                this.Clear();
            }
            catch { }
        }

        protected virtual void InitLog(bool writeStartMsg)
        {
            StartSaveThread();

            if (writeStartMsg)
            {
                StartMessage();
            }
        }

        public void WriteException(Exception ex)
        {
            this.WriteMessage(ConvertExceptionToEntry(ex));
        }

        public void WriteMessage(string message, params object[] args)
        {
            this.WriteMessage(message, MessageType.MSGInformation, args);
        }

        /// <summary>
        /// string.Format runs only when args are given, so a message with literal braces and no
        /// args is stored unchanged.
        /// </summary>
        public void WriteMessage(string message, MessageType messageType, params object[] args)
        {
            if (args.Length == 0)
                this.WriteMessage(new LogEntry(message, messageType));
            else
                this.WriteMessage(new LogEntry(string.Format(message, args), messageType));
        }

        public void WriteMessage(LogEntry logEntry)
        {
            this.WriteMessage(logEntry, true);
        }

        /// <summary>
        /// Text is queued only when a save thread exists, which means a path was given; with
        /// write2Stream false the entry stays in memory only. After the visibility filter, the
        /// entry is added to the list, whose OnInsert sets its Owner, and then the events fire on
        /// the caller's thread.
        /// </summary>
        public virtual void WriteMessage(LogEntry logEntry, bool write2Stream)
        {
            if (!VisibleMSGs.Contains(logEntry.MessageType))
                return;

            if (write2Stream && _SaveThread != null)
            {
                lock (((ICollection)_MsgsToWrite).SyncRoot)
                {
                    _MsgsToWrite.Add(logEntry.ToString() + Environment.NewLine);
                }
            }
            this.List.Add(logEntry);
            OnLogAddedEntry(new LogEntryAddedEventArgs(logEntry));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Falls back to placeholder names and an empty version when reading the entry assembly's
        /// attributes throws, for example when GetEntryAssembly returns null.
        /// </summary>
        private void StartMessage()
        {
            string company = "Contoso";
            string program = "ContosoApp";
            string version = string.Empty;
            try
            {
                company = Assembly.GetEntryAssembly().GetAttribute<AssemblyCompanyAttribute>().Company;
                program = Assembly.GetEntryAssembly().GetAttribute<AssemblyProductAttribute>().Product;
                version = Assembly.GetEntryAssembly().GetName().Version.ToString();
            }
            catch { }

            WriteMessage(string.Format("[ log started {0} {1} ({2}) ]", company, program, version));
        }

        private void EndMessage()
        {
            WriteMessage("[ log ended ]");
        }

        /// <summary>
        /// Reports days, hours and minutes since construction; seconds are dropped, so a 90-second
        /// run prints 0 day(s), 0 hour(s), 1 minute(s).
        /// </summary>
        private void WriteTotalTime()
        {
            DateTime dateTimeNow = DateTime.Now;
            TimeSpan totalTime = new TimeSpan(dateTimeNow.Ticks - _StartTime.Ticks);
            WriteMessage(string.Format("Total time passed: {0} day(s), {1} hour(s), {2} minute(s)",
                                        totalTime.Days, totalTime.Hours, totalTime.Minutes));
        }

        #endregion

        #region Save2File Thread

        private DateTime _StartTime;

        private List<string> _MsgsToWrite;

        private Thread _SaveThread;

        /// <summary>
        /// Checks the queue every 50 ms while holding its lock. It opens the file only when
        /// something is queued and writes the oldest line first. Because the lock is held during
        /// OpenLog, which may retry for up to a minute, WriteMessage callers wait in the meantime.
        /// The loop ends once the log is disposed, or, while disposing, as soon as the queue is
        /// empty.
        /// </summary>
        private void Save()
        {
            do
            {
                lock (((ICollection)_MsgsToWrite).SyncRoot)
                {
                    if (_MsgsToWrite.Any())
                    {
                        using (TextWriter textWriter = OpenLog())
                        {
                            while (_MsgsToWrite.Any())
                            {
                                textWriter.Write(_MsgsToWrite[0]);
                                textWriter.Flush();
                                _MsgsToWrite.RemoveAt(0);
                            }
                        }
                    }
                }
                Thread.Sleep(50);
            } while (!_Disposed && (!_Disposing || _Disposing && _MsgsToWrite.Any()));
        }

        private void StartSaveThread()
        {
            if (string.IsNullOrEmpty(_Path))
                return;
            // A failure on the save thread ends only that thread, not the process; the lines it
            // could not write stay in memory.
            _SaveThread = new Thread(() => { try { this.Save(); } catch { } });
            // A background thread does not keep the process alive when a log is not disposed.
            _SaveThread.IsBackground = true;
            _SaveThread.Start();
            
        }

        /// <summary>
        /// Writes each entry's text with no separator added. Disposing the StreamWriter also closes
        /// the given stream.
        /// </summary>
        public void SaveTo(Stream os)
        {
            using (TextWriter textWriter = new StreamWriter(os))
            {
                foreach (LogEntry logEntry in this)
                    textWriter.Write(logEntry.ToString());
                textWriter.Flush();
            }
        }

        /// <summary>
        /// An empty path yields TextWriter.Null. Open failures are retried for up to a minute, or
        /// until the log is disposed. After that, _Path switches to a unique name from
        /// FileEx.GetUniqueFileName in the same folder, so all later writes go there.
        /// FileShare.Read lets other processes read the file while it is being written.
        /// </summary>
        private TextWriter OpenLog()
        {
            if (string.IsNullOrEmpty(_Path))
                return TextWriter.Null;

            FileStream textFile = null;

            DateTime timeForTimeOut = DateTime.Now;
            do
            {
                try
                {
                    if (System.IO.File.Exists(_Path))
                    {
                        FileInfo fileInfo = new FileInfo(_Path);
                        // Integer division: at the default limit, 1,049,599 bytes counts as 1024
                        // KB and is not rotated, while 1,049,600 bytes counts as 1025 and is.
                        if ((fileInfo.Length / 1024) > MaxFileSize)
                        {
                            string newName = _Path + " - old - " + DateTime.Now.ToString("dd-MM-yy HH-mm") + ".txt";
                            // The copy name is the path, then " - old - ", then the time as
                            // dd-MM-yy HH-mm; a second rotation within the same minute overwrites
                            // the earlier copy.
                            System.IO.File.Copy(_Path, newName, true);
                            // FileMode.Create truncates the original, so writing starts on an
                            // empty file.
                            textFile = new FileStream(_Path, FileMode.Create, FileAccess.Write, FileShare.Read);
                        }
                    }
                    if (textFile == null)
                    {
                        textFile = new FileStream(_Path, FileMode.Append, FileAccess.Write, FileShare.Read);
                    }
                }
                catch
                {
                }
            } while (!_Disposed && textFile == null &&
                     DateTime.Now.Subtract(timeForTimeOut).TotalMinutes < 1.0);

            if (textFile == null)
            {
                _Path = FileEx.GetUniqueFileName(
                    Path.GetDirectoryName(_Path), 
                    Path.GetFileNameWithoutExtension(_Path), 
                    Path.GetExtension(_Path));

                // This open is not retried; an exception here leaves Save and ends the save
                // thread.
                textFile = new FileStream(_Path, FileMode.Append, FileAccess.Write, FileShare.Read);
            }

            return new StreamWriter(textFile);
        }

        #endregion Save2File Thread

        /// <summary>
        /// Raises the newer LogAddedEntry event, then the obsolete LogEntryAdded, so a handler
        /// subscribed to both receives each entry twice.
        /// </summary>
        protected void OnLogAddedEntry(LogEntryAddedEventArgs e)
        {
            var handler = LogAddedEntry;
            if (handler != null)
                handler(this, e);
            if (LogEntryAdded != null)
                LogEntryAdded(this, e);
        }

        #region Overides

        /// <summary>
        /// Clearing the entries also passes _Path to FileEx.TryToDeleteFile.
        /// </summary>
        protected override void OnClear()
        {
            base.OnClear();
            FileEx.TryToDeleteFile(_Path, 1);
        }

        /// <summary>
        /// Owner follows membership: it is set on insert, swapped on replace and cleared on
        /// removal.
        /// </summary>
        protected override void OnInsert(int index, Object value)
        {
            base.OnInsert(index, value);
            ((LogEntry)value).Owner = this;
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {
            base.OnSet(index, oldValue, newValue);
            ((LogEntry)oldValue).Owner = null;
            ((LogEntry)newValue).Owner = this;
        }

        protected override void OnRemove(int index, object value)
        {
            base.OnRemove(index, value);
            ((LogEntry)value).Owner = null;
        }

        #endregion Overides

        #region IDisposable Members

        /// <summary>
        /// The closing lines are queued before _Disposing is set, so the save loop still sees them
        /// and flushes them before it stops. Join waits at most 5 s; after that _Disposed is set
        /// anyway, which ends the loop.
        /// </summary>
        public void Dispose ()
        {
            WriteTotalTime ();
            EndMessage ();
            _Disposing = true;
            if (_SaveThread != null && _SaveThread.IsAlive)
            {
                _SaveThread.Join(TimeSpan.FromSeconds(5));
            }
            _Disposed = true;
            _Disposing = false;
            ActiveLogs.Remove(this);
        }

        #endregion IDisposable Members

        #region ISerializable Members

        /// <summary>
        /// Only the entries are serialized; path, size limit and start time are not.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoWrapper wrapper = new SerializationInfoWrapper(info);
            wrapper.AddList("LogEntries", this);
        }

        #endregion
    }

    /// <summary>
    /// Static access point to one shared log whose file is LogFolder\LogFileName.txt, by default
    /// MainLog.txt in the user's Personal folder.
    /// </summary>
    public class MainLogFile : Log
    {
        #region Private Static Fields

        private static string _LogFileName = null;

        private static string _LogFolder = null;

        #endregion

        #region Public Static Properties

        public static string LogFileName
        {
            get
            {
                if (_LogFileName == null)
                    _LogFileName = "MainLog";

                return _LogFileName;
            }
            set
            {
                if (_LogFileName == value)
                    return;

                _LogFileName = value;

                // Disposing the auto-created log makes the next Instance access see it as disposed
                // and open a new log under the new name.
                DestroyAutoCreatedLog();
            }
        }

        public static string LogFolder
        {
            get
            {
                if (_LogFolder == null)
                    _LogFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                return _LogFolder;
            }
            set
            {
                if (_LogFolder == value)
                    return;

                _LogFolder = value;

                // Same effect as a name change: the next Instance access opens a log in the new
                // folder.
                DestroyAutoCreatedLog();
            }
        }

        /// <summary>
        /// Full path of the log file.
        /// </summary>
        private static string LogFilePath
        {
            get
            {
                return Path.Combine(LogFolder, string.Format("{0}.txt", LogFileName));
            }
        }

        #endregion

        #region Public Static Methods

        private static ILog _Instance = null;

        private static object ObjLock = new object();

        private static bool _LogAutoCreated = false;

        /// <summary>
        /// The getter creates the log under ObjLock on first access, or whenever the current one is
        /// a disposed Log, and flags it as auto-created. The setter ignores null and the current
        /// instance. Otherwise it disposes an auto-created log and marks the new one as supplied,
        /// so later name or folder changes leave it alone.
        /// </summary>
        public static ILog Instance
        {
            get
            {
                lock (ObjLock)
                {
                    if (_Instance == null || _Instance is Log && ((Log)_Instance).Disposed)
                    {
                        _Instance = new Log(LogFilePath);
                        _LogAutoCreated = true;
                    }

                    return _Instance;
                }
            }
            set
            {
                if (value == null || Equals(value, _Instance))
                    return;

                DestroyAutoCreatedLog();

                _LogAutoCreated = false;

                _Instance = value;
            }
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Only a log this class created is disposed; a supplied instance is never touched here.
        /// </summary>
        private static void DestroyAutoCreatedLog ()
        {
            if (_Instance != null && _Instance is Log && _LogAutoCreated)
                ((Log)_Instance).Dispose();
        }

        #endregion
    }

    #endregion
}
