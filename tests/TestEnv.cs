using System;
using System.IO;
using System.Reflection;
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
        public static readonly string BinDir = Path.GetDirectoryName(typeof(TestEnv).Assembly.Location);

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
    }
}
