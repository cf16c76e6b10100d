/*
 * Gives every connector the same public file operations. Most of them first call Connect, which
 * runs InnerConnect only while the _Connected flag is clear, and then pass the work to an Inner*
 * override. A failure in InnerConnect reaches the caller as a FileConnectionError with
 * Operation.Connecting, and other operations let their exceptions through. The overloads with an
 * out Exception catch any exception and return null or false instead. The copy and move helpers
 * combine the open and create calls and dispose the streams they use, and only the destination is
 * kept across serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using MileNex.IO;

namespace DorroTia
{
    /// <summary>
    /// Base of every connector. The public members connect on demand, so a connector can still be
    /// used after Disconnect or Dispose. Subclasses override either the name-based Inner* members
    /// or the IFileID-based ones; by default the IFileID-based ones call the name-based ones.
    /// </summary>
    [Serializable]
    public abstract class DestConnector : IDestConnector
    {
        /// <summary>
        /// Set only after InnerConnect returns without throwing, so a failed connect is tried again
        /// on the next call.
        /// </summary>
        private bool _Connected;

        protected DestConnector(FileDestination dst)
        {
            FileDst = dst;
        }

        protected DestConnector(SerializationInfo info, StreamingContext context)
        {
            FileDst = (FileDestination)info.GetValue("FileDst", typeof(FileDestination));
        }

        /// <summary>
        /// Raised when a connector needs a user name and password.
        /// </summary>
        public static event EventHandler<RequestCredentialsEventArgs> RequestCredentials;

        /// <summary>
        /// Asks the handlers of <see cref="RequestCredentials"/> for credentials.
        /// </summary>
        /// <returns>false when nobody answers or the user cancels</returns>
        public static bool AskForCredentials(DestConnector sender, string location, ref string user, ref string password)
        {
            // Copied to a local so that the null check and the call see the same handlers.
            var handler = RequestCredentials;
            if (handler == null)
                return false;
            var e = new RequestCredentialsEventArgs(location, user, password);
            handler(sender, e);
            // When there is no handler or the user cancels, user and password keep the values
            // passed in.
            if (e.Cancel)
                return false;
            user = e.Username;
            password = e.Password;
            return true;
        }

        /// <summary>
        /// Turns a file mask such as "*.txt;*.pdf" into an anchored, case-insensitive regex.
        /// </summary>
        public static string ConvertMaskToFilter(string mask)
        {
            if (string.IsNullOrEmpty(mask))
                mask = "*";
            // Example: "*.txt; *.*" splits into "*.txt" and "*", which become ".*\.txt" and ".*",
            // giving "(?i)^(?:.*\.txt|.*)$"; "*.*" is turned into "*" so that names without a dot
            // match too.
            var parts = mask.Split(new[] { ';', ',', '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(m => m.Trim() == "*.*" ? "*" : m.Trim())
                .Select(m => Regex.Escape(m).Replace(@"\*", ".*").Replace(@"\?", "."));
            return "(?i)^(?:" + string.Join("|", parts) + ")$";
        }

        #region Properties

        public FileDestination FileDst { get; private set; }

        public virtual bool CanRead { get { return true; } }

        public virtual bool CanWrite { get { return true; } }

        public virtual bool CanDelete { get { return true; } }

        /// <summary>
        /// Whether the files found may be sorted on their creation time.
        /// </summary>
        public virtual bool AllowSort { get { return true; } }

        public bool SilentMode { get; set; }

        #endregion

        #region Connection

        public void Connect()
        {
            if (_Connected)
                return;
            try
            {
                InnerConnect();
            }
            catch (FileConnectionError)
            {
                // Rethrown as it is, so a connector's own error keeps its Operation and is not
                // wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                throw new FileConnectionError(Operation.Connecting, ex.Message, ex);
            }
            _Connected = true;
        }

        public virtual void Disconnect()
        {
            // Clearing the flag makes the next public call run InnerConnect again.
            _Connected = false;
        }

        public void Dispose()
        {
            Disconnect();
        }

        #endregion

        #region Files

        public List<IBasicFileInfo> GetFiles(string filter, bool onlyCompleteFiles = true)
        {
            Connect();
            var files = InnerGetFiles(onlyCompleteFiles);
            if (!string.IsNullOrEmpty(filter))
                files.RemoveAll(f => !Regex.IsMatch(f.FileID.Name, filter));
            return files;
        }

        public bool DoesFileExist(IFileID file)
        {
            Connect();
            return InnerDoesFileExist(file);
        }

        public bool DoesFileExist(string fileName)
        {
            Connect();
            return InnerDoesFileExist(fileName);
        }

        public IFileID FindNewFile(IFileID file)
        {
            // Lists every file, incomplete ones included, and matches on the exact, case-sensitive
            // name; returns null when no file has that name. The id comes back as the connector
            // lists it, which may be a different type from file.
            return GetFiles(null, false).Select(f => f.FileID).FirstOrDefault(id => id.Name == file.Name);
        }

        public Stream OpenForReading(IFileID file)
        {
            Connect();
            return InnerOpenForReading(file);
        }

        public Stream OpenForReading(IFileID file, out Exception ex)
        {
            ex = null;
            // Any exception, connect errors included, comes back through ex together with a null
            // stream.
            try { return OpenForReading(file); }
            catch (Exception e) { ex = e; return null; }
        }

        public Stream OpenForWritting(IFileID file)
        {
            Connect();
            return InnerOpenForWriting(file);
        }

        public Stream OpenForWritting(IFileID file, out Exception ex)
        {
            ex = null;
            try { return OpenForWritting(file); }
            catch (Exception e) { ex = e; return null; }
        }

        /// <summary>
        /// Creates the file; file is replaced only when it is created under another name.
        /// Returns null when the file exists and actionWhenFileExist is SkipFile.
        /// </summary>
        public Stream CreateFile(ref IFileID file, WhatToDoWhenFileExist actionWhenFileExist = WhatToDoWhenFileExist.OverwriteFile)
        {
            Connect();
            // With SkipFile an existing file yields null; otherwise the file is known to be
            // absent, so InnerCreateFile is called from here with OverwriteFile instead of
            // SkipFile.
            if (actionWhenFileExist == WhatToDoWhenFileExist.SkipFile)
            {
                if (InnerDoesFileExist(file))
                    return null;
                actionWhenFileExist = WhatToDoWhenFileExist.OverwriteFile;
            }
            // file may come back replaced when the connector created the file under another name.
            return InnerCreateFile(ref file, actionWhenFileExist);
        }

        public Stream CreateFile(ref IFileID file, out Exception ex, WhatToDoWhenFileExist actionWhenFileExist = WhatToDoWhenFileExist.OverwriteFile)
        {
            ex = null;
            try { return CreateFile(ref file, actionWhenFileExist); }
            catch (Exception e) { ex = e; return null; }
        }

        public void CopyFrom(Stream srcStream, WhatToDoWhenFileExist action, ref IFileID dstFile)
        {
            // A null stream from CreateFile, meaning a skipped file, copies nothing; dstFile may
            // hold the new name afterwards.
            using (Stream dst = CreateFile(ref dstFile, action))
            {
                if (dst != null)
                    srcStream.CopyTo(dst);
            }
        }

        /// <summary>
        /// Copies the file into dstStream and closes dstStream. A null dstStream copies nothing.
        /// </summary>
        public void CopyTo(IFileID srcFile, Stream dstStream)
        {
            if (dstStream == null)
                return;
            // dstStream enters the using before the source is opened, so it is disposed even when
            // OpenForReading throws.
            using (dstStream)
            using (Stream src = OpenForReading(srcFile))
            {
                src.CopyTo(dstStream);
            }
        }

        /// <summary>
        /// Copies the file into dstStream, then deletes it when this connector may delete.
        /// </summary>
        public void MoveTo(IFileID srcFile, Stream dstStream)
        {
            if (dstStream == null)
                return;
            CopyTo(srcFile, dstStream);
            // The delete runs only after a copy that returned without an exception; a connector
            // that cannot delete leaves the source in place.
            if (CanDelete)
                DeleteFile(srcFile);
        }

        public bool DeleteFile(IFileID file)
        {
            Connect();
            return InnerDeleteFile(file);
        }

        public bool DeleteFile(IFileID file, out Exception ex)
        {
            ex = null;
            try { return DeleteFile(file); }
            catch (Exception e) { ex = e; return false; }
        }

        public void DeleteAllFiles()
        {
            if (!CanDelete)
                return;
            // Lists with onlyCompleteFiles false, so files that are still being written are
            // deleted too.
            foreach (var f in GetFiles(null, false))
                DeleteFile(f.FileID);
        }

        public LocationIdentifier GetLocationIdentifier(IFileID file = null)
        {
            return FileDst.GetLocationIdentifier(file);
        }

        #endregion

        #region Helpers for subclasses

        /// <summary>
        /// Returns a free name in the form Name_(k).ext.
        /// </summary>
        protected string FindNewFile(string nameWithoutExt, string ext)
        {
            // Example: "report" and ".pdf" try "report_(1).pdf", then "report_(2).pdf", and so on
            // until a name does not exist; each try goes through the public DoesFileExist.
            for (int k = 1; ; k++)
            {
                string name = string.Format("{0}_({1}){2}", nameWithoutExt, k, ext);
                if (!DoesFileExist(name))
                    return name;
            }
        }

        protected Uri GetUri()
        {
            return GetUri(null);
        }

        protected Uri GetUri(string fileName)
        {
            // A null or empty name gives the address of the destination itself.
            return GetLocationIdentifier(string.IsNullOrEmpty(fileName) ? null : new BasicFileID(fileName)).GetUri();
        }

        #endregion

        #region Overridables

        /// <summary>
        /// Does nothing by default, so a connector that has no session needs no override.
        /// </summary>
        protected virtual void InnerConnect() { }

        /// <summary>
        /// The name-based members throw NotSupportedException unless they are overridden; the
        /// IFileID-based members further down forward to them by file.Name.
        /// </summary>
        protected virtual bool InnerChangeDir(string subDir, bool createIfNotExist) { throw new NotSupportedException(); }

        protected virtual bool InnerDoesFileExist(string fileName) { throw new NotSupportedException(); }

        protected virtual Stream InnerOpenForReading(string fileName) { throw new NotSupportedException(); }

        protected virtual Stream InnerOpenForWritting(string fileName) { throw new NotSupportedException(); }

        protected virtual Stream InnerCreateFile(ref string fileName, WhatToDoWhenFileExist actionWhenFileExist) { throw new NotSupportedException(); }

        protected virtual bool InnerDeleteFile(string fileName) { throw new NotSupportedException(); }

        protected virtual List<IBasicFileInfo> InnerGetFiles(bool onlyCompleteFiles) { throw new NotSupportedException(); }

        protected virtual bool InnerDoesFileExist(IFileID file) { return InnerDoesFileExist(file.Name); }

        protected virtual Stream InnerOpenForReading(IFileID file) { return InnerOpenForReading(file.Name); }

        protected virtual Stream InnerOpenForWriting(IFileID file) { return InnerOpenForWritting(file.Name); }

        protected virtual Stream InnerCreateFile(ref IFileID file, WhatToDoWhenFileExist actionWhenFileExist)
        {
            string name = file.Name;
            Stream s = InnerCreateFile(ref name, actionWhenFileExist);
            // The id is replaced only when the name-based create changed the name, so a file whose
            // name is unchanged keeps its own IFileID type.
            if (name != file.Name)
                file = new BasicFileID(name);
            return s;
        }

        protected virtual bool InnerDeleteFile(IFileID file) { return InnerDeleteFile(file.Name); }

        #endregion

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Stored under the same key that the serialization constructor reads back.
            info.AddValue("FileDst", FileDst);
        }
    }
}
