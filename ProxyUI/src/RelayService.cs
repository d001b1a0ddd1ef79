using System.Diagnostics;
using System;
using System.Runtime.CompilerServices;
using BeltaTro.Managed;

/// <summary>
/// Channel to the relay (core) process. Keeps the connection state and registration information up to date.
/// </summary>
internal sealed class RelayService
{
	RelayManager relayManager_;
	ConnectionTracker connections_;
	string registrationName_ = string.Empty;
	string registrationHardwareId_ = string.Empty;
	uint registrationCountdown_;

	public RelayService()
	{
		connections_ = new ConnectionTracker();
	}

	EventHandler onReady_;

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void SubscribeConnected(EventHandler d)
	{
		onReady_ += d;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void UnsubscribeConnected(EventHandler d)
	{
		onReady_ -= d;
	}

	EventHandler onGone_;

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void SubscribeDisconnected(EventHandler d)
	{
		onGone_ += d;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void UnsubscribeDisconnected(EventHandler d)
	{
		onGone_ -= d;
	}

	protected void OnReady()
	{
		if (onReady_ != null)
		{
			onReady_(this, EventArgs.Empty);
		}
	}

	protected void OnGone()
	{
		if (onGone_ != null)
		{
			onGone_(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Open channel.
	/// </summary>
	/// <returns></returns>
	bool OpenManager()
	{
		try
		{
			relayManager_ = new RelayManager();
		}
		catch (Exception e)
		{
			Trace.WriteLine("Cannot open IRelayManager: " + e.Message);
			return false;
		}

		// Pull management outside of the constructor
		try
		{
			UpdateAll();
		}
		catch (Exception e)
		{
			Trace.WriteLine("Cannot update: " + e.Message);
			relayManager_ = null;
			return false;
		}
		// Listeners are told only after state and registration data have been loaded once.
		OnReady();
		return true;
	}

	/// <summary>
	/// Relay has gone.
	/// </summary>
	void HandleRelayGone()
	{
		// Connections are cleared first so listeners get Closed for each one before the
		// disconnected event.
		connections_.Clear();
		relayManager_ = null;
		OnGone();
	}

	void UpdateAll()
	{
		// Both reads happen before any field changes, so a failure in either leaves the tracker
		// and registration data as they were.
		RelayState state = relayManager_.GetRelayState();
		RegistrationInfo regInfo = relayManager_.GetRegistrationInfo();
		connections_.Update(state);
		registrationName_ = regInfo.name;
		registrationHardwareId_ = regInfo.hardwareId;
		registrationCountdown_ = regInfo.trialDaysLeft;
	}

	/// <summary>
	/// Update all fields.
	/// </summary>
	/// <returns>Whether the update was successfull - otherwise, the Relay has gone.</returns>
	public bool Refresh()
	{
		if (relayManager_ == null)
		{
			// When not connected, Refresh attempts to reconnect; failure returns false without
			// raising any event.
			return OpenManager();
		}
		else
		{
			try
			{
				UpdateAll();
			}
			catch (Exception e)
			{
				Trace.WriteLine("Cannot update: " + e.Message);
				HandleRelayGone();
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Fetch a range of the connection log.
	/// </summary>
	/// <param name="range"></param>
	/// <returns></returns>
	public ConnectionLog GetConnectionLog2(Range range)
	{
		if (relayManager_ == null)
		{
			return null;
		}

		try
		{
			return relayManager_.GetConnectionLog(range);
		}
		catch (Exception e)
		{
			Trace.WriteLine("Cannot update: " + e.Message);
			HandleRelayGone();
		}
		return null;
	}

	/// <summary>
	/// Whether this channel is ready.
	/// </summary>
	public bool IsConnected()
	{
		return relayManager_ != null;
	}

	/// <summary>
	/// Get the connection tracker.
	/// </summary>
	/// <returns></returns>
	public ConnectionTracker GetConnections()
	{
		return connections_;
	}

	/// <summary>
	/// Number of active connections.
	/// </summary>
	/// <returns></returns>
	public int GetConnectionCount()
	{
		return connections_.GetConnectionCount();
	}

	/// <summary>
	/// In-use hardware ID.
	/// </summary>
	/// <returns></returns>
	public string GetHardwareId()
	{
		return registrationHardwareId_;
	}

	/// <summary>
	/// Name of the licensee.
	/// </summary>
	/// <returns></returns>
	public string GetUserName()
	{
		return registrationName_;
	}

	/// <summary>
	/// The number of days left on this trial.
	/// </summary>
	/// <returns></returns>
	public uint GetTrialDaysLeft()
	{
		return registrationCountdown_;
	}

	/// <summary>
	/// Abort a connection.
	/// </summary>
	/// <param name="c"></param>
	/// <returns></returns>
	public bool AbortConnection2(NetworkConnection c)
	{
		if (relayManager_ == null)
		{
			return false;
		}

		try
		{
			relayManager_.AbortConnection(c.Id);
		}
		catch (Exception e)
		{
			Trace.WriteLine("Cannot abort connection. Relay is gone: " + e.Message);
			HandleRelayGone();
			return false;
		}
		return true;
	}

	/// <summary>
	/// Abort all connections.
	/// </summary>
	/// <returns></returns>
	public bool AbortAllConnections2()
	{
		if (relayManager_ == null)
		{
			return false;
		}

		try
		{
			relayManager_.AbortAllConnections();
		}
		catch (Exception e)
		{
			Trace.WriteLine("Cannot abort all connections. Relay is gone: " + e.Message);
			HandleRelayGone();
			return false;
		}
		return true;
	}

	/// <summary>
	/// Ask Relay to re-read its settings.
	/// </summary>
	public void ReloadRules()
	{
		if (relayManager_ == null)
		{
			return;
		}

		try
		{
			relayManager_.ReloadConfig();

		}
		catch (Exception e)
		{
			// Any failure here is treated as loss of the relay and drops the channel.
			Trace.WriteLine("Cannot load settings. NOT IMPLEMENTED?: " + e.Message);
			HandleRelayGone();
		}
	}

	/// <summary>
	/// Attempts to synchronously open the channel to the Relay, retrying until it succeeds.
	/// </summary>
	/// <param name="duration">If the connection cannot be established in this amount of time, the method throws a TimeoutException.</param>
	public void WaitForConnection(TimeSpan duration)
	{
		// Uses wall-clock time, so changing the system clock can lengthen or shorten the wait.
		DateTime was = DateTime.Now;
		while (relayManager_ == null)
		{
			if (OpenManager() == false)
			{
				// The timeout is checked only after a failed attempt, so at least one attempt is
				// always made even with a zero duration.
				if ((DateTime.Now - was) >= duration)
				{
					throw new TimeoutException();
				}
				else
				{
					System.Threading.Thread.Sleep(50);                          // Wait for a bit and try again.
				}
			}
		}
	}
}
