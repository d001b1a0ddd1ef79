// Stand-in for the relay service's client. The real RelayManager talks to the native Windows
// relay service through an RPC client; that service is a host program and is not part of this
// build. This stand-in lets the GUI run against a plain state file instead:
// - it is "running" only when the environment variable BELTATRO_RELAY_STATE names an existing
//   file; otherwise the constructor throws, as the real client does when no service is there;
// - the file holds the relay state (active connections and traffic totals) and a count of
//   configuration reloads, written with XmlSerializer (root element RelayService);
// - aborting a connection removes it from the file, reloading the configuration is counted there;
// - registration is always refused: empty name and no trial days left.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace BeltaTro.Managed
{
    public class RelayManager
    {
        public const string StateVariable = "BELTATRO_RELAY_STATE";

        [XmlRoot("RelayService")]
        public class StateFile
        {
            public RelayState state = new RelayState();
            public int reloads;
        }

        readonly string path;

        public RelayManager()
        {
            path = Environment.GetEnvironmentVariable(StateVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new InvalidOperationException("The relay service is not running");
        }

        StateFile Read()
        {
            using (FileStream stream = File.OpenRead(path))
                return (StateFile)new XmlSerializer(typeof(StateFile)).Deserialize(stream);
        }

        void Write(StateFile file)
        {
            using (FileStream stream = File.Create(path))
                new XmlSerializer(typeof(StateFile)).Serialize(stream, file);
        }

        public RelayState GetRelayState()
        {
            RelayState state = Read().state ?? new RelayState();
            if (state.activeConnections == null)
                state.activeConnections = new ConnectionInfo[0];
            return state;
        }

        public RegistrationInfo GetRegistrationInfo()
        {
            RegistrationInfo info = new RegistrationInfo();
            info.name = "";
            info.trialDaysLeft = 0;
            using (MD5 md5 = MD5.Create())
                info.hardwareId = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "");
            return info;
        }

        public void AbortConnection(uint id)
        {
            StateFile file = Read();
            List<ConnectionInfo> kept = new List<ConnectionInfo>();
            foreach (ConnectionInfo connection in file.state.activeConnections ?? new ConnectionInfo[0])
                if (connection.id != id)
                    kept.Add(connection);
            file.state.activeConnections = kept.ToArray();
            Write(file);
        }

        public void AbortAllConnections()
        {
            StateFile file = Read();
            file.state.activeConnections = new ConnectionInfo[0];
            Write(file);
        }

        public void ReloadConfig()
        {
            StateFile file = Read();
            file.reloads++;
            Write(file);
        }
    }
}
