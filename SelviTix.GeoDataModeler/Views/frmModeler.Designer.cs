using SelviTix.GeoDataModeler.Properties;

namespace SelviTix.GeoDataModeler.Views
{
    partial class frmModeler
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModeler));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.menuManageProjects = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userGuideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.upgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdRun = new System.Windows.Forms.Button();
            this.rboReport = new System.Windows.Forms.RadioButton();
            this.rboCompareSS = new System.Windows.Forms.RadioButton();
            this.rboCompareDB = new System.Windows.Forms.RadioButton();
            this.rboUpgradeSS = new System.Windows.Forms.RadioButton();
            this.rboUpgradeDB = new System.Windows.Forms.RadioButton();
            this.panelToolbar = new System.Windows.Forms.Panel();
            this.chkScroll = new System.Windows.Forms.CheckBox();
            this.statusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.reportOutputs = new ReportOutputs();
            this.outputOptions = new OutputOptions();
            this.tabMessages = new TabControlImage();
            this.tabPageMessages = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtMessages = new LinkableRichTextBox();
            this.lblDebugInfo = new System.Windows.Forms.Label();
            this.tabPageErrors = new System.Windows.Forms.TabPage();
            this.txtErrors = new LinkableRichTextBox();
            this.menuStrip1.SuspendLayout();
            this.panelToolbar.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabMessages.SuspendLayout();
            this.tabPageMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPageErrors.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(973, 24);
            this.menuStrip1.TabIndex = 34;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNewProject,
            this.menuManageProjects,
            this.toolStripSeparator1,
            this.settingsToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // menuNewProject
            // 
            this.menuNewProject.Name = "menuNewProject";
            this.menuNewProject.Size = new System.Drawing.Size(172, 22);
            this.menuNewProject.Text = "New Project...";
            this.menuNewProject.Click += new System.EventHandler(this.menuNewProject_Click_1);
            // 
            // menuManageProjects
            // 
            this.menuManageProjects.Name = "menuManageProjects";
            this.menuManageProjects.Size = new System.Drawing.Size(172, 22);
            this.menuManageProjects.Text = "Manage Projects...";
            this.menuManageProjects.Click += new System.EventHandler(this.menuManageProjects_Click_1);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(169, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userGuideMenuItem,
            this.toolStripSeparator4,
            this.upgradeToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.aboutNewToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // userGuideMenuItem
            // 
            this.userGuideMenuItem.Name = "userGuideMenuItem";
            this.userGuideMenuItem.Size = new System.Drawing.Size(135, 22);
            this.userGuideMenuItem.Text = "User Guide";
            this.userGuideMenuItem.Click += new System.EventHandler(this.userGuideMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(132, 6);
            // 
            // upgradeToolStripMenuItem
            // 
            this.upgradeToolStripMenuItem.Enabled = false;
            this.upgradeToolStripMenuItem.Name = "upgradeToolStripMenuItem";
            this.upgradeToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.upgradeToolStripMenuItem.Text = "Upgrade";
            this.upgradeToolStripMenuItem.Visible = false;
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Enabled = false;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Visible = false;
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // aboutNewToolStripMenuItem
            // 
            this.aboutNewToolStripMenuItem.Name = "aboutNewToolStripMenuItem";
            this.aboutNewToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.aboutNewToolStripMenuItem.Text = "About";
            this.aboutNewToolStripMenuItem.Click += new System.EventHandler(this.aboutNewToolStripMenuItem_Click);
            // 
            // cmdRun
            // 
            this.cmdRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRun.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cmdRun.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.cmdRun.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.cmdRun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdRun.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRun.Image = Resources.check_light_small;
            this.cmdRun.Location = new System.Drawing.Point(841, 433);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(111, 40);
            this.cmdRun.TabIndex = 40;
            this.cmdRun.Text = "Run";
            this.cmdRun.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdRun.UseVisualStyleBackColor = false;
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // rboReport
            // 
            this.rboReport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rboReport.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboReport.Checked = true;
            this.rboReport.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.rboReport.FlatAppearance.BorderSize = 0;
            this.rboReport.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rboReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboReport.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rboReport.Image = Resources.Report_Project_32;
            this.rboReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rboReport.Location = new System.Drawing.Point(92, 8);
            this.rboReport.Name = "rboReport";
            this.rboReport.Size = new System.Drawing.Size(150, 45);
            this.rboReport.TabIndex = 17;
            this.rboReport.TabStop = true;
            this.rboReport.Text = "Report";
            this.rboReport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rboReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rboReport.UseVisualStyleBackColor = true;
            this.rboReport.CheckedChanged += new System.EventHandler(this.rboReport_CheckedChanged);
            // 
            // rboCompareSS
            // 
            this.rboCompareSS.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rboCompareSS.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboCompareSS.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rboCompareSS.FlatAppearance.BorderSize = 0;
            this.rboCompareSS.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rboCompareSS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboCompareSS.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rboCompareSS.Image = Resources.Compare_Project_to_Report_32;
            this.rboCompareSS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rboCompareSS.Location = new System.Drawing.Point(244, 8);
            this.rboCompareSS.Name = "rboCompareSS";
            this.rboCompareSS.Size = new System.Drawing.Size(150, 45);
            this.rboCompareSS.TabIndex = 18;
            this.rboCompareSS.Text = "Compare to Excel";
            this.rboCompareSS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rboCompareSS.UseVisualStyleBackColor = true;
            this.rboCompareSS.CheckedChanged += new System.EventHandler(this.rboCompareSS_CheckedChanged);
            // 
            // rboCompareDB
            // 
            this.rboCompareDB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rboCompareDB.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboCompareDB.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rboCompareDB.FlatAppearance.BorderSize = 0;
            this.rboCompareDB.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rboCompareDB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboCompareDB.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rboCompareDB.Image = Resources.Compare_Project_to_Project_32;
            this.rboCompareDB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rboCompareDB.Location = new System.Drawing.Point(396, 8);
            this.rboCompareDB.Name = "rboCompareDB";
            this.rboCompareDB.Size = new System.Drawing.Size(150, 45);
            this.rboCompareDB.TabIndex = 19;
            this.rboCompareDB.Text = "Compare to Project";
            this.rboCompareDB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rboCompareDB.UseVisualStyleBackColor = true;
            this.rboCompareDB.CheckedChanged += new System.EventHandler(this.rboCompareDB_CheckedChanged);
            // 
            // rboUpgradeSS
            // 
            this.rboUpgradeSS.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rboUpgradeSS.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboUpgradeSS.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rboUpgradeSS.FlatAppearance.BorderSize = 0;
            this.rboUpgradeSS.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rboUpgradeSS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboUpgradeSS.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rboUpgradeSS.Image = Resources.Update_Project_from_Report_32;
            this.rboUpgradeSS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rboUpgradeSS.Location = new System.Drawing.Point(548, 8);
            this.rboUpgradeSS.Name = "rboUpgradeSS";
            this.rboUpgradeSS.Size = new System.Drawing.Size(150, 45);
            this.rboUpgradeSS.TabIndex = 20;
            this.rboUpgradeSS.Text = "Upgrade using Excel";
            this.rboUpgradeSS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rboUpgradeSS.UseVisualStyleBackColor = true;
            this.rboUpgradeSS.CheckedChanged += new System.EventHandler(this.rboUpgradeSS_CheckedChanged);
            // 
            // rboUpgradeDB
            // 
            this.rboUpgradeDB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rboUpgradeDB.Appearance = System.Windows.Forms.Appearance.Button;
            this.rboUpgradeDB.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.rboUpgradeDB.FlatAppearance.BorderSize = 0;
            this.rboUpgradeDB.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rboUpgradeDB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rboUpgradeDB.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rboUpgradeDB.Image = Resources.Update_Project_from_Project_32;
            this.rboUpgradeDB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rboUpgradeDB.Location = new System.Drawing.Point(700, 8);
            this.rboUpgradeDB.Name = "rboUpgradeDB";
            this.rboUpgradeDB.Size = new System.Drawing.Size(150, 45);
            this.rboUpgradeDB.TabIndex = 21;
            this.rboUpgradeDB.Text = "Upgrade using Project";
            this.rboUpgradeDB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rboUpgradeDB.UseVisualStyleBackColor = true;
            this.rboUpgradeDB.CheckedChanged += new System.EventHandler(this.rboUpgradeDB_CheckedChanged);
            // 
            // panelToolbar
            // 
            this.panelToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelToolbar.Controls.Add(this.rboReport);
            this.panelToolbar.Controls.Add(this.rboUpgradeSS);
            this.panelToolbar.Controls.Add(this.rboUpgradeDB);
            this.panelToolbar.Controls.Add(this.rboCompareSS);
            this.panelToolbar.Controls.Add(this.rboCompareDB);
            this.panelToolbar.Location = new System.Drawing.Point(21, 34);
            this.panelToolbar.Name = "panelToolbar";
            this.panelToolbar.Size = new System.Drawing.Size(935, 59);
            this.panelToolbar.TabIndex = 43;
            // 
            // chkScroll
            // 
            this.chkScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkScroll.AutoSize = true;
            this.chkScroll.Checked = true;
            this.chkScroll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScroll.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkScroll.Location = new System.Drawing.Point(835, 488);
            this.chkScroll.Name = "chkScroll";
            this.chkScroll.Size = new System.Drawing.Size(114, 18);
            this.chkScroll.TabIndex = 45;
            this.chkScroll.Text = "Scroll Messages";
            this.chkScroll.UseVisualStyleBackColor = true;
            this.chkScroll.Visible = false;
            this.chkScroll.CheckedChanged += new System.EventHandler(this.chkScroll_CheckedChanged);
            // 
            // statusText
            // 
            this.statusText.AutoSize = false;
            this.statusText.Name = "statusText";
            this.statusText.Size = new System.Drawing.Size(100, 17);
            this.statusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 659);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(973, 22);
            this.statusStrip1.TabIndex = 46;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Help\\Help.chm");
            // 
            // reportOutputs
            // 
            this.reportOutputs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reportOutputs.Location = new System.Drawing.Point(26, 253);
            this.reportOutputs.Name = "reportOutputs";
            this.reportOutputs.Size = new System.Drawing.Size(926, 174);
            this.reportOutputs.TabIndex = 1;
            // 
            // outputOptions
            // 
            this.outputOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.outputOptions.Enabled = false;
            this.outputOptions.Location = new System.Drawing.Point(21, 93);
            this.outputOptions.Name = "outputOptions";
            this.outputOptions.Size = new System.Drawing.Size(940, 163);
            this.outputOptions.TabIndex = 39;
            // 
            // tabMessages
            // 
            this.tabMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMessages.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabMessages.Controls.Add(this.tabPageMessages);
            this.tabMessages.Controls.Add(this.tabPageErrors);
            this.tabMessages.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabMessages.Location = new System.Drawing.Point(22, 484);
            this.tabMessages.Name = "tabMessages";
            this.tabMessages.SelectedIndex = 0;
            this.tabMessages.Size = new System.Drawing.Size(934, 155);
            this.tabMessages.TabIndex = 6;
            // 
            // tabPageMessages
            // 
            this.tabPageMessages.Controls.Add(this.pictureBox1);
            this.tabPageMessages.Controls.Add(this.txtMessages);
            this.tabPageMessages.Controls.Add(this.lblDebugInfo);
            this.tabPageMessages.Location = new System.Drawing.Point(4, 26);
            this.tabPageMessages.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMessages.Name = "tabPageMessages";
            this.tabPageMessages.Size = new System.Drawing.Size(926, 125);
            this.tabPageMessages.TabIndex = 0;
            this.tabPageMessages.Text = "Messages";
            this.tabPageMessages.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = Resources.geodata_modeler_logo_transparent;
            this.pictureBox1.Location = new System.Drawing.Point(765, 56);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(140, 55);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            // 
            // txtMessages
            // 
            this.txtMessages.AutoScroll = true;
            this.txtMessages.BackColor = System.Drawing.Color.White;
            this.txtMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessages.Location = new System.Drawing.Point(0, 0);
            this.txtMessages.Margin = new System.Windows.Forms.Padding(0);
            this.txtMessages.Name = "txtMessages";
            this.txtMessages.ReadOnly = true;
            this.txtMessages.Size = new System.Drawing.Size(926, 125);
            this.txtMessages.TabIndex = 0;
            this.txtMessages.Text = "";
            this.txtMessages.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtMessages_LinkClicked);
            // 
            // lblDebugInfo
            // 
            this.lblDebugInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDebugInfo.AutoSize = true;
            this.lblDebugInfo.Location = new System.Drawing.Point(-17, 109);
            this.lblDebugInfo.Name = "lblDebugInfo";
            this.lblDebugInfo.Size = new System.Drawing.Size(73, 14);
            this.lblDebugInfo.TabIndex = 44;
            this.lblDebugInfo.Text = "DEBUG INFO";
            // 
            // tabPageErrors
            // 
            this.tabPageErrors.Controls.Add(this.txtErrors);
            this.tabPageErrors.Location = new System.Drawing.Point(4, 26);
            this.tabPageErrors.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageErrors.Name = "tabPageErrors";
            this.tabPageErrors.Size = new System.Drawing.Size(926, 125);
            this.tabPageErrors.TabIndex = 1;
            this.tabPageErrors.Text = "Errors";
            this.tabPageErrors.UseVisualStyleBackColor = true;
            // 
            // txtErrors
            // 
            this.txtErrors.AutoScroll = true;
            this.txtErrors.BackColor = System.Drawing.Color.White;
            this.txtErrors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtErrors.Location = new System.Drawing.Point(0, 0);
            this.txtErrors.Margin = new System.Windows.Forms.Padding(0);
            this.txtErrors.Name = "txtErrors";
            this.txtErrors.ReadOnly = true;
            this.txtErrors.Size = new System.Drawing.Size(926, 125);
            this.txtErrors.TabIndex = 0;
            this.txtErrors.Text = "";
            // 
            // frmModeler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(973, 681);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.chkScroll);
            this.Controls.Add(this.panelToolbar);
            this.Controls.Add(this.reportOutputs);
            this.Controls.Add(this.cmdRun);
            this.Controls.Add(this.outputOptions);
            this.Controls.Add(this.tabMessages);
            this.Controls.Add(this.menuStrip1);
            this.helpProvider.SetHelpString(this, "");
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmModeler";
            this.helpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GeoData Modeler";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmModeler_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Resize += new System.EventHandler(this.frmModeler_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelToolbar.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabMessages.ResumeLayout(false);
            this.tabPageMessages.ResumeLayout(false);
            this.tabPageMessages.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPageErrors.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TabPage tabPageErrors;
        private System.Windows.Forms.TabPage tabPageMessages;
        private TabControlImage tabMessages;
        private OutputOptions outputOptions;
        private System.Windows.Forms.Button cmdRun;
        private LinkableRichTextBox txtErrors;
        private LinkableRichTextBox txtMessages;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userGuideMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem upgradeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private ReportOutputs reportOutputs;
        private System.Windows.Forms.RadioButton rboReport;
        private System.Windows.Forms.RadioButton rboCompareSS;
        private System.Windows.Forms.RadioButton rboCompareDB;
        private System.Windows.Forms.RadioButton rboUpgradeSS;
        private System.Windows.Forms.RadioButton rboUpgradeDB;
        private System.Windows.Forms.Panel panelToolbar;
        private System.Windows.Forms.Label lblDebugInfo;
        private System.Windows.Forms.ToolStripMenuItem menuNewProject;
        private System.Windows.Forms.ToolStripMenuItem menuManageProjects;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.CheckBox chkScroll;
        private System.Windows.Forms.ToolStripStatusLabel statusText;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolStripMenuItem aboutNewToolStripMenuItem;
    }
}
