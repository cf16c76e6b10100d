/*
 * Connects a DestConnector to a web location described by a WebFileDestination, using WebRequest
 * and WebClient against URIs built by GetUri. Connecting sends a request to the base URI and,
 * while the server answers 401, asks the user for credentials and stores them on the destination.
 * Reading opens a GET stream and writing opens a PUT stream, each with the destination's
 * credentials when it has any and with a temporary process-wide certificate policy. Listing files
 * is not supported, and deleting succeeds only when the file is already absent.
 */
using System;
using DorroTia;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MileNex.IO
{
    [Serializable]
    public class WebDestConnector : DestConnector
    {
        /// <summary>
        /// Accepts a server certificate only when the validation problem code is zero, that is,
        /// when no error was reported.
        /// </summary>
        private class DummyCertificatePolicy : ICertificatePolicy
        {
            public bool CheckValidationResult(ServicePoint sp, X509Certificate cert, WebRequest req, int problem)
            {
                return problem == 0;
            }
        }

        public WebDestConnector(WebFileDestination dst)
            : base(dst)
        {
        }
        
        public WebDestConnector(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


        protected override void InnerConnect()
        {
            TryToConnect();
        }

        public WebFileDestination WebFileDst
        {
            get
            {
                return FileDst as WebFileDestination;
            }
        }

        protected override bool InnerDoesFileExist(string fileName)
        {
            bool exist = false;

            // Held outside the try so the finally block can close it; it stays null when
            // GetResponse throws.
            WebResponse response = null;
            try
            {
                WebRequest request = WebRequest.Create(GetUri(fileName));
                response = request.GetResponse();
                // Any failure, including an HTTP error status or a network fault, skips this line
                // and leaves exist false.
                exist = true;
            }
            catch {/* Ignore */}
            finally
            {
                if (response != null)
                    response.Close();
            }

            return exist;
        }

        protected override Stream InnerOpenForReading(string fileName)
        {
            // Saved because ServicePointManager.CertificatePolicy is shared by the whole process;
            // it is put back once the stream is open.
            ICertificatePolicy originalCertificatePolicy = ServicePointManager.CertificatePolicy;

            ServicePointManager.CertificatePolicy = new DummyCertificatePolicy();

            WebClient myWebClient = new WebClient();
            if (FileDst.HasCredentials())
                myWebClient.Credentials = FileDst.CreateCredential();
            Stream output = myWebClient.OpenRead(GetUri(fileName));

            ServicePointManager.CertificatePolicy = originalCertificatePolicy;

            return output;
        }

        protected override Stream InnerOpenForWritting(string fileName)
        {
            // Writing always replaces an existing file by passing OverwriteFile to
            // InnerCreateFile.
            return InnerCreateFile(ref fileName, WhatToDoWhenFileExist.OverwriteFile);
        }

        protected override Stream InnerCreateFile(ref string fileName, WhatToDoWhenFileExist actionWhenFileExist)
        {
            ICertificatePolicy originalCertificatePolicy = ServicePointManager.CertificatePolicy;

            ServicePointManager.CertificatePolicy = new DummyCertificatePolicy();

            WebClient myWebClient = new WebClient();
            if (FileDst.HasCredentials())
                myWebClient.Credentials = FileDst.CreateCredential();
            // With PUT, the bytes written to the returned stream are sent to the URI when the
            // stream is closed.
            Stream output = myWebClient.OpenWrite(GetUri(fileName), "PUT");

            ServicePointManager.CertificatePolicy = originalCertificatePolicy;

            return output;
        }

        protected override bool InnerDeleteFile(string fileName)
        {
            // An existing file raises NotSupportedException, while a missing one counts as already
            // deleted and returns true.
            if (DoesFileExist(fileName))
            {
                throw new NotSupportedException();
            }

            return true; 
        }

        protected override List<IBasicFileInfo> InnerGetFiles(bool onlyCompleteFiles)
        {
            // Every call throws, so callers cannot list the files at a web location.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Repeats after each credential prompt until a request to the location is not refused
        /// with 401; throws if the user gives no credentials.
        /// </summary>
        private void TryToConnect()
        {
            bool needToRequeryCredentials = false;

            do
            {
                try
                {
                    // Reset on each pass so the loop ends after any pass that raises no
                    // SecurityException.
                    needToRequeryCredentials = false;

                    WebRequest webRequest = WebRequest.Create(GetUri());
                    if (FileDst.HasCredentials())
                        webRequest.Credentials = FileDst.CreateCredential();
                    // Only a refused login (401) asks for credentials; any other reply or failure
                    // is left to the file operations.
                    try
                    {
                        webRequest.GetResponse().Close();
                    }
                    catch (WebException ex)
                    {
                        HttpWebResponse httpResponse = ex.Response as HttpWebResponse;
                        if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                            throw new SecurityException(ex.Message, ex);
                    }
                }
                catch (SecurityException)
                {
                    string userName = String.Empty;
                    string password = String.Empty;

                    // Starts from empty strings that AskForCredentials fills through ref; a false
                    // result ends the connect with an error.
                    if (!DestConnector.AskForCredentials(this, GetUri().Host, ref userName, ref password))
                        throw new SecurityException(MileNex.Properties.Resources.Err_UserCantLogin);

                    FileDst.UserName = userName;
                    FileDst.Password = password;

                    // Loops so the request is sent again after the new user name and password are
                    // stored on FileDst.
                    needToRequeryCredentials = true;
                }
            }
            while (needToRequeryCredentials);
        }
    }
}
