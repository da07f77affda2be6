/*
 * Shared test machinery: one local download server and proxy for the whole test collection, a
 * settings folder per test, and helpers that drive Windows Forms from the test thread. Pump keeps
 * the message loop turning while a condition is awaited. Opened and Modal find the form that an
 * action brings up, and Field, Call and Control reach private members and named controls.
 * MessageBoxes answers boxes from a background thread so that code showing one never blocks.
 * ChildLauncher runs the whole program in a child process for the tests where it must end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Minecraft_Launcher;
using Xunit;

namespace Minecraft_Launcher.Tests
{
    /// <summary>
    /// Starts the stand-in download server (stubs/server.py) once for all the tests, with a launcher
    /// update 0.2 in downloads.json, and sends the program's requests to other hosts through it.
    /// </summary>
    public class StubServer : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Url;
        private readonly Process server;

        public StubServer()
        {
            // Binding to port 0 lets the system pick a free port; the port is released at once so
            // the server can take it.
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            Environment.SetEnvironmentVariable("http_proxy", Url);
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "server.py") + "\" " + port + " 0.2") { UseShellExecute = false });
            // Waits up to 120 seconds for a connection to succeed, so no test starts before the
            // server listens; a refused connection throws SocketException and the loop tries
            // again.
            Ui.Pump(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 120);
        }

        /// <summary>
        /// A fresh settings folder and working directory, whose Mono trust store holds the server's
        /// certificate, with settings that point the launcher at the server, a game folder of its
        /// own and the update 0.2 declined, then the given pairs.
        /// </summary>
        public string NewEnvironment(params string[] settings)
        {
            string directory = Path.Combine(Path.GetTempPath(), "launcher-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            // Environment variables and the current directory belong to the whole process, so each
            // call moves every later SettingsManager, and every relative file such as log.txt and
            // javaw-launch.txt, into the new folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", directory);
            Environment.CurrentDirectory = directory;
            Process.Start(new ProcessStartInfo("cert-sync", "--quiet --user \"" + Path.Combine(Root, "stubs", "bin", "stub-cert.pem") + "\"") { UseShellExecute = false }).WaitForExit();
            var values = new List<string> { "MinecraftDirectory", Path.Combine(directory, "Minecraft"), "IgnoreUpdate", "0.2",
                "VersionManifestUrl", Url + "mc/game/version_manifest_v2.json", "JavaManifestUrl", Url + "java/all.json", "ResourcesUrl", Url + "resources/" };
            // The caller's pairs come after the defaults and are written later, so a repeated key
            // wins: NewEnvironment("IgnoreUpdate", "") clears the declined update. Pairs must be
            // given as key then value, and their count must be even, or values[i + 1] is out of
            // range.
            values.AddRange(settings);
            var settingsManager = new SettingsManager("NorbeFen", "MinecraftLauncher");
            for (int i = 0; i < values.Count; i += 2)
            {
                settingsManager.SetSetting(values[i], values[i + 1]);
            }
            return directory;
        }

        public void Dispose()
        {
            server.Kill();
        }

        /// <summary>
        /// Climbs from the test assembly's folder one parent at a time until it finds
        /// stubs/server.py; trimming a trailing separator makes GetDirectoryName return the parent
        /// rather than the same folder.
        /// </summary>
        private static string FindRoot()
        {
            string directory = Path.GetDirectoryName(typeof(StubServer).Assembly.Location);
            while (!File.Exists(Path.Combine(directory, "stubs", "server.py")))
            {
                directory = Path.GetDirectoryName(directory.TrimEnd(Path.DirectorySeparatorChar));
            }
            return directory;
        }
    }

    /// <summary>
    /// xUnit creates one StubServer for every test class marked [Collection("Launcher")] and runs
    /// those tests one after another, which the process-wide changes made by NewEnvironment need.
    /// </summary>
    [CollectionDefinition("Launcher")]
    public class LauncherCollection : ICollectionFixture<StubServer>
    {
    }

    public static class Ui
    {
        /// <summary>
        /// Calls Application.DoEvents every 20 ms between checks, so timers, BackgroundWorker
        /// completions and window events keep running on this thread. It throws TimeoutException
        /// once the condition has stayed false past the limit; the condition is checked before the
        /// clock, so a late success still counts.
        /// </summary>
        public static void Pump(Func<bool> until, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!until())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("Condition not met within " + seconds + " s");
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Field<T>(object target, string name)
        {
            // GetField with NonPublic finds private fields only on the type that declares them, so
            // each base type is searched in turn.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static object Call(object target, string name, params object[] arguments)
        {
            try
            {
                return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, arguments);
            }
            catch (TargetInvocationException exception)
            {
                // Unwraps the reflection wrapper so that callers and Assert.Throws see the
                // method's own exception.
                throw exception.InnerException;
            }
        }

        public static T Control<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls; Single throws unless exactly one control has the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>The form of type T that the action opens.</summary>
        public static T Opened<T>(Action action) where T : Form
        {
            List<T> before = Application.OpenForms.OfType<T>().Where(form => form.Visible).ToList();
            action();
            return Application.OpenForms.OfType<T>().Single(form => form.Visible && !before.Contains(form));
        }

        /// <summary>
        /// Runs open, which shows a T as a dialog, does act on the dialog inside its modal loop,
        /// then closes it.
        /// </summary>
        public static void Modal<T>(Action open, Action<T> act) where T : Form
        {
            List<T> before = Application.OpenForms.OfType<T>().Where(form => form.Visible).ToList();
            Exception failure = null;
            // ShowDialog inside open does not return until the dialog closes, so the dialog is
            // handled from a timer tick, which runs inside the dialog's modal loop.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible && !before.Contains(form));
                if (dialog == null)
                {
                    return;
                }
                // The timer is stopped before act, so a nested dialog that act opens, with its own
                // modal loop, does not run this handler again.
                timer.Stop();
                try
                {
                    act(dialog);
                }
                catch (Exception exception)
                {
                    failure = exception;
                }
                // The dialog is closed even when act failed, so open returns and the failure is
                // thrown on the test's thread.
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();
            open();
            timer.Dispose();
            if (failure != null)
            {
                throw new Exception("Failed inside the dialog", failure);
            }
        }
    }

    /// <summary>
    /// Answers the message boxes that come up while it lives, whatever thread shows them, with the
    /// given results in turn (then OK), and keeps their texts.
    /// </summary>
    public class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Queue<DialogResult> answers;
        private readonly TextWriter echo;
        private readonly Thread thread;
        private volatile bool stopped;

        public MessageBoxes(params DialogResult[] answers) : this(null, answers)
        {
        }

        public MessageBoxes(TextWriter echo, params DialogResult[] answers)
        {
            this.answers = new Queue<DialogResult>(answers);
            this.echo = echo;
            thread = new Thread(Answer) { IsBackground = true };
            thread.Start();
        }

        private void Answer()
        {
            // Each box is answered once: HashSet.Add returns false for a form already seen, even
            // while that form stays visible waiting for its answer.
            var answered = new HashSet<Form>();
            while (!stopped)
            {
                Thread.Sleep(50);
                Form[] forms;
                try
                {
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    // The open-forms collection can change while it is copied from this thread;
                    // that round is skipped and tried again 50 ms later.
                    continue;
                }
                foreach (Form box in forms.Where(form => form.GetType().Name == "MessageBoxForm" && form.Visible && answered.Add(form)))
                {
                    // Boxes are recognised by their runtime type name, and their text is read from
                    // a private field by reflection.
                    string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                    lock (Texts)
                    {
                        Texts.Add(text);
                    }
                    if (echo != null)
                    {
                        echo.WriteLine(text);
                        echo.Flush();
                    }
                    DialogResult answer = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                    // DialogResult is set through BeginInvoke, so it runs on the thread that owns
                    // the box and not on this polling thread.
                    box.BeginInvoke((Action)(() => box.DialogResult = answer));
                }
            }
        }

        public int Count
        {
            get { lock (Texts) { return Texts.Count; } }
        }

        public void Dispose()
        {
            stopped = true;
            // Waits at most one more 50 ms round, so the thread has stopped looking for boxes by
            // the time Dispose returns.
            thread.Join();
        }
    }

    /// <summary>
    /// The test assembly's entry point: runs the launcher as Program.Main does, answering each
    /// message box with OK and writing its text to standard output; with "play", it presses Play
    /// in the first launcher window that opens.
    /// </summary>
    public static class ChildLauncher
    {
        public static void Main(string[] arguments)
        {
            // The timer is enabled only when "play" is among the arguments, and it ticks only once
            // the launcher's message loop is running.
            var play = new System.Windows.Forms.Timer { Interval = 100, Enabled = arguments.Contains("play") };
            play.Tick += (sender, e) =>
            {
                Launcher01 window = Application.OpenForms.OfType<Launcher01>().FirstOrDefault(form => form.Visible);
                if (window != null)
                {
                    // The timer is stopped before the click, so Play is pressed only once, in the
                    // first visible Launcher01.
                    play.Stop();
                    Ui.Control<Button>(window, "buttonPlay").PerformClick();
                }
            };
            // Box texts go to standard output, which RunChild reads after the child ends.
            using (new MessageBoxes(Console.Out))
            {
                typeof(Launcher).Assembly.EntryPoint.Invoke(null, null);
            }
        }
    }
}
