/*
 * Shows the product's activation state in exactly one of three labels: fully activated, remaining
 * trial or temporary days, or expired. It also sets the continue button to continue or exit text.
 * Init saves the labels' designer texts as format strings, then UpdateInfo and UpdateContinueBtn
 * fill them in. After a successful activation dialog, both run again from the saved formats.
 */
using System;
using System.Windows.Forms;

namespace JallaVo.UI
{
    public partial class frmExpirationRemainder : frmBase
    {
        /// <summary>
        /// These hold the original resource texts, because UpdateInfo overwrites the label texts
        /// and must reformat from the placeholders on every call.
        /// </summary>
        private string RemainingFormat;
        private string ExpiredFormat;
        private string FullActivatedFormat;

        public frmExpirationRemainder()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            Init();
        }

        private void Init()
        {
            RemainingFormat = lblRemainingTime.Text;
            ExpiredFormat = lblExpired.Text;
            FullActivatedFormat = lblFullActivated.Text;

            Text = string.Format(Text, this.ProductName);

            UpdateInfo();

            UpdateContinueBtn();
        }

        private void UpdateInfo()
        {
            // All three labels are hidden first, so a refresh after activation never leaves a
            // stale label showing.
            lblExpired.Visible = false;
            lblRemainingTime.Visible = false;
            lblFullActivated.Visible = false;

            Logic.FPActivation a_Act = Logic.FPActivation.Instance;

            // Active and not in trial gives the full label, active in trial or temporary gives the
            // remaining days, and anything else gives the expired label.
            if (a_Act.IsActivationActive && !a_Act.IsInTrialOrTempActivated)
            {
                lblFullActivated.Text = string.Format(FullActivatedFormat, this.ProductName, a_Act.Title);
                lblFullActivated.Visible = true;
            }
            else if (a_Act.IsActivationActive)
            {
                // Here the product name is {0} and the whole-day count (rounded up) is {1}.
                lblRemainingTime.Text = string.Format(RemainingFormat, this.ProductName, Math.Ceiling(new System.TimeSpan(a_Act.RemainingTimeInTicks).TotalDays));
                lblRemainingTime.Visible = true;
            }
            else
            {
                lblExpired.Text = string.Format(ExpiredFormat, this.ProductName);
                lblExpired.Visible = true;
            }
        }

        private void UpdateContinueBtn()
        {
            // The button is always enabled; only its text changes, and clicking it simply closes
            // the form in both cases.
            btnContinueExit.Enabled = true;
            if (Logic.FPActivation.Instance.IsActivationActive)
                btnContinueExit.Text = string.Format(Logic.ResLocator.GetResStr("Res_ContinueProgram"), this.ProductName);
            else
                btnContinueExit.Text = string.Format(Logic.ResLocator.GetResStr("Res_ExitProgram"), this.ProductName);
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
                    this.UpdateInfo();
                    this.UpdateContinueBtn();
                }
            }
        }
    }
}
