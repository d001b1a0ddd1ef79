/*
 * Tracks a link to the relay service: a non-null manager means connected, and every failed call
 * drops back to the disconnected state. Callers poll Update, which connects when needed and
 * otherwise refreshes the connection list and registration details. Activated and Deactivated fire
 * on each change of state, and Deactivate also clears the connection list, which raises its remove
 * events.
 */
using System;
using BeltaTro.Managed;
using System.Diagnostics;
using System.Threading;
using BeltaTro;

namespace ProxyUI
{
    class BeltaTroService
    {
        RelayManager manager;
        ConnectionList connections;
        string registrationName = "";
        string hardwareId = "";
        uint leftTrialDays = 0;

        public event EventHandler Activated;
        public event EventHandler Deactivated;

        public BeltaTroService()
        {
            connections = new ConnectionList();
        }

        protected virtual void OnActivated()
        {
            if (Activated != null)
                Activated(this, EventArgs.Empty);
        }
        protected virtual void OnDeactivated()
        {
            if (Deactivated != null)
                Deactivated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns false without raising Activated if the manager cannot be created or the first
        /// state read fails; in the second case manager is reset so IsRunning stays false.
        /// </summary>
        bool Activate()
        {
            try
            {
                manager = new RelayManager();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Can't open connection with service: " + ex.Message);
                return false;
            }
            try
            {
                InternalUpdate();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Connection with service lost: " + ex.Message);
                manager = null;
                return false;
            }
            OnActivated();
            return true;
        }
        /// <summary>
        /// Clearing connections first lets listeners remove every row before Deactivated fires.
        /// </summary>
        void Deactivate()
        {
            connections.Clear();
            manager = null;
            OnDeactivated();
        }
        /// <summary>
        /// Any exception from the manager propagates to the caller, which decides whether to
        /// deactivate.
        /// </summary>
        void InternalUpdate()
        {
            RelayState relayState = manager.GetRelayState();
            RegistrationInfo registrationInfo = manager.GetRegistrationInfo();

            connections.Update(relayState);
            registrationName = registrationInfo.name;
            hardwareId = registrationInfo.hardwareId;
            leftTrialDays = registrationInfo.trialDaysLeft;
        }

        /// <summary>
        /// When disconnected, a call only tries to connect; its first successful call both connects
        /// and loads the state. Returns false whenever the service is unreachable.
        /// </summary>
        public bool Update()
        {
            if (manager == null)
                return Activate();

            try
            {
                InternalUpdate();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Connection with service lost: " + ex.Message);
                Deactivate();
                return false;
            }
            return true;
        }

        public RelayManager Manager { get { return manager; } }
        public bool IsRunning { get { return manager != null; } }
        public ConnectionList Connections { get { return connections; } }
        public int ConnectionCount { get { return connections.Count; } }
        public string HardwareId { get { return hardwareId; } }
        public string RegistrationName { get { return registrationName; } }
        public uint LeftTrialDays { get { return leftTrialDays; } }

        /// <summary>
        /// A failed abort is treated as a lost service and deactivates, not just as a failed
        /// request.
        /// </summary>
        public bool Abort(Connection connection)
        {
            if (manager == null)
                return false;
            try
            {
                manager.AbortConnection(connection.Id);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Aborting connection failed: " + ex.Message);
                Deactivate();
                return false;
            }
            return true;
        }
        public bool AbortAll()
        {
            if (manager == null)
                return false;
            try
            {
                manager.AbortAllConnections();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Aborting all connections failed: " + ex.Message);
                Deactivate();
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Does nothing while disconnected; a failure deactivates the same way as in Update.
        /// </summary>
        public void Reconfigure()
        {
            if (manager == null)
                return;
            try
            {
                manager.ReloadConfig();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Reloading config failed: " + ex.Message);
                Deactivate();
            }
        }

        /// <summary>
        /// Retries Activate every 50 ms until it succeeds, throwing TimeoutException once timeout
        /// has passed since the first attempt. With a zero timeout it makes one attempt before
        /// throwing.
        /// </summary>
        public void WaitForActivate(TimeSpan timeout)
        {
            DateTime timeoutTime = DateTime.Now;

            while (manager == null)
            {
                if (!Activate())
                {
                    if (DateTime.Now - timeoutTime >= timeout)
                        throw new TimeoutException();
                    Thread.Sleep(50);
                }
            }
        }
    }

}
