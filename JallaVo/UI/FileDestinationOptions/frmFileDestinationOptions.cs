/*
 * Shows a file destination control inside a fixed-size dialog, sizing the window to fit it and
 * using its title as the caption. OK and Cancel set the matching DialogResult and close.
 */
using System;
using System.Windows.Forms;
using MileNex;

using FileProcessor.Infrastructure.SharedContracts;

namespace JallaVo.UI.FileDestinationOptions
{
    public partial class frmFileDestinationOptions : frmBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="frmFileDestinationOptions"/> class.
        /// </summary>
        /// <param name="fileDestinationCtrl">The file destination control.</param>
        public frmFileDestinationOptions(IBaseFileDestinationCtrl fileDestinationCtrl)
        {
            InitializeComponent();

            if (!this.IsRealDesignerMode())
            {
                // The cast throws InvalidCastException unless the supplied control derives from
                // UserControl.
                UserControl fileDestUserCtrl = (UserControl)fileDestinationCtrl;
                // Width matches the control, and height is the control's height plus the
                // designer's original client height, so 200 plus 40 gives 240.
                this.ClientSize = new System.Drawing.Size(fileDestUserCtrl.Width, (fileDestUserCtrl.Height + ClientSize.Height));
                // Pinned to the top-left corner of the client area.
                fileDestUserCtrl.Location = System.Drawing.Point.Empty;
                this.Controls.Add(fileDestUserCtrl);

                this.Text = fileDestinationCtrl.Title; 
            }
        }

        #region Control Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }
}
