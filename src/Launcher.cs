/*
 * Starts the application and coordinates all of its windows from one shared object. Main runs a
 * Launcher as an ApplicationContext with no main form, so the message loop keeps going while
 * windows open and close, and the program ends through Exit. The constructor starts a background
 * update check, creates the settings and the list of launcher styles, builds helper objects that
 * are each handed this instance, and then calls Load. Load either shows the loading screen while
 * required files download or goes on to FinishedLoading, which opens a launcher window chosen from
 * settings, or the selector. DownloadManager, DownloadList and DownloadInfo hold URLs and target
 * paths; DownloadFiles only displays them.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Minecraft_Launcher
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Launcher());
        }
    }

    public class Launcher : ApplicationContext
    {
        /// <summary>
        /// Runs the update check off the UI thread; its result comes back through updateVersion.
        /// </summary>
        private BackgroundWorker updateChecker = null;
        public SettingsManager settingsManager = null;
        public List<Dictionary<string, object>> LauncherList = null;
        private LauncherSelector01 launcherSelector = null;
        private OptionsForm optionsForm = null;
        private LoadingScreen loadingScreen = null;
        public VersionManager versionManager = null;
        public MinecraftLauncher minecraftLauncher = null;

        /// <summary>
        /// Compared as a plain string with the version published online, so any difference, higher
        /// or lower, counts as an update.
        /// </summary>
        public string programVersion = "0.1";
        /// <summary>
        /// Written by the worker thread in DoWork and read on the UI thread in the completion
        /// handler. It stays empty when no different version was found or when the check failed.
        /// </summary>
        private string updateVersion = "";
        /// <summary>
        /// Static, so it serialises log writes across all Launcher instances, not just within one.
        /// </summary>
        private static readonly object logLock = new object();



        public Launcher()
        {
            // An empty message gets no timestamp, so this writes a line holding only a space,
            // which separates this run from earlier ones in the log.
            Log("");
            Log("Initialising launcher...");

            updateChecker = new BackgroundWorker();
            updateChecker.DoWork += updateChecker_DoWork;
            updateChecker.RunWorkerCompleted += updateChecker_RunWorkerCompleted;
            // The update check starts before settingsManager exists. That works only because the
            // completion handler, which reads settings, runs on the UI thread after this
            // constructor returns. The worker posts it to this thread's context, which no control
            // exists yet to have installed, so the Windows Forms one is installed here.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            CheckForUpdates();


            settingsManager = new SettingsManager("NorbeFen", "MinecraftLauncher");
            LauncherList = new List<Dictionary<string, object>>();
            CreateLauncherDictionary();

            // The helpers are built after settingsManager and LauncherList, so those public fields
            // are already set when each helper receives this Launcher. Load must come last because
            // it uses minecraftLauncher and loadingScreen.
            minecraftLauncher = new MinecraftLauncher(this);
            launcherSelector = new LauncherSelector01(this);
            optionsForm = new OptionsForm(this);
            loadingScreen = new LoadingScreen(this);
            versionManager = new VersionManager(this);


            Load();
        }

        public void Load()
        {
            minecraftLauncher.PopulateVersionDictionary();

            // When verification fails, the loading screen stays open after this method returns;
            // FinishedLoading is what closes it. On the cached path it is called directly here.
            bool indexesMissing = !minecraftLauncher.VerifyCachedJavaIndexes();
            if (indexesMissing)
            {
                loadingScreen.Show();
                minecraftLauncher.DownloadRequiredFiles();
            }
            else
            {
                FinishedLoading();
            }
        }

        public void UpdateLoadingProgress(int value, string status)
        {
            loadingScreen.SetProgress(value, status);
        }

        public void FinishedLoading()
        {
            loadingScreen.SetProgress(100, "Done");
            loadingScreen.Close();

            // Settings are compared as exact strings: only "true" skips the selector, and the
            // selector still shows when no default style is stored.
            if(settingsManager.GetSetting("IgnoreLauncherSelect") == "true")
            {
                if(settingsManager.GetSetting("DefaultLauncherStyle") != "")
                {
                    // Int32.Parse throws FormatException for a stored value that is not a whole
                    // number. A number outside 0 to 7 makes DisplayLauncher open no window.
                    int defaultLauncher = Int32.Parse(settingsManager.GetSetting("DefaultLauncherStyle"));
                    DisplayLauncher(defaultLauncher);
                }
                else
                {
                    launcherSelector.Show();
                }
            }
            else
            {
                launcherSelector.Show();
            }
        }
        public void FinishedLaunching()
        {
            Exit();
        }
        public void FinishedDownloading()
        {
            versionManager.LoadVersions();
        }

        public void LaunchDefaultVersion(int launcherStyle)
        {
            // The key is built from the style number, so style 3 reads "Launcher3DefaultVersion".
            string defaultVersion = settingsManager.GetSetting("Launcher" + launcherStyle.ToString() + "DefaultVersion");
            if (minecraftLauncher.IsVersionDownloaded(defaultVersion))
            {
                minecraftLauncher.LaunchVersion(defaultVersion);
            }
            else
            {
                MessageBox.Show("Unable to launch Minecraft " + defaultVersion + "!" + Environment.NewLine + Environment.NewLine + "Please download the game files in the Version Manager first.", "Unable to Launch", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void Log(string message)
        {
            string timestamp = "";
            if(message != "")
            { 
                DateTime time = DateTime.Now;
                // Builds yyyy-MM-dd HH:mm:ss from local time by hand, with each field zero-padded
                // so every stamp has the same length.
                timestamp = time.Year.ToString("D4") + "-" + time.Month.ToString("D2") + "-" + time.Day.ToString("D2") + " " + time.Hour.ToString("D2") + ":" + time.Minute.ToString("D2") + ":" + time.Second.ToString("D2");
            }

            // The UI thread and the background workers both log, so one write at a time.
            lock (logLock)
            {
                // The relative name resolves against the current working directory, not the
                // program folder. The file is opened in append mode and closed on each call, so no
                // handle stays open between messages.
                StreamWriter streamWriter = new StreamWriter("log.txt", true);
                streamWriter.WriteLine(timestamp + " " + message);
                streamWriter.Close();
            }
        }

        public void FailedToLoad(string message)
        {
            // Passes -1 as the progress value with the message; unlike FinishedLoading, this
            // leaves the loading screen open.
            loadingScreen.SetProgress(-1, message);
        }

        /// <summary>
        /// Each entry is keyed by "Style", which must match the numbers handled in DisplayLauncher.
        /// The list holds styles 0 to 7 in order of release; "Released" bounds each launcher's time
        /// period for the Default Versions lists.
        /// </summary>
        private void CreateLauncherDictionary()
        {
            // Assigning a new list makes a repeat call rebuild the styles instead of adding a
            // second copy. It also replaces the list created in the constructor.
            LauncherList = new List<Dictionary<string, object>>();

            Dictionary<string, object> LauncherA = new Dictionary<string, object>();
            // Values are stored as object, so readers must cast them: Style to int, Released to
            // DateTime, and Icon and Preview to their resource types.
            LauncherA.Add("Style", 0);
            LauncherA.Add("Icon", Properties.Resources.Icon_01_24);
            LauncherA.Add("Title", "2010 Launcher");
            LauncherA.Add("Subtitle", "Released with Minecraft Alpha a1.0.0");
            LauncherA.Add("ToolTip", "Released on the 29th of June 2010 alongside Minecraft Alpha 1.0.0, this was the first version of the downloadable launcher.");
            LauncherA.Add("Preview", Properties.Resources.Preview_01);
            LauncherA.Add("Released", new DateTime(2010, 6, 29));
            LauncherList.Add(LauncherA);

            Dictionary<string, object> LauncherB = new Dictionary<string, object>();
            LauncherB.Add("Style", 1);
            LauncherB.Add("Icon", Properties.Resources.Icon_01_24);
            LauncherB.Add("Title", "2011 Launcher (Classic Logo)");
            LauncherB.Add("Subtitle", "Released with Minecraft Beta 1.3");
            LauncherB.Add("ToolTip", "Released on the 21st of February 2011 alongside Minecraft Beta 1.3, this is the first redesign of the launcher and introduced the integrated Minecraft News webpage.");
            LauncherB.Add("Preview", Properties.Resources.Preview_02_01);
            LauncherB.Add("Released", new DateTime(2011, 2, 21));
            LauncherList.Add(LauncherB);

            Dictionary<string, object> LauncherC = new Dictionary<string, object>();
            LauncherC.Add("Style", 2);
            LauncherC.Add("Icon", Properties.Resources.Icon_01_24);
            LauncherC.Add("Title", "2011 Launcher (New Logo)");
            LauncherC.Add("Subtitle", "Released with Minecraft Beta 1.4");
            LauncherC.Add("ToolTip", "Released on the 31st of March 2011 alongside Minecraft Beta 1.4, the logo was updated with the redesigned Minecraft logo.");
            LauncherC.Add("Preview", Properties.Resources.Preview_02_02);
            LauncherC.Add("Released", new DateTime(2011, 3, 31));
            LauncherList.Add(LauncherC);

            Dictionary<string, object> LauncherD = new Dictionary<string, object>();
            LauncherD.Add("Style", 3);
            LauncherD.Add("Icon", Properties.Resources.Icon_02_24);
            LauncherD.Add("Title", "2013 Launcher v1.0");
            LauncherD.Add("Subtitle", "Released with Minecraft 1.6");
            LauncherD.Add("ToolTip", "Released on the 1st of July 2013 and required for the Minecraft 1.6: The Horse Update, this was the third redesign and featured an overhauled package delivery system.");
            LauncherD.Add("Preview", Properties.Resources.Preview_03_01);
            LauncherD.Add("Released", new DateTime(2013, 7, 1));
            LauncherList.Add(LauncherD);

            Dictionary<string, object> LauncherE = new Dictionary<string, object>();
            LauncherE.Add("Style", 4);
            LauncherE.Add("Icon", Properties.Resources.Icon_02_24);
            LauncherE.Add("Title", "2013 Launcher v1.2");
            LauncherE.Add("Subtitle", "Released with Minecraft 1.6.2");
            LauncherE.Add("ToolTip", "Released on the 8th of July 2013 alongside update 1.6.2, this was a facelift of the previous launcher bringing the Play button from the side to the bottom.");
            LauncherE.Add("Preview", Properties.Resources.Preview_03_02);
            LauncherE.Add("Released", new DateTime(2013, 7, 8));
            LauncherList.Add(LauncherE);

            Dictionary<string, object> LauncherF = new Dictionary<string, object>();
            LauncherF.Add("Style", 5);
            LauncherF.Add("Icon", Properties.Resources.Icon_02_24);
            LauncherF.Add("Title", "2017 Launcher v2.0");
            LauncherF.Add("Subtitle", "Released with Minecraft 1.12");
            LauncherF.Add("ToolTip", "Released on the 13th of January 2017, this launcher included a brand new look with Window 10 design elements and an integrated skin editor.");
            LauncherF.Add("Preview", Properties.Resources.Preview_04);
            LauncherF.Add("Released", new DateTime(2017, 1, 13));
            LauncherList.Add(LauncherF);

            Dictionary<string, object> LauncherG = new Dictionary<string, object>();
            LauncherG.Add("Style", 6);
            LauncherG.Add("Icon", Properties.Resources.Icon_03_24);
            LauncherG.Add("Title", "2019 Launcher v2.1.523x");
            LauncherG.Add("Subtitle", "Released with Minecraft 1.14.4");
            LauncherG.Add("ToolTip", "Released on the 24th of June 2019, with a hidden agenda to push Bedrock which is filled with microtransactions and eventually put Java Edition to rest, this was a combined launcher for Java, Bedrock, and other Minecraft spin-offs.");
            LauncherG.Add("Preview", Properties.Resources.Preview_05);
            LauncherG.Add("Released", new DateTime(2019, 6, 24));
            LauncherList.Add(LauncherG);

            Dictionary<string, object> LauncherH = new Dictionary<string, object>();
            LauncherH.Add("Style", 7);
            LauncherH.Add("Icon", Properties.Resources.Icon_04_24);
            LauncherH.Add("Title", "2023 Custom Launcher v1.0");
            LauncherH.Add("Subtitle", "Released with Minecraft 1.20");
            LauncherH.Add("ToolTip", "");
            LauncherH.Add("Preview", Properties.Resources.Preview_06);
            LauncherH.Add("Released", new DateTime(2023, 6, 7));
            LauncherList.Add(LauncherH);
        }

        public void SelectLauncher(int launcherStyle)
        {
            launcherSelector.Hide();
            DisplayLauncher(launcherStyle);
        }

        /// <summary>
        /// Styles 1 and 2 share Launcher02, and styles 3 and 4 share Launcher03; the boolean passed
        /// in tells each pair apart. Every call creates a new window, and an unknown number opens
        /// none.
        /// </summary>
        private void DisplayLauncher(int SelectedLauncherStyle)
        {
            if (SelectedLauncherStyle == 0)
            {
                Launcher01 launcher = new Launcher01(this);
                launcher.Show();
            }
            else if (SelectedLauncherStyle == 1)
            {
                Launcher02 launcher = new Launcher02(this, false);
                launcher.Show();
            }
            else if (SelectedLauncherStyle == 2)
            {
                Launcher02 launcher = new Launcher02(this, true);
                launcher.Show();
            }
            else if (SelectedLauncherStyle == 3)
            {
                Launcher03 launcher = new Launcher03(this, false);
                launcher.Show();
            }
            else if (SelectedLauncherStyle == 4)
            {
                Launcher03 launcher = new Launcher03(this, true);
                launcher.Show();
            }
            else if (SelectedLauncherStyle == 5)
            {
                Launcher04 launcher = new Launcher04(this);
                launcher.Show();
            }
            else if (SelectedLauncherStyle == 6)
            {
                Launcher05 launcher = new Launcher05(this);
                launcher.Show();
            }
            else if (SelectedLauncherStyle == 7)
            {
                LauncherCustom01 launcher = new LauncherCustom01(this);
                launcher.Show();
            }
        }

        public void DisplayOptions()
        {
            // ShowDialog is modal and reuses the one OptionsForm built in the constructor. A form
            // shown as a dialog is hidden rather than disposed when it closes, so the same
            // instance can be shown again.
            optionsForm.ShowDialog();
        }

        public void LauncherClosed()
        {
            // Only the exact string "false" exits; any other value, including an empty one,
            // returns to the selector.
            if(settingsManager.GetSetting("ReturnToSelector") == "false")
            {
                Exit();
            }
            else
            {
                launcherSelector.Show();
            }
        }

        public void LauncherSelectorClosed()
        {
            Exit();
        }

        private void CheckForUpdates()
        {
            // RunWorkerAsync throws InvalidOperationException if the worker is still running, so a
            // second check is skipped rather than queued.
            if (!updateChecker.IsBusy)
            {
                updateChecker.RunWorkerAsync();
            }
        }

        private void updateChecker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var fileDownloader = new FileDownloader();
                // Any failure from here on, such as no network, bad JSON or a missing key, falls
                // into the empty catch. That leaves updateVersion empty, so no prompt appears.
                var json = fileDownloader.Download("https://www.norbefen.example/Downloads/downloads.json");
                Dictionary<string, object> data = DeserializeJSON(json);
                // Json.NET leaves nested values inside an object dictionary as JToken instances,
                // which is why this cast and the indexers below work.
                JToken downloads = (JToken)data["downloads"];

                Dictionary<string, string> values = new Dictionary<string, string>();
                bool foundDownload = false;

                foreach (var item in downloads)
                {
                    string itemId = (string)item["id"];
                    // If two entries carry this id, the second values.Add throws on the duplicate
                    // key, and the catch abandons the whole check.
                    if(itemId == "MinecraftLauncher")
                    {
                        string itemVersion = (string)item["version"];
                        string itemUpdated = (string)item["updated"];

                        values.Add("version", itemVersion);
                        values.Add("updated", itemUpdated);

                        foundDownload = true;
                    }
                }

                if (foundDownload)
                {
                    string latestVersion = values["version"];
                    if (latestVersion != "")
                    {
                        // With programVersion "0.1", a published "0.2" sets updateVersion, while
                        // "0.1" or an empty version leaves it empty.
                        if (latestVersion != programVersion)
                        {
                            updateVersion = latestVersion;
                        }
                    }
                }

            }
            catch
            {
            }
        }
        
        void updateChecker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork, so settingsManager exists by now. A version
            // equal to the stored IgnoreUpdate value is skipped without a prompt.
            if(updateVersion != "" && settingsManager.GetSetting("IgnoreUpdate") != updateVersion)
            {
                DialogResult result = MessageBox.Show("Minecraft Launcher update v" + updateVersion + " is available!" + Environment.NewLine + Environment.NewLine + "Do you want to visit the download page?", "Minecraft Launcher", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Process.Start with a URL hands it to the shell, which opens it in the
                    // default browser.
                    Process.Start("https://www.norbefen.example/Downloads/?id=MinecraftLauncher");
                }
                else
                {
                    DialogResult result2 = MessageBox.Show("Do you want to be reminded of this update next time you open the launcher?", "Minecraft Launcher", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if(result2 == DialogResult.No)
                    {
                        // Only this exact version is suppressed. A later, different version
                        // prompts again because the stored string no longer matches.
                        settingsManager.SetSetting("IgnoreUpdate", updateVersion);
                    }
                }
            }
        }

        public void Exit()
        {
            // Environment.Exit ends the process at once with code 0, without closing open forms or
            // returning from Application.Run.
            Environment.Exit(0);
        }

        Dictionary<string, object> DeserializeJSON(string InputJSON)
        {
            // Returns null for the JSON literal null; the lookup in DoWork then throws, and the
            // catch there swallows it.
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(InputJSON);
        }
    }

    class DownloadManager
    {
        DownloadList List;
        BackgroundWorker DownloadBackgroundWorker;

        public DownloadManager(DownloadList DownloadList)
        {
            List = DownloadList;
        }

        public void DownloadFiles()
        {
            foreach (DownloadInfo Info in List.List)
            {
                // Each box is modal, so the next entry appears only after the previous one is
                // dismissed.
                MessageBox.Show(Info.Url + Environment.NewLine + Info.Filename + Environment.NewLine + Info.Overwrite);
            }
        }

    }

    class DownloadList
    {
        /// <summary>
        /// Exposed directly, so entries can be added through Add or straight into this list, and
        /// duplicates are allowed.
        /// </summary>
        public List<DownloadInfo> List;

        public DownloadList()
        {
            List = new List<DownloadInfo>();
        }

        public void Add(DownloadInfo DownloadInfo)
        {
            List.Add(DownloadInfo);
        }
    }

    class DownloadInfo
    {
        /// <summary>
        /// Url, Filename and Overwrite match the three arguments of FileDownloader's path overload;
        /// they stay null and false until set.
        /// </summary>
        public string Url;
        public string Filename;
        public bool Overwrite;

        public DownloadInfo() { }
    }
}
