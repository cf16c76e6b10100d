using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Security;
using System.Xml.Serialization;
using MileNex;

namespace DorroTia
{
    /// <summary>
    /// Determines what kind of actions <see cref="IDestConnector"/> is doing
    /// </summary>
    public enum Operation
    {
        /// <summary>
        /// Accessing a file or directory
        /// </summary>
        Accessing,
        /// <summary>
        /// Connecting to a file or directory
        /// </summary>
        Connecting,
        /// <summary>
        /// Copying contents of the file
        /// </summary>
        Copying,
        /// <summary>
        /// Creating the file
        /// </summary>
        Creating,
        /// <summary>
        /// Writting to the file
        /// </summary>
        Writting,
        /// <summary>
        /// Reading the file
        /// </summary>
        Reading,
        /// <summary>
        /// Deleting the file
        /// </summary>
        Deleting
    }

    /// <summary>
    /// Actions to take when file already exists
    /// </summary>
    public enum WhatToDoWhenFileExist
    {
        /// <summary>
        /// Create a new file with name formed by this form: Filename_(k).Ext
        /// </summary>
        CreateNewFileName,
        /// <summary>
        /// Same as <see cref="CreateNewFileName"/>
        /// </summary>
        CreateNewFile = CreateNewFileName,
        /// <summary>
        /// Same as <see cref="CreateNewFileName"/>
        /// </summary>
        NewRandomname = CreateNewFileName,
        /// <summary>
        /// Overwrite the existing file
        /// </summary>
        OverwriteFile,
        /// <summary>
        /// Same as <see cref="OverwriteFile"/>
        /// </summary>
        Overwrite = OverwriteFile,
        /// <summary>
        /// Skip the file and don't overwrite existing file, don't throw exception.
        /// Note: This option will ignore <see cref="IDestConnector.SilentMode"/>.
        /// Only take effect when calling <see cref="IDestConnector.CreateFile"/>.
        /// </summary>
        SkipFile = 3
    }

    /// <summary>
    /// Represents a bridge to a file or directory.
    /// </summary>
    public interface IDestConnector : ISerializable, IDisposable
    {
        /// <summary>
        /// Connect to a file or directory. If the object can't connect,
        /// it should throw <see cref="FileConnectionError"/>.
        /// </summary>
        void Connect();

        /// <summary>
        /// Disconnect from a file or directory.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Copy stream to the connected directory as a file with specified name,
        /// or as an empty file with specified name and then copy stream to that file.
        /// </summary>
        /// <param name="srcStream">input stream</param>
        /// <param name="dstFile">file in the destination</param>
        /// <param name="action"><see cref="WhatToDoWhenFileExist"/></param>
        void CopyFrom(Stream srcStream, WhatToDoWhenFileExist action, ref IFileID dstFile);

        /// <summary>
        /// Copy specific a file from destination to output stream.
        /// </summary>
        /// <param name="srcFile">source file in the destination</param>
        /// <param name="dstStream">output stream</param>
        void CopyTo(IFileID srcFile, Stream dstStream);

        /// <summary>
        /// All the connected directory and all files marked as read-only are removed.
        /// Don't do it if there is no delete permission.
        /// </summary>
        void DeleteAllFiles();

        /// <summary>
        /// Delete the specified file
        /// </summary>
        /// <param name="file">file or directory to be deleted.</param>
        /// <returns>Return true if the file is deleted</returns>
        bool DeleteFile(IFileID file);

        /// <summary>
        /// Delete the specified file
        /// </summary>
        /// <param name="file">file or directory to be deleted.</param>
        /// <param name="ex">Assigned the original exception if it was thrown.</param>
        /// <returns>Return true iff the file is deleted</returns>
        bool DeleteFile(IFileID file, out Exception ex);

        /// <summary>
        /// Check if file exists under the destination.
        /// </summary>
        /// <param name="file">file or directory to be checked.</param>
        /// <returns>Return true iff the file exist.</returns>
        bool DoesFileExist(IFileID file);

        /// <summary>
        /// Find the new created file after file creation.
        /// </summary>
        /// <param name="file">The file with informaiton. Name is required.</param>
        /// <returns>New file, null if there is no file with the same name.</returns>
        IFileID FindNewFile(IFileID file);

        /// <summary>
        /// Find all files in the directory with given filter.
        /// </summary>
        /// <param name="filter">Filter to match file names to look for.</param>
        /// <returns>List of the found files.</returns>
        List<IBasicFileInfo> GetFiles(string filter, bool onlyCompleteFiles = true);

        /// <summary>
        /// Return the location identifier for the file.
        /// If the file is null, return the destination id.
        /// </summary>
        /// <param name="file">a file or null</param>
        /// <returns><see cref="LocationIdentifier"/></returns>
        LocationIdentifier GetLocationIdentifier(IFileID file = null);

        /// <summary>
        /// Copy specific a file from destination to output stream.
        /// Delete the source file if the copying succceeds.
        /// </summary>
        /// <param name="srcFile">source file in the destination</param>
        /// <param name="dstStream">output stream</param>
        void MoveTo(IFileID srcFile, Stream dstStream);

        /// <summary>
        /// Create a FileStream for the file and set the FileAccess to Read.
        /// </summary>
        /// <param name="file">a file</param>
        /// <returns>an opened stream of the file</returns>
        Stream OpenForReading(IFileID file);

        /// <summary>
        /// Create a FileStream for the file and set the FileAccess to Read.
        /// </summary>
        /// <param name="file">a file</param>
        /// <param name="ex">Assigned the original exception if it was thrown.</param>
        /// <returns>an opened stream of the file</returns>
        Stream OpenForReading(IFileID file, out Exception ex);

        /// <summary>
        /// Create a FileStream for the file and set the FileAccess to Write.
        /// </summary>
        /// <param name="file">a file</param>
        /// <returns>an opened stream of the file</returns>
        Stream OpenForWritting(IFileID file);

        /// <summary>
        /// Create a FileStream for the file and set the FileAccess to Write.
        /// </summary>
        /// <param name="file">a file</param>
        /// <param name="ex">Assigned the original exception if it was thrown.</param>
        /// <returns>an opened stream of the file</returns>
        Stream OpenForWritting(IFileID file, out Exception ex);

        /// <summary>
        /// Create an empty file and lock it for writting.
        /// </summary>
        /// <param name="file">The file with relative path to the destination</param>
        /// <param name="actionWhenFileExist">Default action when filename exists is to overwrite the file</param>
        /// <returns>an opened stream of the created file</returns>
        Stream CreateFile(ref IFileID file, WhatToDoWhenFileExist actionWhenFileExist = WhatToDoWhenFileExist.OverwriteFile);

        /// <summary>
        /// Create an empty file and lock it for writting.
        /// </summary>
        /// <param name="file">The file with relative path to the destination</param>
        /// <param name="ex">Assigned the original exception if it was thrown.</param>
        /// <param name="actionWhenFileExist">Default action when filename exists is to overwrite the file</param>
        /// <returns>an opened stream of the created file</returns>
        Stream CreateFile(ref IFileID file, out Exception ex, WhatToDoWhenFileExist actionWhenFileExist = WhatToDoWhenFileExist.OverwriteFile);

        #region Properties
        /// <summary>
        /// Capability flags for this connector. They state only what the connector allows, not
        /// whether a call will succeed. DeleteAllFiles should do nothing when CanDelete is false,
        /// so check these before choosing a read, write or delete path.
        /// </summary>
        bool CanRead { get; }
        /// <summary>
        /// Check this before calling CreateFile, CopyFrom or OpenForWritting. A connector that
        /// reports false cannot take new content.
        /// </summary>
        bool CanWrite { get; }
        /// <summary>
        /// MoveTo deletes the source only after the copy succeeds. Where deletion is not allowed, a
        /// move cannot complete as a move, so check this first.
        /// </summary>
        bool CanDelete { get; }

        /// <summary>
        /// Suppress timeout messages from the user for scheduler tasks
        /// </summary>
        bool SilentMode { get; set; }

        /// <summary>
        /// Destination connector needs reference to the original FileDestination to return a path string
        /// </summary>
        FileDestination FileDst { get; }
        #endregion
    }

    

    /// <summary>
    /// Represents the file I/O destination.
    /// 
    /// Let's first think about what a Dest means.
    /// 
    /// A Dest is an object to which something gets forwarded. A Dest has these properties:
    /// 1. Users can establish a connection to the Dest if the machine with the resources is up.
    /// 2. Users can copy Dest one or more times after connection is established.
    /// 3. Users can close connection to the Dest anytime anyplace.
    /// 4. Users access Dest's content as the content "is" not its folder.
    /// 5. Dest_1~Dest_n are different from each other.
    /// 6. Dest_1~Dest_n should be unified when they are copied to WinkingPump
    /// 
    /// Basic operations on a Dest are Connect, Copy and Disconnect. 
    /// All operations on each file in a directory are complied with
    /// the operations on Dest.
    /// </summary>
    public interface IFileDestination : ISerializable
    {
        /// <summary>
        /// Get the unique ID for the source type.
        /// </summary>
        string DestinationTypeID { get; }


        /// <summary>
        /// Create a DestinationConnector for this FileDestination object.
        /// Don't connect directly.
        /// </summary>
        /// <param name="connect">create a DestinationConnector without connection if it is false</param>
        /// <returns>DestinationConnector</returns>
        DestConnector CreateConnector(bool connect = false);

        /// <summary>
        /// Return the location identifier for the file.
        /// If the file is null, return the destination id.
        /// </summary>
        /// <param name="file">a file or null</param>
        /// <returns><see cref="LocationIdentifier"/></returns>
        LocationIdentifier GetLocationIdentifier(IFileID file = null);

        /// <summary>
        /// Create a deep copy of the object.
        /// </summary>
        /// <returns>Cloned object</returns>
        IFileDestination DeepCopy();

        /// <summary>
        /// Get the destination friendly full path
        /// </summary>
        /// <returns>Full paths in string</returns>
        string GetFriendlyFullPath();
        
    }

    /// <summary>
    /// File location in a destination.
    /// It must be independent of the underlying storage.
    /// </summary>
    public interface IFileID : IFileIDProvider, IComparable
    {
        /// <summary>
        /// Name is the part used to match files across calls. FindNewFile needs only the name to
        /// locate a file just created. Because IFileID is also IComparable, IDs can be sorted and
        /// compared without knowing the storage behind them, which keeps the ID independent of the
        /// destination type.
        /// </summary>
        string Name { get; }
    }

    /// <summary>
    /// File ID provider
    /// </summary>
    public interface IFileIDProvider
    {
        /// <summary>
        /// Get the FileID of a sepecific file
        /// </summary>
        IFileID GetFileID();
    }



    namespace SharedContracts
    {
        /// <summary>
        /// Exchange specific login info and mail key word matching criteria
        /// </summary>
        public interface IExchangeFileDestination : IBasicAuthFileDestination, IFileDestination, ISerializable
        {
            /// <summary>
            /// Email address of the mailbox to check
            /// </summary>
            string EmailAddress { get; set; }

            /// <summary>
            /// Domain used to authenticate connection to remote Exchange server
            /// </summary>
            string Domain { get; set; }

            /// <summary>
            /// URL used in MSA autodiscover mechanism to find the correct remote exchange server
            /// </summary>
            Uri AutodiscoverUrl { get; set; }

            /// <summary>
            /// Exchange version for EWS object
            /// </summary>
            ExchangeVersion ExchangeVersion { get; set; }

            /// <summary>
            /// Exchange Server locations where mailbox files are stored
            /// </summary>
            ExchangeWellKnownFolderName ExchangeFolder { get; set; }

            /// <summary>
            /// Options: 
            /// - Specify the email address of the user to access their resources via impersonation. In this case the Service Account (or UserName)
            /// should be the email address of an Administrator. 
            /// - If OAuth authentication then this should be blank, as the email addres used in the Auth process will then be used 
            /// </summary>
            string ImpersonatedUserSMTPAddress { get; set; }

            /// <summary>
            /// Collection for search filter parts. Each item within filter forms a list of attributes that email needs to have in order to be accepted.
            /// </summary>
            List<ISearchFilterPartCollection> SearchFilterPartCollections { get; set; }

            /// <summary>
            /// To get attachments associated with given email
            /// </summary>
            bool GetAttachments { get; set; }

            /// <summary>
            /// To get attachments only associated with given email
            /// </summary>
            bool GetOnlyAttachments { get; set; }

            /// <summary>
            /// To filter attachments associated with given email by file name
            /// </summary>
            bool FilterAttachments { get; set; }

            /// <summary>
            /// Filtering attachments by given regular expression
            /// </summary>
            string AttachmentsFilterRegex { get; set; }
        }

        /// <summary>
        /// Outlook specific login info and mail key word matching criteria
        /// </summary>
        public interface IOutlookFileDestination : IBasicAuthFileDestination, IFileDestination, ISerializable
        {
            /// <summary>
            /// Outlook default folder to get email from
            /// </summary>
            OutlookDefaultFolders DefaultFolder { get; set; }

            /// <summary>
            /// Type of saving file to the local filesystem (e.g txt, msg, mhtml)
            /// </summary>
            OutlookSaveAsType SaveAsType { get; set; }

            /// <summary>
            /// To get attachments associated with given email
            /// </summary>
            bool GetAttachments { get; set; }

            /// <summary>
            /// To get attachments only associated with given email
            /// </summary>
            bool GetOnlyAttachments { get; set; }

            /// <summary>
            /// To filter attachments associated with given email by file name
            /// </summary>
            bool FilterAttachments { get; set; }

            /// <summary>
            /// Filtering attachments by given regular expression
            /// </summary>
            string AttachmentsFilterRegex { get; set; }
        }

        /// <summary>
        /// Exchange Search Filter which can include And / Or logical operators, and text search match types
        /// All strings are converted to lower case due to case insentive search in Exchange
        /// </summary>
        public interface ISearchFilterPart : INotifyPropertyChanged
        {
            /// <summary>
            /// When set to false the logical operator will be Equal
            /// </summary>
            bool Not { get; set; }

            /// <summary>
            /// The MAPI searchable property on which the search filter is applied e.g. Subject, Body
            /// </summary>
            ExchangeSearchFilterProperty SearchFilterProperty { get; set; }

            /// <summary>
            /// Search filter type
            /// </summary>
            ExchangeSearchFilterType SearchFilterType { get; set; }

            /// <summary>
            /// The content that given mailbox item is looked at for by the search filter.
            /// </summary>
            string Operand { get; set; }

            /// <summary>
            /// Read-only text that describes this filter part to users. It has no setter, so it
            /// must be derived from Not, SearchFilterProperty, SearchFilterType and Operand.
            /// Implementers should raise PropertyChanged for it whenever one of those changes, or a
            /// bound view will show stale text.
            /// </summary>
            string DisplayTitle { get; }
        }

        /// <summary>
        /// Exchange Search Filter Collection
        /// </summary>
        public interface ISearchFilterPartCollection : INotifyPropertyChanged
        {
            /// <summary>
            /// Logical operators (AND, OR) of all the filters in collection
            /// </summary>
            ExchangeSearchFilterLogicalOperator LogicalOperator { get; set; }

            /// <summary>
            /// Search filter (expression) parts
            /// </summary>
            List<ISearchFilterPart> SearchFilterParts { get; set; }

            /// <summary>
            /// Read-only text that describes the whole collection. It depends on LogicalOperator
            /// and on every entry in SearchFilterParts. Replacing the list or changing any part
            /// should therefore raise PropertyChanged for this title as well.
            /// </summary>
            string DisplayTitle { get; }
        }

        /// <summary>
        /// Logical operator
        /// </summary>
        public enum ExchangeSearchFilterLogicalOperator
        {
            /// <summary>
            /// And
            /// </summary>
            And,

            /// <summary>
            /// Or
            /// </summary>
            Or
        }

        /// <summary>
        /// Exchange Properties used for searching for specific email
        /// </summary>
        public enum ExchangeSearchFilterProperty
        {
            /// <summary>
            /// Find email by From WinkingFilePickup mailbox address
            /// </summary>
            From,

            /// <summary>
            /// Find email by To WinkingFilePickup mailbox address
            /// </summary>
            To,

            /// <summary>
            /// Find email by cc WinkingFilePickup mailbox address
            /// </summary>
            Cc,

            /// <summary>
            /// Find email by Bcc WinkingFilePickup mailbox address
            /// </summary>
            Bcc,

            /// <summary>
            /// Find email by subject
            /// </summary>
            Subject, 

            /// <summary>
            /// Find email by body
            /// </summary>
            Body
        }

        /// <summary>
        ///  Type of search filter for given property 
        /// </summary>
        public enum ExchangeSearchFilterType
        {
            /// <summary>
            /// Not equal
            /// </summary>
            Not, 

            /// <summary>
            /// Searches for email with given string within given property.
            /// </summary>
            ContainsSubstring,

            /// <summary>
            /// Excludes Bitmask
            /// </summary>
            ExcludesBitmask,

            /// <summary>
            /// Exists
            /// </summary>
            Exists,

            /// <summary>
            /// Searches for email with given string equal to given property.
            /// </summary>
            IsEqualTo,

            /// <summary>
            /// Is GreaterThan
            /// </summary>
            IsGreaterThan,

            /// <summary>
            /// Is GreaterThanOrEqualTo
            /// </summary>
            IsGreaterThanOrEqualTo,

            /// <summary>
            /// IsLessThan
            /// </summary>
            IsLessThan,

            /// <summary>
            /// IsLessThanOrEqualTo
            /// </summary>
            IsLessThanOrEqualTo,

            /// <summary>
            /// IsNotEqualT
            /// </summary>
            IsNotEqualTo
        }

        /// <summary>
        /// The core service provides various versions of Exchange server
        /// in its "ExchangeServiceBase" class. This should match the version
        /// stored there.
        /// 2013 is the newest version which also has 3 sub versions which need to be
        /// distinguished inline with supported conversions and API body data
        /// </summary>
        public enum ExchangeVersion
        {
            /// <summary>
            /// Version supported by service as a hosting agent
            /// </summary>
            Exchange2007_SP1,

            /// <summary>
            /// Version supported as a hosting agent
            /// </summary>
            Exchange2010,

            /// <summary>
            /// Version supported as a hosting agent
            /// </summary>
            Exchange2010_SP1,

            /// <summary>
            /// Version supported as a hosting agent
            /// </summary>
            Exchange2010_SP2,

            /// <summary>
            /// Version supported as a hosting agent
            /// </summary>
            Exchange2013,

            /// <summary>
            /// Exchange 2013 SP1
            /// </summary>
            Exchange2013_SP1
        }

        /// <summary>
        /// The mailbox folders a location can read, as Exchange names them
        /// </summary>
        public enum ExchangeWellKnownFolderName
        {
            Inbox,
            SentItems,
            DeletedItems,
            Drafts,
            JunkEmail,
            Outbox
        }

        /// <summary>
        /// Outlook folder location
        /// </summary>
        public enum OutlookDefaultFolders
        {
            /// <summary>
            /// The folder where Deleted Item objects are stored.
            /// </summary>
            FolderDeletedItems = 3,

            /// <summary>
            /// The folder where unsent Microsoft Mail items are stored until delivered.
            /// </summary>
            FolderOutbox = 4,

            /// <summary>
            /// The folder where unsent Microsoft Mail items are saved if the SaveSentMessageFolder property has been set to olFolderSentMail.
            /// </summary>
            FolderSentMail = 5,

            /// <summary>
            /// The folder that represents the Inbox.
            /// </summary>
            FolderInbox = 6,

            /// <summary>
            /// The folder where Calendar items are stored.
            /// </summary>
            FolderCalendar = 9,

            /// <summary>
            /// The folder where Contact items are stored.
            /// </summary>
            FolderContacts = 10,

            /// <summary>
            /// The folder where Journal items are stored.
            /// </summary>
            FolderJournal = 11,

            /// <summary>
            /// The folder where Note items are stored.
            /// </summary>
            FolderNotes = 12,

            /// <summary>
            /// The folder where Task items are stored.
            /// </summary>
            FolderTasks = 13,

            /// <summary>
            /// Returns the Outlook folder in which unsent mail messages are saved. .
            /// </summary>
            FolderDrafts = 16,

            /// <summary>
            /// The Public Folders folder where recently viewed public folders are stored.
            /// </summary>
            PublicFoldersAllPublicFolders = 18,

            /// <summary>
            /// The folder where conflicts and out-of-sync records are stored.
            /// </summary>
            FolderConflicts = 19,

            /// <summary>
            /// The folder where Synchronization Issues folder in the Inbox is stored.
            /// </summary>
            FolderSyncIssues = 20,

            /// <summary>
            /// The folder where unsent delivery reports are stored.
            /// </summary>
            FolderLocalFailures = 21,

            /// <summary>
            /// The folder where failed delivery reports are stored.
            /// </summary>
            FolderServerFailures = 22,

            /// <summary>
            /// The folder where junk e-mail is stored.
            /// </summary>
            FolderJunk = 23,

            /// <summary>
            /// The folder where RSS Feeds are stored.
            /// </summary>
            FolderRssFeeds = 25,

            /// <summary>
            /// The folder where the ToDo items are stored.
            /// </summary>
            FolderToDo = 28,

            /// <summary>
            /// The folder where the managed email are stored.
            /// </summary>
            FolderManagedEmail = 29
        }

        /// <summary>
        /// File extensions to save the mail, attachments and embedded data as
        /// </summary>
        public enum OutlookSaveAsType
        {
            /// <summary>
            /// Save as TXT file
            /// </summary>
            TXT, 

            /// <summary>
            /// Save as RTF file
            /// </summary>
            RTF,

            /// <summary>
            /// Save as TXT template file
            /// </summary>
            Template,

            /// <summary>
            /// Save as MSG file
            /// </summary>
            MSG,

            /// <summary>
            /// Save as DOC file
            /// </summary>
            Doc,

            /// <summary>
            /// SAve as HTML file
            /// </summary>
            HTML,

            /// <summary>
            /// Save as VCF file
            /// </summary>
            VCard,

            /// <summary>
            /// Save as VCS file
            /// </summary>
            VCal,

            /// <summary>
            /// Save as ICS file
            /// </summary>
            ICal,

            /// <summary>
            /// Save as MSGUnicode file
            /// </summary>
            MSGUnicode,

            /// <summary>
            /// Save as MHTML file
            /// </summary>
            MHTML
        }

        /// <summary>
        /// FileDestination for based authenticated connections to file sources (e.g. FTP, SMTP)
        /// Implemenation for FileDestination classes supporting basic authentication.
        /// Used for consistency within IO Config public constructors.
        /// </summary>
        public interface IBasicAuthFileDestination : IFileDestination, ISerializable
        {
            /// <summary>
            /// username for basic authentication
            /// </summary>
            string UserName { get; set; }

            /// <summary>
            /// password for basic authentication
            /// </summary>
            string Password { get; set; }

            /// <summary>
            /// Tests whether the instance contains credentials or not.
            /// Does not say whether or not the credentials are correct.
            /// </summary>
            bool HasCredentials();

            /// <summary>
            /// Create a .NET credential from the username and password
            /// </summary>
            NetworkCredential CreateCredential();
        }

        /// <summary>
        /// FileDestination for web-based DestConnectors, e.g. FTP,SMTP, etc.
        /// </summary>
        public interface IWebFileDestination : IBasicAuthFileDestination, IFileDestination, ISerializable
        {
            /// <summary>
            /// Location of web desintation (includes Protocol and any path information assuming that the 
            /// file is meant to be overwritten.)
            /// </summary>
            string DestinationURL { get; set; }

            /// <summary>
            /// Port number used to read or write to remote destination.
            /// </summary>
            int Port { get; set; }
            /// <summary>
            /// Scheme of the destination, taken with DestinationURL. Domain, Directory and
            /// ParamString below are get-only, so they are read from the URL rather than stored
            /// apart. Keep all four in step whenever DestinationURL or Protocol is set.
            /// </summary>
            string Protocol { get; set; }
            /// <summary>
            /// Host part of DestinationURL. It is read-only and cannot be set on its own, so change
            /// the URL instead. This is a different member from the settable Domain on the Exchange
            /// contract, which is used for authentication.
            /// </summary>
            string Domain { get; }
            /// <summary>
            /// Path part of DestinationURL. It is read-only and follows the URL.
            /// </summary>
            string Directory { get; }
            /// <summary>
            /// Query or parameter part of DestinationURL. It is read-only and follows the URL.
            /// </summary>
            string ParamString { get; }
        }

        /// <summary>
        /// FileDestination for Microsoft SkyDrive, WinkingChart
        /// </summary>
        public interface ISkyDriveFileDestination : IWebFileDestination, IBasicAuthFileDestination,
            IFileDestination, ISerializable, IWLiveSessionStore
        {
            /// <summary>
            /// The ID of the folder to copy files accessed by UserName, not
            /// contained in this object.
            /// </summary>
            string FolderId { set; get; }

            /// <summary>
            /// The name of the folder to copy files in the account represented
            /// by the UserName accessed by UserName, not contained in this
            /// object.
            /// </summary>
            string FolderName { set; get; }
        }

        /// <summary>
        /// FileDestination for Box.com. It has the same shape as the SkyDrive contract: a folder
        /// chosen by id and name, plus a token store. The two token stores are separate interfaces,
        /// so one class can implement both without the tokens of one service being read as the
        /// other's.
        /// </summary>
        public interface IBoxComFileDestination : IWebFileDestination, IBasicAuthFileDestination,
            IFileDestination, ISerializable, IBoxComSessionStore
        {
            /// <summary>
            /// Id of the target folder in the account reached through UserName. The folder itself
            /// is not held in this object.
            /// </summary>
            string FolderId { set; get; }
            /// <summary>
            /// Display name of the folder named by FolderId. Keep it consistent with FolderId,
            /// since neither is checked against the other here.
            /// </summary>
            string FolderName { set; get; }
        }

        /// <summary>
        /// Holds the OAuth material for a Windows Live session. The values are SecureString so the
        /// tokens are not kept as plain managed strings. Readers must marshal them to plain text
        /// only when needed and clear that copy afterwards.
        /// </summary>
        public interface IWLiveSessionStore
        {
            /// <summary>
            /// Short-lived token sent with each request. When it expires it is replaced by using
            /// RefreshToken.
            /// </summary>
            SecureString AccessToken { set; get; }
            /// <summary>
            /// One-time code from the authorization step. It is exchanged for AccessToken and
            /// RefreshToken, and once used it cannot be exchanged again.
            /// </summary>
            SecureString AuthorizationCode { set; get; }
            /// <summary>
            /// Long-lived token used to get a new AccessToken without asking the user to sign in
            /// again. Losing it means the authorization step has to be repeated.
            /// </summary>
            SecureString RefreshToken { set; get; }
        }

        /// <summary>
        /// Holds the OAuth material for a Box.com session. It has the same members as
        /// IWLiveSessionStore but is kept separate, so that a destination implementing both keeps
        /// each service's tokens apart.
        /// </summary>
        public interface IBoxComSessionStore
        {
            /// <summary>
            /// Short-lived token sent with each Box.com request. It is replaced by using
            /// RefreshToken.
            /// </summary>
            SecureString AccessToken { set; get; }
            /// <summary>
            /// One-time code exchanged for the Box.com token pair. It is not reusable after the
            /// exchange.
            /// </summary>
            SecureString AuthorizationCode { set; get; }
            /// <summary>
            /// Long-lived Box.com token used to renew AccessToken. Without it the user must
            /// authorize again.
            /// </summary>
            SecureString RefreshToken { set; get; }
        }
    }
}
