/*
 * A dialog where the user picks how to register. Each choice button stores a RegistrationMethod
 * and closes with OK, while Cancel leaves the method at None. ShowUsuableMethods asks the
 * Registrator whether print and webservice registration are possible. It disables unusable buttons
 * and attaches the reason as error text. The save-to-file button appears only when the webservice
 * can't be used. The connection-settings link reruns these checks after the proxy editor returns
 * OK.
 */
using System;
using System.Windows.Forms;
using JallaVo.Logic;

namespace JallaVo.UI
{
	public partial class RegistrationMethodFrm : frmBase
	{
		#region Private Fields

		private RegistrationMethod m_RegistrationMethod;
		private Registrator m_Registrator; 

		#endregion

		#region CTor

		public RegistrationMethodFrm(Registrator reg)
		{
			InitializeComponent();
			// The registrator must be stored before ShowUsuableMethods runs, since that method
			// calls it.
			m_Registrator = reg;
			// None stays the result unless a choice button overwrites it, so a cancelled dialog
			// reports no method.
			this.RegistrationMethod = RegistrationMethod.None;
			ShowUsuableMethods();
			CheckAvailableFeatures();
		}

		#endregion

		#region Private Methods

		private void CheckAvailableFeatures() {
			lnllblEditCnSettings.Visible = true;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Properties

		public RegistrationMethod RegistrationMethod
		{
			get { return m_RegistrationMethod; }
			set { m_RegistrationMethod = value; }
		}

		#endregion

		#region Overriden Methods

		protected override void OnShown(EventArgs e) {
			base.OnShown(e);
			SetCorrectHeight();
		}

		private void SetCorrectHeight() {
		}
		#endregion

		private void ShowUsuableMethods() {
			string errMsg = string.Empty;
			// Clearing all error icons first keeps a recheck after proxy changes from leaving
			// stale messages on buttons that have become usable.
			this.errProv.Clear();
			if (!m_Registrator.CanUseRegistrationInfo(RegistrationMethod.Print,out errMsg)) {
				this.errProv.SetError(this.btnPrintReg, errMsg);
				this.btnPrintReg.Enabled = false;
			} else {
				this.btnPrintReg.Enabled = true;
			}

			if (!m_Registrator.CanUseRegistrationInfo(RegistrationMethod.Webservice, out errMsg)) {
				this.errProv.SetError(this.btnRegThroughWS, errMsg);
				this.btnRegThroughWS.Enabled = false;
				// Saving to file is offered as the fallback only while webservice registration is
				// unavailable; it is hidden again once the webservice check passes.
				this.btnSaveRegistration.Visible = true;
			} else {
				this.btnRegThroughWS.Enabled = true;
				this.btnSaveRegistration.Visible = false;
			}
		}

		private void lnllblEditCnSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			using (var frm = new HttpProxyEditorFrm()) {
				// Availability is rechecked only when the proxy editor confirms with OK; the
				// editor is disposed either way.
				if (frm.ShowDialog() == DialogResult.OK) {
					ShowUsuableMethods();
				}
			}
		}

		#region EventHandlings

		private void btnRegThroughWS_Click(object sender, EventArgs e)
		{
			RegistrationMethod = RegistrationMethod.Webservice;
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnEmailReg_Click(object sender, EventArgs e)
		{
		}

		private void btnPrintReg_Click(object sender, EventArgs e)
		{
			RegistrationMethod = RegistrationMethod.Print;
			DialogResult = DialogResult.OK;
			this.Close();
		}
		#endregion

		private void btnSaveRegistration_Click(object sender, EventArgs e) {
			RegistrationMethod = RegistrationMethod.SaveToFile;
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void bntCancel_Click(object sender, EventArgs e) {
			// Cancel is set explicitly; RegistrationMethod is not touched, so it keeps its None
			// value from the constructor.
			DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
