/*
 * xUnit tests that drive the launcher end to end in this process. Each test builds a fresh
 * environment through the shared StubServer, constructs Launcher, waits for the selector, and then
 * works the forms, settings and files. StartToSelector and Settings are also used by RulesTests,
 * which imports them statically. Dialogs are handled by Modal and message boxes by MessageBoxes,
 * so no test waits for a person.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Minecraft_Launcher;
using Xunit;
using static Minecraft_Launcher.Tests.Ui;

namespace Minecraft_Launcher.Tests
{
    /// <summary>One test for each job, through the program's own classes as Launcher joins them.</summary>
    [Collection("Launcher")]
    public class LauncherTests
    {
        private readonly StubServer server;

        public LauncherTests(StubServer server)
        {
            this.server = server;
        }

        internal static LauncherSelector01 StartToSelector(Launcher launcher)
        {
            // Reads the selector from a private field and pumps the message loop until it is
            // shown, for up to 30 seconds.
            LauncherSelector01 selector = Field<LauncherSelector01>(launcher, "launcherSelector");
            Pump(() => selector.Visible);
            return selector;
        }

        internal static SettingsManager Settings()
        {
            // Uses the same company and product names that NewEnvironment writes with, so values
            // saved by the launcher can be read back.
            return new SettingsManager("NorbeFen", "MinecraftLauncher");
        }

        [Fact]
        public void FirstStartDownloadsTheJavaRuntimesBehindTheLoadingScreenThenShowsTheSelector()
        {
            string directory = server.NewEnvironment();
            Launcher launcher = new Launcher();
            StartToSelector(launcher);

            // By the time the selector shows, the loading screen has been disposed, and the
            // runtimes listed in the server's Java manifest sit under the game folder's java
            // directory.
            Assert.True(Field<LoadingScreen>(launcher, "loadingScreen").IsDisposed);
            Assert.Contains("Downloading Java runtimes...", File.ReadAllText("log.txt"));
            foreach (string runtime in new[] { "alpha-16", "beta-17", "gamma-17", "legacy-8" })
            {
                Assert.True(File.Exists(Path.Combine(directory, "Minecraft", "java", runtime, "bin", "javaw.exe")), runtime);
            }
        }

        [Fact]
        public void UpdateCheckAtStartOffersANewerVersionAndStaysSilentOnceDeclined()
        {
            // Clears the declined version so that the start-up check offers 0.2.
            server.NewEnvironment("IgnoreUpdate", "");
            // The first No declines the update and the second declines the reminder, which saves
            // IgnoreUpdate as 0.2.
            using (var boxes = new MessageBoxes(DialogResult.No, DialogResult.No))
            {
                Launcher launcher = new Launcher();
                int completedOn = 0;
                // Records the thread that the worker's completion runs on, so the test can check
                // that it is the test's own UI thread.
                Field<BackgroundWorker>(launcher, "updateChecker").RunWorkerCompleted += (sender, e) => completedOn = Thread.CurrentThread.ManagedThreadId;
                Pump(() => boxes.Count == 2 && completedOn != 0);
                Assert.StartsWith("Minecraft Launcher update v0.2 is available!", boxes.Texts[0]);
                Assert.StartsWith("Do you want to be reminded", boxes.Texts[1]);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, completedOn);
            }
            Pump(() => Settings().GetSetting("IgnoreUpdate") == "0.2");

            using (var boxes = new MessageBoxes())
            {
                Launcher launcher = new Launcher();
                // After the check ends, one more second of pumping gives a late box time to appear
                // before the test asserts that no box came.
                Pump(() => !Field<BackgroundWorker>(launcher, "updateChecker").IsBusy);
                DateTime end = DateTime.Now.AddSeconds(1);
                Pump(() => DateTime.Now > end);
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void SelectorShowsEightScrollingTilesWhoseLaunchOpensTheStyleAndWhoseCheckBoxesAreSaved()
        {
            server.NewEnvironment();
            LauncherSelector01 selector = StartToSelector(new Launcher());
            List<Panel> tiles = Field<List<Panel>>(selector, "LauncherPanels");
            Assert.Equal(8, tiles.Count);
            // A wheel notch has a delta of -120; one downward notch scrolls the tile list by 15
            // pixels.
            Call(selector, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            Panel launcherList = Control<Panel>(selector, "panelLauncherList");
            Assert.Equal(15, launcherList.VerticalScroll.Value);
            // A hundred more notches go far past the end; the last tile must then lie wholly
            // inside the list's client area, so scrolling stops at the bottom.
            for (int notch = 0; notch < 100; notch++)
            {
                Call(selector, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            }
            Assert.InRange(tiles[7].Top, 0, launcherList.ClientSize.Height - tiles[7].Height);

            Control<CheckBox>(selector, "checkBoxSkipSelector").Checked = true;
            Control<CheckBox>(selector, "checkBoxReturnToSelector").Checked = false;
            // Tile 5 opens a Launcher04; DefaultLauncherStyle stores the tile's index, not the
            // number in the window type's name.
            Launcher04 window = Opened<Launcher04>(() => tiles[5].Controls.OfType<Button>().Single().PerformClick());

            Assert.Equal("2017 Launcher v2.0", window.Text);
            Assert.False(selector.Visible);
            Assert.Equal("5", Settings().GetSetting("DefaultLauncherStyle"));
            // Check boxes are saved as the strings "true" and "false".
            Assert.Equal("true", Settings().GetSetting("IgnoreLauncherSelect"));
            Assert.Equal("false", Settings().GetSetting("ReturnToSelector"));
        }

        [Fact]
        public void StartGoesStraightToTheDefaultLauncherWhenTheSelectorIsSkipped()
        {
            server.NewEnvironment("IgnoreLauncherSelect", "true", "DefaultLauncherStyle", "6");
            Launcher launcher = null;
            // The launcher window appears while Launcher is being constructed, so the construction
            // and the wait both happen inside the action that Opened watches.
            Launcher05 window = Opened<Launcher05>(() =>
            {
                launcher = new Launcher();
                Pump(() => Application.OpenForms.OfType<Launcher05>().Any(form => form.Visible && form.Text == "2019 Launcher v2.1.523x"));
            });

            // With IgnoreLauncherSelect true, style 6 opens a Launcher05 directly and the selector
            // is never shown.
            Assert.False(Field<LauncherSelector01>(launcher, "launcherSelector").Visible);
        }

        [Fact]
        public void LauncherWindowSavesTheUsernameRefusesPlayWithoutTheVersionAndReturnsToTheSelector()
        {
            server.NewEnvironment();
            Launcher launcher = new Launcher();
            LauncherSelector01 selector = StartToSelector(launcher);
            Launcher01 window = Opened<Launcher01>(() => launcher.SelectLauncher(0));
            Assert.Equal("2010 Launcher", window.Text);

            Control<TextBox>(window, "textBoxUsername").Text = "Alex";
            // The username is saved as soon as the text changes, without pressing Play.
            Assert.Equal("Alex", Settings().GetSetting("Username"));
            using (var boxes = new MessageBoxes())
            {
                // No version has been downloaded in this fresh environment, so Play shows exactly
                // one error box.
                Control<Button>(window, "buttonPlay").PerformClick();
                Assert.StartsWith("Unable to launch Minecraft", boxes.Texts.Single());
            }

            window.Close();
            // Closing the launcher window brings the selector back, since ReturnToSelector is on
            // without any setting for it.
            Assert.True(selector.Visible);
        }

        /// <summary>
        /// The launch line is built from the version file: minecraftArguments for an old version,
        /// the arguments lists for a new one, with the runtime that javaVersion names. Values with
        /// spaces stay one argument, and the log masks the access token.
        /// </summary>
        [Theory]
        [InlineData("1.20", "gamma-17", "net.minecraft.client.main.Main", "--username")]
        [InlineData("a1.0.4", "legacy-8", "net.minecraft.launchwrapper.Launch", "-Djava.library.path=")]
        public void LaunchGameStartsTheRuntimeWithTheLaunchLineOfTheVersion(string version, string runtime, string mainClass, string fromVersionFile)
        {
            // javaw-launch.txt holds one argument per line, so finding "Steve Two" as a whole line
            // shows that the name was passed as one argument.
            string directory = server.NewEnvironment("Username", "Steve Two");
            Launcher launcher = new Launcher();
            StartToSelector(launcher);

            // LaunchGame is private and is reached through Call; the started runtime writes
            // javaw-launch.txt into the working directory that NewEnvironment set.
            Call(launcher.minecraftLauncher, "LaunchGame", version);
            string record = Path.Combine(directory, "javaw-launch.txt");
            // Waits until the file exists and is not empty, because a separate process writes it.
            Pump(() => File.Exists(record) && new FileInfo(record).Length > 0);
            List<string> arguments = File.ReadAllLines(record).ToList();

            Assert.Contains("Steve Two", arguments);
            Assert.Contains(mainClass, arguments);
            Assert.Contains(arguments, argument => argument.StartsWith(fromVersionFile));
            // The class path is the argument after -cp: it holds the library jars and ends with
            // the version's client.jar, and it must come before the main class.
            string classPath = arguments[arguments.IndexOf("-cp") + 1];
            Assert.Contains("stub-lib-1.0.jar", classPath);
            Assert.EndsWith(Path.Combine(version, "client.jar"), classPath);
            Assert.True(arguments.IndexOf("-cp") < arguments.IndexOf(mainClass));

            string launchLine = File.ReadAllLines("log.txt").Single(line => line.Contains("Launch String:"));
            // The logged line uses Windows separators, quotes the name that holds a space, and
            // shows eight asterisks where the access token would be.
            Assert.Contains(runtime + "\\bin\\javaw.exe", launchLine);
            Assert.Contains("\"Steve Two\"", launchLine);
            Assert.DoesNotContain("YOUR_ACCESS_TOKEN", launchLine);
            Assert.Contains("********", launchLine);
        }

        [Fact]
        public void OptionsShowTheSettingsAndSaveChanges()
        {
            string directory = server.NewEnvironment("DefaultLauncherStyle", "4", "HideUnchronologicalVersions", "true");
            Launcher launcher = new Launcher();
            StartToSelector(launcher);

            // Options opens as a dialog through DisplayOptions; changes are made inside its modal
            // loop and checked after Modal closes it with OK.
            Modal<OptionsForm>(launcher.DisplayOptions, options =>
            {
                ComboBox defaultLauncher = Control<ComboBox>(options, "comboBoxDefaultLauncher");
                Assert.Equal(8, defaultLauncher.Items.Count);
                // The style list holds eight entries, and its selected index is
                // DefaultLauncherStyle, which is 4 here.
                Assert.Equal(4, defaultLauncher.SelectedIndex);
                Assert.Equal(Path.Combine(directory, "Minecraft"), Control<TextBox>(options, "textBoxMinecraftDirectory").Text);
                Assert.True(Control<CheckBox>(options, "checkBoxHideUnchronologicalVersions").Checked);
                Assert.True(Control<CheckBox>(options, "checkBoxReturnToSelector").Checked);

                defaultLauncher.SelectedIndex = 7;
                Control<CheckBox>(options, "checkBoxSkipSelector").Checked = true;
                Control<CheckBox>(options, "checkBoxHideUnchronologicalVersions").Checked = false;
            });

            Assert.Equal("7", Settings().GetSetting("DefaultLauncherStyle"));
            Assert.Equal("true", Settings().GetSetting("IgnoreLauncherSelect"));
            Assert.Equal("false", Settings().GetSetting("HideUnchronologicalVersions"));
        }

        [Fact]
        public void CheckForUpdatesInOptionsAnswersFromDownloadsJson()
        {
            server.NewEnvironment();
            Launcher launcher = new Launcher();
            StartToSelector(launcher);

            // The IgnoreUpdate 0.2 written by NewEnvironment silences only the start-up check: the
            // Options button still reports 0.2, and its one box is answered No.
            using (var boxes = new MessageBoxes(DialogResult.No))
            {
                Modal<OptionsForm>(launcher.DisplayOptions, options => Control<Button>(options, "buttonUpdate").PerformClick());
                Assert.StartsWith("Minecraft Launcher update v0.2 is available!", boxes.Texts.Single());
            }
        }

        [Fact]
        public void VersionManagerDownloadsTheSelectedVersionsAndSavesVisibility()
        {
            string directory = server.NewEnvironment();
            string game = Path.Combine(directory, "Minecraft");
            Launcher launcher = new Launcher();
            StartToSelector(launcher);

            // Modal inside Modal: the Version Manager is opened from the Options dialog's modal
            // loop and is closed before Options is.
            Modal<OptionsForm>(launcher.DisplayOptions, options =>
                Modal<VersionManager>(Control<Button>(options, "buttonManageVersions").PerformClick, versionManager =>
                {
                    ListView versions = Control<ListView>(versionManager, "listViewVersions");
                    // The server's manifest lists two versions, 1.20 and then a1.0.4.
                    Assert.Equal(new[] { "1.20", "a1.0.4" }, versions.Items.Cast<ListViewItem>().Select(item => item.Text));
                    foreach (ListViewItem item in versions.Items)
                    {
                        item.Selected = true;
                    }
                    Control<Button>(versionManager, "buttonDownload").PerformClick();
                    // Downloads do not block the form; pumping until every row's downloaded column
                    // (sub-item 3) reads Yes waits for them to finish and be shown.
                    Pump(() => versions.Items.Cast<ListViewItem>().All(item => item.SubItems[3].Text == "Yes"));

                    // Ticking a row saves its visibility at once through the ItemChecked handler.
                    versions.Items[0].Checked = true;
                }));

            Assert.True(launcher.minecraftLauncher.IsVersionVisible("1.20"));
            // A version that was never ticked or unticked has no Visible setting, which reads as
            // an empty string.
            Assert.Equal("", launcher.minecraftLauncher.GetVersionSetting("a1.0.4", "Visible"));
            Assert.True(File.Exists(Path.Combine(game, "versions", "1.20", "1.20.json")));
            Assert.True(File.Exists(Path.Combine(game, "versions", "1.20", "server.jar")));
            // a1.0.4 gets its resources in its own version folder and 1.20 gets an asset index;
            // the osx-only library is skipped, and the natives jar lands in the version's bin
            // folder.
            Assert.True(File.Exists(Path.Combine(game, "versions", "a1.0.4", "resources", "sound", "step", "grass1.ogg")));
            Assert.True(File.Exists(Path.Combine(game, "assets", "indexes", "5.json")));
            Assert.True(File.Exists(Path.Combine(game, "libraries", "org", "example", "stub-lib", "1.0", "stub-lib-1.0.jar")));
            Assert.False(Directory.Exists(Path.Combine(game, "libraries", "org", "example", "stub-osx")));
            Assert.True(File.Exists(Path.Combine(game, "versions", "a1.0.4", "bin", "stub-natives-1.0-natives-windows.jar")));
        }

        [Fact]
        public void DefaultVersionsOfferTheVisibleVersionsOfEachPeriodAndSaveTheChoice()
        {
            server.NewEnvironment("HideUnchronologicalVersions", "true");
            Launcher launcher = new Launcher();
            StartToSelector(launcher);
            // Both versions are made visible first, because only visible versions are offered.
            launcher.minecraftLauncher.SetVersionVisible("1.20", true);
            launcher.minecraftLauncher.SetVersionVisible("a1.0.4", true);

            Modal<OptionsForm>(launcher.DisplayOptions, options =>
                Modal<DefaultLauncherVersion>(Control<Button>(options, "buttonDefaultVersions").PerformClick, defaultVersions =>
                {
                    List<ComboBox> lists = Control<Panel>(defaultVersions, "panelVersionList").Controls.OfType<ComboBox>().ToList();
                    // With HideUnchronologicalVersions on, a1.0.4 appears only in the first of the
                    // eight lists, 1.20 only in the last, and the seventh list is empty.
                    Assert.Equal(8, lists.Count);
                    Assert.Equal(new object[] { "a1.0.4" }, lists[0].Items.Cast<object>());
                    Assert.Empty(lists[6].Items);
                    Assert.Equal(new object[] { "1.20" }, lists[7].Items.Cast<object>());

                    // Choosing an entry saves it as LauncherNDefaultVersion, where N is the list's
                    // index.
                    lists[7].SelectedItem = "1.20";
                }));

            Assert.Equal("1.20", Settings().GetSetting("Launcher7DefaultVersion"));
        }

        [Fact]
        public void SettingsSurviveIntoANewSettingsManager()
        {
            string directory = server.NewEnvironment();
            Settings().SetSetting("Username", "Alex");

            Assert.Equal("Alex", Settings().GetSetting("Username"));
            // A key that was never set reads back as an empty string, not null.
            Assert.Equal("", Settings().GetSetting("NeverSet"));
            // Settings are stored as JSON in settings.json, under the company and product folders
            // inside XDG_CONFIG_HOME.
            Assert.Contains("\"Username\": \"Alex\"", File.ReadAllText(Path.Combine(directory, "NorbeFen", "MinecraftLauncher", "settings.json")));
        }
    }
}
