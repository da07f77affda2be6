/*
 * Shows the owner's version manifest as a checked list and routes edits back to the owner's
 * minecraftLauncher: ticking a row saves that version's visibility, and Download passes on the ids
 * of the selected rows. LoadVersions runs when the form loads and rebuilds the whole list on each
 * call. While it fills the list it raises loadingVersions, so the ItemChecked handler saves only
 * the changes the user makes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Minecraft_Launcher
{
    public partial class VersionManager : Form
    {
        /// <summary>
        /// The launcher whose minecraftLauncher supplies the manifest and receives every change; it
        /// is set once by the constructor.
        /// </summary>
        private Launcher parent;
        private bool loadingVersions = false;

        public VersionManager(Launcher sender)
        {
            InitializeComponent();
            parent = sender;
        }

        private void VersionManager_Load(object sender, EventArgs e)
        {
            LoadVersions();
        }

        /// <summary>
        /// Lists every version of the manifest in its own order. A row's check box is the
        /// version's visibility, which puts it into the Default Versions lists.
        /// </summary>
        public void LoadVersions()
        {
            // Setting Checked raises ItemChecked, which must not write the loaded value back.
            loadingVersions = true;
            listViewVersions.BeginUpdate();
            listViewVersions.Items.Clear();

            foreach (Dictionary<string, string> version in parent.minecraftLauncher.minecraftVersionDictionary.Values)
            {
                string versionId = version["id"];
                ListViewItem item = new ListViewItem(versionId);
                item.SubItems.Add(version["type"]);
                item.SubItems.Add(version["releaseTime"]);
                // The columns after the id are type, release time, downloaded and played, so the
                // downloaded flag is sub-item 3.
                item.SubItems.Add(parent.minecraftLauncher.IsVersionDownloaded(versionId) ? "Yes" : "No");
                item.SubItems.Add(parent.minecraftLauncher.IsVersionPlayed(versionId) ? "Yes" : "No");
                item.Checked = parent.minecraftLauncher.IsVersionVisible(versionId);
                listViewVersions.Items.Add(item);
            }

            listViewVersions.EndUpdate();
            loadingVersions = false;
        }

        private void listViewVersions_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Skipped while LoadVersions fills the list; otherwise each tick or untick is saved at
            // once under the row's id.
            if (!loadingVersions)
            {
                parent.minecraftLauncher.SetVersionVisible(e.Item.Text, e.Item.Checked);
            }
        }

        private void buttonDownload_Click(object sender, EventArgs e)
        {
            List<String> versionCodes = new List<String>();
            foreach (ListViewItem item in listViewVersions.SelectedItems)
            {
                versionCodes.Add(item.Text);
            }

            // With nothing selected, no download is started.
            if (versionCodes.Count > 0)
            {
                parent.minecraftLauncher.DownloadVersions(versionCodes);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown as a dialog closes it and returns OK to the
            // caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
