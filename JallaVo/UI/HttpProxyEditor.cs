/*
 * A user control that edits a WebProxy. Assigning Proxy clears the fields and fills them from that
 * proxy, and Save replaces the stored proxy with a new one built from the fields, but only once
 * IsValid passes. OnValidating marks an empty or unparseable address, and empty credential fields
 * when credentials are used, through the error provider. The control's height is recomputed from
 * its panels whenever CanSetCredentials or CanSetExcludeList changes or its visibility changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using JallaVo.Logic;
using System.Net;

namespace JallaVo.UI
{
    public partial class HttpProxyEditor : UserControl
    {
        /// <summary>
        /// Holds the proxy last assigned or saved; Save swaps in a newly built WebProxy rather than
        /// changing the object that was assigned.
        /// </summary>
        private WebProxy m_Proxy
            = null;
        private bool m_CanSetCredentials = true;
        private bool m_CanSetExcludeList = true;

        public HttpProxyEditor()
        {
            InitializeComponent();
            // Validation runs when focus leaves a field, but focus may still move away from an
            // invalid one.
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            // Starts from the cleared defaults: empty address, port 80, credentials off and no
            // exceptions.
            this.ShowProxySettingsForUse(null, false);
        }

        #region Properties
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
        DefaultValue(true)
        ]
        public bool CanSetCredentials
        {
            get { return this.m_CanSetCredentials; }
            set
            {
                // Returning early skips the height recalculation when the value does not change.
                if (this.CanSetCredentials == value)
                    return;
                this.m_CanSetCredentials = value;
                this.CaclulateHeight();
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
        DefaultValue(true)
        ]
        public bool CanSetExcludeList
        {
            get { return this.m_CanSetExcludeList; }
            set
            {
                if (this.CanSetExcludeList == value)
                    return;
                this.m_CanSetExcludeList = value;
                this.CaclulateHeight();
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public WebProxy Proxy
        {
            get { return this.m_Proxy; }
            set
            {
                m_Proxy = value;
                // Bypass entries are shown as stored, without unescaping.
                this.ShowProxySettingsForUse(m_Proxy, false);
            }
        }
        #endregion


        /// <summary>
        /// Sums the address panel with each panel the flags allow: for example, panels of 50, 80
        /// and 60 give 190, or 110 with CanSetCredentials false.
        /// </summary>
        private void CaclulateHeight()
        {
            int h = 0;
            h += this.pnlAddress.Height;
            if (this.CanSetCredentials)
                h += this.pnlUseCredentials.Height;
            if (this.CanSetExcludeList)
                h += this.pnlExcludeList.Height;
            this.Height = h;
        }

        public bool IsValid()
        {
            // A disabled editor counts as valid, so Save still rebuilds the proxy from its fields.
            if (!this.Enabled)
                return true;

            CancelEventArgs ce = new CancelEventArgs();
            // OnValidating is raised directly with fresh arguments so the field checks it makes
            // can be read back from ce.Cancel.
            this.OnValidating(ce);
            return this.Validate() && this.ValidateChildren() && !ce.Cancel;
        }

        public void Save()
        {
            // Invalid input leaves the stored proxy unchanged; only the error marks show why.
            if (!this.IsValid())
                return;

            this.m_Proxy = this.BuildProxySettingsForUse();
        }

        private WebProxy BuildProxySettingsForUse()
        {
            WebProxy wProxy = new WebProxy();
            try
            {
                UriBuilder ub = new UriBuilder(this.txtHttpUrl.Text);
                ub.Port = (int)this.numHttpPort.Value;
                wProxy.Address = ub.Uri;
            }
            catch
            {
                // Text that UriBuilder cannot parse leaves the proxy with no address instead of
                // throwing.
                wProxy.Address = null;
            }

            // write exception
            string sep = GlobalVariables.ListSeperator;
            // Empty segments are dropped, so blank text yields an empty bypass list.
            wProxy.BypassList = this.txtProxyExceptions.Text.Split(new string[] { sep }, StringSplitOptions.RemoveEmptyEntries);

            // Credentials follow only the checkbox, whether or not CanSetCredentials is set.
            if (this.chkUseCredentials.Checked)
            {
                wProxy.Credentials = new NetworkCredential(this.txtHttpUserName.Text,
                                                           this.txtHttpPassword.Text);
            }

            return wProxy;
        }

        private void ClearProxySettingsForUse()
        {
            this.txtHttpUrl.Text = string.Empty;
            this.numHttpPort.Value = 80;
            this.chkUseCredentials.Checked = false;
            this.txtHttpUserName.Text = string.Empty;
            this.txtHttpPassword.Text = string.Empty;
            this.txtProxyExceptions.Text = string.Empty;
        }

        private void ShowProxySettingsForUse(WebProxy wProxy, bool unescapeException)
        {
            this.ClearProxySettingsForUse();
            if (wProxy == null)
                return;

            if (wProxy.Address != null)
            {
                UriBuilder ub = new UriBuilder(wProxy.Address);
                string address = ub.Uri.Host + ub.Uri.AbsolutePath;
                this.txtHttpUrl.Text = address.TrimEnd(new char[] { '\\', '/' });
                this.numHttpPort.Value = ub.Uri.Port;
            }
            // Only NetworkCredential instances fill the credential fields; any other credentials
            // leave the checkbox clear.
            if (wProxy.Credentials is NetworkCredential)
            {
                NetworkCredential credential = wProxy.Credentials as NetworkCredential;
                this.chkUseCredentials.Checked = true;
                this.txtHttpUserName.Text = credential.UserName;
                this.txtHttpPassword.Text = credential.Password;
            }

            string BypassList = string.Empty;
            string sep = GlobalVariables.ListSeperator;
            foreach (string s in wProxy.BypassList)
            {
                if (unescapeException)
                    BypassList += this.UnescapeException(s) + sep;
                else
                    BypassList += s + sep;
            }
            // Each entry was followed by a separator, so the trailing one is cut off: entries a
            // and b give "a", separator, "b".
            if (BypassList.Length > 0)
                BypassList = BypassList.Substring(0, BypassList.Length - sep.Length);
            this.txtProxyExceptions.Text = BypassList;
        }

        private string UnescapeException(string exception)
        {
            if (exception == null)
                return null;
            return exception.Replace("\\\\", "\\").Replace("\\.", ".").Replace("$", "");
        }

        private void chkUseCredentials_CheckedChanged(object sender, EventArgs e)
        {
            // The user name and password can be edited only while the checkbox is checked.
            this.pnlHttpCredentials.Enabled = this.chkUseCredentials.Checked;
        }

        #region Overiden Methods
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            this.CaclulateHeight();
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            base.OnValidating(e);


            // Clearing first removes marks from fields corrected since the last check.
            this.errProv.Clear();
            // Empty credentials are refused only when credentials are both allowed and switched
            // on.
            if (this.CanSetCredentials && this.chkUseCredentials.Checked)
            {
                if (string.IsNullOrEmpty(this.txtHttpUserName.Text))
                {
                    this.errProv.SetError(this.txtHttpUserName, "*");
                    e.Cancel = true;
                }
                if (string.IsNullOrEmpty(this.txtHttpPassword.Text))
                {
                    this.errProv.SetError(this.txtHttpPassword, "*");
                    e.Cancel = true;
                }
            }
            if (string.IsNullOrEmpty(this.txtHttpUrl.Text))
            {
                this.errProv.SetError(this.txtHttpUrl, "*");
                e.Cancel = true;
            }
            else
            {
                try
                {
                    // Built as BuildProxySettingsForUse builds it, so an address that would be saved
                    // as no address at all is refused here.
                    UriBuilder ub = new UriBuilder(this.txtHttpUrl.Text);
                    ub.Port = (int)this.numHttpPort.Value;
                    Uri uri = ub.Uri;
                }
                catch (Exception ex)
                {
                    // The parser's message becomes the error text on the address field.
                    this.errProv.SetError(this.txtHttpUrl, ex.Message);
                    e.Cancel = true;
                }
            }
        }
        #endregion
    }
}
