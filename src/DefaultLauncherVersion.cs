using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Minecraft_Launcher
{
    public partial class DefaultLauncherVersion : Form
    {
        private Launcher parent;

        public DefaultLauncherVersion(Launcher sender)
        {
            InitializeComponent();
            parent = sender;
        }

        /// <summary>
        /// One row per entry of LauncherList: its title and a list of the visible versions. The
        /// choice is kept in the setting "Launcher" + Style + "DefaultVersion".
        /// </summary>
        private void DefaultLauncherVersion_Load(object sender, EventArgs e)
        {
            bool hideUnchronologicalVersions = parent.settingsManager.GetSetting("HideUnchronologicalVersions") == "true";

            for (int i = 0; i < parent.LauncherList.Count; i++)
            {
                Dictionary<string, object> LauncherData = parent.LauncherList[i];
                int style = (int)LauncherData["Style"];

                // A launcher's time period runs from its own release up to the release of the next
                // launcher in the list; the last one has no end.
                DateTime periodStart = (DateTime)LauncherData["Released"];
                DateTime periodEnd = DateTime.MaxValue;
                if (i + 1 < parent.LauncherList.Count)
                {
                    periodEnd = (DateTime)parent.LauncherList[i + 1]["Released"];
                }

                Label labelTitle = new Label();
                labelTitle.AutoSize = true;
                labelTitle.Location = new Point(20, 12 + (i * 32));
                labelTitle.Text = (string)LauncherData["Title"];
                panelVersionList.Controls.Add(labelTitle);

                ComboBox comboBoxVersion = new ComboBox();
                comboBoxVersion.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBoxVersion.Location = new Point(260, 8 + (i * 32));
                comboBoxVersion.Size = new Size(300, 23);

                foreach (Dictionary<string, string> version in parent.minecraftLauncher.minecraftVersionDictionary.Values)
                {
                    string versionId = version["id"];
                    if (!parent.minecraftLauncher.IsVersionVisible(versionId))
                    {
                        continue;
                    }

                    if (hideUnchronologicalVersions)
                    {
                        DateTime versionReleased = DateTime.Parse(version["releaseTime"], CultureInfo.InvariantCulture);
                        if (versionReleased < periodStart || versionReleased >= periodEnd)
                        {
                            continue;
                        }
                    }

                    comboBoxVersion.Items.Add(versionId);
                }

                // The current choice is selected before the handler is attached, so loading writes
                // nothing back.
                string settingName = "Launcher" + style + "DefaultVersion";
                comboBoxVersion.SelectedItem = parent.settingsManager.GetSetting(settingName);
                comboBoxVersion.SelectedIndexChanged += (combo, args) => parent.settingsManager.SetSetting(settingName, (string)comboBoxVersion.SelectedItem);
                panelVersionList.Controls.Add(comboBoxVersion);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
