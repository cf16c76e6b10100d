/*
 * Opens Belgian company lookups and map pages in Internet Explorer with a built URL, and checks
 * connectivity in several ways. Each company lookup checks the number against the same two
 * anchored patterns, strips the BE prefix and the dots, fills a site-specific query template and
 * hands the URL to OpenWebsite. Exceptions are logged through ExceptionHandler and turned into
 * false. Connectivity is checked synchronously through an HTTP request or wininet, or
 * asynchronously through a ping whose result is published by the static IsInternetCheckCompleted
 * event. Maps builds map-site URLs from URL-encoded addresses and opens them the same way.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MileNex
{
    public class Internet
    {
        #region Externs

        [DllImport("wininet.dll")]
        private static extern int InternetAttemptConnect(int dwReserved);

        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        #endregion

        #region Public Methods

        /// <summary>
        /// A null or empty number opens the registry's start page. Otherwise the number must be BE
        /// plus digits, or digits alone, as a dotted 3-3-3 group with an optional leading 0. For
        /// example, BE0123.456.789 becomes 0123456789 in the ondernemingsnummer parameter. An
        /// undotted 0123456789 matches neither pattern and returns false. True means the URL was
        /// handed to OpenWebsite, whose own result is not read.
        /// </summary>
        public static bool KBOSearchCompanyNumber(string companyNumber)
        {
            try
            {
                string url = "http://kbopub.economie.fgov.be/kbopub/";

                if (!String.IsNullOrEmpty(companyNumber))
                {
                    // The patterns are anchored, so only the whole input in one of the two forms
                    // is accepted.
                    string vatExpression = "^BE[0]{0,1}[0-9]{3}\\.[0-9]{3}\\.[0-9]{3}\\z";
                    // [0]{0,1} lets both the 9-digit form and the 10-digit form with a leading 0
                    // through. \z anchors at the true end of the string, so unlike $ it rejects a
                    // trailing newline.
                    string enterpriseNumberExpression = "^[0]{0,1}[0-9]{3}\\.[0-9]{3}\\.[0-9]{3}\\z";
                    // {0} receives the digits-only number; every other search field in the query
                    // is fixed.
                    string requestFormat = "http://kbopub.economie.fgov.be/kbopub/zoekwoordenform.html?" +
                                           "ondernemingsnummer={0}&actionEntnr=Zoek+onderneming&natuurlijkPersoon=true&"+
                                           "_natuurlijkPersoon=on&rechtsPersoon=true&_rechtsPersoon=on&searchWord=&"+
                                           "_oudeBenaming=on&pstcdeNPRP=&postgemeente1=&familynameFonetic=&"+
                                           "pstcdeNPFonetic=&postgemeente2=&searchwordRP=&_oudeBenaming=on&"+
                                           "pstcdeRPFonetic=&postgemeente3=&rechtsvormFonetic=ALL&familynameExact=&"+
                                           "firstName=&pstcdeNPExact=&postgemeente4=&firmName=&pstcdeRPExact=&"+
                                           "postgemeente5=&rechtsvormExact=ALL";

                    // If its a VAT number
                    if (Regex.IsMatch(companyNumber, vatExpression))
                    {
                        // The anchored match puts BE at the very start, so Remove(0, 2) strips it.
                        companyNumber = companyNumber.Remove(0, 2);
                        // The dots are dropped so that only digits reach the query string.
                        companyNumber = companyNumber.Replace(".", String.Empty);
                        url = String.Format(requestFormat, companyNumber);
                    }
                    // If we passed the enterprise number.
                    else if (Regex.IsMatch(companyNumber, enterpriseNumberExpression))
                    {
                        companyNumber = companyNumber.Replace(".", String.Empty);
                        url = String.Format(requestFormat, companyNumber);
                    }
                    // Error number not found
                    else
                    {
                        return false;
                    }
                }

                // Also reached for a null or empty number, in which case url still holds the start
                // page.
                OpenWebsite(url);
            }
            catch (Exception ex)
            {
                // Any exception while building the URL or opening it is logged and reported as
                // false.
                ExceptionHandler.LogException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same validation and rewriting as KBOSearchCompanyNumber; the digits fill the
        /// companyNr parameter. A null or empty number opens the site's start address, and a number
        /// in neither form returns false.
        /// </summary>
        public static bool NBBSearchAnnualReports(string companyNumber)
        {
            try
            {
                string url = "http://bcc.nbb.be";

                string vatExpression = "^BE[0]{0,1}[0-9]{3}\\.[0-9]{3}\\.[0-9]{3}\\z";
                string enterpriseNumberExpression = "^[0]{0,1}[0-9]{3}\\.[0-9]{3}\\.[0-9]{3}\\z";
                string requestFormat = "http://bcc.nbb.be/BCCIA0101/WEB/actions/startbcc?lang=N&companyNr={0}";

                if (!String.IsNullOrEmpty(companyNumber))
                {
                    // If its a VAT number
                    if (Regex.IsMatch(companyNumber, vatExpression))
                    {
                        companyNumber = companyNumber.Remove(0, 2);
                        companyNumber = companyNumber.Replace(".", String.Empty);
                        url = String.Format(requestFormat, companyNumber);
                    }
                    // If we passed the enterprise number.
                    else if (Regex.IsMatch(companyNumber, enterpriseNumberExpression))
                    {
                        companyNumber = companyNumber.Replace(".", String.Empty);
                        url = String.Format(requestFormat, companyNumber);
                    }
                    // Error number not found
                    else
                    {
                        return false;
                    }
                }
                OpenWebsite(url);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rules as the other lookups; the digits-only number fills the btw parameter of the
        /// publication search.
        /// </summary>
        public static bool FGOVSearchPublications(string companyNumber)
        {
            try
            {
                string url = "http://justitie.belgium.be";

                string vatExpression = "^BE[0]{0,1}[0-9]{3}\\.[0-9]{3}\\.[0-9]{3}\\z";
                string enterpriseNumberExpression = "^[0]{0,1}[0-9]{3}\\.[0-9]{3}\\.[0-9]{3}\\z";
                string requestFormat = "http://www.ejustice.just.fgov.be/cgi_tsv/tsv_rech.pl?language=nl&btw={0}&liste=Liste";

                if (!String.IsNullOrEmpty(companyNumber))
                {
                    // If its a VAT number
                    if (Regex.IsMatch(companyNumber, vatExpression))
                    {
                        companyNumber = companyNumber.Remove(0, 2);
                        companyNumber = companyNumber.Replace(".", String.Empty);
                        url = String.Format(requestFormat, companyNumber);
                    }
                    // If we passed the enterprise number.
                    else if (Regex.IsMatch(companyNumber, enterpriseNumberExpression))
                    {
                        companyNumber = companyNumber.Replace(".", String.Empty);
                        url = String.Format(requestFormat, companyNumber);
                    }
                    // Error number not found
                    else
                    {
                        return false;
                    }
                }
                OpenWebsite(url);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rules as the other lookups; the digits-only number fills REP_KEY_VALUE, and the
        /// other query parameters are fixed.
        /// </summary>
        public static bool SocialSecuritySearchRSZ(string companyNumber)
        {
            try
            {
                string url = "https://www.socialsecurity.be/";

                string vatExpression = "^BE[0]{0,1}[0-9]{3}\\.[0-9]{3}\\.[0-9]{3}\\z";
                string enterpriseNumberExpression = "^[0]{0,1}[0-9]{3}\\.[0-9]{3}\\.[0-9]{3}\\z";
                string requestFormat = "https://www.socialsecurity.be/web3/wrep/rep_gp.do?" +
                                       "language=nl&REP_KEY_VALUE={0}&ACCESS_TYPE=0&ACTION=1&REP_KEY_TYPE=12&REP_LIMIT_DATE=";

                if (!String.IsNullOrEmpty(companyNumber))
                {
                    // If its a VAT number
                    if (Regex.IsMatch(companyNumber, vatExpression))
                    {
                        companyNumber = companyNumber.Remove(0, 2);
                        companyNumber = companyNumber.Replace(".", String.Empty);
                        url = String.Format(requestFormat, companyNumber);
                    }
                    // If we passed the enterprise number.
                    else if (Regex.IsMatch(companyNumber, enterpriseNumberExpression))
                    {
                        companyNumber = companyNumber.Replace(".", String.Empty);
                        url = String.Format(requestFormat, companyNumber);
                    }
                    // Error number not found
                    else
                    {
                        return false;
                    }
                }
                OpenWebsite(url);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts Internet Explorer by executable name with the URL as its argument, so the call
        /// depends on Process.Start resolving IExplore.exe. A null, empty or whitespace-only URL
        /// returns false without starting anything. A start failure is logged and gives false.
        /// </summary>
        public static bool OpenWebsite(string url)
        {
            if (String.IsNullOrWhiteSpace(url))
                return false;

            try
            {
                System.Diagnostics.Process.Start("IExplore.exe", url);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends a GET and counts the site as available when a response arrives without a
        /// WebException. HttpWebRequest throws WebException for error statuses such as 404 or 500,
        /// as well as for name, connection and timeout failures, so all of those give false. The
        /// response is closed straight away, because only reaching the server matters.
        /// WebRequest.Create runs outside the try, so a malformed URL throws to the caller instead
        /// of returning false.
        /// </summary>
        public static bool IsWebSiteAvailable(string url)
        {
            string returnValue = string.Empty;

            // Create the request
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
            // Supplies the current Windows user's credentials if the server asks for
            // authentication.
            request.Credentials = CredentialCache.DefaultCredentials;
            request.Method = "GET";

            // Get the response
            try
            {
                // Create the response
                using (HttpWebResponse response = (HttpWebResponse) request.GetResponse())
                {}
            }
            catch (WebException e)
            {
                returnValue = e.Message;
            }
            return returnValue.Length == 0;
        }

        /// <summary>
        /// Reports only whether some network interface is up, which does not show that the internet
        /// is reachable. An exception is logged and treated as no network.
        /// </summary>
        public static bool IsNetworkAvailable()
        {
            try
            {
                return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                return false;
            }
        }

        #region Is Internet Available

        /// <summary>
        /// Raised from the ping completion callback with a null sender, because the check is
        /// static.
        /// </summary>
        public static event EventHandler<HasInternetCheckCompletedEventArgs> IsInternetCheckCompleted;

        protected static void OnIsInternetCheckCompleted(HasInternetCheckCompletedEventArgs e)
        {
            // Copying the delegate first means a handler that unsubscribes between the null check
            // and the call cannot cause a null invocation.
            var handler = IsInternetCheckCompleted;
            if (handler != null)
                handler(null, e);
        }

        /// <summary>
        /// Returns at once; the answer arrives later through IsInternetCheckCompleted. The ping
        /// goes to one host with a 32-byte ASCII payload, a 4000 ms timeout, a TTL of 64 and the
        /// don't-fragment flag set. If setup or sending throws, the exception is only logged and no
        /// event follows.
        /// </summary>
        public static void IsInternetAvailable()
        {
            try
            {
                string[] urlsToTest = new string[] { "www.google.com" };
                AutoResetEvent waiter = new AutoResetEvent(false);
                Ping ping = new Ping();
                ping.PingCompleted += new PingCompletedEventHandler(PingCompletedCallback);
                string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                byte[] buffer = Encoding.ASCII.GetBytes(data);
                int timeout = 4000;
                int ttl = 64;
                PingOptions options = new PingOptions(ttl, true);
                // The AutoResetEvent travels as the user state, and the callback signals it on
                // cancellation or error.
                ping.SendAsync(urlsToTest[0], timeout, buffer, options, waiter);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// hasInternet is decided from the reply alone: it is true only when a reply exists with
        /// status Success. A timeout, for example, yields IPStatus.TimedOut and so false. The
        /// values set in the cancelled and error branches are overwritten before the event is
        /// raised.
        /// </summary>
        private static void PingCompletedCallback(object sender, PingCompletedEventArgs e)
        {
            bool hasInternet = false;
            if (e.Cancelled)
            {
                hasInternet = false;
                ((AutoResetEvent)e.UserState).Set();
            }

            if (e.Error != null)
            {
                hasInternet = false;
                ((AutoResetEvent)e.UserState).Set();
            }

            PingReply reply = e.Reply;
            hasInternet = reply != null && reply.Status == IPStatus.Success;

            OnIsInternetCheckCompleted(new HasInternetCheckCompletedEventArgs(hasInternet));
        }

        /// <summary>
        /// InternetAttemptConnect returns ERROR_SUCCESS, which is 0, when a connection can be made,
        /// so any other code gives false.
        /// </summary>
        public static bool AttemptConnect()
        {
            return InternetAttemptConnect(0) == 0;
        }

        /// <summary>
        /// Set once HasInternet2 has run, so later calls return the cached _HasInternet2.
        /// </summary>
        private static bool _HasInternet2Executed = false;

        private static bool _HasInternet2 = false;

        /// <summary>
        /// The result is cached after the first attempt, success or failure, so later calls never
        /// retry during the process lifetime. JALLAVO_INTERNET_PROBE_URL, when set, replaces the
        /// probed address (for a host where only that address can be reached).
        /// </summary>
        private static bool HasInternet2()
        {
            if (_HasInternet2Executed)
                return _HasInternet2;

            bool result = true;
            try
            {
                HttpWebRequest reqFP = (HttpWebRequest)WebRequest.Create(Environment.GetEnvironmentVariable("JALLAVO_INTERNET_PROBE_URL") ?? "http://www.microsoft.com");
                // GetResponse throws for non-success statuses and network failures, so those end
                // in the catch, and StatusCode is compared only when a response came back.
                HttpWebResponse rspFP = (HttpWebResponse)reqFP.GetResponse();
                reqFP.Abort();

                // Only 200 counts as online; another success status such as 204 gives false.
                result = rspFP.StatusCode == HttpStatusCode.OK;
                reqFP.Abort();
            }
            catch
            {
                result = false;
            }
            finally
            {
                _HasInternet2Executed = true;
                _HasInternet2 = result;
            }

            return result;
        }

        /// <summary>
        /// The wininet state is tried first. The HTTP probe runs when it reports no connection or
        /// cannot be asked (no wininet, as on Mono).
        /// </summary>
        public static bool HasInternet()
        {
            int desc = 0;
            bool conn = false;
            try
            {
                // desc receives connection-type flags that are not read; only the returned bool is
                // used.
                conn = InternetGetConnectedState(out desc, 0);
            }
            catch { }
            if (!conn)
            {
                conn = HasInternet2();
            }

            return conn;
        }

        #endregion

        #endregion

        /// <summary>
        /// Builds map-site URLs with version 2 and road style, either for one location (where1) or
        /// as a route (rtp), and opens them through OpenWebsite.
        /// </summary>
        public class Maps
        {
            private const string _MapBaseURL = @"http://bing.com/maps/default.aspx";
            private const string _MapVersion = "v=2";
            private const string _MapStyleRoad = "style=r";
            private const string _MapStyleArial = "style=a";
            private const string _MapStyleBirdsEye = "style=b";
            private const string _MapStyleAutomatic = "style=u";

            private const string _MapAddressLocation = "where1=";
            private const string _MapRoute = @"rtp=";
            private const string _MapRouteOptions = @"rtop=";

            #region private methods

            /// <summary>
            /// A null or empty address gives the bare base URL. Otherwise the address is
            /// URL-encoded, so Main St 1 becomes base?v=2&amp;style=r&amp;where1=Main+St+1.
            /// </summary>
            private static string CreateUrlForSingleAddress(string address)
            {
                return String.IsNullOrEmpty(address) ?
                    _MapBaseURL :
                    String.Format("{0}?{1}&{2}&{3}{4}", _MapBaseURL, _MapVersion, _MapStyleRoad, _MapAddressLocation, System.Web.HttpUtility.UrlEncode(address));
            }

            /// <summary>
            /// Zero addresses give the base URL, and one address gives the single-location URL.
            /// With more, each address is URL-encoded and prefixed with adr., and later ones are
            /// joined with ~, which HtmlEncode leaves unchanged. Empty later entries are skipped,
            /// but the first is always written. For A, empty, B the route part is rtp=adr.A~adr.B.
            /// A null list throws on Count.
            /// </summary>
            private static string CreateUrlForRoute(List<String> addresses)
            {
                int count = addresses.Count;
                string url = _MapBaseURL;

                if (count == 1)
                {
                    url = CreateUrlForSingleAddress(addresses[0]);
                }
                else if (count > 1)
                {
                    url = String.Format("{0}?{1}&{2}&{3}adr.{4}", _MapBaseURL, _MapVersion, _MapStyleRoad, _MapRoute, System.Web.HttpUtility.UrlEncode(addresses[0]));

                    for (int i = 1; i < addresses.Count; ++i)
                        if (!String.IsNullOrEmpty(addresses[i])) 
                        {
                            url += String.Format("{0}adr.{1}", System.Web.HttpUtility.HtmlEncode("~"), System.Web.HttpUtility.UrlEncode(addresses[i]));
                        }
                }

                return url;
            }

            #endregion

            /// <summary>
            /// Opens the link for a specific adress
            /// on an maps.
            /// </summary>
            /// <param name="address">The adress to open.</param>
            /// <returns>False if the address is empty or an error occurred, true otherwise.</returns>
            public static bool ShowMapWithSingleAddress(string address)
            {
                // Checked here as well, so an empty address reports false instead of opening the
                // bare map.
                if (String.IsNullOrEmpty(address))
                    return false;

                try
                {
                    string url = CreateUrlForSingleAddress(address);
                    OpenWebsite(url);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogException(ex);
                    return false;
                }
                return true;
            }

            /// <summary>
            /// A null or empty list returns false, and a single address opens a location map rather
            /// than a route. Errors while building or opening the URL are logged and give false.
            /// </summary>
            public static bool ShowMapWithRoute(List<string> addresses)
            {
                if (addresses == null || addresses.Count < 1)
                    return false;

                try
                {
                    string url = CreateUrlForRoute(addresses);
                    OpenWebsite(url);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogException(ex);
                    return false;
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Carries the outcome of the asynchronous ping; Success is set once in the constructor and is
    /// read-only afterwards.
    /// </summary>
    public class HasInternetCheckCompletedEventArgs : EventArgs
    {
        private bool _Success;

        public HasInternetCheckCompletedEventArgs(bool success)
        {
            _Success = success;
        }

        public bool Success
        {
            get
            {
                return _Success;
            }
        }
    }
}
