namespace Minecraft_Launcher
{
    partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">bool indicating whether managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.buttonChooseMinecraftDirectory = new System.Windows.Forms.Button();
            this.textBoxMinecraftDirectory = new System.Windows.Forms.TextBox();
            this.labelMinecraftDirectory = new System.Windows.Forms.Label();
            this.pictureBoxMainIcon = new System.Windows.Forms.PictureBox();
            this.labelMainSubtitle = new System.Windows.Forms.Label();
            this.labelMainTitle = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.comboBoxDefaultLauncher = new System.Windows.Forms.ComboBox();
            this.labelDefaultLauncher = new System.Windows.Forms.Label();
            this.buttonManageVersions = new System.Windows.Forms.Button();
            this.checkBoxSkipSelector = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonDefaultVersions = new System.Windows.Forms.Button();
            this.checkBoxHideUnchronologicalVersions = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxReturnToSelector = new System.Windows.Forms.CheckBox();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainIcon)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonChooseMinecraftDirectory
            // 
            this.buttonChooseMinecraftDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChooseMinecraftDirectory.Enabled = false;
            this.buttonChooseMinecraftDirectory.Location = new System.Drawing.Point(515, 70);
            this.buttonChooseMinecraftDirectory.Name = "buttonChooseMinecraftDirectory";
            this.buttonChooseMinecraftDirectory.Size = new System.Drawing.Size(87, 25);
            this.buttonChooseMinecraftDirectory.TabIndex = 2;
            this.buttonChooseMinecraftDirectory.Text = "Choose...";
            this.buttonChooseMinecraftDirectory.UseVisualStyleBackColor = true;
            this.buttonChooseMinecraftDirectory.Click += new System.EventHandler(this.buttonChooseMinecraftDirectory_Click);
            // 
            // textBoxMinecraftDirectory
            // 
            this.textBoxMinecraftDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMinecraftDirectory.Location = new System.Drawing.Point(148, 72);
            this.textBoxMinecraftDirectory.Name = "textBoxMinecraftDirectory";
            this.textBoxMinecraftDirectory.ReadOnly = true;
            this.textBoxMinecraftDirectory.Size = new System.Drawing.Size(357, 23);
            this.textBoxMinecraftDirectory.TabIndex = 1;
            this.textBoxMinecraftDirectory.Text = "C:\\Users\\Dralenix\\Documents\\My Games\\Minecraft Launcher";
            // 
            // labelMinecraftDirectory
            // 
            this.labelMinecraftDirectory.AutoSize = true;
            this.labelMinecraftDirectory.Location = new System.Drawing.Point(30, 75);
            this.labelMinecraftDirectory.Name = "labelMinecraftDirectory";
            this.labelMinecraftDirectory.Size = new System.Drawing.Size(112, 15);
            this.labelMinecraftDirectory.TabIndex = 42;
            this.labelMinecraftDirectory.Text = "Minecraft Directory:";
            // 
            // pictureBoxMainIcon
            // 
            this.pictureBoxMainIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMainIcon.Image")));
            this.pictureBoxMainIcon.Location = new System.Drawing.Point(20, 20);
            this.pictureBoxMainIcon.Name = "pictureBoxMainIcon";
            this.pictureBoxMainIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxMainIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMainIcon.TabIndex = 37;
            this.pictureBoxMainIcon.TabStop = false;
            // 
            // labelMainSubtitle
            // 
            this.labelMainSubtitle.AutoSize = true;
            this.labelMainSubtitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMainSubtitle.Location = new System.Drawing.Point(59, 40);
            this.labelMainSubtitle.Name = "labelMainSubtitle";
            this.labelMainSubtitle.Size = new System.Drawing.Size(245, 15);
            this.labelMainSubtitle.TabIndex = 39;
            this.labelMainSubtitle.Text = "Configure the launcher to your specifications";
            // 
            // labelMainTitle
            // 
            this.labelMainTitle.AutoSize = true;
            this.labelMainTitle.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMainTitle.ForeColor = System.Drawing.Color.Navy;
            this.labelMainTitle.Location = new System.Drawing.Point(58, 20);
            this.labelMainTitle.Name = "labelMainTitle";
            this.labelMainTitle.Size = new System.Drawing.Size(182, 20);
            this.labelMainTitle.TabIndex = 38;
            this.labelMainTitle.Text = "Launcher Selector Options";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(515, 20);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(87, 25);
            this.buttonClose.TabIndex = 8;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // comboBoxDefaultLauncher
            // 
            this.comboBoxDefaultLauncher.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDefaultLauncher.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultLauncher.FormattingEnabled = true;
            this.comboBoxDefaultLauncher.Items.AddRange(new object[] {
            "You shouldn\'t see this"});
            this.comboBoxDefaultLauncher.Location = new System.Drawing.Point(148, 109);
            this.comboBoxDefaultLauncher.Name = "comboBoxDefaultLauncher";
            this.comboBoxDefaultLauncher.Size = new System.Drawing.Size(316, 23);
            this.comboBoxDefaultLauncher.TabIndex = 3;
            this.comboBoxDefaultLauncher.SelectedIndexChanged += new System.EventHandler(this.comboBoxDefaultLauncher_SelectedIndexChanged);
            // 
            // labelDefaultLauncher
            // 
            this.labelDefaultLauncher.AutoSize = true;
            this.labelDefaultLauncher.Location = new System.Drawing.Point(42, 112);
            this.labelDefaultLauncher.Name = "labelDefaultLauncher";
            this.labelDefaultLauncher.Size = new System.Drawing.Size(100, 15);
            this.labelDefaultLauncher.TabIndex = 55;
            this.labelDefaultLauncher.Text = "Default Launcher:";
            // 
            // buttonManageVersions
            // 
            this.buttonManageVersions.Location = new System.Drawing.Point(20, 20);
            this.buttonManageVersions.Name = "buttonManageVersions";
            this.buttonManageVersions.Size = new System.Drawing.Size(128, 25);
            this.buttonManageVersions.TabIndex = 6;
            this.buttonManageVersions.Text = "Manage Versions...";
            this.buttonManageVersions.UseVisualStyleBackColor = true;
            this.buttonManageVersions.Click += new System.EventHandler(this.buttonManageVersions_Click);
            // 
            // checkBoxSkipSelector
            // 
            this.checkBoxSkipSelector.AutoSize = true;
            this.checkBoxSkipSelector.Location = new System.Drawing.Point(148, 142);
            this.checkBoxSkipSelector.Name = "checkBoxSkipSelector";
            this.checkBoxSkipSelector.Size = new System.Drawing.Size(269, 19);
            this.checkBoxSkipSelector.TabIndex = 4;
            this.checkBoxSkipSelector.Text = "Launch straight to default launcher every time";
            this.checkBoxSkipSelector.UseVisualStyleBackColor = true;
            this.checkBoxSkipSelector.CheckedChanged += new System.EventHandler(this.checkBoxSkipSelector_CheckedChanged);
            // 
            // buttonDefaultVersions
            // 
            this.buttonDefaultVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDefaultVersions.Location = new System.Drawing.Point(474, 107);
            this.buttonDefaultVersions.Name = "buttonDefaultVersions";
            this.buttonDefaultVersions.Size = new System.Drawing.Size(128, 25);
            this.buttonDefaultVersions.TabIndex = 7;
            this.buttonDefaultVersions.Text = "Default Versions...";
            this.buttonDefaultVersions.UseVisualStyleBackColor = true;
            this.buttonDefaultVersions.Click += new System.EventHandler(this.buttonDefaultVersions_Click);
            // 
            // checkBoxHideUnchronologicalVersions
            // 
            this.checkBoxHideUnchronologicalVersions.AutoSize = true;
            this.checkBoxHideUnchronologicalVersions.Location = new System.Drawing.Point(148, 192);
            this.checkBoxHideUnchronologicalVersions.Name = "checkBoxHideUnchronologicalVersions";
            this.checkBoxHideUnchronologicalVersions.Size = new System.Drawing.Size(330, 19);
            this.checkBoxHideUnchronologicalVersions.TabIndex = 5;
            this.checkBoxHideUnchronologicalVersions.Text = "Only show versions from time period of selected launcher";
            this.checkBoxHideUnchronologicalVersions.UseVisualStyleBackColor = true;
            this.checkBoxHideUnchronologicalVersions.CheckedChanged += new System.EventHandler(this.checkBoxHideUnchronologicalVersions_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Controls.Add(this.buttonManageVersions);
            this.panel1.Location = new System.Drawing.Point(0, 228);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(622, 65);
            this.panel1.TabIndex = 67;
            // 
            // checkBoxReturnToSelector
            // 
            this.checkBoxReturnToSelector.AutoSize = true;
            this.checkBoxReturnToSelector.Checked = true;
            this.checkBoxReturnToSelector.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxReturnToSelector.Location = new System.Drawing.Point(148, 167);
            this.checkBoxReturnToSelector.Name = "checkBoxReturnToSelector";
            this.checkBoxReturnToSelector.Size = new System.Drawing.Size(290, 19);
            this.checkBoxReturnToSelector.TabIndex = 102;
            this.checkBoxReturnToSelector.Text = "Return to launcher selector when closing launcher";
            this.checkBoxReturnToSelector.UseVisualStyleBackColor = false;
            this.checkBoxReturnToSelector.CheckedChanged += new System.EventHandler(this.checkBoxReturnToSelector_CheckedChanged);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUpdate.Location = new System.Drawing.Point(474, 27);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(128, 25);
            this.buttonUpdate.TabIndex = 103;
            this.buttonUpdate.Text = "Check for Updates";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(622, 293);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.checkBoxReturnToSelector);
            this.Controls.Add(this.checkBoxHideUnchronologicalVersions);
            this.Controls.Add(this.buttonDefaultVersions);
            this.Controls.Add(this.checkBoxSkipSelector);
            this.Controls.Add(this.labelDefaultLauncher);
            this.Controls.Add(this.comboBoxDefaultLauncher);
            this.Controls.Add(this.buttonChooseMinecraftDirectory);
            this.Controls.Add(this.textBoxMinecraftDirectory);
            this.Controls.Add(this.labelMinecraftDirectory);
            this.Controls.Add(this.pictureBoxMainIcon);
            this.Controls.Add(this.labelMainSubtitle);
            this.Controls.Add(this.labelMainTitle);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Launcher Selector Options";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.Shown += new System.EventHandler(this.OptionsForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainIcon)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonChooseMinecraftDirectory;
        private System.Windows.Forms.TextBox textBoxMinecraftDirectory;
        private System.Windows.Forms.Label labelMinecraftDirectory;
        private System.Windows.Forms.PictureBox pictureBoxMainIcon;
        private System.Windows.Forms.Label labelMainSubtitle;
        private System.Windows.Forms.Label labelMainTitle;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ComboBox comboBoxDefaultLauncher;
        private System.Windows.Forms.Label labelDefaultLauncher;
        private System.Windows.Forms.Button buttonManageVersions;
        private System.Windows.Forms.CheckBox checkBoxSkipSelector;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonDefaultVersions;
        private System.Windows.Forms.CheckBox checkBoxHideUnchronologicalVersions;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBoxReturnToSelector;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
