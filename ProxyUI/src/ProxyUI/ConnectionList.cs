/*
 * Mirrors the service's active connections in a dictionary keyed by connection id. Each Update
 * matches reported connections against the current map, creating, refreshing or dropping entries
 * and raising the add, change and remove events for each, then OnChanges once. It also keeps
 * overall byte totals and a speed counter, skipping speed on the first update after creation or
 * Clear.
 */
using System;
using System.Collections.Generic;
using BeltaTro.Managed;

namespace ProxyUI
{
    class ConnectionList
    {
        public delegate void ConnectionHandler(Connection connection);
        public event EventHandler OnChanges;
        public event ConnectionHandler OnChangeConnection;
        public event ConnectionHandler OnRemoveConnection;
        public event ConnectionHandler OnAddConnection;

        Dictionary<UInt32, Connection> map = new Dictionary<uint, Connection>();

        UInt64 bytesIn, bytesOut;
        SpeedCounter speed = new SpeedCounter();

        public UInt64 BytesIn { get { return bytesIn; } }
        public UInt64 BytesOut { get { return bytesOut; } }
        public UInt64 SpeedIn { get { return speed.SpeedIn; } }
        public UInt64 SpeedOut { get { return speed.SpeedOut; } }
        public int Count { get { return map.Count; } }

        /// <summary>
        /// True until the first Update, and again after Clear; while set, reported totals are taken
        /// as a baseline rather than as traffic for the speed counters.
        /// </summary>
        bool firstUpdate = true;

        public void Update(RelayState state)
        {
            UpdateFromService(state);
        }

        /// <summary>
        /// A local copy of the matching rule is attached only to connections created after the
        /// service configuration time and not forced; older or forced connections keep rule null
        /// and rely on the labels instead.
        /// </summary>
        Connection ConnectionFromInfo(ConnectionInfo info)
        {
            Rule edited = null;
            DateTime creationTime = DateTime.FromFileTime(info.creationTime);

            if (creationTime >= Globals.ServiceConfig.DateTime && !info.forced)
            {
                if (info.ruleId != Constants.invalidRuleId)
                {
                    // There is no break, so if several rules share the id the last one wins.
                    foreach (Rule rule in Globals.Rules)
                    {
                        if (rule.Id == (long)info.ruleId)
                        {
                            edited = new RuleAgent(rule);
                            // Proxies are rebuilt here; a rule that uses the main proxies gets
                            // just Globals.MainProxy, or none when that is null.
                            edited.Proxies = null;
                            if (rule.IsMainProxies)
                            {
                                if (Globals.MainProxy != null)
                                {
                                    edited.Proxies = new ProxyList();
                                    edited.Proxies.Add(Globals.MainProxy);
                                }
                                edited.IsMainProxies = false;
                            }
                            else if (rule.Proxies != null)
                                edited.Proxies = new ProxyList(rule.Proxies, true);
                        }
                    }
                }
                else
                {
                    // A connection with no rule id gets an empty rule, so ProxyStr shows its
                    // proxies rather than a label.
                    edited = new Rule();
                    edited.IsMainProxies = false;
                }
            }

            // On the first update the existing totals become the starting point; later new
            // connections start at zero, and UpdateBytes below counts all their bytes as fresh
            // traffic.
            UInt64 bytesIn = firstUpdate ? info.bytesReceived : 0;
            UInt64 bytesOut = firstUpdate ? info.bytesSent : 0;
            Connection connection = new Connection((uint)info.id, new Application(info.appPath),
                edited, info.dstAddress, info.dstName, info.dstPort, bytesIn, bytesOut, creationTime);
            connection.Forced = info.forced;
            connection.RuleLabel = info.ruleLabel;
            if (info.linkLabels.Length > 0)
                connection.ProxyLabel = info.linkLabels[0];
            else
                connection.ProxyLabel = null;
            
            if (!firstUpdate)
                connection.UpdateBytes(info.bytesReceived, info.bytesSent);
            return connection;
        }

        /// <summary>
        /// Raises a removal for every entry before emptying the map, and resets firstUpdate so the
        /// next totals are not counted as traffic.
        /// </summary>
        public void Clear()
        {
            foreach (Connection connection in map.Values)
                if (OnRemoveConnection != null)
                    OnRemoveConnection(connection);
            
            map.Clear();
            if (OnChanges != null)
                OnChanges(this, EventArgs.Empty);
            firstUpdate = true;
        }
        /// <summary>
        /// Entries matched in the old map are removed from it as they are moved into newMap, so
        /// whatever remains afterwards is exactly the set of connections that ended. Ids must be
        /// unique within one report, since a repeated id makes newMap.Add throw.
        /// </summary>
        void UpdateFromService(RelayState connections)
        {
            Dictionary<uint, Connection> newMap = new Dictionary<uint, Connection>();
            foreach (ConnectionInfo info in connections.activeConnections)
            {
                Connection connection = null;
                if (map.ContainsKey(info.id))
                    connection = map[info.id];

                if (connection == null)
                {
                    connection = ConnectionFromInfo(info);

                    if (OnAddConnection != null)
                        OnAddConnection(connection);
                }
                else
                {
                    connection.UpdateBytes(info.bytesReceived, info.bytesSent);
                    if (OnChangeConnection != null)
                        OnChangeConnection(connection);
                }
                newMap.Add(connection.Id, connection);
                map.Remove(connection.Id);
            }

            if (OnRemoveConnection != null)
            {
                foreach (Connection connection in map.Values)
                    OnRemoveConnection(connection);
            }
            map = newMap;
            // Speed uses the change in service-wide totals since the previous update, for example
            // 5000 then 8000 received adds 3000.
            if (!firstUpdate)
                speed.AddBytes(connections.bytesReceived - bytesIn, connections.bytesSent - bytesOut);
            bytesIn = connections.bytesReceived;
            bytesOut = connections.bytesSent;

            if (OnChanges != null)
                OnChanges(this, null);
            firstUpdate = false;
        }
    }
}
