using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BeltaTro.Managed;

internal struct NamedValue
{
	public string Value;
	public string Detail;
	public override string ToString()
	{
		return Value;
	}
};

internal sealed class RuleList : List<Account>
{
	string id_ = string.Empty;

	public RuleList() : base() { }

	public RuleList(IEnumerable<Account> collection) : base(collection) { }

	/// <summary>
	/// With cloneEach false the entries are shared with the source, so edits to an Account show up
	/// in both lists.
	/// </summary>
	public RuleList(IEnumerable<Account> collection, bool cloneEach)
	{
		if (cloneEach == false)
		{
			AddRange(collection);
		}
		else
		{
			foreach (Account c in collection)
				Add(new Account(c));
		}
	}

	/// <summary>
	/// Make a copy of the list. Each entry is copied as well.
	/// </summary>
	/// <returns>A cloned content.</returns>
	public RuleList Clone()
	{
		return new RuleList(this, true);
	}

	/// <summary>
	/// Get the label.
	/// </summary>
	/// <returns>String.</returns>
	public string GetLabel()
	{
		return id_;
	}

	/// <summary>
	/// Sets the label.
	/// </summary>
	public void SetLabel(string val)
	{
		id_ = val;
	}

	/// <summary>
	/// Get the label.
	/// </summary>
	/// <returns>String.</returns>
	public override string ToString()
	{
		return id_;
	}
};

/// <summary>
/// Keeps track of the relay's active connections and traffic.
/// </summary>
internal sealed class ConnectionTracker
{
	public delegate void ConnectionHandler(NetworkConnection c);

	ConnectionHandler opened_;
	ConnectionHandler closed_;
	ConnectionHandler updated_;
	/// <summary>
	/// Keyed by the relay's connection id; replaced wholesale on every update with the ids seen in
	/// that snapshot.
	/// </summary>
	Dictionary<uint, NetworkConnection> lastConnections_ = new Dictionary<uint, NetworkConnection>();
	EventHandler stateUpdated_ = null;
	/// <summary>
	/// Relay-wide totals from the last snapshot; differences between snapshots feed the rate meter.
	/// </summary>
	ulong lastBytesReceived_ = 0;
	ulong lastBytesSent_ = 0;
	TransferMeter transferMeter_ = new TransferMeter();
	/// <summary>
	/// True until the first snapshot after construction or Clear; that snapshot only sets baselines
	/// and raises no rate sample.
	/// </summary>
	bool firstTimeRetrievingData_ = true;

	public ConnectionTracker()
	{
		opened_ = null;
		closed_ = null;
		updated_ = null;
	}

	/// <summary>
	/// Subscribe to updates.
	/// </summary>
	/// <param name="d"></param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void SubscribeRefreshed(EventHandler d)
	{
		stateUpdated_ += d;
	}

	/// <summary>
	/// Unsubscribe from updates.
	/// </summary>
	/// <param name="d"></param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void UnsubscribeRefreshed(EventHandler d)
	{
		stateUpdated_ -= d;
	}

	/// <summary>
	/// Subscribe a callback to connection updates.
	/// </summary>
	/// <param name="d">Callback</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void SubscribeConnectionUpdated(ConnectionHandler d)
	{
		updated_ += d;
	}

	/// <summary>
	/// Unsubscribe a callback from connection updates.
	/// </summary>
	/// <param name="d">Callback</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void UnsubscribeConnectionUpdated(ConnectionHandler d)
	{
		updated_ -= d;
	}

	/// <summary>
	/// Subscribe a callback to closed connections.
	/// </summary>
	/// <param name="d">Callback</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void SubscribeConnectionClosed(ConnectionHandler d)
	{
		closed_ += d;
	}

	/// <summary>
	/// Unsubscribe a callback from closed connections.
	/// </summary>
	/// <param name="d">Callback</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void UnsubscribeConnectionClosed(ConnectionHandler d)
	{
		closed_ -= d;
	}

	/// <summary>
	/// Subscribe a callback to opened connections.
	/// </summary>
	/// <param name="d">Callback</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void SubscribeConnectionOpened(ConnectionHandler d)
	{
		opened_ += d;
	}

	/// <summary>
	/// Unsubscribe a callback from opened connections.
	/// </summary>
	/// <param name="d">Callback</param>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void UnsubscribeConnectionOpened(ConnectionHandler d)
	{
		opened_ -= d;
	}

	/// <summary>
	/// Total received bytes.
	/// </summary>
	/// <returns>Number.</returns>
	public ulong GetTotalReceived()
	{
		return lastBytesReceived_;
	}

	/// <summary>
	/// Total sent bytes.
	/// </summary>
	/// <returns>Number.</returns>
	public ulong GetTotalSent()
	{
		return lastBytesSent_;
	}

	/// <summary>
	/// Received bytes rate.
	/// </summary>
	/// <returns>Number.</returns>
	public ulong GetReceivedRate()
	{
		return transferMeter_.GetInRate();
	}

	/// <summary>
	/// Sent bytes rate.
	/// </summary>
	/// <returns>Number.</returns>
	public ulong GetSentRate()
	{
		// Both rates come from the same meter, which samples received and sent together.
		return transferMeter_.GetOutRate();
	}

	/// <summary>
	/// Total number of connections.
	/// </summary>
	/// <returns></returns>
	public int GetConnectionCount()
	{
		return lastConnections_.Count;
	}

	public void Update(RelayState state_)
	{
		UpdateContent(state_);
	}

	/// <summary>
	/// Create a connection from the relay's ConnectionInfo.
	/// </summary>
	/// <param name="it"></param>
	/// <returns></returns>
	NetworkConnection CreateConnectionFromState(ConnectionInfo it)
	{
		ProxyProfile proxies = null;
		DateTime dt = DateTime.FromFileTime(it.creationTime);
		// Rule details are resolved only for connections created after the service host started
		// and not forced; older or forced ones get a null profile.
		if (dt >= AppRuntime.GetServiceHost().GetStartTime() && it.forced == false)
		{
			if (it.ruleId != Constants.invalidRuleId)
			{
				// The loop does not stop on a match, so if several rules share an id the last one
				// wins.
				foreach (ProxyProfile r in AppRuntime.GetRules())
				{
					if (r.Id == it.ruleId)
					{
						proxies = new MutableRuleInfo(r);
						proxies.Proxies = null;
						// A rule using the main proxies is rewritten to a concrete list holding
						// the current active profile, or no list when none is active.
						if (r.IsMainProxies)
						{
							if (AppRuntime.GetActiveProfile() != null)
							{
								proxies.Proxies = new ProxyList();
								proxies.Proxies.Add(AppRuntime.GetActiveProfile());
							}
							proxies.IsMainProxies = false;
						}
						else
						{
							if (r.Proxies != null)
							{
								proxies.Proxies = new ProxyList(r.Proxies, true);
							}
						}
					}
				}
			}
			else
			{
				proxies = new ProxyProfile();
				proxies.IsMainProxies = false;
			}
		}
		{
			var conn = new NetworkConnection(it.id,
			  new AppInfo(it.appPath),
			  proxies,
			  it.dstAddress,
			  it.dstName,
			  it.dstPort,
			  (int)it.processId,
			  (firstTimeRetrievingData_) ? (ulong)it.bytesReceived : 0,
			  (firstTimeRetrievingData_) ? (ulong)it.bytesSent : 0,
			  dt);
			{
				var metroApp = IconResourceInfo.FromModuleId(it.processId);
				if (metroApp != null)
					conn.MetroApp = new ApplicationIdEntry(metroApp);
			}

			conn.Forced = it.forced;
			conn.RuleLabel = it.ruleLabel;
			if (it.linkLabels.Length > 0)
			{
				conn.ProxyLabel = it.linkLabels[0];
			}
			else
			{
				conn.ProxyLabel = null;
			}

			if (firstTimeRetrievingData_ == false)
			{
				conn.UpdateTraffic(it.bytesReceived, it.bytesSent);
			}
			return conn;
		}
	}

	/// <summary>
	/// Close all known connections and start over.
	/// </summary>
	public void Clear()
	{
		// Closed is raised for every known connection so listeners can drop them before the relay
		// reconnects.
		foreach (NetworkConnection it in lastConnections_.Values)
		{
			if (closed_ != null)
				closed_(it);
		}
		lastConnections_.Clear();

		if (stateUpdated_ != null)
			stateUpdated_(this, EventArgs.Empty);

		// The next snapshot is treated as a fresh baseline so the rate meter does not see a jump
		// from zero totals.
		firstTimeRetrievingData_ = true;
	}

	void UpdateContent(RelayState state_)
	{
		// New calculation. If appeared - raise Opened, if gone - raise Closed, otherwise raise Updated

		Dictionary<uint, NetworkConnection> newConnections = new Dictionary<uint, NetworkConnection>();
		NetworkConnection con;

		foreach (ConnectionInfo it in state_.activeConnections)
		{
			con = null;
			if (lastConnections_.ContainsKey(it.id))
				con = lastConnections_[it.id];

			if (con == null)   // New Connection
			{
				con = CreateConnectionFromState(it);
				if (opened_ != null)
					opened_(con);
			}
			else
			{
				con.UpdateTraffic(it.bytesReceived, it.bytesSent);
				if (updated_ != null)
					updated_(con);
			}

			// Dictionary.Add throws if one snapshot lists the same id twice.
			newConnections.Add(con.Id, con);    // Add to new
			// Whatever remains in the old map after this loop has vanished from the relay and is
			// reported as closed.
			lastConnections_.Remove(con.Id);    // Remove from visited			
		}

		// At this point, a connection is one of:
		// 1. new connection, added to newConnections
		// 2. updated, added to newConnections
		// 3. closed, remains in lastConnections

		if (closed_ != null)
		{
			foreach (NetworkConnection it in lastConnections_.Values)
			{
				closed_(it);
			}
		}

		lastConnections_ = newConnections;
		if (firstTimeRetrievingData_ == false)
		{
			// Unsigned subtraction: if the relay's totals go down, for example after a restart
			// without Clear, the difference wraps to a huge value.
			transferMeter_.Sample(state_.bytesReceived - lastBytesReceived_, state_.bytesSent - lastBytesSent_);
		}
		lastBytesReceived_ = state_.bytesReceived;
		lastBytesSent_ = state_.bytesSent;

		if (stateUpdated_ != null)
			stateUpdated_(this, null);

		firstTimeRetrievingData_ = false;
	}
}
