/*
 * Loads the proxy and its on or off flag from HttpProxySettings into the editor and the check box,
 * and enables the editor only while the box is checked. The dialog sizes itself around the editor
 * and follows its later size changes. OK validates and stores the proxy only when the box is
 * checked. Turning the box off keeps the stored proxy and clears only UseProxy. Cancel leaves
 * HttpProxySettings untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JallaVo.Logic;

namespace JallaVo.UI
{
    /// <summary>
    /// Dialog around HttpProxyEditor: switches the proxy on or off and stores the edited proxy in
    /// HttpProxySettings on OK.
    /// </summary>
    public class HttpProxyEditorFrm : frmBase
    {
        private CheckBox chkUseProxy;
        private HttpProxyEditor editor;
        private Button btnOK;
        private Button btnCancel;

        public HttpProxyEditorFrm()
        {
            InitializeComponent();

            this.editor.Proxy = HttpProxySettings.GetProxy();
            this.chkUseProxy.Checked = HttpProxySettings.UseProxy;
            // chkUseProxy_CheckedChanged keeps this in step after every later change of the box.
            this.editor.Enabled = this.chkUseProxy.Checked;
            // Hooked only now: a resize while the controls are still being added would shift the
            // anchored buttons.
            this.editor.SizeChanged += new EventHandler(this.editor_SizeChanged);
            this.FitToEditor();
        }

        /// <summary>
        /// The editor changes its height with the sections it shows; the dialog follows it.
        /// </summary>
        private void FitToEditor()
        {
            // The width is the editor's right edge plus a 12-pixel margin, but at least 320. The
            // height leaves 47 pixels below the editor for the buttons, which are anchored
            // bottom-right and move with it. For example, an editor ending at 290, 200 gives a
            // client size of 320 x 247, which puts the buttons at 212, 12 pixels from each edge.
            this.ClientSize = new Size(Math.Max(this.editor.Right + 12, 320), this.editor.Bottom + 47);
        }

        private void editor_SizeChanged(object sender, EventArgs e)
        {
            this.FitToEditor();
        }

        private void chkUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            this.editor.Enabled = this.chkUseProxy.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.chkUseProxy.Checked)
            {
                // An invalid proxy keeps the dialog open with the errors shown.
                if (!this.editor.IsValid())
                    return;

                // The editor's own Save runs before its Proxy is handed to SetProxy.
                this.editor.Save();
                HttpProxySettings.SetProxy(this.editor.Proxy);
            }
            // This runs in both cases. With the box cleared, the proxy saved earlier stays in
            // HttpProxySettings and only the flag goes off.
            HttpProxySettings.UseProxy = this.chkUseProxy.Checked;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.chkUseProxy = new CheckBox();
            this.editor = new HttpProxyEditor();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // chkUseProxy
            // 
            this.chkUseProxy.AutoSize = true;
            this.chkUseProxy.Location = new Point(12, 12);
            this.chkUseProxy.Name = "chkUseProxy";
            this.chkUseProxy.TabIndex = 0;
            this.chkUseProxy.Text = "Use a proxy server for internet connections";
            this.chkUseProxy.UseVisualStyleBackColor = true;
            this.chkUseProxy.CheckedChanged += new EventHandler(this.chkUseProxy_CheckedChanged);
            // 
            // editor
            // 
            this.editor.Location = new Point(12, 38);
            this.editor.Name = "editor";
            this.editor.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(152, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(233, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // HttpProxyEditorFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 35);
            this.Controls.Add(this.chkUseProxy);
            this.Controls.Add(this.editor);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HttpProxyEditorFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Proxy settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
