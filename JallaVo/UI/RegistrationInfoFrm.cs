/*
 * A dialog that hosts a user-info control and a register button. The button disables itself,
 * delegates to the control's Register and turns its true or false result into an OK or Cancel
 * dialog result before closing.
 */
using System;
using System.Windows.Forms;
using MileNex;
using JallaVo.Logic;

namespace JallaVo.UI
{
	public partial class RegistrationInfoFrm : frmBase
	{
		public RegistrationInfoFrm(UserInfo userInfo) {
			InitializeComponent();
			// The UserInfo is only handed to the control at run time, so the designer can open the
			// form without it.
			if (!this.IsRealDesignerMode())
				userInfoCtrl.UserInfo2Edit = userInfo;
		}

		#region Private Methods

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Public Methods

		public bool Register() {
			return userInfoCtrl.Register();
		}

		#endregion

		#region EventHandlings

		private void btnRegister_Click(object sender, EventArgs e) {
			try {
				btnRegister.Enabled = false;
				if (Register())
					DialogResult = DialogResult.OK;
				else DialogResult = DialogResult.Cancel;
				btnRegister.Enabled = true;
				this.Close();
			} catch (Exception exp) {
				// On failure the form stays open and the button is re-enabled, letting the user
				// correct input and retry.
				MessageBox.Show(exp.Message,GlobalVariables.ProgramName);
				btnRegister.Enabled = true;
			}
		}

		#endregion
	}
}
