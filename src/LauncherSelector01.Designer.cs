using System;

namespace Minecraft_Launcher
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    public partial class LauncherSelector01 : Form
    {
        private Panel panelLauncherList;
        private Panel panelLauncher;
        private PictureBox pictureBoxLauncherIcon;
        private Label labelLauncherTitle;
        private Label labelLauncherSubtitle;
        private Button buttonLaunch;
        private PictureBox pictureBoxLauncherPreview;
        private PictureBox pictureBoxMainIcon;
        private Label labelMainSubtitle;
        private Label labelMainTitle;
        private CheckBox checkBoxReturnToSelector;
        private CheckBox checkBoxSkipSelector;
        private Button buttonExit;
        private Button buttonShowOptions;
        private Panel panel1;
        private ToolTip toolTip1;
        private Label labelLauncherDefaultVersion;

        private Launcher parent;
        private List<Panel> LauncherPanels = new List<Panel>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LauncherSelector01));
            this.panelLauncherList = new System.Windows.Forms.Panel();
            this.panelLauncher = new System.Windows.Forms.Panel();
            this.pictureBoxLauncherIcon = new System.Windows.Forms.PictureBox();
            this.labelLauncherTitle = new System.Windows.Forms.Label();
            this.labelLauncherSubtitle = new System.Windows.Forms.Label();
            this.buttonLaunch = new System.Windows.Forms.Button();
            this.pictureBoxLauncherPreview = new System.Windows.Forms.PictureBox();
            this.pictureBoxMainIcon = new System.Windows.Forms.PictureBox();
            this.labelMainSubtitle = new System.Windows.Forms.Label();
            this.labelMainTitle = new System.Windows.Forms.Label();
            this.checkBoxReturnToSelector = new System.Windows.Forms.CheckBox();
            this.checkBoxSkipSelector = new System.Windows.Forms.CheckBox();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonShowOptions = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelLauncherDefaultVersion = new System.Windows.Forms.Label();
            this.panelLauncherList.SuspendLayout();
            this.panelLauncher.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLauncherIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLauncherPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainIcon)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLauncherList
            // 
            this.panelLauncherList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLauncherList.AutoScroll = true;
            this.panelLauncherList.Controls.Add(this.panelLauncher);
            this.panelLauncherList.Location = new System.Drawing.Point(20, 71);
            this.panelLauncherList.Name = "panelLauncherList";
            this.panelLauncherList.Size = new System.Drawing.Size(814, 323);
            this.panelLauncherList.TabIndex = 0;
            // 
            // panelLauncher
            // 
            this.panelLauncher.Controls.Add(this.labelLauncherDefaultVersion);
            this.panelLauncher.Controls.Add(this.pictureBoxLauncherIcon);
            this.panelLauncher.Controls.Add(this.labelLauncherTitle);
            this.panelLauncher.Controls.Add(this.labelLauncherSubtitle);
            this.panelLauncher.Controls.Add(this.buttonLaunch);
            this.panelLauncher.Controls.Add(this.pictureBoxLauncherPreview);
            this.panelLauncher.Location = new System.Drawing.Point(3, 3);
            this.panelLauncher.Name = "panelLauncher";
            this.panelLauncher.Size = new System.Drawing.Size(246, 212);
            this.panelLauncher.TabIndex = 0;
            // 
            // pictureBoxLauncherIcon
            // 
            this.pictureBoxLauncherIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLauncherIcon.Image")));
            this.pictureBoxLauncherIcon.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxLauncherIcon.Name = "pictureBoxLauncherIcon";
            this.pictureBoxLauncherIcon.Size = new System.Drawing.Size(24, 32);
            this.pictureBoxLauncherIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLauncherIcon.TabIndex = 68;
            this.pictureBoxLauncherIcon.TabStop = false;
            // 
            // labelLauncherTitle
            // 
            this.labelLauncherTitle.AutoSize = true;
            this.labelLauncherTitle.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLauncherTitle.ForeColor = System.Drawing.Color.Navy;
            this.labelLauncherTitle.Location = new System.Drawing.Point(29, 3);
            this.labelLauncherTitle.Name = "labelLauncherTitle";
            this.labelLauncherTitle.Size = new System.Drawing.Size(38, 20);
            this.labelLauncherTitle.TabIndex = 67;
            this.labelLauncherTitle.Text = "Title";
            // 
            // labelLauncherSubtitle
            // 
            this.labelLauncherSubtitle.AutoSize = true;
            this.labelLauncherSubtitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLauncherSubtitle.Location = new System.Drawing.Point(30, 20);
            this.labelLauncherSubtitle.Name = "labelLauncherSubtitle";
            this.labelLauncherSubtitle.Size = new System.Drawing.Size(47, 15);
            this.labelLauncherSubtitle.TabIndex = 66;
            this.labelLauncherSubtitle.Text = "Subtitle";
            // 
            // buttonLaunch
            // 
            this.buttonLaunch.Location = new System.Drawing.Point(82, 180);
            this.buttonLaunch.Name = "buttonLaunch";
            this.buttonLaunch.Size = new System.Drawing.Size(87, 25);
            this.buttonLaunch.TabIndex = 64;
            this.buttonLaunch.Text = "Launch";
            this.buttonLaunch.UseVisualStyleBackColor = true;
            // 
            // pictureBoxLauncherPreview
            // 
            this.pictureBoxLauncherPreview.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLauncherPreview.Image")));
            this.pictureBoxLauncherPreview.Location = new System.Drawing.Point(3, 37);
            this.pictureBoxLauncherPreview.Name = "pictureBoxLauncherPreview";
            this.pictureBoxLauncherPreview.Size = new System.Drawing.Size(240, 140);
            this.pictureBoxLauncherPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLauncherPreview.TabIndex = 65;
            this.pictureBoxLauncherPreview.TabStop = false;
            // 
            // pictureBoxMainIcon
            // 
            this.pictureBoxMainIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxMainIcon.Image")));
            this.pictureBoxMainIcon.Location = new System.Drawing.Point(20, 20);
            this.pictureBoxMainIcon.Name = "pictureBoxMainIcon";
            this.pictureBoxMainIcon.Size = new System.Drawing.Size(37, 37);
            this.pictureBoxMainIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMainIcon.TabIndex = 56;
            this.pictureBoxMainIcon.TabStop = false;
            // 
            // labelMainSubtitle
            // 
            this.labelMainSubtitle.AutoSize = true;
            this.labelMainSubtitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMainSubtitle.Location = new System.Drawing.Point(64, 42);
            this.labelMainSubtitle.Name = "labelMainSubtitle";
            this.labelMainSubtitle.Size = new System.Drawing.Size(270, 15);
            this.labelMainSubtitle.TabIndex = 58;
            this.labelMainSubtitle.Text = "Choose the visual style of the launcher to emulate";
            // 
            // labelMainTitle
            // 
            this.labelMainTitle.AutoSize = true;
            this.labelMainTitle.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMainTitle.ForeColor = System.Drawing.Color.Navy;
            this.labelMainTitle.Location = new System.Drawing.Point(63, 20);
            this.labelMainTitle.Name = "labelMainTitle";
            this.labelMainTitle.Size = new System.Drawing.Size(148, 20);
            this.labelMainTitle.TabIndex = 57;
            this.labelMainTitle.Text = "Select Launcher Style";
            // 
            // checkBoxReturnToSelector
            // 
            this.checkBoxReturnToSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxReturnToSelector.AutoSize = true;
            this.checkBoxReturnToSelector.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxReturnToSelector.Checked = true;
            this.checkBoxReturnToSelector.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxReturnToSelector.Location = new System.Drawing.Point(16, 34);
            this.checkBoxReturnToSelector.Name = "checkBoxReturnToSelector";
            this.checkBoxReturnToSelector.Size = new System.Drawing.Size(290, 19);
            this.checkBoxReturnToSelector.TabIndex = 101;
            this.checkBoxReturnToSelector.Text = "Return to launcher selector when closing launcher";
            this.checkBoxReturnToSelector.UseVisualStyleBackColor = false;
            this.checkBoxReturnToSelector.CheckedChanged += new System.EventHandler(this.checkBoxReturnToSelector_CheckedChanged);
            // 
            // checkBoxSkipSelector
            // 
            this.checkBoxSkipSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSkipSelector.AutoSize = true;
            this.checkBoxSkipSelector.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxSkipSelector.Location = new System.Drawing.Point(16, 13);
            this.checkBoxSkipSelector.Name = "checkBoxSkipSelector";
            this.checkBoxSkipSelector.Size = new System.Drawing.Size(275, 19);
            this.checkBoxSkipSelector.TabIndex = 100;
            this.checkBoxSkipSelector.Text = "Launch straight to selected launcher every time";
            this.checkBoxSkipSelector.UseVisualStyleBackColor = false;
            this.checkBoxSkipSelector.CheckedChanged += new System.EventHandler(this.checkBoxSkipSelector_CheckedChanged);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.Location = new System.Drawing.Point(747, 19);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(87, 25);
            this.buttonExit.TabIndex = 103;
            this.buttonExit.Text = "Close";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonShowOptions
            // 
            this.buttonShowOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowOptions.Location = new System.Drawing.Point(650, 19);
            this.buttonShowOptions.Name = "buttonShowOptions";
            this.buttonShowOptions.Size = new System.Drawing.Size(87, 25);
            this.buttonShowOptions.TabIndex = 102;
            this.buttonShowOptions.Text = "Options";
            this.buttonShowOptions.UseVisualStyleBackColor = true;
            this.buttonShowOptions.Click += new System.EventHandler(this.buttonShowOptions_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.buttonShowOptions);
            this.panel1.Controls.Add(this.buttonExit);
            this.panel1.Controls.Add(this.checkBoxReturnToSelector);
            this.panel1.Controls.Add(this.checkBoxSkipSelector);
            this.panel1.Location = new System.Drawing.Point(0, 416);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(854, 65);
            this.panel1.TabIndex = 104;
            // 
            // labelLauncherDefaultVersion
            // 
            this.labelLauncherDefaultVersion.ForeColor = System.Drawing.Color.DarkGray;
            this.labelLauncherDefaultVersion.Location = new System.Drawing.Point(170, 180);
            this.labelLauncherDefaultVersion.Name = "labelLauncherDefaultVersion";
            this.labelLauncherDefaultVersion.Size = new System.Drawing.Size(73, 25);
            this.labelLauncherDefaultVersion.TabIndex = 1;
            this.labelLauncherDefaultVersion.Text = "1.0";
            this.labelLauncherDefaultVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LauncherSelector01
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(854, 481);
            this.Controls.Add(this.pictureBoxMainIcon);
            this.Controls.Add(this.labelMainSubtitle);
            this.Controls.Add(this.labelMainTitle);
            this.Controls.Add(this.panelLauncherList);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LauncherSelector01";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Launcher Selector";
            this.Load += new System.EventHandler(this.LauncherSelector01_Load);
            this.Shown += new System.EventHandler(this.LauncherSelector01_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LauncherSelector01_FormClosed);
            this.Resize += new System.EventHandler(this.LauncherSelector01_Resize);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.LauncherSelector01_MouseWheel);
            this.panelLauncherList.ResumeLayout(false);
            this.panelLauncher.ResumeLayout(false);
            this.panelLauncher.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLauncherIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLauncherPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainIcon)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
    }
}
