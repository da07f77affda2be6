using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Minecraft_Launcher
{
    /// <summary>
    /// The window of the 2010 launcher. It holds the layout and the handlers that every style
    /// shares; the other styles derive from it with their own style number.
    /// </summary>
    public partial class Launcher01 : Form
    {
        protected Launcher parent;
        protected int launcherStyle;

        public Launcher01(Launcher sender) : this(sender, 0)
        {
        }

        protected Launcher01(Launcher sender, int style)
        {
            InitializeComponent();
            parent = sender;
            launcherStyle = style;

            // The title and preview come from the style's entry in LauncherList.
            foreach (Dictionary<string, object> LauncherData in parent.LauncherList)
            {
                if ((int)LauncherData["Style"] == launcherStyle)
                {
                    this.Text = (string)LauncherData["Title"];
                    pictureBoxPreview.Image = (Image)LauncherData["Preview"];
                }
            }

            textBoxUsername.Text = parent.settingsManager.GetSetting("Username");
        }

        private void textBoxUsername_TextChanged(object sender, EventArgs e)
        {
            parent.settingsManager.SetSetting("Username", textBoxUsername.Text);
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            parent.LaunchDefaultVersion(launcherStyle);
        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            parent.DisplayOptions();
        }

        private void Launcher01_FormClosed(object sender, FormClosedEventArgs e)
        {
            parent.LauncherClosed();
        }
    }
}
