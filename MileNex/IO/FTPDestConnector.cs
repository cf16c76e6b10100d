/*
 * Implements the base connector's FTP operations with FtpWebRequest, building a fresh request for
 * every call through CreateFTPWebRequest. That method resolves the target URI and, when a proxy
 * applies, folds the destination login, proxy login and target host into one user name. It also
 * sets the transfer mode and timeouts. Connecting lists the root directory and, on a login
 * refusal, asks for credentials and retries. InnerChangeDir extends FtpFileDst.RemotePath on
 * success. The probing helpers swallow errors and report false or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Windows;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.ServiceModel;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MileNex.Serialization;
using DorroTia;

namespace MileNex.IO
{
    [Serializable]
    public class FTPDestConnector : BaseFTPDestConnector
    {
        public FTPDestConnector(FTPFileDestination dst)
            : base(dst)
        {
        }     
      
        /// <summary>
        /// Restores state through the base class.
        /// </summary>
        public FTPDestConnector(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Any failure surfaces as an exception from TryToConnect; there is no return value to
        /// check.
        /// </summary>
        protected override void InnerConnect()
        {
            TryToConnect();
        }

        public override void Disconnect()
        {
            base.Disconnect();
        }

        /// <summary>
        /// Connects first, then probes subDir. A WebException from the probe counts as absent. If
        /// creation is allowed, MKD is sent, and any exception from it propagates to the caller.
        /// </summary>
        protected override bool InnerChangeDir(string subDir, bool createIfNotExist)
        {
            Connect();
            // Probed by listing it, which first changes into it, not with InnerDoesFileExist:
            // servers may refuse SIZE for a directory.
            bool ret = true;
            try
            {
                // The trailing slash makes the listing target the directory itself rather than a
                // file named subDir.
                CreateFTPWebRequest(subDir + "/", WebRequestMethods.Ftp.ListDirectory).GetResponse().Close();
            }
            catch (WebException)
            {
                ret = false;
            }
            if (!ret && createIfNotExist)
            {
                FtpWebResponse response = null;
                try
                {
                    // ret becomes true only if MKD returns a response; an exception skips that
                    // assignment and leaves this method.
                    FtpWebRequest request = CreateFTPWebRequest(subDir, WebRequestMethods.Ftp.MakeDirectory);
                    response = (FtpWebResponse)request.GetResponse();
                    ret = true;
                }
                finally
                {
                    if (response != null)
                        response.Close();
                }
            }
            if (ret)
            {
                // RemotePath grows by one segment per successful call: empty plus "b" gives "b",
                // and "a" plus "b" gives "a/b".
                if (String.IsNullOrEmpty(FtpFileDst.RemotePath))
                    FtpFileDst.RemotePath = subDir;
                else
                    FtpFileDst.RemotePath += "/" + subDir;
            }
            return ret;
        }

        /// <summary>
        /// Uses SIZE; any exception, including network or login errors, yields false, so "not
        /// found" and "unreachable" look the same.
        /// </summary>
        protected override bool InnerDoesFileExist(string fileName)
        {
            bool ret = false;
            FtpWebResponse response = null;
            try
            {
                FtpWebRequest request = CreateFTPWebRequest(fileName, WebRequestMethods.Ftp.GetFileSize);
                response = (FtpWebResponse)request.GetResponse();
                ret = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (response != null)
                    response.Close();
            }
            return ret;
        }

        /// <summary>
        /// The returned stream is the download's response body; the caller reads the file from it.
        /// </summary>
        protected override Stream InnerOpenForReading(string fileName)
        {
            FtpWebRequest request = CreateFTPWebRequest(fileName, WebRequestMethods.Ftp.DownloadFile);
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            return response.GetResponseStream();
        }

        /// <summary>
        /// Writing always overwrites an existing file of the same name.
        /// </summary>
        protected override Stream InnerOpenForWritting(string fileName)
        {
            return InnerCreateFile(ref fileName, WhatToDoWhenFileExist.OverwriteFile);
        }

        /// <summary>
        /// With CreateNewFile and an existing file, FindNewFile picks another name from the stem
        /// and extension ("report.csv" gives "report" and ".csv"). The name is written back through
        /// ref, so the caller learns which file was actually created. Other actions upload to the
        /// given name.
        /// </summary>
        protected override Stream InnerCreateFile(ref string fileName, WhatToDoWhenFileExist actionWhenFileExist)
        {
            if (actionWhenFileExist == WhatToDoWhenFileExist.CreateNewFile && DoesFileExist(fileName))
            {
                //The file exists and we want a new file name
                string ext = Path.GetExtension(fileName);
                string fileNameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
                fileName = this.FindNewFile(fileNameWithoutExt, ext);
            }
            FtpWebRequest request = CreateFTPWebRequest(fileName, WebRequestMethods.Ftp.UploadFile);
            return request.GetRequestStream();
        }

        protected override bool InnerDeleteFile(string fileName)
        {
            // A failed DELE throws from GetResponse, so true is returned only after the server
            // accepted the delete.
            FtpWebRequest request = CreateFTPWebRequest(fileName, WebRequestMethods.Ftp.DeleteFile);
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
            }
            return true;
        }

        /// <summary>
        /// Lists the current directory with NLST (empty file name). Each entry then costs up to
        /// three more round trips: the optional lock check, SIZE and MDTM.
        /// </summary>
        protected override List<IBasicFileInfo> InnerGetFiles(bool onlyCompleteFiles)
        {
            List<IBasicFileInfo> ret = new List<IBasicFileInfo>();

            FtpWebRequest request = CreateFTPWebRequest(String.Empty, WebRequestMethods.Ftp.ListDirectory);
            String result;
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.Default);
                result = reader.ReadToEnd();
            }

            // FTP listing lines end in CRLF (some servers send LF alone), whatever the local
            // Environment.NewLine.
            string[] list = result.Split(new String[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string entry in list)
            {
                // Entries the server reports as busy or unavailable are left out when only
                // complete files are wanted.
                if (onlyCompleteFiles && IsFileLocked(entry))
                    continue;
                long? size = GetFileLength(entry);
                DateTime? lastMod = GetTimeLastModified(entry);
                // A size that could not be read becomes -1; an unreadable timestamp stays null.
                ret.Add(new BasicFileInfo(entry, size ?? -1, lastMod));
            }

            return ret;
        }

        /// <summary>
        /// Tries to append zero bytes, which leaves the file's content unchanged. A 550 or 450
        /// reply means locked. Success, other status codes and non-FTP errors all return false.
        /// </summary>
        protected bool IsFileLocked(string fileName)
        {
            FtpWebResponse response = null;
            bool ret = false;
            try
            {
                FtpWebRequest request = CreateFTPWebRequest(fileName, WebRequestMethods.Ftp.AppendFile);
                request.ContentLength = 0;
                request.GetRequestStream().Close();
                response = (FtpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                FtpWebResponse ftpResp = ex.Response as FtpWebResponse;
                if (ftpResp != null &&
                    (ftpResp.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable ||
                    ftpResp.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailableOrBusy))
                {
                    ret = true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (response != null)
                    response.Close();
            }
            return ret;
        }

        /// <summary>
        /// Sends SIZE and takes the reply's ContentLength as the file size; any failure returns
        /// null instead of throwing.
        /// </summary>
        protected long? GetFileLength(string fileName)
        {
            FtpWebRequest request = CreateFTPWebRequest(fileName, WebRequestMethods.Ftp.GetFileSize);
            long? ret = null;
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    ret = response.ContentLength;
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Sends MDTM and reads LastModified from the reply; any failure returns null.
        /// </summary>
        protected DateTime? GetTimeLastModified(string fileName)
        {
            FtpWebRequest request = CreateFTPWebRequest(fileName, WebRequestMethods.Ftp.GetDateTimestamp);
            DateTime? ret = null;
            FtpWebResponse response = null;
            try
            {
                using (response = (request.GetResponse() as FtpWebResponse))
                {
                    ret = response.LastModified;
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Sends RNFR/RNTO through the RenameTo property; a refusal propagates as an exception.
        /// </summary>
        protected void Rename(string originalName, string newName)
        {
            FtpWebRequest request = CreateFTPWebRequest(originalName, WebRequestMethods.Ftp.Rename);
            request.RenameTo = newName;
            request.GetResponse().Close();
        }

        /// <summary>
        /// Loops while the server refuses the login with 332 or 530 and the user supplies new
        /// credentials. A declined prompt throws SecurityException. Exceptions thrown inside the
        /// WebException handler escape unwrapped, because a sibling catch clause does not handle
        /// them. Only other exceptions from the listing are wrapped with the connection error
        /// message.
        /// </summary>
        private void TryToConnect()
        {
            bool finish = false;
            do
            {
                try
                {
                    // Reset each pass so that a successful listing ends the loop.
                    finish = false;
                    FtpWebRequest request = CreateFTPWebRequest(String.Empty, WebRequestMethods.Ftp.ListDirectory);
                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                    response.Close();
                }
                catch (WebException ex)
                {
                    FtpWebResponse ftpResponse = ex.Response as FtpWebResponse;
                    if (ftpResponse != null &&
                       (ftpResponse.StatusCode == FtpStatusCode.AccountNeeded ||
                        ftpResponse.StatusCode == FtpStatusCode.NotLoggedIn))
                    {
                        string user = String.Empty, password = String.Empty;
                        if (!DestConnector.AskForCredentials(this, this.GetUri().Host, ref user, ref password))
                            throw new SecurityException(Properties.Resources.Err_UserCantLogin);
                        // The entered credentials are stored on the destination before the next
                        // attempt builds its request.
                        this.FileDst.UserName = user;
                        this.FileDst.Password = password;
                        finish = true;
                    }
                    else
                        throw;
                }
                catch (Exception ex)
                {
                    throw new Exception(String.Format(Properties.Resources.Err_CouldntConnect, ex.Message), ex);
                }
            }
            while (finish);
        }

        /// <summary>
        /// Proxy example: destination user "u" with password "p", proxy user "pu" with password
        /// "pp", and host "h" give login "u@pu@h" and password "p@pp". An empty destination user
        /// with no proxy credentials gives "anonymous@h".
        /// </summary>
        private FtpWebRequest CreateFTPWebRequest(String fileName, String ftpMethod)
        {
            FtpWebRequest request = null;
            Uri uri = GetUri(fileName);
            if (this.FtpFileDst.Proxy != null && !FtpFileDst.Proxy.IsBypassed(uri))
            {
                //We should use a proxy
                UriBuilder proxyUri = new UriBuilder(FtpFileDst.Proxy.GetProxy(uri));

                //First, we clean the uri and set the original server and port
                proxyUri.Scheme = uri.Scheme;
                // The proxy URI carries the target's path and port, so the proxy learns which file
                // on which port to reach. The target host travels in the user name.
                proxyUri.Path = uri.PathAndQuery;
                proxyUri.Port = uri.Port;

                //To avoid exceptions with the UriBuilder, we need to set first the password
                proxyUri.Password = proxyUri.UserName = String.Empty;

                request = (FtpWebRequest)FtpWebRequest.Create(proxyUri.Uri);

                NetworkCredential destCredential = FtpFileDst.CreateCredential();
                NetworkCredential proxyCredentials = FtpFileDst.Proxy.Credentials as NetworkCredential;

                string username = null, password = String.Empty;

                if (String.IsNullOrEmpty(destCredential.UserName))
                    username = "anonymous";
                else
                    username = destCredential.UserName;
                password = destCredential.Password ?? String.Empty;

                if (proxyCredentials != null && !String.IsNullOrEmpty(proxyCredentials.UserName))
                {
                    username = username + "@" + proxyCredentials.UserName;
                    if (!String.IsNullOrEmpty(proxyCredentials.Password))
                        password = password + "@" + proxyCredentials.Password;
                }

                //Last value is the hostname of the target server
                username = username + "@" + uri.Host;

                request.Credentials = new NetworkCredential(username, password);
            }
            else
            {
                UriBuilder realUri = new UriBuilder(uri);
                // Credentials embedded in the URI are cleared; they are supplied through
                // request.Credentials instead.
                realUri.Password = realUri.UserName = String.Empty;
                request = (FtpWebRequest)FtpWebRequest.Create(realUri.Uri);
                request.Credentials = FtpFileDst.CreateCredential();
            }
            // Passive mode unless the destination asks for active mode. KeepAlive is off, so each
            // request opens and closes its own control connection.
            request.UsePassive = !FtpFileDst.ActiveMode;
            request.KeepAlive = false;
            request.UseBinary = true;
            // Data transfers may run indefinitely; commands such as SIZE, MDTM and LIST time out
            // after 50000 ms.
            if (ftpMethod == WebRequestMethods.Ftp.AppendFile || ftpMethod == WebRequestMethods.Ftp.DownloadFile
                 || ftpMethod == WebRequestMethods.Ftp.UploadFile || ftpMethod == WebRequestMethods.Ftp.UploadFileWithUniqueName)
                request.Timeout = System.Threading.Timeout.Infinite;
            else
                request.Timeout = 50000;
            request.Method = ftpMethod;
            // Any proxy was already handled by rewriting the URI and login above, so no proxy is
            // set on the request itself.
            request.Proxy = null;
            return request;
        }

    }
}
