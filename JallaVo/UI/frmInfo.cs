/*
 * Dialog that shows a heading in a bordered label and a read-only, borderless rich text body, and
 * closes when its button is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JallaVo.UI
{
	public class frmInfo : frmBase
	{
        private RichTextBox txtInfo;
        private Label lblTitle;
        private GroupBox groupBox1;
        private Button btnClose;
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent has to come first because the Title and Info setters write directly
		/// into the label and text box it creates.
		/// </summary>
		public frmInfo(string title, string info)
		{
			this.InitializeComponent();

            this.Title = title;
            this.Info = info;
		}

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value;  }
        }

        public string Info
        {
            get { return txtInfo.Text; }
            set { txtInfo.Text = value; }
        }



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on the managed path, and base.Dispose runs
			// in both cases.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfo));
            this.txtInfo = new System.Windows.Forms.RichTextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // txtInfo
            //
            resources.ApplyResources(this.txtInfo, "txtInfo");
            this.txtInfo.BackColor = System.Drawing.SystemColors.Window;
            this.txtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            //
            // lblTitle
            //
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTitle.Name = "lblTitle";
            //
            // groupBox1
            //
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            //
            // btnClose
            //
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // frmInfo
            //
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtInfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoFrm";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// For a form shown with ShowDialog, Close only hides it. The caller's using block then
        /// disposes it.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
	}
}
