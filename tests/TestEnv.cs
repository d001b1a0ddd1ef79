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
            Directory.CreateDirectory(ProxyUI.Globals.DataDir.Replace('\\', '/'));
            // In the test host the program folder is the host's; point it at the built programs
            // so the languages folder and the helper programs are found as beside the exe.
            typeof(ProxyUI.Globals).GetField("appDir", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, BinDir + "/");
            typeof(ProxyUI.Globals).GetField("translator", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new Common.TranslatorXML(BinDir + "/langs", ProxyUI.Globals.Settings.Language));
        }

        public static string DataFile(string name)
        {
            return ProxyUI.Globals.DataDir.Replace('\\', '/') + name;
        }

        /// <summary>Starts the relay service stand-in with these connections, or stops it (null).</summary>
        public static string StartService(params ConnectionInfo[] connections)
        {
            if (connections == null)
            {
                Environment.SetEnvironmentVariable(RelayManager.StateVariable, null);
                return null;
            }
            string path = Path.Combine(Path.GetTempPath(), "relay-state-" + Guid.NewGuid() + ".xml");
            RelayManager.StateFile file = new RelayManager.StateFile();
            file.state.activeConnections = connections;
            foreach (ConnectionInfo c in connections)
            {
                file.state.bytesSent += c.bytesSent;
                file.state.bytesReceived += c.bytesReceived;
            }
            using (FileStream stream = File.Create(path))
                new XmlSerializer(typeof(RelayManager.StateFile)).Serialize(stream, file);
            Environment.SetEnvironmentVariable(RelayManager.StateVariable, path);
            return path;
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

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
