using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using DorroTia;
using DorroTia.SharedContracts;

namespace FileProcessor.Connector.SkyDrive.Logic
{
    /// <summary>
    /// The dest connector for SkyDrive files.
    /// </summary>
    class SkyDriveDestConnector : DestConnector
    {
        #region Constructors

        //the helper for SkyDrive
        private SkyDriveHelper _SkyDriveHelper = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SkyDriveDestConnector"/> class.
        /// </summary>
        /// <param name="dst">The DST.</param>
        public SkyDriveDestConnector(ISkyDriveFileDestination dst)
            : base((SkyDriveFileDestination)dst)
        {
            // Only this constructor creates the helper; an instance built from serialized data has
            // it null until something sets it.
            _SkyDriveHelper = new SkyDriveHelper(dst);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SkyDriveDestConnector"/> class.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        public SkyDriveDestConnector(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dst as ISkyDriveFileDestination.
        /// </summary>
        /// <value>The SkyDrive file DST.</value>
        public ISkyDriveFileDestination SkyDriveFileDst
        {
            get { return FileDst as ISkyDriveFileDestination; }
        }

        /// <summary>
        /// Gets a value indicating whether [can delete].
        /// </summary>
        /// <value><c>true</c> if [can delete]; otherwise, <c>false</c>.</value>
        public override bool CanDelete
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can write.
        /// </summary>
        /// <value><c>true</c> if this instance can write; otherwise, <c>false</c>.</value>
        public override bool CanWrite
        {
            get { return true; }
        }

        #endregion

        #region Inner methods

        /// <summary>
        /// Inners the connect.
        /// </summary>
        /// <exception cref="DorroTia.CouldNotConnectException"></exception>
        protected override void InnerConnect()
        {
            // A connector restored from serialized data has no helper, so connecting fails instead
            // of throwing a NullReferenceException later.
            if (_SkyDriveHelper == null)
                throw new CouldNotConnectException();

            // Passing true to CheckConnected on the session is how the connection is checked.
            if (!_SkyDriveHelper.Session.CheckConnected(true))
                throw new CouldNotConnectException();
        }

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        public override void Disconnect()
        {
            base.Disconnect();
        }

        /// <summary>
        /// Inners the does file exist.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>true if file exist</returns>
        protected override bool InnerDoesFileExist(IFileID file)
        {
            // Any exception from the lookup is swallowed and reported as "does not exist".
            bool bRet = false;
            if (_SkyDriveHelper != null)
                try
                {
                    // A file of another IFileID type becomes null through the as cast and is
                    // handed to the helper as null.
                    bRet = _SkyDriveHelper.DoesFileExists(file as SkyDriveFile);
                }
                catch
                {
                }

            return bRet;
        }


        /// <summary>
        /// Inners the open for reading.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>an opened stream of the file.</returns>
        protected override Stream InnerOpenForReading(IFileID file)
        {
            // Without a helper there is nothing to read, so the caller gets null, not an
            // exception.
            if (_SkyDriveHelper == null)
                return null;

            return _SkyDriveHelper.DownloadFile(file as SkyDriveFile);
        }

        /// <summary>
        /// Inners the open for writing.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>An opened stream to write data to the file.</returns>
        protected override Stream InnerOpenForWriting(IFileID file)
        {
            // Writing always overwrites an existing file of the same name.
            return InnerCreateFile(ref file, WhatToDoWhenFileExist.Overwrite);
        }

        /// <summary>
        /// Inners the create file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="actionWhenFileExist">What to do when file exists.</param>
        /// <returns>The created file. or null if not created.</returns>
        protected override Stream InnerCreateFile(ref IFileID file, WhatToDoWhenFileExist actionWhenFileExist)
        {
            // Only NewRandomname and Overwrite upload; any other choice returns null, meaning no
            // file was created. The helper is not checked for null here.
            switch (actionWhenFileExist)
            {
                case WhatToDoWhenFileExist.NewRandomname:
                    // file is passed by ref so the helper can give back the changed name.
                    return _SkyDriveHelper.UploadCreateOrNewRandomNameFile(ref file);
                case WhatToDoWhenFileExist.Overwrite:
                    return _SkyDriveHelper.UploadCreateOrOverwriteFile(ref file);
            }

            return null;
        }

        /// <summary>
        /// Inners the delete file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>if the file was deleted successfully</returns>
        protected override bool InnerDeleteFile(IFileID file)
        {
            // A file that is already gone counts as deleted, so deleting twice still returns true.
            // A failed lookup throws to the caller rather than counting as gone.
            if (!_SkyDriveHelper.DoesFileExists(file as SkyDriveFile))
                return true;

            return _SkyDriveHelper.DeleteFile(file as SkyDriveFile);
        }

        /// <summary>
        /// Inners the get all files in current directory.
        /// </summary>
        /// <returns>A list of IBasicFileInfo's found in current dir.</returns>
        protected override List<IBasicFileInfo> InnerGetFiles(bool onlyCompleteFiles)
        {
            // Errors while listing are swallowed, so a failed listing looks like an empty folder.
            // onlyCompleteFiles is not used.
            List<IBasicFileInfo> list = new List<IBasicFileInfo>();

            if (_SkyDriveHelper == null)
                return list;

            try
            {
                // Items are copied one by one so that whatever was added before an exception is
                // still returned.
                foreach (IBasicFileInfo f in _SkyDriveHelper.GetAllFilesAsBasicFileInfo())
                {
                    list.Add(f);
                }
            }
            catch
            {

            }

            return list;
        }

        #endregion
    }
}
