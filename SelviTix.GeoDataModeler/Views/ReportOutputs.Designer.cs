namespace SelviTix.GeoDataModeler.Views
{
    partial class ReportOutputs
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
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Standard", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Extensions", System.Windows.Forms.HorizontalAlignment.Left);
            this.lvwActionsOutputs = new System.Windows.Forms.ListView();
            this.colObjName = new System.Windows.Forms.ColumnHeader();
            this.colObjDesc = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvwActionsOutputs
            // 
            this.lvwActionsOutputs.CheckBoxes = true;
            this.lvwActionsOutputs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colObjName,
            this.colObjDesc});
            this.lvwActionsOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwActionsOutputs.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwActionsOutputs.FullRowSelect = true;
            listViewGroup1.Header = "Standard";
            listViewGroup1.Name = "lvgStandard";
            listViewGroup2.Header = "Extensions";
            listViewGroup2.Name = "lvgExtensions";
            this.lvwActionsOutputs.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lvwActionsOutputs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwActionsOutputs.Location = new System.Drawing.Point(0, 0);
            this.lvwActionsOutputs.MultiSelect = false;
            this.lvwActionsOutputs.Name = "lvwActionsOutputs";
            this.lvwActionsOutputs.Size = new System.Drawing.Size(508, 445);
            this.lvwActionsOutputs.TabIndex = 1;
            this.lvwActionsOutputs.UseCompatibleStateImageBehavior = false;
            this.lvwActionsOutputs.View = System.Windows.Forms.View.Details;
            this.lvwActionsOutputs.ItemActivate += new System.EventHandler(this.lvwActionsOutputs_ItemActivate);
            this.lvwActionsOutputs.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwActionsOutputs_ItemCheck);
            this.lvwActionsOutputs.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvwActionsOutputs_ItemSelectionChanged);
            this.lvwActionsOutputs.Click += new System.EventHandler(this.lvwActionsOutputs_Click);
            this.lvwActionsOutputs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvwActionsOutputs_MouseClick);
            // 
            // colObjName
            // 
            this.colObjName.Text = "Name";
            this.colObjName.Width = 200;
            // 
            // colObjDesc
            // 
            this.colObjDesc.Width = 500;
            // 
            // ReportOutputs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvwActionsOutputs);
            this.Name = "ReportOutputs";
            this.Size = new System.Drawing.Size(508, 445);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvwActionsOutputs;
        private System.Windows.Forms.ColumnHeader colObjName;
        private System.Windows.Forms.ColumnHeader colObjDesc;

    }
}
