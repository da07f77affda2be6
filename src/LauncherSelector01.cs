/*
 * Builds one card per entry in the parent's launcher list and arranges the cards in rows inside
 * the scrollable list panel. Each card copies the size, position, font and colour of the
 * designer's template controls. Load creates and places the cards, and Shown and Resize place them
 * again. Shown then loads the two checkbox settings. A card's Launch button hands its style number
 * to the parent and saves it as the default style, the checkboxes write their state back as "true"
 * or "false", and closing the form or pressing Close calls the parent's Exit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Minecraft_Launcher
{
    public partial class LauncherSelector01
    {
        /// <summary>
        /// The sender is kept as parent, which every handler below uses for the launcher list, the
        /// settings and exiting, so it must not be null.
        /// </summary>
        public LauncherSelector01(Launcher sender)
        {
            InitializeComponent();
            parent = sender;
        }

        private void LauncherSelector01_Load(object sender, EventArgs e)
        {
            CreateLauncherPanels();
            SetPanelLayout();

        }

        private void LauncherSelector01_Shown(object sender, EventArgs e)
        {
            SetPanelLayout();
            // LoadSettings runs here, after Load has built the cards. Any change of Checked it
            // makes raises CheckedChanged, which writes the same value back to the settings.
            LoadSettings();
        }

        /// <summary>
        /// The two settings default in opposite ways. Skipping is on only for exactly "true", while
        /// returning is on unless the value is exactly "false", so any other value leaves skip off
        /// and return on.
        /// </summary>
        private void LoadSettings()
        {
            if (parent.settingsManager.GetSetting("IgnoreLauncherSelect") == "true")
            {
                this.checkBoxSkipSelector.Checked = true;
            }
            else
            {
                this.checkBoxSkipSelector.Checked = false;
            }
            if (parent.settingsManager.GetSetting("ReturnToSelector") == "false")
            {
                this.checkBoxReturnToSelector.Checked = false;
            }
            else
            {
                this.checkBoxReturnToSelector.Checked = true;
            }
        }

        private void LauncherSelector01_Resize(object sender, EventArgs e)
        {
            SetPanelLayout();
        }

        /// <summary>
        /// Each list entry must hold Style as an int, Icon and Preview as images, and Title,
        /// Subtitle and ToolTip as strings. A missing key or another type throws in the casts
        /// below. The counter i follows list order and picks the version setting, so the third
        /// entry reads "Launcher2DefaultVersion".
        /// </summary>
        private void CreateLauncherPanels()
        {
            LauncherPanels = new List<Panel>();

            int i = 0;
            foreach (Dictionary<string, object> LauncherData in parent.LauncherList)
            {
                int LauncherStyleInt = (int)LauncherData["Style"];
                Image LauncherIcon = (Image)LauncherData["Icon"];
                string LauncherTitle = (string)LauncherData["Title"];
                string LauncherSub = (string)LauncherData["Subtitle"];
                string LauncherToolTip = (string)LauncherData["ToolTip"];
                string LauncherDefaultVersion = parent.settingsManager.GetSetting(("Launcher" + i) + "DefaultVersion");
                Image LauncherPreview = (Image)LauncherData["Preview"];

                //Panel
                Panel LauncherPanel = new Panel();
                LauncherPanel.Size = panelLauncher.Size;
                LauncherPanel.Location = new Point(0, 0);
                LauncherPanel.Anchor = AnchorStyles.Top;

                PictureBox pictureBoxLI = new PictureBox();
                pictureBoxLI.Size = pictureBoxLauncherIcon.Size;
                pictureBoxLI.Location = pictureBoxLauncherIcon.Location;
                pictureBoxLI.SizeMode = pictureBoxLauncherIcon.SizeMode;
                pictureBoxLI.Image = LauncherIcon;
                LauncherPanel.Controls.Add(pictureBoxLI);

                Label labelT = new Label();
                labelT.Size = labelLauncherTitle.Size;
                labelT.Location = labelLauncherTitle.Location;
                labelT.Font = labelLauncherTitle.Font;
                labelT.ForeColor = labelLauncherTitle.ForeColor;
                labelT.Text = LauncherTitle;
                // AutoSize is set after the copied Size, so the label grows or shrinks to fit its
                // own text.
                labelT.AutoSize = true;

                LauncherPanel.Controls.Add(labelT);

                Label labelS = new Label();
                labelS.Size = labelLauncherSubtitle.Size;
                labelS.Location = labelLauncherSubtitle.Location;
                labelS.Font = labelLauncherSubtitle.Font;
                labelS.ForeColor = labelLauncherSubtitle.ForeColor;
                labelS.Text = LauncherSub;
                labelS.AutoSize = true;

                LauncherPanel.Controls.Add(labelS);

                PictureBox pictureBoxLP = new PictureBox();
                pictureBoxLP.Size = pictureBoxLauncherPreview.Size;
                pictureBoxLP.Location = pictureBoxLauncherPreview.Location;
                pictureBoxLP.SizeMode = pictureBoxLauncherPreview.SizeMode;
                pictureBoxLP.Image = LauncherPreview;
                LauncherPanel.Controls.Add(pictureBoxLP);

                Button LaunchButton = new Button();
                LaunchButton.Size = buttonLaunch.Size;
                LaunchButton.Location = buttonLaunch.Location;
                LaunchButton.BackColor = Color.Transparent;
                LaunchButton.Text = buttonLaunch.Text;
                // LauncherStyleInt is declared inside the loop, so each lambda captures its own
                // entry's style rather than the last one.
                LaunchButton.Click += (button, EventArgs) => this.LauncherButton_Click(button, EventArgs, LauncherStyleInt);
                LauncherPanel.Controls.Add(LaunchButton);

                Label labelDV = new Label();
                labelDV.Size = labelLauncherDefaultVersion.Size;
                labelDV.Location = labelLauncherDefaultVersion.Location;
                labelDV.Font = labelLauncherDefaultVersion.Font;
                labelDV.ForeColor = labelLauncherDefaultVersion.ForeColor;
                labelDV.Text = LauncherDefaultVersion;
                // AutoSize stays off so the copied width and right alignment keep the version text
                // flush with the card's right edge.
                labelDV.AutoSize = false;
                labelDV.TextAlign = labelLauncherDefaultVersion.TextAlign;

                LauncherPanel.Controls.Add(labelDV);

                toolTip1.SetToolTip(pictureBoxLP, LauncherToolTip);

                panelLauncherList.Controls.Add(LauncherPanel);
                LauncherPanels.Add(LauncherPanel);

                i++;
            }

            // The template card only supplies sizes and positions, and SetPanelLayout still reads
            // its size, so it is hidden rather than removed.
            panelLauncher.Visible = false;

            SetPanelLayout();

        }

        /// <summary>
        /// Each cell is the template size plus 16, which is 262 by 228. A card goes at column times
        /// 262 and row times 228, and the row wraps when 278 times (column + 2) exceeds the list
        /// width plus 32. With the list at 814 wide, 556 and 834 stay within 846, but 1112 does
        /// not, so three cards fit per row at x = 0, 262 and 524.
        /// </summary>
        private void SetPanelLayout()
        {
            //Cascade the panels
            int LayoutWidthCount = panelLauncherList.Size.Width / panelLauncher.Size.Width;
            int LayoutWidthCountUsed = 0;
            int LayoutHeightCountUsed = 0;

            foreach (Panel Pnl in LauncherPanels)
            {
                int PanelWidth = panelLauncher.Size.Width + 16;
                int PanelHeight = panelLauncher.Size.Height + 16;
                int PanelLocX = PanelWidth * LayoutWidthCountUsed;
                int PanelLocY = PanelHeight * LayoutHeightCountUsed;
                Pnl.Location = new Point(PanelLocX, PanelLocY);

                if ((PanelWidth + 16) * ((LayoutWidthCountUsed + 1) + 1) > (panelLauncherList.Size.Width + 32))//Add extra width for scroll bar
                {
                    //Set back to beginning of row
                    LayoutWidthCountUsed = 0;
                    LayoutHeightCountUsed++;
                }
                else
                {
                    //Continue to next panel
                    LayoutWidthCountUsed++;
                }
            }
        }

        /// <summary>
        /// The style goes to the parent first and is then saved as its decimal text, so a style of
        /// 2 is stored as "2".
        /// </summary>
        private void LauncherButton_Click(object sender, EventArgs e, int LauncherStyle)
        {
            parent.SelectLauncher(LauncherStyle);
            parent.settingsManager.SetSetting("DefaultLauncherStyle", LauncherStyle.ToString());
        }

        private void LauncherSelector01_MouseWheel(object sender, MouseEventArgs e)
        {
            // A standard wheel notch of 120 moves 15 pixels. The value is clamped between zero and
            // the last position that still fills the visible part of the list.
            int scroll = panelLauncherList.VerticalScroll.Value + -(e.Delta / 8);
            // For example, a Maximum of 500 and a LargeChange of 323 give 178. When the content
            // fits the view, Math.Max keeps the result at zero.
            int lastScroll = Math.Max(0, panelLauncherList.VerticalScroll.Maximum - panelLauncherList.VerticalScroll.LargeChange + 1);
            if (scroll < 0)
            {
                panelLauncherList.VerticalScroll.Value = 0;
            }
            else if (scroll > lastScroll)
            {
                panelLauncherList.VerticalScroll.Value = lastScroll;
            }
            else
            {
                panelLauncherList.VerticalScroll.Value = scroll;
            }
        }

        private void LauncherSelector01_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The window can close in several ways, and this handler sends each one to the
            // parent's Exit, just as the Close button does.
            parent.Exit();
        }

        /// <summary>
        /// The value is written as soon as the box changes, using the exact strings that
        /// LoadSettings compares against.
        /// </summary>
        private void checkBoxSkipSelector_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSkipSelector.Checked)
            {
                parent.settingsManager.SetSetting("IgnoreLauncherSelect", "true");
            }
            else
            {
                parent.settingsManager.SetSetting("IgnoreLauncherSelect", "false");
            }
        }

        private void checkBoxReturnToSelector_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxReturnToSelector.Checked)
            {
                parent.settingsManager.SetSetting("ReturnToSelector", "true");
            }
            else
            {
                parent.settingsManager.SetSetting("ReturnToSelector", "false");
            }
        }

        private void buttonShowOptions_Click(object sender, EventArgs e)
        {
            parent.DisplayOptions();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            parent.Exit();
        }
    }
}
