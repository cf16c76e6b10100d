/*
 * Edits a SkyDrive destination: each newly set destination gets a SkyDriveHelper, an attempt to
 * reconnect with its stored tokens, and a redraw of the account. Sign-in either follows the
 * sign-in page straight to its landing address or takes a pasted one, and hands it to
 * ConnectAsync. The result comes back through ConnectionResult and is redrawn on the UI thread.
 * Sub-folders load when their node is expanded, and the chosen folder is kept in _Folder until
 * Save writes its ID and name. Sign-out clears the tokens held in the destination.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows.Forms;
using DorroTia.SharedContracts;
using FileProcessor.Connector.SkyDrive.Logic;
using FileProcessor.Connector.SkyDrive.Logic.SkyDriveObjects;
using FileProcessor.Infrastructure.BaseImplementations.Forms;

namespace FileProcessor.Connector.SkyDrive.UI
{
    /// <summary>
    /// Options of a SkyDrive destination: sign-in, the folder and the quota. The session stores the
    /// tokens in the edited destination; Save writes the chosen folder.
    /// </summary>
    public class ucSkyDriveFileDestination : ucBaseFileDestinationCtrl
    {
        /// <summary>
        /// Null while the destination is not a SkyDrive one; btnSignIn_Click returns early in that
        /// case.
        /// </summary>
        private SkyDriveHelper _Helper;
        // The chosen folder; Mono's TreeView forgets its selected node once the dialog has closed.
        private IFolder _Folder;

        private Label lblAddress;
        private TextBox txtAddress;
        private Button btnSignIn;
        private Button btnSignOut;
        private Label lblStatus;
        private Label lblFolder;
        private TreeView tvFolders;
        private Label lblQuota;

        public ucSkyDriveFileDestination()
        {
            InitializeComponent();
            this.Title = "Microsoft SkyDrive";
        }

        private ISkyDriveFileDestination SkyDriveFileDst
        {
            get { return this.FileDestination as ISkyDriveFileDestination; }
        }

        protected override void OnFileDestinationChanged()
        {
            base.OnFileDestinationChanged();
            // Reset first so a non-SkyDrive destination shows "Not signed in" and nothing of the
            // previous destination.
            _Helper = null;
            ShowAccount(false);
            if (SkyDriveFileDst == null)
                return;

            _Helper = new SkyDriveHelper(SkyDriveFileDst);
            _Helper.Session.ConnectionResult += Session_ConnectionResult;
            // An empty token skips the check; a null token or any failure while checking is caught
            // and counts as not connected.
            bool connected = false;
            try
            {
                // Renews an expired access token with the refresh token.
                connected = SkyDriveFileDst.AccessToken.Length > 0 && _Helper.Session.CheckConnected(true);
            }
            catch { }
            ShowAccount(connected);
        }

        public override void Save()
        {
            base.Save();
            // _Folder comes first; the tree's own selection is only the fallback.
            IFolder folder = _Folder ?? ((this.tvFolders.SelectedNode == null) ? null : this.tvFolders.SelectedNode.Tag as IFolder);
            // With no folder chosen, the destination keeps its earlier FolderId and FolderName.
            if (SkyDriveFileDst == null || folder == null)
                return;
            SkyDriveFileDst.FolderId = folder.ID;
            SkyDriveFileDst.FolderName = folder.Name;
        }

        /// <summary>
        /// Shows the user, the folder tree and the quota of the signed-in account, or clears them.
        /// </summary>
        private void ShowAccount(bool connected)
        {
            this.tvFolders.Nodes.Clear();
            // Cleared along with the tree so Save can't write a folder from the previous account
            // or destination.
            _Folder = null;
            this.lblQuota.Text = string.Empty;
            this.btnSignOut.Enabled = connected;
            this.lblStatus.Text = connected ? "Signed in as " + _Helper.Session.UserInfo.name : "Not signed in";
            string folderName = (SkyDriveFileDst == null) ? null : SkyDriveFileDst.FolderName;
            this.lblFolder.Text = string.IsNullOrEmpty(folderName) ? "Folder:" : "Folder: " + folderName;
            if (!connected)
                return;

            // A failed listing replaces the user name with its message; the quota is still read.
            try
            {
                // The root gets a node of its own, so a destination saved on the root folder is
                // selected too.
                TreeNode root = AddFolderNode(this.tvFolders.Nodes, new Folder() { ID = _Helper.RootFolder, Name = "SkyDrive" });
                AddFolderNodes(root, _Helper.GetAllRootFoldersAsIFolder());
                root.Expand();
            }
            catch (Exception ex)
            {
                this.lblStatus.Text = ex.Message;
            }

            // Item1 is the total and Item2 the free space, e.g. (25, 7.5) shows "7.5 GB free of 25
            // GB".
            var quota = _Helper.GetStorageQuotaInGB();
            if (quota != null)
                this.lblQuota.Text = string.Format("{0:0.##} GB free of {1:0.##} GB", quota.Item2, quota.Item1);
        }

        private TreeNode AddFolderNode(TreeNodeCollection nodes, IFolder folder)
        {
            TreeNode node = nodes.Add(folder.Name);
            node.Tag = folder;
            // Reselects the stored folder, but only once its node has been loaded.
            if (folder.ID == SkyDriveFileDst.FolderId)
                this.tvFolders.SelectedNode = node;
            return node;
        }

        /// <summary>
        /// Fills a node with its sub-folders; each gets a placeholder child until it is expanded.
        /// </summary>
        private void AddFolderNodes(TreeNode parent, System.Collections.Generic.IEnumerable<IFolder> folders)
        {
            // Clear also drops the placeholder child before the real sub-folders are added.
            parent.Nodes.Clear();
            foreach (IFolder folder in folders)
                AddFolderNode(parent.Nodes, folder).Nodes.Add(string.Empty);
        }

        private void tvFolders_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A single untagged child is the placeholder, so each folder is fetched only once; an
            // empty folder ends with no children and is not fetched again.
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                try
                {
                    // ToList finishes the fetch before AddFolderNodes clears the node, so a
                    // failure leaves the placeholder in place and shows the message.
                    AddFolderNodes(e.Node, _Helper.GetAllFoldersAsIFolder((IFolder)e.Node.Tag).ToList());
                }
                catch (Exception ex)
                {
                    this.lblStatus.Text = ex.Message;
                }
            }
        }

        /// <summary>
        /// The sign-in page ends on the desktop address, which ConnectAsync takes. The embedded
        /// browser is not available everywhere, so that address is pasted into the text box; a
        /// sign-in page that asks nothing is followed here directly.
        /// </summary>
        private void btnSignIn_Click(object sender, EventArgs e)
        {
            if (_Helper == null)
                return;
            string address = this.txtAddress.Text.Trim();
            if (address.Length == 0)
            {
                Uri signIn = _Helper.Session.GetSignInUri(_Helper.Scopes);
                try
                {
                    // A plain request follows the page's redirects; if they end on redirect_uri,
                    // that address is used as if it had been pasted.
                    using (WebResponse response = WebRequest.Create(signIn).GetResponse())
                        address = response.ResponseUri.AbsoluteUri;
                }
                catch { }
                // If the request failed or landed elsewhere, the user must sign in in the browser.
                if (!address.StartsWith(HttpUtility.ParseQueryString(signIn.Query)["redirect_uri"]))
                {
                    try { Process.Start(signIn.AbsoluteUri); }
                    catch { }
                    this.lblStatus.Text = "Sign in in the browser, then paste the address you land on";
                    return;
                }
            }
            this.lblStatus.Text = "Signing in...";
            // Returns at once; the outcome arrives in Session_ConnectionResult.
            _Helper.Session.ConnectAsync(address);
        }

        /// <summary>
        /// Raised on a pool thread.
        /// </summary>
        private void Session_ConnectionResult(object sender, ConnectResultEventArgs e)
        {
            // BeginInvoke needs a window handle, so without one the result is dropped.
            if (!IsHandleCreated)
                return;
            BeginInvoke(new Action(() =>
            {
                // Clearing the pasted address makes the next Sign in start from the sign-in page.
                this.txtAddress.Text = string.Empty;
                ShowAccount(e.Connected);
                if (!e.Connected)
                    this.lblStatus.Text = "Sign-in failed" + (e.HasError ? ": " + e.Error.Message : string.Empty);
            }));
        }

        private void btnSignOut_Click(object sender, EventArgs e)
        {
            if (SkyDriveFileDst == null)
                return;
            SkyDriveFileDst.AccessToken = null;
            SkyDriveFileDst.RefreshToken = null;
            SkyDriveFileDst.AuthorizationCode = null;
            // Also ends the browser's session; a failure to open the page is ignored.
            try { Process.Start(_Helper.Session.GetSignOutUri().AbsoluteUri); }
            catch { }
            ShowAccount(false);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// AfterSelect keeps _Folder in step with the selected node; selecting a placeholder sets
        /// it to null.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAddress = new Label();
            this.txtAddress = new TextBox();
            this.btnSignIn = new Button();
            this.btnSignOut = new Button();
            this.lblStatus = new Label();
            this.lblFolder = new Label();
            this.tvFolders = new TreeView();
            this.lblQuota = new Label();
            this.SuspendLayout();
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new Point(8, 8);
            this.lblAddress.Text = "Address after sign-in (leave empty to open the sign-in page):";
            this.txtAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtAddress.Location = new Point(8, 26);
            this.txtAddress.Size = new Size(384, 20);
            this.txtAddress.TabIndex = 0;
            this.btnSignIn.Location = new Point(8, 52);
            this.btnSignIn.Size = new Size(80, 23);
            this.btnSignIn.TabIndex = 1;
            this.btnSignIn.Text = "Sign in";
            this.btnSignIn.Click += new EventHandler(this.btnSignIn_Click);
            this.btnSignOut.Location = new Point(94, 52);
            this.btnSignOut.Size = new Size(80, 23);
            this.btnSignOut.TabIndex = 2;
            this.btnSignOut.Text = "Sign out";
            this.btnSignOut.Click += new EventHandler(this.btnSignOut_Click);
            this.lblStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.Location = new Point(180, 57);
            this.lblStatus.Size = new Size(212, 15);
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new Point(8, 84);
            this.tvFolders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tvFolders.HideSelection = false;
            this.tvFolders.Location = new Point(8, 102);
            this.tvFolders.Size = new Size(384, 160);
            this.tvFolders.TabIndex = 3;
            this.tvFolders.BeforeExpand += new TreeViewCancelEventHandler(this.tvFolders_BeforeExpand);
            this.tvFolders.AfterSelect += (s, e) => _Folder = e.Node.Tag as IFolder;
            this.lblQuota.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblQuota.Location = new Point(8, 270);
            this.lblQuota.Size = new Size(384, 15);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnSignIn);
            this.Controls.Add(this.btnSignOut);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.tvFolders);
            this.Controls.Add(this.lblQuota);
            this.Name = "ucSkyDriveFileDestination";
            this.Size = new Size(400, 292);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
