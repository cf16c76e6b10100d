using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using JallaVo.Logic;
using JallaVo.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Classes that name this collection share one StandIn, built before the first test and
    /// disposed after the last. Its tests never run alongside other collections, because they
    /// change process-wide environment variables and flags.
    /// </summary>
    [CollectionDefinition("Registration", DisableParallelization = true)]
    public class RegistrationCollection : ICollectionFixture<RegistrationTests.StandIn> { }

    /// <summary>
    /// Registration and usage notice against the web service stand-in (stubs/websvc), started for
    /// these tests. The program's user data goes to a folder of its own; its stored flags are put
    /// back afterwards.
    /// </summary>
    [Collection("Registration")]
    public class RegistrationTests
    {
        public class StandIn : IDisposable
        {
            private readonly Process _Server;
            /// <summary>
            /// Field initializers run before the constructor body, so this holds the variable
            /// before the constructor replaces it; the same holds for the flags and date below.
            /// </summary>
            private readonly string _Xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            private readonly bool _Sent = GlobalVariables.HasRegistrationInfoBeenSend, _MustNotify = GlobalVariables.MustNotify;
            private readonly DateTime _LastNotice = GlobalVariables.LastUsageNotifySend;
            public readonly string Data = Path.Combine(Path.GetTempPath(), "ws_" + Guid.NewGuid().ToString("N"));
            public readonly string Url;

            public StandIn()
            {
                // Set before anything reads it, so user data written during the tests lands under
                // Data and is deleted with it.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Data, "user"));
                // The script gets its data folder and a port argument; the address actually used
                // is read back from its output below.
                _Server = Process.Start(new ProcessStartInfo("python3",
                    string.Format("\"{0}\" \"{1}\" --port 0", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "websvc.py"), Data))
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                // Standard error is redirected, so it is read asynchronously and thrown away; an
                // unread pipe could fill and stall the script.
                _Server.ErrorDataReceived += (s, e) => { };
                _Server.BeginErrorReadLine();
                // Blocks until the script prints its first line, which becomes the base URL; if
                // the script ends without output this is null.
                Url = _Server.StandardOutput.ReadLine();
                Environment.SetEnvironmentVariable("JALLAVO_WEBSERVICE_URL", Url);
                Environment.SetEnvironmentVariable("JALLAVO_INTERNET_PROBE_URL", Url);
            }

            public string[] Calls(string method)
            {
                return Directory.GetFiles(Data, method + "-*.xml");
            }

            public void Dispose()
            {
                // The process is waited for before Data is deleted, so the folder is not removed
                // while the script can still write to it.
                _Server.Kill();
                _Server.WaitForExit();
                Directory.Delete(Data, true);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", _Xdg);
                GlobalVariables.HasRegistrationInfoBeenSend = _Sent;
                GlobalVariables.MustNotify = _MustNotify;
                GlobalVariables.LastUsageNotifySend = _LastNotice;
            }
        }

        private static readonly XNamespace Ns = "http://OPPRegistration.org/";
        private readonly StandIn _StandIn;

        /// <summary>
        /// xUnit builds a new instance for every test, so each one starts with the sent flag
        /// cleared, whatever an earlier test left.
        /// </summary>
        public RegistrationTests(StandIn standIn)
        {
            _StandIn = standIn;
            GlobalVariables.HasRegistrationInfoBeenSend = false;
        }

        private static UserInfo User(string company, string mail)
        {
            return new UserInfo { CompanyName = company, CompanyAddress = "Kerkstraat 1", CompanyCity = "Gent",
                                  CompanyZipCode = "9000", CompanyMail = mail, UserName = "Jan Peeters" };
        }

        [Fact]
        public void RegisterSendsTheTypedValuesAndMarksThemSent()
        {
            Assert.True(new Registrator(User("Acme & Zonen", "info@acme.be")).SendRegistrationInfo(RegistrationMethod.Webservice));

            // Single fails unless the shared Data folder holds exactly one Register file and that
            // file holds exactly one matching element.
            XElement r = XDocument.Load(_StandIn.Calls("Register").Single()).Descendants(Ns + "r").Single();
            Assert.Equal("Acme & Zonen", (string)r.Element(Ns + "CompanyName"));
            Assert.Equal("info@acme.be", (string)r.Element(Ns + "CompanyEmail"));
            Assert.Equal("Jan Peeters", (string)r.Element(Ns + "UserName"));
            Assert.True(GlobalVariables.HasRegistrationInfoBeenSend);
        }

        [Fact]
        public void RegisterWithTheServiceDownFailsAndKeepsItUnsent()
        {
            Environment.SetEnvironmentVariable("JALLAVO_WEBSERVICE_URL", "http://127.0.0.1:9/webservice.asmx");
            try
            {
                Exception ex;
                Assert.False(new Registrator(User("Acme", "info@acme.be")).SendRegistrationInfo(RegistrationMethod.Webservice, out ex));
                // The out exception carries the program's localized not-available text.
                Assert.Equal(ResLocator.GetResStr("RES_ERR_RegWsNotAvailable"), ex.Message);
                Assert.False(GlobalVariables.HasRegistrationInfoBeenSend);
            }
            finally
            {
                Environment.SetEnvironmentVariable("JALLAVO_WEBSERVICE_URL", _StandIn.Url);
            }
        }

        [Theory]
        [InlineData("", "info@acme.be")]
        [InlineData("Acme", "info@acme")]
        public void RegisterRefusesAnEmptyCompanyOrAMalformedEmail(string company, string mail)
        {
            // ThrowsAny accepts any exception type, so only the message, the fill-in-all-info
            // resource text, is pinned.
            using (var ctrl = new UserInfoCtrl { UserInfo2Edit = User(company, mail) })
                Assert.Equal(ResLocator.GetResStr("Res_Err_FillInAllInfo"), Assert.ThrowsAny<Exception>(() => ctrl.Register()).Message);
        }

        [Fact]
        public void ProxyEditorRefusesAnAddressThatIsNoUri()
        {
            using (var editor = new HttpProxyEditor())
            {
                var url = (TextBox)editor.Controls.Find("txtHttpUrl", true)[0];
                // Text with a space is not a URI: IsValid is false and Save leaves Proxy unset.
                url.Text = "proxy host";
                Assert.False(editor.IsValid());
                editor.Save();
                Assert.Null(editor.Proxy);

                url.Text = "http://proxy.example.com";
                editor.Save();
                Assert.Equal("http://proxy.example.com/", editor.Proxy.Address.ToString());
            }
        }

        /// <summary>
        /// The wait screen shown while registering: a pending one must not keep the program
        /// running after its main window has closed.
        /// </summary>
        [Fact]
        public void APendingWaitScreenDoesNotKeepTheProgramRunning()
        {
            WaitScreen.CreateDelayedWaitingScreen(null, "Please wait", 60);
            // The screen's thread is read from a private static field by name; renaming that field
            // breaks this test.
            var screen = (Thread)typeof(WaitScreen).GetField("m_ThrShowWaitScreen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            try
            {
                Assert.True(screen.IsBackground);
            }
            finally
            {
                WaitScreen.HideLoadingScreen(true);
            }
        }

        /// <summary>
        /// The service answers that the activation is revoked: on a program that is not activated
        /// that changes nothing. A second use the same day sends no notice.
        /// </summary>
        [Fact]
        public void UsageNoticeIsSentOnceADay()
        {
            File.WriteAllText(Path.Combine(_StandIn.Data, "revoke"), "");
            GlobalVariables.LastUsageNotifySend = DateTime.MinValue;
            bool changed = false;
            EventHandler onChange = (s, e) => changed = true;
            FPActivation.Instance.ActivatedVersionChanged += onChange;
            UsageNotifier.Instance.NotifyProgIsUsed();
            UsageNotifier.Instance.StartNotifying();
            try
            {
                // The timer thread clears MustNotify, then stamps the send: wait for the stamp.
                Assert.True(SpinWait.SpinUntil(() => GlobalVariables.LastUsageNotifySend.Date == DateTime.Today, 15000));
                Assert.False(GlobalVariables.MustNotify);
                Assert.Single(_StandIn.Calls("NotifyUsageEx"));
                Assert.False(changed);
                Assert.True(FPActivation.Instance.IsActivationActive);

                UsageNotifier.Instance.NotifyProgIsUsed();
                // The pause lets the timer run again; with today's stamp already set, no second
                // notice goes out and MustNotify stays set.
                Thread.Sleep(2500);
                Assert.Single(_StandIn.Calls("NotifyUsageEx"));
                Assert.True(GlobalVariables.MustNotify);
            }
            finally
            {
                UsageNotifier.Instance.StopNotifying();
                // The activation object outlives the test, so the handler is removed, and the
                // revoke file is deleted so it does not reach later calls.
                FPActivation.Instance.ActivatedVersionChanged -= onChange;
                File.Delete(Path.Combine(_StandIn.Data, "revoke"));
            }
        }
    }
}
