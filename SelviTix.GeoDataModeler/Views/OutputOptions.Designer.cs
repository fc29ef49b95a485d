namespace SelviTix.GeoDataModeler.Views
{
    partial class OutputOptions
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
            this.lblProject = new System.Windows.Forms.Label();
            this.cboProject = new System.Windows.Forms.ComboBox();
            this.lblSpreadsheet = new System.Windows.Forms.Label();
            this.txtSpreadsheet = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.lblSecondProject = new System.Windows.Forms.Label();
            this.cboSecondProject = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProject.Location = new System.Drawing.Point(5, 13);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(44, 14);
            this.lblProject.TabIndex = 0;
            this.lblProject.Text = "Project";
            // 
            // cboProject
            // 
            this.cboProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProject.FormattingEnabled = true;
            this.cboProject.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboProject.Location = new System.Drawing.Point(110, 10);
            this.cboProject.Name = "cboProject";
            this.cboProject.Size = new System.Drawing.Size(300, 22);
            this.cboProject.TabIndex = 1;
            this.cboProject.SelectedIndexChanged += new System.EventHandler(this.cboProject_SelectedIndexChanged);
            // 
            // lblSpreadsheet
            // 
            this.lblSpreadsheet.AutoSize = true;
            this.lblSpreadsheet.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpreadsheet.Location = new System.Drawing.Point(5, 47);
            this.lblSpreadsheet.Name = "lblSpreadsheet";
            this.lblSpreadsheet.Size = new System.Drawing.Size(57, 14);
            this.lblSpreadsheet.TabIndex = 2;
            this.lblSpreadsheet.Text = "Workbook";
            // 
            // txtSpreadsheet
            // 
            this.txtSpreadsheet.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSpreadsheet.Location = new System.Drawing.Point(110, 44);
            this.txtSpreadsheet.Name = "txtSpreadsheet";
            this.txtSpreadsheet.Size = new System.Drawing.Size(600, 22);
            this.txtSpreadsheet.TabIndex = 3;
            this.txtSpreadsheet.TextChanged += new System.EventHandler(this.txtSpreadsheet_TextChanged);
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdBrowse.Location = new System.Drawing.Point(716, 43);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(75, 24);
            this.cmdBrowse.TabIndex = 4;
            this.cmdBrowse.Text = "Browse...";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // lblSecondProject
            // 
            this.lblSecondProject.AutoSize = true;
            this.lblSecondProject.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondProject.Location = new System.Drawing.Point(5, 47);
            this.lblSecondProject.Name = "lblSecondProject";
            this.lblSecondProject.Size = new System.Drawing.Size(99, 14);
            this.lblSecondProject.TabIndex = 5;
            this.lblSecondProject.Text = "Compare Project";
            // 
            // cboSecondProject
            // 
            this.cboSecondProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSecondProject.FormattingEnabled = true;
            this.cboSecondProject.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSecondProject.Location = new System.Drawing.Point(110, 44);
            this.cboSecondProject.Name = "cboSecondProject";
            this.cboSecondProject.Size = new System.Drawing.Size(300, 22);
            this.cboSecondProject.TabIndex = 6;
            this.cboSecondProject.SelectedIndexChanged += new System.EventHandler(this.cboSecondProject_SelectedIndexChanged);
            // 
            // OutputOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboSecondProject);
            this.Controls.Add(this.lblSecondProject);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.txtSpreadsheet);
            this.Controls.Add(this.lblSpreadsheet);
            this.Controls.Add(this.cboProject);
            this.Controls.Add(this.lblProject);
            this.Name = "OutputOptions";
            this.Size = new System.Drawing.Size(940, 163);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.ComboBox cboProject;
        private System.Windows.Forms.Label lblSpreadsheet;
        private System.Windows.Forms.TextBox txtSpreadsheet;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.Label lblSecondProject;
        private System.Windows.Forms.ComboBox cboSecondProject;
    }
}
