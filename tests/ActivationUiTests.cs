using System;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Forms;
using GenericLicense;
using JallaVo.Logic;
using JallaVo.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The start-up licence gate and the activation dialog. FPActivation here reads the program's
    /// machine-wide store (Application.ProductName falls back to JallaVo in the test domain), so
    /// for these tests it is given a store of their own, as a new start would load it.
    /// </summary>
    public class ActivationUiTests : IDisposable
    {
        const string m_Name = "JallaVoUiTest";
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly Type Act = typeof(Activation<BaseKeyData>);
        readonly object m_RealStore = Act.GetField("m_TemporaryActivationHandler", Private).GetValue(FPActivation.Instance);

        public ActivationUiTests() { Store().Remove(); NewStart(); }

        public void Dispose()
        {
            SetStore(m_RealStore);
            Store().Remove();
        }

        static IsolatedStorageFile Store()
        {
            return IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly, null, new Url("http://www." + m_Name + ".be"));
        }

        static void SetStore(object handler)
        {
            Act.GetField("m_TemporaryActivationHandler", Private).SetValue(FPActivation.Instance, handler);
            Act.GetField("m_KeyData", Private).SetValue(FPActivation.Instance, null);
        }

        // What the Activation constructor does at a start, over the test store
        static void NewStart()
        {
            var handler = new ISTemporaryActivationHandler(m_Name, ProgramSettings.Instance);
            handler.Initialize();
            SetStore(handler);
            Act.GetMethod("CheckIfTrialPeriodMustBeSet", Private).Invoke(FPActivation.Instance, null);
        }

        static TemporaryActivationHandler Handler { get { return FPActivation.Instance.TempActivationHandler; } }

        // Runs action while a timer closes each dialog it opens; gives the types of the dialogs
        static Type[] CloseDialogs(Action action)
        {
            var shown = new System.Collections.Generic.List<Type>();
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (top != null) { shown.Add(top.GetType()); top.Close(); }
                };
                timer.Start();
                action();
            }
            return shown.ToArray();
        }

        static bool CheckActivation()
        {
            bool ok = false;
            Type[] shown = CloseDialogs(() => ok = (bool)typeof(frmMain).Assembly.GetType("JallaVo.Program")
                .GetMethod("CheckActivation", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            Assert.Equal(ok ? typeof(frmActivationReminder) : typeof(ActivationFrm), shown.Single());
            return ok;
        }

        [Fact]
        public void RunningTrialShowsTheReminderAndStarts()
        {
            Assert.True(FPActivation.Instance.InTrial);
            Assert.True(CheckActivation());
        }

        /// <summary>
        /// An expired trial, and one with a stored number that fails the check (the trial record
        /// then is not the active one), ask for activation at a new start and refuse it.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ExpiredTrialShowsActivationAndRefusesTheStart(bool storedNumber)
        {
            Store().Remove();
            SetStore(new ISTemporaryActivationHandler(m_Name, ProgramSettings.Instance));
            Handler.SetActivationPeriod(DateTime.Now.AddDays(-31), Activation<BaseKeyData>.TrialPeriod, SerialNumber.Null, null, null, false);
            if (storedNumber)
                Handler.SetActivationForInfinitePeriod(new SerialNumber("QUJDREVGR0hJSktMTU5PUA=="), "Acme", 0, false);
            NewStart();
            Assert.False(FPActivation.Instance.IsActivationActive);
            Assert.False(CheckActivation());
        }

        [Theory]
        [InlineData("")]
        [InlineData("ABCDE-12345-FGHIJ-67890")]
        public void ActivationCtrlRefusesAKeyAndKeepsTheTrial(string key)
        {
            DateTime start = Handler.TempActivation.Start;
            using (var frm = new ActivationFrm())
            {
                frm.Show();
                frm.Controls.Find("txtKey", true)[0].Text = key;
                Assert.Equal("MessageBoxForm", CloseDialogs(((Button)frm.Controls.Find("btnActivate", true)[0]).PerformClick).Single().Name);
            }
            NewStart();
            Assert.True(FPActivation.Instance.InTrial && !FPActivation.Instance.IsActivated);
            Assert.Equal(start, Handler.TempActivation.Start);
        }
    }
}
