/*
 * Implements the destination connector operations against the local file system, and defines event
 * args that carry a location, username, password and cancel flag to a credential-request handler.
 * Every file operation resolves its path through GetFullPath, which reads the local path of the
 * URI from GetUri. InnerChangeDir is the only method here that changes state: it appends the
 * subdirectory to the destination's Directory. Creating a file either overwrites it or writes
 * under a name from FindNewFile, which is passed back through the ref parameter.
 */
using DorroTia;

namespace MileNex.IO {

    /// <summary>
    /// The eventargs associated with a dialog to request credentials
    /// This events gives the opportunity to the code which is asking
    /// the destiantion url to show a dialog requesting the user the
    /// username and password and let fill the field of this eventArgs
    /// class with the values provided by the user.
    /// </summary>
    public class RequestCredentialsEventArgs : System.EventArgs {

        /// <summary>
        /// Null arguments become empty strings, so handlers can read all three text properties
        /// without null checks; Cancel starts false.
        /// </summary>
        public RequestCredentialsEventArgs(string location, string username, string password) {
            Username = username ?? string.Empty;
            Password = password ?? string.Empty;
            Location = location ?? string.Empty;
        }

        /// <summary>
        /// Requested location of the username and password required
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// Requested username
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// Requested password
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// If the user cancels the message
        /// </summary>
        public bool Cancel { get; set; }
    }


    /// <summary>
    /// Connector to a local path
    /// </summary>    
    [System.Serializable]
    public class FileDestConnector : DestConnector {
        
        #region Constructor

        public FileDestConnector(LocalFileDestination dst)
            : base(dst) {
        }

        public FileDestConnector(System.Runtime.Serialization.SerializationInfo info,
           System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Because of the as cast, this is null when FileDst is not a LocalFileDestination.
        /// </summary>
        public LocalFileDestination LocalFileDst {
            get {
                return this.FileDst as LocalFileDestination;
            }
        }

        #endregion

        #region DestConnector implamentation

        protected override void InnerConnect() {

            string path = GetFullPath();
            var dir = new System.IO.DirectoryInfo(path);
            MileNex.IO.PathEx.TryCheckDirectory(path, true);
        }

        protected override bool InnerChangeDir(string subDir, bool createIfNotExist) {

            string newpath = System.IO.Path.Combine(GetFullPath(), subDir);

            bool retVal = System.IO.Directory.Exists(newpath);
            if (!retVal && createIfNotExist) {
                // A failed creation is swallowed and leaves retVal false, so the caller gets false
                // instead of an exception.
                try {
                    System.IO.Directory.CreateDirectory(newpath);
                    retVal = true;
                } catch { }
            }

            // Directory changes only when the folder exists or was created; with Directory "out"
            // and subDir "logs", it becomes Path.Combine("out", "logs").
            if (retVal)
                this.LocalFileDst.Directory = System.IO.Path.Combine(this.LocalFileDst.Directory, subDir);

            return retVal;
        }

        protected override bool InnerDoesFileExist(string fileName) {

            return System.IO.File.Exists(GetFullPath(fileName));
        }

        protected override System.IO.Stream InnerOpenForReading(string fileName) {

            return new System.IO.FileStream(GetFullPath(fileName), System.IO.FileMode.Open, System.IO.FileAccess.Read);
        }

        protected override System.IO.Stream InnerOpenForWritting(string fileName) {

            // Writing always overwrites, so the ref name is never changed on this path.
            return InnerCreateFile(ref fileName, WhatToDoWhenFileExist.OverwriteFile);
        }

        protected override System.IO.Stream InnerCreateFile(ref string fileName, WhatToDoWhenFileExist actionWhenFileExist) {

            // FileMode.Create truncates any existing file.
            if (!DoesFileExist(fileName) || (actionWhenFileExist == WhatToDoWhenFileExist.OverwriteFile))
                return new System.IO.FileStream(GetFullPath(fileName), System.IO.FileMode.Create);

            //Generate a new file
            string fileExt = System.IO.Path.GetExtension(fileName);
            string fileNoExt = System.IO.Path.GetFileNameWithoutExtension(fileName);
            // For "report.txt", FindNewFile receives "report" and ".txt"; the name it returns
            // replaces fileName for the caller.
            fileName = FindNewFile(fileNoExt, fileExt);

            return new System.IO.FileStream(System.IO.Path.Combine(GetFullPath(), fileName), System.IO.FileMode.Create);
        }

        protected override bool InnerDeleteFile(string fileName) {

            // This returns true even when no file was present, so deleting a missing file counts
            // as success; errors from File.Delete are not caught.
            if (DoesFileExist(fileName)) {
                System.IO.File.Delete(GetFullPath(fileName));                
            }

            return true;
        }

        protected override System.Collections.Generic.List<IBasicFileInfo> InnerGetFiles(bool onlyCompleteFiles) {

            var listFiles = new System.Collections.Generic.List<IBasicFileInfo>();
            System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(GetFullPath());

            foreach (var information in dirInfo.GetFiles()) {

                System.IO.FileStream stream = null;
                if (!information.Exists) continue;

                try {
                    // Opening with FileShare.None throws while another handle holds the file, and
                    // the catch blocks then leave that file out of the list.
                    if (onlyCompleteFiles)
                        stream = information.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);

                    // The reported time is the creation time, not the last write time.
                    listFiles.Add(new BasicFileInfo(information.Name, information.Length, information.CreationTime));
                } catch (System.Security.SecurityException) {

                    //No permissions to access the file - do nothing
                } catch {
                } finally {
                    // Closing releases the exclusive handle, which was opened only to test the
                    // file.
                    if (stream != null) stream.Close();
                }
            }

            return listFiles;
        }

        #endregion

        #region Private Methods

        private string GetFullPath() {

            return GetFullPath(string.Empty);
        }

        private string GetFullPath(string fileName) {

            var localUri = GetUri(fileName);
            // Any "%20" left in the local path becomes a space; no other escape sequence is
            // replaced.
            return localUri.LocalPath.Replace("%20", " ");
        }

        #endregion
    }
}
