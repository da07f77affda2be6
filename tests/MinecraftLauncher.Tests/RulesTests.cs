/*
 * xUnit tests of the rules beneath the launcher's jobs, each run against a fresh environment from
 * the shared StubServer. Most of them start a full Launcher through StartedMinecraftLauncher and
 * call private MinecraftLauncher methods through Call. The two tests that need the program to end
 * run it in a child process through RunChild, where ChildLauncher answers its boxes and echoes
 * their texts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Minecraft_Launcher;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static Minecraft_Launcher.Tests.LauncherTests;
using static Minecraft_Launcher.Tests.Ui;

namespace Minecraft_Launcher.Tests
{
    /// <summary>The rules, branches and error paths that the jobs rest on.</summary>
    [Collection("Launcher")]
    public class RulesTests
    {
        private readonly StubServer server;

        public RulesTests(StubServer server)
        {
            this.server = server;
        }

        private MinecraftLauncher StartedMinecraftLauncher()
        {
            // A full start runs the loading work, including the Java runtime download, before any
            // rule is tested.
            Launcher launcher = new Launcher();
            StartToSelector(launcher);
            return launcher.minecraftLauncher;
        }

        /// <summary>Runs the launcher in a child process (ChildLauncher.Main), where Exit can end it.</summary>
        private static string RunChild(string arguments)
        {
            // mono runs this test assembly, whose entry point is ChildLauncher.Main, with standard
            // output captured so the message-box texts can be read.
            var startInfo = new ProcessStartInfo("mono", "\"" + typeof(ChildLauncher).Assembly.Location + "\" " + arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process child = Process.Start(startInfo))
            {
                // Waits 60 seconds; a child that is still running is killed before the assertion
                // fails, so it cannot outlive the test.
                bool ended = child.WaitForExit(60000);
                if (!ended)
                {
                    child.Kill();
                }
                Assert.True(ended, "The launcher did not end");
                // Exit code 0 is required, even when the launcher ends after an error.
                Assert.Equal(0, child.ExitCode);
                return child.StandardOutput.ReadToEnd();
            }
        }

        [Fact]
        public void FileDownloaderRefusesAnEmptyAddressReportsAFailedRequestAndKeepsAnExistingFileUnlessOverwriting()
        {
            string directory = server.NewEnvironment();
            var fileDownloader = new FileDownloader();
            string existing = Path.Combine(directory, "downloads.json");
            File.WriteAllText(existing, "kept");

            // The one-argument form throws for an empty address and for a failed request. The form
            // with a path and an overwrite flag throws on failure and returns whether it wrote the
            // file.
            Assert.Equal("URL cannot be empty", Assert.Throws<InvalidOperationException>(() => fileDownloader.Download("")).Message);
            Assert.StartsWith("Failed to retrieve data from " + server.Url + "missing", Assert.Throws<InvalidOperationException>(() => fileDownloader.Download(server.Url + "missing")).Message);
            Assert.StartsWith("Failed to download", Assert.Throws<InvalidOperationException>(() => fileDownloader.Download(server.Url + "missing", Path.Combine(directory, "missing"), false)).Message);
            // The server's cut-short answer fails the download and leaves no partial file behind.
            Assert.Throws<InvalidOperationException>(() => fileDownloader.Download(server.Url + "cut-short", Path.Combine(directory, "cut-short"), false));
            Assert.False(File.Exists(Path.Combine(directory, "cut-short")));
            // Without overwrite, an existing file is kept and false is returned; with overwrite,
            // the file is replaced and true is returned.
            Assert.False(fileDownloader.Download(server.Url + "Downloads/downloads.json", existing, false));
            Assert.Equal("kept", File.ReadAllText(existing));
            Assert.True(fileDownloader.Download(server.Url + "Downloads/downloads.json", existing, true));
            Assert.Contains("MinecraftLauncher", File.ReadAllText(existing));
        }

        [Fact]
        public void ADownloadWhoseSha1DoesNotMatchIsRemoved()
        {
            string directory = server.NewEnvironment();
            MinecraftLauncher minecraftLauncher = StartedMinecraftLauncher();
            string file = Path.Combine(directory, "asset");
            File.WriteAllText(file, "stand-in sound");

            // The first digest must match the file's contents in lowercase hex, so the file stays;
            // the second call must remove it.
            Call(minecraftLauncher, "RemoveIfSha1Mismatch", file, "27D3FB889F474FF7A085327AAE7BF4FF84DD8DFB".ToLowerInvariant());
            Assert.True(File.Exists(file));
            Call(minecraftLauncher, "RemoveIfSha1Mismatch", file, "0000000000000000000000000000000000000000");
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void LibrariesFollowTheirOperatingSystemRulesAndJoinTheClassPathOnce()
        {
            string directory = server.NewEnvironment();
            MinecraftLauncher minecraftLauncher = StartedMinecraftLauncher();
            string libraries = Path.Combine(directory, "Minecraft", "libraries");
            Directory.CreateDirectory(Path.Combine(libraries, "a"));
            foreach (string jar in new[] { "plain", "osx", "notwindows", "allowed" })
            {
                File.WriteAllText(Path.Combine(libraries, "a", jar + ".jar"), jar);
            }
            // Builds a library entry whose artifact path points at one of the jars already written
            // under libraries.
            Func<string, string, JObject> library = (jar, rules) => JObject.Parse("{\"name\": \"a:" + jar + ":1\", \"rules\": " + rules + ", \"downloads\": {\"artifact\": {\"path\": \"a/" + jar + ".jar\", \"url\": \"http://unused/\"}}}");
            // Rules as the launcher applies them on Windows: empty rules allow; an allow only for
            // osx excludes; allow then disallow for windows excludes; allow then disallow for osx
            // includes. The repeated plain entry checks that the class path lists each jar only
            // once.
            var librariesArray = new JArray(
                library("plain", "[]"),
                library("osx", "[{\"action\": \"allow\", \"os\": {\"name\": \"osx\"}}]"),
                library("notwindows", "[{\"action\": \"allow\"}, {\"action\": \"disallow\", \"os\": {\"name\": \"windows\"}}]"),
                library("allowed", "[{\"action\": \"allow\"}, {\"action\": \"disallow\", \"os\": {\"name\": \"osx\"}}]"),
                library("plain", "[]"));

            string classPath = (string)Call(minecraftLauncher, "DownloadLibraries", "test", librariesArray, Path.Combine(directory, "bin"));

            // Library paths are joined with ';' and Windows separators in array order, giving
            // plain and then allowed.
            Assert.Equal(libraries + "\\a\\plain.jar;" + libraries + "\\a\\allowed.jar", classPath);
        }

        [Fact]
        public void MinecraftArgumentsWinOverArgumentsWhoseRuleEntriesAreLeftOut()
        {
            server.NewEnvironment();
            MinecraftLauncher minecraftLauncher = StartedMinecraftLauncher();
            // Rule objects in the arguments lists carry empty rules yet are dropped, while plain
            // strings are kept.
            string arguments = "\"arguments\": {\"jvm\": [{\"rules\": [], \"value\": \"-XstartOnFirstThread\"}, \"-cp\", \"${classpath}\"], \"game\": [\"--username\", \"${auth_player_name}\", {\"rules\": [], \"value\": \"--demo\"}]}";
            Func<string, Dictionary<string, string>> parse = json => (Dictionary<string, string>)Call(minecraftLauncher, "ParseVersionArguments", JsonConvert.DeserializeObject<Dictionary<string, object>>("{" + json + "}"));

            Dictionary<string, string> old = parse("\"minecraftArguments\": \"${auth_player_name} ${auth_session}\", " + arguments);
            Assert.Equal("${auth_player_name} ${auth_session}", old["gameArguments"]);
            // When minecraftArguments is present, it becomes gameArguments unchanged and no
            // jvmArguments entry is made.
            Assert.False(old.ContainsKey("jvmArguments"));

            Dictionary<string, string> current = parse(arguments);
            // Without minecraftArguments, the strings of each list are joined by single spaces.
            Assert.Equal("-cp ${classpath}", current["jvmArguments"]);
            Assert.Equal("--username ${auth_player_name}", current["gameArguments"]);
        }

        [Fact]
        public void CachedJavaIndexesFailVerificationWhenARuntimeFileIsMissing()
        {
            string directory = server.NewEnvironment();
            MinecraftLauncher minecraftLauncher = StartedMinecraftLauncher();
            Assert.True(minecraftLauncher.VerifyCachedJavaIndexes());

            // Removing one runtime's executable is enough to make verification of the cached
            // indexes fail.
            File.Delete(Path.Combine(directory, "Minecraft", "java", "beta-17", "bin", "javaw.exe"));
            Assert.False(minecraftLauncher.VerifyCachedJavaIndexes());
        }

        [Fact]
        public void AFailedLoadShowsTheErrorAndEndsTheLauncher()
        {
            // Nothing listens on port 1, so fetching the Java manifest fails during loading.
            server.NewEnvironment("JavaManifestUrl", "http://127.0.0.1:1/all.json");

            string messages = RunChild("");

            // The child's standard output holds the error box's text, which names the address that
            // failed.
            Assert.StartsWith("Unable to load the launcher:", messages);
            Assert.Contains("http://127.0.0.1:1/all.json", messages);
        }

        [Fact]
        public void PlayStartsTheGameWithItsNativesAndEndsTheLauncher()
        {
            string directory = server.NewEnvironment();
            MinecraftLauncher minecraftLauncher = StartedMinecraftLauncher();
            // The version is downloaded in this process; the child then finds it in the same game
            // folder.
            minecraftLauncher.DownloadVersions(new List<string> { "1.20" });
            Pump(() => minecraftLauncher.IsVersionDownloaded("1.20"));
            SettingsManager settings = Settings();
            // Skipping the selector to style 7, with 1.20 as its default version, lets
            // ChildLauncher's press of Play launch 1.20 as Alex.
            foreach (var setting in new[] { new[] { "IgnoreLauncherSelect", "true" }, new[] { "DefaultLauncherStyle", "7" }, new[] { "Launcher7DefaultVersion", "1.20" }, new[] { "Username", "Alex" } })
            {
                settings.SetSetting(setting[0], setting[1]);
            }

            // An empty output means that no message box appeared.
            Assert.Equal("", RunChild("play"));

            List<string> arguments = File.ReadAllLines(Path.Combine(directory, "javaw-launch.txt")).ToList();
            Assert.Equal("Alex", arguments[arguments.IndexOf("--username") + 1]);
            // The 2.0 natives jar of 1.20 is on the class path, and stub-natives.dll sits in the
            // version's bin folder.
            Assert.Contains("stub-natives-2.0-natives-windows.jar", arguments[arguments.IndexOf("-cp") + 1]);
            Assert.True(File.Exists(Path.Combine(directory, "Minecraft", "versions", "1.20", "bin", "stub-natives.dll")));
        }
    }
}
