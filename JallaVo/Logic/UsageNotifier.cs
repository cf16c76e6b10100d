/*
 * Sends a usage notification when the program has been used, at most once per notifier interval.
 * NotifyProgIsUsed only raises the global MustNotify flag. Once StartNotifying has run, every tick
 * of the shared timer runs CheckIfMustNotify, which sends through the selected notifier method
 * once the interval since the last successful send has passed and at least 12 hours have passed
 * since the last attempt. A success clears the flag and records the send time. A failure leaves
 * the flag set, so a later tick retries. A change in the activated version selects the notifier
 * method again. m_LockObj guards the method choice, the attempt time and the started flag.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using JallaVo.ProgRegistration;
using MileNex;

namespace JallaVo.Logic
{
    public class UsageNotifier : IDisposable
    {
        #region Variables directly loaded

        /// <summary>
        /// The constructor is private, so every caller shares this one instance and its state.
        /// </summary>
        public static UsageNotifier Instance = new UsageNotifier();

        #endregion

        #region Variables



        #region Private

        private bool m_Started = false;
        private INotifierMethod m_Method = null;
        private object m_LockObj = new object();
        /// <summary>
        /// Holds the time of the last send attempt, whether it succeeded or not. Its starting value
        /// of 0 lets the first check pass the 12-hour gap test.
        /// </summary>
        private long m_PrevCheckTime = 0;
        /// <summary>
        /// Ticks are 100 ns each, so 432000000000 ticks is 43200 seconds.
        /// </summary>
        private static long MinTimeBetweenChecks = 432000000000; // 12 hours
        private CallCheckIfMustNotifyDelegate m_CallCheckIfMustNotify;


        #endregion

        #endregion

        #region Constructors

        private UsageNotifier()
        {
            this.m_PrevCheckTime = 0;
            this.m_CallCheckIfMustNotify = new CallCheckIfMustNotifyDelegate(this.CheckIfMustNotify);
        }

        #endregion

        #region Properties

        #region Private

        private INotifierMethod Notifier
        {
            get { return this.m_Method; }
        }

        #endregion

        #endregion

        #region Methods



        #region Public

        public void StartNotifying()
        {
            // A second call does nothing, so the handlers are attached only once.
            if (this.m_Started)
                return;

            // The method is chosen before the tick handler is attached, so the first tick already
            // sees it.
            this.FindNotifierMethodToUse();
            m_Started = true;

            JustATimer.Instance.Tick += new EventHandler(OneSecondTmr_Tick);
            FPActivation.Instance.ActivatedVersionChanged += new EventHandler(Activation_ActivatedVersionChanged);
        }

        public void StopNotifying()
        {
            if (!m_Started)
                return;

            // The lock waits for any send in progress inside CheckIfMustNotify. Any later attempt
            // then sees m_Started cleared.
            lock (m_LockObj)
            {
                // Removing works with a new delegate because delegate equality compares the target
                // and the method.
                FPActivation.Instance.ActivatedVersionChanged -= new EventHandler(Activation_ActivatedVersionChanged);
                JustATimer.Instance.Tick -= new EventHandler(this.OneSecondTmr_Tick);
                m_Started = false;
            }
        }

        public void NotifyProgIsUsed()
        {
            GlobalVariables.MustNotify = true;
        }

        public void Dispose()
        {
            this.StopNotifying();
        }

        #endregion

        #region Private

        private void FindNotifierMethodToUse()
        {
            lock (m_LockObj)
            {
                // The method is cleared first, so when no candidate is usable CheckIfMustNotify
                // returns early.
                this.m_Method = null;
                List<INotifierMethod> lMethods = new List<INotifierMethod>();
                lMethods.Add(new OnlineNotifierMethod());

                foreach (INotifierMethod im in lMethods)
                {
                    if (im.IsUsuable())
                    {
                        this.m_Method = im;
                        break;
                    }
                }
            }
        }

        private void CheckIfMustNotify()
        {
            if (this.Notifier == null)
                return;

            if (!GlobalVariables.MustNotify)
                return;

            // Example: after a successful send at 10:00 Monday with the 24-hour interval, nothing
            // is sent before 10:00 Tuesday. If an attempt at that time fails, the 12-hour gap
            // delays the retry until 22:00 Tuesday.
            if (((GlobalVariables.LastUsageNotifySend.Ticks + this.Notifier.NotificationIntervalInTicks) > DateTime.Now.Ticks) ||
                ((m_PrevCheckTime + MinTimeBetweenChecks) > DateTime.Now.Ticks))
                return;
            lock (this.m_LockObj)
            {
                // The attempt time is stamped before sending, so a failed attempt also starts the
                // 12-hour wait.
                this.m_PrevCheckTime = DateTime.Now.Ticks;
                // m_Started is checked again under the lock because StopNotifying may have cleared
                // it after this tick began.
                if (m_Started)
                    if (this.Notifier.NotifyWinking())
                    {
                        GlobalVariables.MustNotify = false;
                        GlobalVariables.LastUsageNotifySend = DateTime.Now;
                    }
            }
        }

        #region Event Handling

        private void OneSecondTmr_Tick(object sender, EventArgs e)
        {
            this.CheckIfMustNotify();
        }

        private void Activation_ActivatedVersionChanged(object sender, EventArgs e)
        {
            this.FindNotifierMethodToUse();
        }

        #endregion

        #endregion

        #endregion



        #region NotifierMethods

        #region Online Registration notifier

        private class OnlineNotifierMethod : INotifierMethod
        {
            #region Properties

            #region Public

            public long NotificationIntervalInTicks
            {
                get { return 864000000000; } // 24 hours
            }

            #endregion

            #endregion

            #region Methods

            public bool IsUsuable()
            {
                return true;
            }

            public bool NotifyWinking()
            {
                // Without an internet connection the method returns false and makes no service
                // call, but the caller still counts this as an attempt.
                if (!Internet.HasInternet())
                    return false;

                try
                {

                    Registrator r = new Registrator(UserInfo.Instance);
                    WSRegistration wsInfo = r.CreateWSRegistration();

                    using (WebService ws = new WebService())
                    {
                        WSNotifyUsageResult rRez = ws.NotifyUsageEx(wsInfo);
                        // A revocation reported by the service is applied before the success
                        // result is returned.
                        if (rRez.IsActivationRevoked)
                            FPActivation.Instance.Revoke(false);

                        return rRez.Success;
                    }
                }
                catch
                {
                }
                // This line is reached only when the service call throws; the exception becomes a
                // failed attempt.
                return false;
            }
            #endregion
        }
        #endregion
        #endregion

        #region Declarations

        private delegate void CallCheckIfMustNotifyDelegate();


        /// <summary>
        /// Each notifier gives the minimum interval between successful sends in ticks, a usability
        /// test used to select the method, and a send attempt that returns true on success.
        /// </summary>
        private interface INotifierMethod
        {
            #region Properties

            long NotificationIntervalInTicks
            {
                get;
            }

            #endregion

            #region Methods

            bool IsUsuable();
            bool NotifyWinking();

            #endregion
        }
        #endregion
    }
}
