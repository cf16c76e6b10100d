/*
 * Wraps the Live REST API for one destination folder. Each call builds a URL through a
 * WLiveSession that shares the destination's stored tokens, then either fetches JSON or opens a
 * stream. Replies are mapped into BasicFileInfo, Folder or plain values. The listing methods read
 * the reply's "data" array and keep only rows of the wanted type that carry every field they map;
 * they let request and JSON errors through. Several other methods swallow errors and report them
 * as null, false or an empty result, so callers must check return values.
 */
using FileProcessor.Connector.SkyDrive.Logic.SkyDriveObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using MileNex;
using DorroTia;
using DorroTia.SharedContracts;

namespace FileProcessor.Connector.SkyDrive.Logic
{
    internal class SkyDriveHelper
    {
        #region Fields
        /// <summary>
        /// The scope names are joined by spaces and path-encoded, so the spaces become %20 and the
        /// list can sit inside a query string.
        /// </summary>
        readonly string _Scopes = HttpUtility.UrlPathEncode("wl.basic wl.offline_access wl.skydrive_update wl.skydrive");
        readonly string _ClientId = "YOUR_CLIENT_ID";
        ISkyDriveFileDestination _SkyDriveFileDst;
        WLiveSession _Session;
        #endregion

        #region Constructor
        /// <summary>
        /// The destination also serves as the session's token store. When it is a
        /// SkyDriveFileDestination, tokens refreshed by the session land in its encrypted fields.
        /// </summary>
        public SkyDriveHelper(ISkyDriveFileDestination skydriveFileDst)
        {
            _SkyDriveFileDst = skydriveFileDst;
            _Session = new WLiveSession(ClientId, _SkyDriveFileDst);
        }
        #endregion

        #region Properities

        public string Scopes
        {
            get { return _Scopes; }
        }

        public string ClientId
        {
            get { return _ClientId; }
        }

        public string RootFolder
        {
            get { return "me/skydrive"; }
        }

        public WLiveSession Session
        {
            get { return _Session; }
        }
        #endregion

        /// <summary>
        /// Lists only the folders (filter=folders) directly under the signed-in user's drive root.
        /// The session appends the access token to the URL.
        /// </summary>
        public IDictionary<string, object> DirRootFolders()
        {
            return WLiveSession.DataDicDeserializeJson(WLiveSession.MakeRequest(Session.GetFoldersUrl(WLiveResource.SkyDrive)));
        }

        /// <summary>
        /// With a null resource there is no user prefix. For example, folderId "folder.1" becomes
        /// the API base plus "folder.1/files?filter=folders&amp;access_token=…".
        /// </summary>
        public IDictionary<string, object> DirSpecificFolder(string folderId)
        {
            return WLiveSession.DataDicDeserializeJson(WLiveSession.MakeRequest(Session.GetFullUrl(null, folderId + "/files", "folders")));
        }

        /// <summary>
        /// Passing a null resource and no filter gives just FolderId + "/files", so items of every
        /// type are fetched and everything that is not a file is dropped below.
        /// </summary>
        public IEnumerable<IBasicFileInfo> GetAllFilesAsBasicFileInfo()
        {
            var basicFiles = new List<BasicFileInfo>();
            var dat = WLiveSession.DataDicDeserializeJson(WLiveSession.MakeRequest(
                Session.GetFullUrl(null, _SkyDriveFileDst.FolderId + "/files")));
            if (dat != null && dat.ContainsKey("data"))
            {
                var datArray = dat["data"] as System.Collections.IEnumerable;
                foreach (var datRow in datArray)
                {
                    // Each row is expected to be a JSON object, which the serializer returns as
                    // Dictionary<string, object>.
                    var row = datRow as Dictionary<string, object>;
                    // A row is skipped without notice if it lacks any mapped field or its type is
                    // not "file", so the result can be shorter than the listing.
                    if (row.ContainsKey("type") && string.Equals("file", row["type"] as string) &&
                        row.ContainsKey("id") && row.ContainsKey("size") && row.ContainsKey("name") &&
                        row.ContainsKey("created_time") && row.ContainsKey("updated_time") && row.ContainsKey("source"))
                    {
                        DateTime? created_time = null;
                        DateTime? updated_time = null;
                        DateTime tmp;
                        // An unparsable timestamp, or a missing one, leaves that date null instead
                        // of rejecting the row. Parsing uses the current culture.
                        if (DateTime.TryParse(row["created_time"] as string, out tmp))
                            created_time = tmp;
                        if (DateTime.TryParse(row["updated_time"] as string, out tmp))
                            updated_time = tmp;
                        var szName = string.Empty;
                        try
                        {
                            // The name is turned back into Windows-1252 bytes and those bytes are
                            // read as UTF-8. If this throws, for example on a null name, the file
                            // is still listed with an empty name.
                            szName = Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(row["name"] as string));
                        }
                        catch
                        {
                            //unreadable name
                        }
                        // DownloadUrl comes from the row's "source" field. A size that
                        // Convert.ToInt64 cannot convert throws and ends the whole listing.
                        basicFiles.Add(new BasicFileInfo(new SkyDriveFile(row["id"] as string, szName, row["source"] as string), Convert.ToInt64(row["size"]), created_time, updated_time));
                    }
                }
            }
            return basicFiles;
        }

        /// <summary>
        /// The request is made here, when DirRootFolders runs as the argument. Mapping happens only
        /// when the result is enumerated.
        /// </summary>
        public IEnumerable<IFolder> GetAllRootFoldersAsIFolder()
        {
            return MapJsonToFolder(DirRootFolders());
        }

        /// <summary>
        /// This is a lazy iterator. Every enumeration walks the already-fetched dictionary again
        /// and creates new Folder objects.
        /// </summary>
        private IEnumerable<IFolder> MapJsonToFolder(IDictionary<string, object> dat)
        {
            if (dat != null && dat.ContainsKey("data"))
            {
                var datArray = dat["data"] as System.Collections.IEnumerable;
                foreach (var datRow in datArray)
                {
                    var row = datRow as Dictionary<string, object>;
                    // Keeps only rows whose type is "folder" and that carry id, name, parent_id
                    // and link; all other rows are skipped.
                    if (row.ContainsKey("type") && string.Equals("folder", row["type"] as string) &&
                        row.ContainsKey("id") && row.ContainsKey("name") &&
                        row.ContainsKey("parent_id") && row.ContainsKey("link"))
                    {
                        var szName = string.Empty;
                        try
                        {
                            szName = Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(row["name"] as string));
                        }
                        catch
                        {
                            //unreadable name
                        }
                        yield return new Folder()
                        {
                            ID = row["id"] as string,
                            Name = szName,
                            Link = row["link"] as string,
                            ParentID = row["parent_id"] as string
                        };
                    }
                }
            }
        }

        /// <summary>
        /// parentFolder must not be null. Only its ID is used, and it is listed with the folders
        /// filter through DirSpecificFolder.
        /// </summary>
        public IEnumerable<IFolder> GetAllFoldersAsIFolder(IFolder parentFolder)
        {
            return MapJsonToFolder(DirSpecificFolder(parentFolder.ID));
        }

        /// <summary>
        /// Fetches the item's metadata at the API base plus uniqueId. Any failure, such as an error
        /// status or invalid JSON, gives false, and so does a reply with no "id" key.
        /// </summary>
        public bool DoesFileExists(string uniqueId)
        {
            if (string.IsNullOrWhiteSpace(uniqueId))
                return false;

            try
            {
                var dat = WLiveSession.DataDicDeserializeJson(WLiveSession.MakeRequest(Session.LiveAPIUrl + uniqueId));
                return dat != null && dat.ContainsKey("id");
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Opens the download URL and closes it at once. A 404 reply or a null URL counts as not
        /// existing; any other failure of the request throws.
        /// </summary>
        public bool DoesFileExists(SkyDriveFile sdFile)
        {
            if (sdFile == null)
                return false;
            try
            {
                var wc = new WebClient();
                wc.OpenRead(new Uri(sdFile.DownloadUrl)).Close();
                return true;
            }
            catch (WebException ex)
            {
                // Only a 404 reply is swallowed here. Exceptions that are not WebExceptions, such
                // as a malformed URL, reach the bare catch below and also give false.
                var response = ex.Response as HttpWebResponse;
                if (response == null || response.StatusCode != HttpStatusCode.NotFound)
                    throw;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// The caller owns the returned stream and must dispose it. The content is read straight
        /// from DownloadUrl with no access token added. Null comes back for a missing file, a blank
        /// URL or any failure to open.
        /// </summary>
        public Stream DownloadFile(SkyDriveFile sdFile)
        {
            if (sdFile == null || string.IsNullOrWhiteSpace(sdFile.DownloadUrl))
                return null;
            try
            {
                var wc = new WebClient();
                return wc.OpenRead(new Uri(sdFile.DownloadUrl));
            }
            catch { }
            return null;
        }

        /// <summary>
        /// The target is the API base plus FolderId, "/files/", the escaped name (so "a b.txt"
        /// becomes "a%20b.txt"), the token and overwrite=true, so a file of the same name is
        /// replaced. The ref parameter is never reassigned. The upload completes only when the
        /// caller closes the returned stream. Null is returned on failure.
        /// </summary>
        public Stream UploadCreateOrOverwriteFile(ref IFileID file)
        {
            if (file == null)
                return null;

            try
            {
                var wc = new WebClient();
                var url = new Uri(
                    string.Format("{0}{1}/files/{2}?access_token={3}&overwrite=true",
                    Session.LiveAPIUrl, _SkyDriveFileDst.FolderId, Uri.EscapeDataString(file.Name),
                    _SkyDriveFileDst.AccessToken.ToPlain()));
                return wc.OpenWrite(url, "PUT");
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Same request as UploadCreateOrOverwriteFile except for overwrite=ChooseNewName, which
        /// asks the service to give the upload another name instead of replacing an existing file.
        /// </summary>
        public Stream UploadCreateOrNewRandomNameFile(ref IFileID file)
        {
            if (file == null)
                return null;

            try
            {
                var wc = new WebClient();
                var url = new Uri(
                    string.Format("{0}{1}/files/{2}?access_token={3}&overwrite=ChooseNewName",
                    Session.LiveAPIUrl, _SkyDriveFileDst.FolderId, Uri.EscapeDataString(file.Name),
                    _SkyDriveFileDst.AccessToken.ToPlain()));
                return wc.OpenWrite(url, "PUT");
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Returns true for a null file or a blank ID. Returns false when the request fails or a
        /// response arrives with a status other than 200 or 204.
        /// </summary>
        public bool DeleteFile(SkyDriveFile file)
        {
            if (file == null || string.IsNullOrWhiteSpace(file.FileObjectID))
                return true;

            try
            {
                // The file is addressed by its object ID directly under the API base, and the
                // token travels in the query string.
                HttpWebRequest hwr = (HttpWebRequest)WebRequest.Create(new Uri(
                    string.Format("{0}{1}?access_token={2}",
                    Session.LiveAPIUrl, file.FileObjectID, _SkyDriveFileDst.AccessToken.ToPlain())));
                hwr.Method = "DELETE";
                // HttpWebRequest throws on an error status, and the catch below turns that into
                // false.
                using (var response = (HttpWebResponse)hwr.GetResponse())
                    if (response.StatusCode == HttpStatusCode.NoContent || response.StatusCode == HttpStatusCode.OK)
                        return true;
                return false;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Sends a MOVE request to the file's object URL with the body {"destination":"&lt;folder
        /// id&gt;"}. A null file or a blank ID returns false before any request is made.
        /// destinationFolderID is not checked.
        /// </summary>
        public bool MoveFile(SkyDriveFile file, string destinationFolderID)
        {
            if (file == null || string.IsNullOrWhiteSpace(file.FileObjectID))
                return false;

            try
            {
                var body = new { destination = destinationFolderID };
                var serializer = new JavaScriptSerializer();
                var post = serializer.Serialize(body);

                HttpWebRequest hwr = (HttpWebRequest)WebRequest.Create(new Uri(
                    String.Format("{0}{1}?access_token={2}",
                    Session.LiveAPIUrl, file.FileObjectID,
                    _SkyDriveFileDst.AccessToken.ToPlain())));
                hwr.Method = "MOVE";
                hwr.ContentType = "application/json; charset=utf-8";
                hwr.ContentLength = post.Length;
                using (StreamWriter stOut = new StreamWriter(hwr.GetRequestStream()))
                {
                    stOut.Write(post);
                }
                // True means the server accepted the move; a rejection throws here and gives false.
                using (hwr.GetResponse())
                    return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Requests "me/skydrive/quota" and returns (quota, available) in bytes. The result is null
        /// when the request fails or either key is missing. If quota fails to convert, both values
        /// stay 0. If only available fails, quota is kept and available is 0.
        /// </summary>
        public Tuple<long, long> GetStorageQuotaInBytes()
        {
            try
            {
                var dat = WLiveSession.DataDicDeserializeJson(WLiveSession.MakeRequest(
                    Session.GetFullUrl(WLiveResource.SkyDrive, "/quota")));
                if (dat != null && dat.ContainsKey("quota") && dat.ContainsKey("available"))
                {
                    long quota = 0;
                    long available = 0;
                    try
                    {
                        quota = Convert.ToInt64(dat["quota"]);
                        available = Convert.ToInt64(dat["available"]);
                    }
                    catch { }
                    return new Tuple<long, long>(quota, available);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Divides each byte count by 1024 three times; for example, 5368709120 bytes gives 5.0.
        /// Returns null when the byte query returned null.
        /// </summary>
        public Tuple<double, double> GetStorageQuotaInGB()
        {
            try
            {
                var tpl = GetStorageQuotaInBytes();
                if (tpl != null)
                {
                    var quota = (double)tpl.Item1 / 1024 / 1024 / 1024;
                    var available = (double)tpl.Item2 / 1024 / 1024 / 1024;
                    return new Tuple<double, double>(quota, available);
                }
            }
            catch { }
            return null;

        }

    }


}
