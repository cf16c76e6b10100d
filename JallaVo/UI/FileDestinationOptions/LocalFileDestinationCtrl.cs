/*
 * Edits the folder of a LocalFileDestination held by the base control. OnFileDestinationChanged
 * copies its Directory into the text box, and Save writes the trimmed text back. A destination of
 * another type shows an empty box and is never written. The browse button opens a folder dialog
 * that starts at the typed path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorroTia;
using FileProcessor.Infrastructure.BaseImplementations.Forms;
using JallaVo.Logic;

namespace JallaVo.UI.FileDestinationOptions
{
    /// <summary>
    /// Options of a local or network folder: the folder path.
    /// </summary>
    public class LocalFileDestinationCtrl : ucBaseFileDestinationCtrl
    {
        private Label lblDirectory;
        private TextBox txtDirectory;
        private Button btnBrowse;

        public LocalFileDestinationCtrl()
        {
            InitializeComponent();
            this.Title = ResLocator.GetResStr("Res_LocalNetwork");
        }

        private LocalFileDestination LocalFileDst
        {
            // The as cast yields null both when no destination is set and when it has another
            // type, so both members below check for null.
            get { return this.FileDestination as LocalFileDestination; }
        }

        protected override void OnFileDestinationChanged()
        {
            base.OnFileDestinationChanged();
            this.txtDirectory.Text = (LocalFileDst == null) ? string.Empty : LocalFileDst.Directory;
        }

        public override void Save()
        {
            base.Save();
            // Leading and trailing blanks are dropped, so a box holding only spaces stores an
            // empty Directory.
            if (LocalFileDst != null)
                LocalFileDst.Directory = this.txtDirectory.Text.Trim();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.SelectedPath = this.txtDirectory.Text;
                // On Cancel the typed text is left as it was.
                if (fbd.ShowDialog(this) == DialogResult.OK)
                    this.txtDirectory.Text = fbd.SelectedPath;
            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblDirectory = new Label();
            this.txtDirectory = new TextBox();
            this.btnBrowse = new Button();
            this.SuspendLayout();
            // 
            // lblDirectory
            // 
            this.lblDirectory.AutoSize = true;
            this.lblDirectory.Location = new Point(12, 15);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Text = "Folder:";
            // 
            // txtDirectory
            // 
            this.txtDirectory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDirectory.Location = new Point(90, 12);
            this.txtDirectory.Name = "txtDirectory";
            this.txtDirectory.Size = new Size(262, 20);
            this.txtDirectory.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBrowse.Location = new Point(358, 11);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(30, 22);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // LocalFileDestinationCtrl
            // 
            this.Controls.Add(this.lblDirectory);
            this.Controls.Add(this.txtDirectory);
            this.Controls.Add(this.btnBrowse);
            this.Name = "LocalFileDestinationCtrl";
            this.Size = new Size(400, 45);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
