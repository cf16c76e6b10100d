/*
 * Shows a reminder dialog for a product that is not yet activated. It fills the product name and
 * remaining trial days into the resource texts once the control is created. A one-second timer
 * counts m_TimePassed up, and UpdateContinueBtn keeps the continue button disabled with a
 * countdown until WaitTime has passed. A successful activation through ActivationFrm enables the
 * button at once.
 */
using System;
using System.Windows.Forms;

namespace JallaVo.UI
{
    public partial class frmActivationReminder : frmBase
    {
        /// <summary>
        /// Seconds the continue button stays disabled while the product is unactivated; the
        /// countdown shows (5) down to (0), and the button is enabled on the sixth tick.
        /// </summary>
        private static readonly int WaitTime = 5;

        private Timer m_CountDownTmr;
        private int m_TimePassed;

        public frmActivationReminder()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Init formats the texts that InitializeComponent applied from resources, so it has to
            // run after them.
            Init();
        }

        private void Init()
        {
            Text = string.Format(Text, Application.ProductName);

            btnActivate.Text = string.Format(btnActivate.Text, Application.ProductName);
            // Started days count as whole days, so a new 30-day trial shows 30.
            lblRemainingTime.Text = string.Format(lblRemainingTime.Text, Math.Ceiling(new System.TimeSpan(Logic.FPActivation.Instance.RemainingTimeInTicks).TotalDays), Application.ProductName);

            // The timer is created only here and is stopped and disposed in Dispose.
            m_CountDownTmr = new Timer();
            m_CountDownTmr.Interval = 1000;
            m_CountDownTmr.Tick += new EventHandler(CountDownTmr_Tick);
            m_CountDownTmr.Start();

            UpdateContinueBtn();
        }
        private void UpdateContinueBtn()
        {
            if (Logic.FPActivation.Instance.IsActivated == true)
            {
                btnContinueExit.Enabled = true;
                btnContinueExit.Text = string.Format(Logic.ResLocator.GetResStr("Res_ContinueProgram"), Application.ProductName);
            }
            else
            {
                // Uses >= so that "(0)" still shows as disabled: with WaitTime 5, m_TimePassed 0
                // to 5 shows (5) to (0), and at 6 the difference is -1, which enables the button.
                if (WaitTime - m_TimePassed >= 0)
                {
                    btnContinueExit.Enabled = false;
                    btnContinueExit.Text = string.Format("({0})", WaitTime - m_TimePassed);
                }
                else
                {
                    btnContinueExit.Enabled = true;
                    btnContinueExit.Text = Logic.ResLocator.GetResStr("Res_ContinueTrail");
                }
            }
        }
        private void CountDownTmr_Tick(object sender, EventArgs e)
        {
            m_TimePassed++;
            this.UpdateContinueBtn();
            // Stops on the tick that enabled the button (m_TimePassed 6), so no later tick
            // rewrites its text.
            if (this.m_TimePassed > WaitTime)
                this.m_CountDownTmr.Stop();
        }

        private void btnContinueExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            using (ActivationFrm a_FRM = new ActivationFrm())
            {
                if (a_FRM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only on success does the label switch from remaining days to the activated
                    // title; otherwise it keeps the trial text.
                    if (Logic.FPActivation.Instance.IsActivated)
                        lblRemainingTime.Text = string.Format("{0}: {1}", Logic.ResLocator.GetResStr("Res_ActivatedVersion"), Logic.FPActivation.Instance.Title);

                    // The activate button is disabled after any OK result, while the continue
                    // button follows the current IsActivated value.
                    btnActivate.Enabled = false;
                    UpdateContinueBtn();
                }
            }
        }
    }
}
