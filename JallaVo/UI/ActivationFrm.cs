/*
 * Hosts an activation control in a fixed dialog. From construction until disposal the form listens
 * to the activation singleton's version-changed event. When that event fires, a flag is set and
 * the cancel button is relabelled, so closing through that button reports OK only after an
 * activation. The window height follows the control's height.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JallaVo.Logic;

namespace JallaVo.UI
{
    public class ActivationFrm : frmBase
    {
        #region Private fields
            private System.ComponentModel.Container components;

            private System.Windows.Forms.GroupBox groupBox1;
            private System.Windows.Forms.Button btnCancel;

            private ActivationCtrl activationCtrl;

            private bool m_Activated;
        #endregion Private fields

    #region Constructors
        public ActivationFrm()
        {
            InitializeComponent();

            // Subscribing to the singleton keeps this form reachable, so Dispose removes the
            // handler.
            FPActivation.Instance.ActivatedVersionChanged += Activation_ActivatedVersionChanged;
        }
        #endregion Constructors

    #region Methods

        #region Form methods

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                FPActivation.Instance.ActivatedVersionChanged -= Activation_ActivatedVersionChanged;

                if ( components != null ) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        private void Activation_ActivatedVersionChanged( object sender, EventArgs e )
        {
            // This flag is read by btnCancel_Click to choose the dialog result.
            m_Activated = true;

            btnCancel.Text = ResLocator.GetResStr( "Res_Btn_Close" );
        }
        #endregion Form methods

        #region Events
            private void btnCancel_Click(object sender, System.EventArgs e)
            {
                if ( m_Activated )
                {
                    DialogResult = DialogResult.OK;
                }

                Close();
            }
        #endregion Events
    #endregion Methods

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivationFrm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.activationCtrl = new JallaVo.UI.ActivationCtrl();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// activationCtrl
			// 
			resources.ApplyResources(this.activationCtrl, "activationCtrl");
			this.activationCtrl.Name = "activationCtrl";
			this.activationCtrl.SizeChanged += new System.EventHandler(this.activationCtrl_SizeChanged);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ActivationFrm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.activationCtrl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ActivationFrm";
			this.ResumeLayout(false);

		}
		#endregion

        private void activationCtrl_SizeChanged(object sender, EventArgs e)
        {
            // The window's non-client height is kept and the control's height is added: window 300
            // with client 270 leaves 30, so a 400-high control gives 430.
            Height = Height - ClientSize.Height + activationCtrl.Height;
        }    }	// end of class ActivationFrm
}
