/*
 * Runs the OAuth sign-in and token lifecycle against the Live login service, and builds
 * authenticated API URLs. GetSignInUri gives the consent page. The final redirect URL goes to
 * ConnectAsync, which on a worker thread trades the code in that URL for access and refresh
 * tokens. It then stores them in the IWLiveSessionStore, loads UserInfo and raises
 * ConnectionResult. Later, CheckConnected tests the stored access token with a user-info call and,
 * if that fails, trades the refresh token for new tokens. Every URL built by GetReqUrl reads the
 * current token from the store.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using MileNex;
using DorroTia;
using DorroTia.SharedContracts;
using TcpLiveConnect;
namespace FileProcessor.Connector.SkyDrive.Logic
{
    public enum WLiveResource
    {
        UserInfo,
        Images,
        Albums,
        Friends,
        Contacts,
        SkyDrive
    }

    public class WLiveSession
    {
        const string UserID = "me";
        const string ClientSecret = "YOUR_CLIENT_SECRET";
        /// <summary>
        /// {0} is the client ID and {1} the scope. The redirect goes to the desktop page that
        /// ConnectAsync later checks for.
        /// </summary>
        const string SignInUrl = @"https://login.live.com/oauth20_authorize.srf?client_id={0}&response_type=code&" +
 "scope={1}&" +
"redirect_uri=https://login.live.com/oauth20_desktop.srf";
        const string SignOutUrl = @"https://login.live.com/oauth20_logout.srf?client_id={0}&redirect_url=";

        /// <summary>
        /// {1} is the authorization code and {2} the secret, matching the order of the arguments
        /// DoConnect passes. In RefreshTokenForm, {1} is the secret and {2} the refresh token.
        /// </summary>
        const string GetAccessTokenForm = "client_id={0}&client_secret={2}&" +
            "redirect_uri=https://login.live.com/oauth20_desktop.srf&" +
            "code={1}&grant_type=authorization_code";
        const string RefreshTokenForm = "client_id={0}&client_secret={1}&" +
            "redirect_uri=https://login.live.com/oauth20_desktop.srf&" +
            "grant_type=refresh_token&refresh_token={2}";
        IWLiveSessionStore _Store;

        public static object DataObjDeserializeJson(string szJson)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            return js.DeserializeObject(szJson);
        }

        /// <summary>
        /// Callers in SkyDriveHelper check the result for null and for the keys they need before
        /// reading values.
        /// </summary>
        public static Dictionary<string, object> DataDicDeserializeJson(string szJson)
        {
            return DataDeserializeJson<Dictionary<string, object>>(szJson);
        }

        public static T DataDeserializeJson<T>(string szJson)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            return js.Deserialize<T>(szJson);
        }

        public event EventHandler<ConnectResultEventArgs> ConnectionResult;

        /// <summary>
        /// Set per instance when the object is constructed, so a change to the environment variable
        /// affects only sessions created afterwards. The value ends in a slash, so resource paths
        /// such as "me/skydrive" are appended directly.
        /// </summary>
        public readonly string LiveAPIUrl = StandInUrl(@"https://apis.live.net/v5.0/", "https://apis.live.net", "JALLAVO_SKYDRIVE_URL");

        /// <summary>
        /// The service's addresses are fixed; the environment variables JALLAVO_LIVE_LOGIN_URL and
        /// JALLAVO_SKYDRIVE_URL, when set, replace their bases (for a stand-in of the service).
        /// </summary>
        static string StandInUrl(string url, string fixedBase, string variable)
        {
            // If the variable is unset or empty, url is returned unchanged. Otherwise every
            // occurrence of fixedBase is replaced, and trailing slashes are trimmed from the
            // variable so the path after the base keeps exactly one slash.
            var standIn = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(standIn) ? url : url.Replace(fixedBase, standIn.TrimEnd('/'));
        }

        /// <summary>
        /// Applied to the sign-in, sign-out, token and redirect-check addresses alike, so one
        /// variable moves all the login addresses together.
        /// </summary>
        static string LoginUrl(string url)
        {
            return StandInUrl(url, "https://login.live.com", "JALLAVO_LIVE_LOGIN_URL");
        }

        public WLiveSession(string clientId, IWLiveSessionStore store)
        {
            _Store = store;
            ClientId = clientId;
        }

        public string ClientId { get; private set; }

        public IWLiveSessionStore SessionInfo { get { return _Store; } }

        public WLUserInfoObj UserInfo { get; private set; }

        /// <summary>
        /// scope is inserted as given, so it must already be encoded, as SkyDriveHelper.Scopes is.
        /// </summary>
        public Uri GetSignInUri(string scope = null)
        {
            return new Uri(LoginUrl(string.Format(SignInUrl, ClientId, scope)));
        }

        public Uri GetSignOutUri()
        {
            return new Uri(LoginUrl(string.Format(SignOutUrl, ClientId)));
        }

        /// <summary>
        /// Builds the user and resource path, then xtraPart, then "?filter=" plus the filter, and
        /// finally adds the token. A null resource leaves the path empty, so xtraPart alone names
        /// the item. For example, (null, "folder.1/files", "folders") gives
        /// "folder.1/files?filter=folders", and (SkyDrive, "/quota") gives "me/skydrive/quota".
        /// xtraPart needs its own leading slash when a resource is given.
        /// </summary>
        public string GetFullUrl(WLiveResource? resource, string xtraPart = null, string filter = null, string forUser = null)
        {
            var user = forUser ?? UserID;
            var szResource = string.Empty;
            switch (resource)
            {
                case WLiveResource.UserInfo:
                    szResource = user;
                    break;
                case WLiveResource.Images:
                    szResource = user + "/picture";
                    break;
                case WLiveResource.Albums:
                    szResource = user + "/albums";
                    break;
                case WLiveResource.Contacts:
                    szResource = user + "/contacts";
                    break;
                case WLiveResource.Friends:
                    szResource = user + "/friends";
                    break;
                case WLiveResource.SkyDrive:
                    szResource = user + "/skydrive";
                    break;
            }

            if (!string.IsNullOrWhiteSpace(xtraPart))
                szResource += xtraPart;

            if (!string.IsNullOrWhiteSpace(filter))
                szResource += "?filter=" + filter;

            return GetReqUrl(szResource);
        }

        public string GetFoldersUrl(WLiveResource resource, string forUser = null)
        {
            return GetFullUrl(resource, "/files", "folders", forUser);
        }

        public string GetFolderItemsUrl(WLiveResource resource, string forUser = null)
        {
            return GetFullUrl(resource, "/files", null, forUser);
        }

        /// <summary>
        /// folder is taken as a complete item path with no user prefix, for example a folder ID.
        /// </summary>
        public string GetFoldersUrl(string folder)
        {
            return GetReqUrl(folder + "/files?filter=folders");
        }

        public string GetFolderItemsUrl(string folder)
        {
            return GetReqUrl(folder + "/files");
        }

        /// <summary>
        /// Throws CouldNotConnectException before any request when either stored token is empty.
        /// Returns true when a user-info call with the current access token succeeds or after a
        /// successful refresh. With autoReconnect false, a failed call simply returns false.
        /// </summary>
        public bool CheckConnected(bool autoReconnect = true)
        {
            if (_Store.AccessToken.Length == 0 ||
                _Store.RefreshToken.Length == 0)
                throw new CouldNotConnectException(new Exception(
                    "Sign in First to consent the application before you can connect"));

            var bConnected = false;
            try
            {
                UserInfo = DataDeserializeJson<WLUserInfoObj>(
                    MakeRequest(GetFullUrl(WLiveResource.UserInfo)));
                bConnected = true;
            }
            catch { }//ignore exception
            if (!bConnected & autoReconnect)
            {
                // The token endpoint's reply is parsed by ExtractQueryParams. If either new token
                // is missing, or the post failed and came back empty, the store is left unchanged
                // and false is returned.
                var resParams = ExtractQueryParams(
                    MakePostRequest(LoginUrl("https://login.live.com/oauth20_token.srf"),
                    LoginUrl(string.Format(RefreshTokenForm, ClientId, ClientSecret, SessionInfo.RefreshToken.ToPlain()))));
                if (resParams != null)
                {
                    if (resParams.ContainsKey("access_token") && resParams.ContainsKey("refresh_token"))
                    {
                        //reconnect success
                        _Store.AccessToken = resParams["access_token"].ToSecure(true);
                        _Store.RefreshToken = resParams["refresh_token"].ToSecure(true);
                        // If this second user-info call throws, the exception leaves
                        // CheckConnected even though the new tokens are already stored.
                        UserInfo = DataDeserializeJson<WLUserInfoObj>(
                            MakeRequest(GetFullUrl(WLiveResource.UserInfo)));
                        bConnected = true;
                    }
                }

            }
            return bConnected;
        }

        /// <summary>
        /// Does nothing, and raises no event, for a blank string or one that does not start with
        /// the desktop redirect page. Otherwise it returns at once, and the result arrives only
        /// through ConnectionResult, raised on a thread-pool thread.
        /// </summary>
        public void ConnectAsync(string signInResponse)
        {
            if (string.IsNullOrWhiteSpace(signInResponse))
                return;
            if (!signInResponse.StartsWith(LoginUrl("https://login.live.com/oauth20_desktop.srf"),
                StringComparison.InvariantCultureIgnoreCase))
                return;
            new Action<string>(DoConnect).BeginInvoke(signInResponse, null, null);
        }

        void DoConnect(string signInResponse)
        {
            // UserInfo is cleared first, so it is null while the exchange runs and stays null if
            // the exchange fails.
            UserInfo = null;
            ConnectResultEventArgs rarg = new ConnectResultEventArgs(false);
            try
            {
                var resParams = ExtractQueryParams(signInResponse);
                // The redirect URL carries either the authorization code or an error as its
                // parameters.
                if (!resParams.ContainsKey("code"))
                {
                    if (resParams.ContainsKey("error_description"))
                        throw new Exception(resParams["error_description"].ToString());
                    else
                        throw new Exception("Returned url is invalid");
                }
                // The code is stored before the exchange, so it remains in the store even when the
                // exchange fails.
                _Store.AuthorizationCode = resParams["code"].ToSecure(true);
                var resNewParams = ExtractQueryParams(
                    MakePostRequest(LoginUrl("https://login.live.com/oauth20_token.srf"),
                    LoginUrl(string.Format(GetAccessTokenForm, ClientId,
                    _Store.AuthorizationCode.ToPlain(), ClientSecret))));
                // A reply that has neither both tokens nor an error_description throws nothing.
                // The event then reports not connected, with no error.
                if (resNewParams.ContainsKey("access_token") && resNewParams.ContainsKey("refresh_token"))
                {
                    _Store.AccessToken = resNewParams["access_token"].ToSecure(true);
                    _Store.RefreshToken = resNewParams["refresh_token"].ToSecure(true);
                    UserInfo = DataDeserializeJson<WLUserInfoObj>(
                        MakeRequest(GetFullUrl(WLiveResource.UserInfo)));
                    rarg = new ConnectResultEventArgs(true);
                }
                else if (resNewParams.ContainsKey("error_description"))
                {
                    throw new Exception(resNewParams["error_description"].ToString());
                }
            }
            catch (Exception ex)
            {
                rarg = new ConnectResultEventArgs(ex);
            }
            OnConnectionResult(rarg);
        }

        /// <summary>
        /// Splits on &amp;, #, ? and commas, then splits each piece on = or :, and keeps the first
        /// two parts trimmed of quotes and spaces. This lets it read both redirect query strings
        /// and flat JSON bodies: {"access_token":"abc","expires_in":3600} gives access_token=abc
        /// and expires_in=3600. Pieces without a separator are dropped, and a repeated key makes
        /// Add throw.
        /// </summary>
        Dictionary<string, string> ExtractQueryParams(string url)
        {
            string[] sParams = url.Trim(new char[] { '{', '}' }).Split(new char[] { '&', '#', '?', ',' });
            var dic = new Dictionary<string, string>();
            for (int i = 0; i < sParams.Count(); i++)
            {
                string[] sKeyValue = sParams[i].Split(new char[] { '=', ':' });
                if (sKeyValue.Length > 1)
                    dic.Add(sKeyValue[0].Trim(new char[] { '\"', ' ' }), sKeyValue[1].Trim(new char[] { '\"', ' ' }));

            }
            return dic;
        }

        /// <summary>
        /// Handlers run on whichever thread called this; for ConnectAsync, that is the worker
        /// thread running DoConnect.
        /// </summary>
        void OnConnectionResult(ConnectResultEventArgs e)
        {
            if (ConnectionResult != null)
                ConnectionResult(this, e);
        }




        #region Custom request helper method

        /// <summary>
        /// Any request failure throws; each caller decides whether to catch it.
        /// </summary>
        public static string MakeRequest(string szReqUrl)
        {
            WebClient wc = new WebClient();
            wc.Proxy.Credentials = CredentialCache.DefaultCredentials;//switch network stuff etc ...
            wc.Encoding = Encoding.UTF8;//very very important
            return wc.DownloadString(szReqUrl);
        }

        /// <summary>
        /// Unlike MakeRequest, any failure here is swallowed and an empty string is returned.
        /// ExtractQueryParams turns that into an empty dictionary, so callers see no tokens.
        /// </summary>
        public static string MakePostRequest(string szReqUrl, string postData)
        {
            string szResponse = string.Empty;
            WebRequest postRequest = null;
            WebResponse postResponse = null;
            StreamReader reader = null;
            try
            {


                postRequest = WebRequest.Create(szReqUrl);
                postRequest.Method = "POST";
                postRequest.ContentType = @"application/x-www-form-urlencoded";
                byte[] byteData = Encoding.UTF8.GetBytes(postData);
                postRequest.ContentLength = byteData.Length;
                using (Stream stream = postRequest.GetRequestStream())
                {
                    stream.Write(byteData, 0, byteData.Length);
                }
                postResponse = postRequest.GetResponse();
                reader = new StreamReader(postResponse.GetResponseStream());
                szResponse = reader.ReadToEnd();
            }
            catch { }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (postResponse != null)
                    postResponse.Close();
            }
            return szResponse;
        }
        #endregion
        /// <summary>
        /// Appends the token with "&amp;" if the request already has a query and with "?"
        /// otherwise; for example, "me/skydrive/files?filter=folders" gets "&amp;access_token=…".
        /// The token is read from the store on every call.
        /// </summary>
        private string GetReqUrl(string request)
        {
            string szUrl = LiveAPIUrl + request;
            if (szUrl.Contains("?"))
                szUrl += "&access_token=" + _Store.AccessToken.ToPlain();
            else
                szUrl += "?access_token=" + _Store.AccessToken.ToPlain();
            return szUrl;
        }
    }

    /// <summary>
    /// Either Connected is true with no error, or it is false with an optional error. The Exception
    /// constructor rejects null, so HasError is true only when a failure carried an exception.
    /// </summary>
    public class ConnectResultEventArgs : EventArgs
    {
        public ConnectResultEventArgs(bool connected)
        {
            Connected = connected;
        }

        public ConnectResultEventArgs(Exception error)
        {
            if (error == null) throw new ArgumentNullException();
            Connected = false;
            Error = error;
        }
        public bool Connected { get; private set; }
        public bool HasError { get { return Error != null; } }
        public Exception Error { get; private set; }
    }

}
