/*
 * Shows and edits the launcher's stored settings in a dialog tied to the Launcher passed to the
 * constructor, reading and writing each value as a string through that launcher's settingsManager.
 * Load fills the launcher combo from LauncherList and restores the directory and selected style,
 * then Shown runs LoadSettings to set the three check boxes. Each control handler writes its value
 * back the moment it changes, so there is no separate save step and Close only sets DialogResult.
 * Setting a control from code raises the same change events, so loading can rewrite a stored
 * value. The update button downloads a JSON release list, finds this program's entry and compares
 * its version with the launcher's programVersion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Newtonsoft.Json;

namespace Minecraft_Launcher
{
    public partial class OptionsForm : Form
    {
        /// <summary>
        /// Owning launcher, which supplies LauncherList, settingsManager, versionManager and
        /// programVersion to the handlers below.
        /// </summary>
        private Launcher parent;

        /// <summary>
        /// InitializeComponent runs first so the controls and their event wiring exist; parent is
        /// only read later, from Load onward.
        /// </summary>
        public OptionsForm(Launcher sender)
        {
            // Initialize components
            InitializeComponent();

            // Register the parent launcher instance
            this.parent = sender;
        }

        /// <summary>
        /// The combo is refilled from LauncherList in list order, so each item's index is the style
        /// number stored in DefaultLauncherStyle. Setting SelectedIndex below raises
        /// comboBoxDefaultLauncher_SelectedIndexChanged, which writes the same value back. A stored value outside
        /// "0" to "7" leaves the combo with no selection.
        /// </summary>
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            // Clear state
            this.comboBoxDefaultLauncher.Items.Clear();

            // Go through list of minecraft launchers
            foreach (Dictionary<String, Object> LauncherData in this.parent.LauncherList)
            {
                // Parse information
                string title = (string)LauncherData["Title"];

                // Add title to listbox
                this.comboBoxDefaultLauncher.Items.Add(title);
            }

            // Get mc directory
            if (parent.settingsManager.GetSetting("MinecraftDirectory") != "")
            {
                // Only a non-empty stored path replaces the text box's design-time text, so an
                // unset directory leaves that text shown.
                textBoxMinecraftDirectory.Text = parent.settingsManager.GetSetting("MinecraftDirectory");
            }

            // Get default selection
            if (parent.settingsManager.GetSetting("DefaultLauncherStyle") == "0")
            {
                // Set default selection
                comboBoxDefaultLauncher.SelectedIndex = 0;
            }
            else if (parent.settingsManager.GetSetting("DefaultLauncherStyle") == "1")
            {
                // Set default selection
                comboBoxDefaultLauncher.SelectedIndex = 1;
            }
            else if (parent.settingsManager.GetSetting("DefaultLauncherStyle") == "2")
            {
                // Set default selection
                comboBoxDefaultLauncher.SelectedIndex = 2;
            }
            else if (parent.settingsManager.GetSetting("DefaultLauncherStyle") == "3")
            {
                // Set default selection
                comboBoxDefaultLauncher.SelectedIndex = 3;
            }
            else if (parent.settingsManager.GetSetting("DefaultLauncherStyle") == "4")
            {
                // Set default selection
                comboBoxDefaultLauncher.SelectedIndex = 4;
            }
            else if (parent.settingsManager.GetSetting("DefaultLauncherStyle") == "5")
            {
                // Set default selection
                comboBoxDefaultLauncher.SelectedIndex = 5;
            }
            else if (parent.settingsManager.GetSetting("DefaultLauncherStyle") == "6")
            {
                // Set default selection
                comboBoxDefaultLauncher.SelectedIndex = 6;
            }
            else if (parent.settingsManager.GetSetting("DefaultLauncherStyle") == "7")
            {
                // Set default selection
                comboBoxDefaultLauncher.SelectedIndex = 7;
            }
        }

        /// <summary>
        /// Runs after Load, so the check boxes are restored only once the combo has been filled and
        /// its selection set.
        /// </summary>
        private void OptionsForm_Shown(object sender, EventArgs e)
        {
            // Load Settings
            LoadSettings();
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes, so a branch
        /// that flips a box also writes that setting back through its handler, while a box already
        /// in the chosen state writes nothing.
        /// </summary>
        private void LoadSettings()
        {
            // Only the exact string "true" checks the box; any other value, including an empty
            // one, leaves it unchecked, and because the designer starts it unchecked no event
            // fires and the stored value stays as it was.
            if (parent.settingsManager.GetSetting("IgnoreLauncherSelect") == "true")
            {
                checkBoxSkipSelector.Checked = true;
            }
            else
            {
                checkBoxSkipSelector.Checked = false;
            }
            // Inverted test because this box starts checked: only the exact string "false" clears
            // it, and an empty or unknown value keeps the checked state without being rewritten.
            if (parent.settingsManager.GetSetting("ReturnToSelector") == "false")
            {
                checkBoxReturnToSelector.Checked = false;
            }
            else
            {
                checkBoxReturnToSelector.Checked = true;
            }
            // Same rule as IgnoreLauncherSelect: only "true" checks it, and other values leave the
            // unchecked designer state untouched and unwritten.
            if (parent.settingsManager.GetSetting("HideUnchronologicalVersions") == "true")
            {
                checkBoxHideUnchronologicalVersions.Checked = true;
            }
            else
            {
                checkBoxHideUnchronologicalVersions.Checked = false;
            }
        }

        /// <summary>
        /// When the form is shown with ShowDialog, setting DialogResult closes it; the change
        /// handlers have already saved every setting, so nothing is committed here.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void buttonManageVersions_Click(object sender, EventArgs e)
        {
            // Shows the launcher's existing version manager modally, so this form waits until it
            // is closed.
            parent.versionManager.ShowDialog();
        }

        /// <summary>
        /// The saved text is the index in decimal, the same form Load compares against.
        /// </summary>
        private void comboBoxDefaultLauncher_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pass selection to main form
                parent.settingsManager.SetSetting("DefaultLauncherStyle", comboBoxDefaultLauncher.SelectedIndex.ToString());
     
        }

        /// <summary>
        /// Stores "true" or "false", the only values LoadSettings tests for.
        /// </summary>
        private void checkBoxSkipSelector_CheckedChanged(object sender, EventArgs e)
        {
             if (this.checkBoxSkipSelector.Checked)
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
            // Update setting
            if (this.checkBoxReturnToSelector.Checked)
            {
                parent.settingsManager.SetSetting("ReturnToSelector", "true");
            }
            else
            {
                parent.settingsManager.SetSetting("ReturnToSelector", "false");
            }
        }

        private void checkBoxHideUnchronologicalVersions_CheckedChanged(object sender, EventArgs e)
        {
            // Update setting
            if (this.checkBoxHideUnchronologicalVersions.Checked)
            {
                parent.settingsManager.SetSetting("HideUnchronologicalVersions", "true");
            }
            else
            {
                parent.settingsManager.SetSetting("HideUnchronologicalVersions", "false");
            }
        }

        /// <summary>
        /// A new DefaultLauncherVersion form is built on each click and shown modally, receiving
        /// the same parent launcher.
        /// </summary>
        private void buttonDefaultVersions_Click(object sender, EventArgs e)
        {
            // Create new default versions form
            DefaultLauncherVersion defaultVersionForm = new DefaultLauncherVersion(this.parent);
            // Show form
            defaultVersionForm.ShowDialog();
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Failures in the download, the parsing, the casts or the key lookups all end in the
            // single catch below, which shows the exception message.
            try
            {
                // Download list of releases
                FileDownloader downloader = new FileDownloader();
                // Contents holds the raw JSON text returned by the downloader and is parsed
                // immediately.
                string Contents = downloader.Download("https://www.norbefen.com/Downloads/downloads.json");

                // Deserialize json contents
                Dictionary<String, Object> Info = DeserializeJSON(Contents);

                // Deserializing into Dictionary<String, Object> leaves nested JSON as Newtonsoft
                // JToken values, which is why this cast works; a missing "downloads" key throws
                // KeyNotFoundException into the catch.
                Newtonsoft.Json.Linq.JToken Downloads = (Newtonsoft.Json.Linq.JToken)Info["downloads"];

                // Holds the version and updated values of the matching entry; SMLFound records
                // whether any entry matched.
                Dictionary<string, string> LauncherDownload = new Dictionary<string, string>();
                bool SMLFound = false;

                // Go through downloads
                foreach(Newtonsoft.Json.Linq.JToken Download in Downloads)
                {
                    // A missing "id" yields null, which simply fails the comparison below.
                    string ID = (string)Download["id"];

                    // Check if this is about this program
                    if (ID == "MinecraftLauncher")
                    {
                        // Get info
                        string Version = (string)Download["version"];
                        string Updated = (string)Download["updated"];

                        // Save info
                        LauncherDownload.Add("version", Version);
                        // Add throws on an existing key, so a second entry with this id raises
                        // ArgumentException and ends in the catch.
                        LauncherDownload.Add("updated", Updated);

                        // Mark as found
                        SMLFound = true;
                    }
                }

                // Check if sml was found
                if (SMLFound == true)
                {
                    string DownloadVersion = LauncherDownload["version"];

                    // An empty version string is reported as an invalid response instead of being
                    // compared.
                    if (DownloadVersion != "")
                    {
                        // Plain string inequality: any difference from programVersion counts as an
                        // update, e.g. "1.5" against "1.4", and also "1.5.0" against "1.5" or an
                        // older published number.
                        if (DownloadVersion != parent.programVersion)
                        {
                            // Notify
                            DialogResult OpenPage = MessageBox.Show("Minecraft Launcher update v" + DownloadVersion + " is available!" + Environment.NewLine + Environment.NewLine + "Do you want to visit the download page?", "Minecraft Launcher", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            // The browser opens only on Yes; No just dismisses the prompt.
                            if (OpenPage == DialogResult.Yes)
                            {
                                // Launch browser to download page
                                Process.Start("https://www.norbefen.com/Downloads/?id=MinecraftLauncher");
                            }
                        }
                        else
                        {
                            // Notify
                            MessageBox.Show("Minecraft Launcher v" + parent.programVersion + " is the latest version.", "Minecraft Launcher", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // Notify
                        MessageBox.Show("Invalid response from the NorbeFen website." + Environment.NewLine + Environment.NewLine + "I'm not sure what happened here...", "Minecraft Launcher", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Notify
                    MessageBox.Show("Unable to find Minecraft Launcher on the NorbeFen website.", "Minecraft Launcher", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } 
            catch (Exception ex)
            {
            	// Notify
                MessageBox.Show("An error occurred while checking for updates:" + Environment.NewLine + ex.Message, "Minecraft Launcher", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        private Dictionary<String, Object> DeserializeJSON(string InputJSON)
        {
            // The input must be a JSON object; an array or malformed text makes JsonConvert throw,
            // which buttonUpdate_Click catches.
            return JsonConvert.DeserializeObject<Dictionary<String, Object>>(InputJSON);
        }

        private void buttonChooseMinecraftDirectory_Click(object sender, EventArgs e)
        {
            // Show dialog
            DialogResult result = folderBrowserDialog1.ShowDialog();
            
            // Cancelling the folder dialog leaves both the text box and the stored directory
            // unchanged.
            if (result == DialogResult.OK)
            {
                textBoxMinecraftDirectory.Text = folderBrowserDialog1.SelectedPath;
                // Saved immediately like the other settings, with the text box updated first so
                // the shown path matches what is stored.
                parent.settingsManager.SetSetting("MinecraftDirectory", folderBrowserDialog1.SelectedPath);
            }
        }
    }
}
