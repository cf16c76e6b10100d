namespace JallaVo.UI.TimeTableEditor
{
    partial class ucTimeTableEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTimeTableEditor));
            this.tvTimesOverview = new System.Windows.Forms.TreeView();
            this.btnEditFixedTime = new System.Windows.Forms.Button();
            this.btnRemoveFixedTime = new System.Windows.Forms.Button();
            this.btnAddFixedTime = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvTimesOverview
            // 
            resources.ApplyResources(this.tvTimesOverview, "tvTimesOverview");
            this.tvTimesOverview.AllowDrop = true;
            this.tvTimesOverview.HideSelection = false;
            this.tvTimesOverview.Name = "tvTimesOverview";
            this.tvTimesOverview.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvTimesOverview_ItemDrag);
            this.tvTimesOverview.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTimesOverview_AfterSelect);
            this.tvTimesOverview.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTimesOverview_NodeMouseDoubleClick);
            this.tvTimesOverview.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tvTimesOverview_KeyPress);
            // 
            // btnEditFixedTime
            // 
            resources.ApplyResources(this.btnEditFixedTime, "btnEditFixedTime");
            this.btnEditFixedTime.Image = global::JallaVo.Properties.Resources.edit;
            this.btnEditFixedTime.Name = "btnEditFixedTime";
            this.btnEditFixedTime.UseVisualStyleBackColor = true;
            this.btnEditFixedTime.Click += new System.EventHandler(this.btnEditFixedTime_Click);
            // 
            // btnRemoveFixedTime
            // 
            resources.ApplyResources(this.btnRemoveFixedTime, "btnRemoveFixedTime");
            this.btnRemoveFixedTime.Image = global::JallaVo.Properties.Resources.delete;
            this.btnRemoveFixedTime.Name = "btnRemoveFixedTime";
            this.btnRemoveFixedTime.UseVisualStyleBackColor = true;
            this.btnRemoveFixedTime.Click += new System.EventHandler(this.btnRemoveFixedTime_Click);
            // 
            // btnAddFixedTime
            // 
            resources.ApplyResources(this.btnAddFixedTime, "btnAddFixedTime");
            this.btnAddFixedTime.Image = global::JallaVo.Properties.Resources.add;
            this.btnAddFixedTime.Name = "btnAddFixedTime";
            this.btnAddFixedTime.UseVisualStyleBackColor = true;
            this.btnAddFixedTime.Click += new System.EventHandler(this.btnAddFixedTime_Click);
            // 
            // ucTimeTableEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRemoveFixedTime);
            this.Controls.Add(this.btnEditFixedTime);
            this.Controls.Add(this.btnAddFixedTime);
            this.Controls.Add(this.tvTimesOverview);
            this.Name = "ucTimeTableEditor";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView tvTimesOverview;
        private System.Windows.Forms.Button btnAddFixedTime;
        private System.Windows.Forms.Button btnEditFixedTime;
        private System.Windows.Forms.Button btnRemoveFixedTime;

    }
}
