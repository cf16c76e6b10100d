namespace FileProcessor.Connector.Exchange.UI
{
    internal partial class ucSearchFilterSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvFilters = new System.Windows.Forms.TreeView();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.ucPartCollectionSettings = new ucSearchFilterPartCollectionSettings();
            this.ucPartSettings = new ucSearchFilterPartSettings();
            this.btnAddCollection = new System.Windows.Forms.Button();
            this.btnAddPart = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.pnlSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvFilters
            // 
            this.tvFilters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.tvFilters.HideSelection = false;
            this.tvFilters.Location = new System.Drawing.Point(0, 0);
            this.tvFilters.Name = "tvFilters";
            this.tvFilters.Size = new System.Drawing.Size(140, 146);
            this.tvFilters.TabIndex = 0;
            this.tvFilters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFilters_AfterSelect);
            // 
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.Controls.Add(this.ucPartCollectionSettings);
            this.pnlSettings.Controls.Add(this.ucPartSettings);
            this.pnlSettings.Location = new System.Drawing.Point(146, 0);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(302, 110);
            this.pnlSettings.TabIndex = 1;
            // 
            // ucPartCollectionSettings
            // 
            this.ucPartCollectionSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPartCollectionSettings.Name = "ucPartCollectionSettings";
            this.ucPartCollectionSettings.TabIndex = 0;
            this.ucPartCollectionSettings.Visible = false;
            // 
            // ucPartSettings
            // 
            this.ucPartSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPartSettings.Name = "ucPartSettings";
            this.ucPartSettings.TabIndex = 1;
            this.ucPartSettings.Visible = false;
            // 
            // btnAddCollection
            // 
            this.btnAddCollection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddCollection.Location = new System.Drawing.Point(146, 120);
            this.btnAddCollection.Name = "btnAddCollection";
            this.btnAddCollection.Size = new System.Drawing.Size(100, 23);
            this.btnAddCollection.TabIndex = 2;
            this.btnAddCollection.Text = "Add &collection";
            this.btnAddCollection.UseVisualStyleBackColor = true;
            this.btnAddCollection.Click += new System.EventHandler(this.btnAddCollection_Click);
            // 
            // btnAddPart
            // 
            this.btnAddPart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddPart.Location = new System.Drawing.Point(252, 120);
            this.btnAddPart.Name = "btnAddPart";
            this.btnAddPart.Size = new System.Drawing.Size(90, 23);
            this.btnAddPart.TabIndex = 3;
            this.btnAddPart.Text = "Add fil&ter";
            this.btnAddPart.UseVisualStyleBackColor = true;
            this.btnAddPart.Click += new System.EventHandler(this.btnAddPart_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.Location = new System.Drawing.Point(348, 120);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // ucSearchFilterSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAddPart);
            this.Controls.Add(this.btnAddCollection);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.tvFilters);
            this.Name = "ucSearchFilterSettings";
            this.Size = new System.Drawing.Size(448, 146);
            this.pnlSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView tvFilters;
        private System.Windows.Forms.Panel pnlSettings;
        private ucSearchFilterPartCollectionSettings ucPartCollectionSettings;
        private ucSearchFilterPartSettings ucPartSettings;
        private System.Windows.Forms.Button btnAddCollection;
        private System.Windows.Forms.Button btnAddPart;
        private System.Windows.Forms.Button btnRemove;
    }
}
