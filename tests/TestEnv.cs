using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using BeltaTro.Managed;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BeltaTro.Tests
{
    /// <summary>
    /// What the tests share: the program's data folder (made as the installer would), the folder
    /// of the built programs, and the relay service stand-in's state file.
    /// </summary>
    static class TestEnv
    {
        // The build folder, not the runner's shadow copy of the loaded assemblies.
        public static readonly string BinDir = Path.GetDirectoryName(new Uri(typeof(TestEnv).Assembly.CodeBase).LocalPath);

        static TestEnv()
        {
            // The tests start as after a fresh install: an empty data folder, and the program's
            // shared state built again from it.
            string data = ProxyUI.Globals.DataDir.Replace('\\', '/');
            Directory.CreateDirectory(data);
            foreach (string file in Directory.GetFiles(data))
                File.Delete(file);
            typeof(ProxyUI.Globals).TypeInitializer.Invoke(null, null);
            // In the test host the program folder is the host's; point it at the built programs
            // so the languages folder and the helper programs are found as beside the exe.
            typeof(ProxyUI.Globals).GetField("appDir", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, BinDir + "/");
            typeof(ProxyUI.Globals).GetField("translator", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new Common.TranslatorXML(BinDir + "/langs", ProxyUI.Globals.Settings.Language));
        }

        /// <summary>A private field of a window, such as one of its controls.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Acts on the next window that opens (a modal dialog or message box), from inside its
        /// modal loop; the action closes it by its buttons.
        /// </summary>
        public static void OnNextDialog(Action<System.Windows.Forms.Form> action)
        {
            var before = new System.Collections.Generic.List<System.Windows.Forms.Form>();
            foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
                before.Add(f);
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
                    if (!before.Contains(f) && f.Visible)
                    {
                        timer.Dispose();
                        action(f);
                        return;
                    }
            };
            timer.Start();
        }

        /// <summary>Answers the next dialog by the button with this text, e.g. "Yes".</summary>
        public static void AnswerNextDialog(string button, Action<System.Windows.Forms.Form> seen = null)
        {
            OnNextDialog(form =>
            {
                if (seen != null)
                    seen(form);
                FindButton(form, button).PerformClick();
            });
        }

        public static System.Windows.Forms.Button FindButton(System.Windows.Forms.Control parent, string text)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                var b = c as System.Windows.Forms.Button;
                if (b != null && b.Visible && b.Text.Replace("&", "") == text)
                    return b;
                b = FindButton(c, text);
                if (b != null)
                    return b;
            }
            return null;
        }

        /// <summary>Runs one of the built programs with mono and returns its exit code.</summary>
        public static int Run(string exe, string args, int timeoutMs = 30000)
        {
            var info = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(BinDir, exe) + "\" " + args);
            info.UseShellExecute = false;
            using (var process = System.Diagnostics.Process.Start(info))
            {
                Assert.True(process.WaitForExit(timeoutMs), exe + " did not exit");
                return process.ExitCode;
            }
        }

        public static ConnectionInfo Connection(uint id, string app, string host, ulong sent, ulong received)
        {
            return new ConnectionInfo { id = id, appPath = app, dstAddress = "127.0.0.1", dstName = host, dstPort = 80, bytesSent = sent,
                bytesReceived = received, ruleId = Constants.invalidRuleId, ruleLabel = "Default", linkLabels = new[] { "DIRECT" } };
        }

        public static string DataFile(string name)
        {
            return ProxyUI.Globals.DataDir.Replace('\\', '/') + name;
        }

        static string servicePath;

        /// <summary>Starts the relay service stand-in with these connections, or stops it (null).</summary>
        public static string StartService(params ConnectionInfo[] connections)
        {
            if (servicePath != null)
            {
                // The program sees the old service go away before a new one starts.
                File.Delete(servicePath);
                ProxyUI.Globals.Service.Update();
                servicePath = null;
            }
            Environment.SetEnvironmentVariable(RelayManager.StateVariable, null);
            if (connections == null)
                return null;
            servicePath = Path.Combine(Path.GetTempPath(), "relay-state-" + Guid.NewGuid() + ".xml");
            RelayManager.StateFile file = new RelayManager.StateFile();
            file.state.activeConnections = connections;
            foreach (ConnectionInfo c in connections)
            {
                file.state.bytesSent += c.bytesSent;
                file.state.bytesReceived += c.bytesReceived;
            }
            using (FileStream stream = File.Create(servicePath))
                new XmlSerializer(typeof(RelayManager.StateFile)).Serialize(stream, file);
            Environment.SetEnvironmentVariable(RelayManager.StateVariable, servicePath);
            return servicePath;
        }

        public static RelayManager.StateFile ReadService(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return (RelayManager.StateFile)new XmlSerializer(typeof(RelayManager.StateFile)).Deserialize(stream);
        }

        /// <summary>
        /// Runs the action and answers each modal window it opens with the window's accept (else
        /// cancel) button, as a user would; gives each window's caption and texts, in order.
        /// The handler, if any, acts on each window first; true means it has answered it.
        /// </summary>
        public static List<string> AnswerDialogs(Action action, Func<Form, bool> handle = null)
        {
            List<string> seen = new List<string>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    Form top = null;
                    foreach (Form form in System.Windows.Forms.Application.OpenForms)
                        if (form.Modal)
                            top = form;
                    if (top == null)
                        return;
                    // A message box draws its message rather than holding it in a control.
                    FieldInfo message = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(top.Text + "\n" + (message != null ? message.GetValue(top) : "") + Texts(top));
                    if (handle == null || !handle(top))
                        (top.AcceptButton ?? top.CancelButton).PerformClick();
                };
                timer.Start();
                action();
            }
            return seen;
        }

        static string Texts(Control control)
        {
            string texts = "";
            foreach (Control child in control.Controls)
                texts += "\n" + child.Text + Texts(child);
            return texts;
        }
    }
}
