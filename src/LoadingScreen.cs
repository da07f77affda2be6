using System;
using System.Windows.Forms;

namespace Minecraft_Launcher
{
    public partial class LoadingScreen : Form
    {
        private Launcher parent;

        public LoadingScreen(Launcher sender)
        {
            InitializeComponent();
            parent = sender;
        }

        /// <summary>
        /// A value from 0 to 100 moves the bar and shows the status. A value of -1 is a failed
        /// load: the status is shown as an error message and the launcher then exits.
        /// </summary>
        public void SetProgress(int value, string status)
        {
            if (value == -1)
            {
                MessageBox.Show("Unable to load the launcher:" + Environment.NewLine + status, "Minecraft Launcher", MessageBoxButtons.OK, MessageBoxIcon.Error);
                parent.Exit();
            }
            else
            {
                progressBarLoading.Value = value;
                labelStatus.Text = status;
            }
        }
    }
}
