/*
 * Holds one relayed connection as shown in the list: its application, matched rule, destination,
 * byte totals and a speed counter fed from successive byte totals. Display properties choose
 * between the rule, labels from the service and localized fallback texts.
 */
using System;
using System.Drawing;


namespace ProxyUI
{
    class Connection
    {
        UInt32 id;
        Application app;
        Rule rule;
        string ruleLabel;
        string proxyLabel;
        bool forced = false;
        string destIP;
        string destDomain;
        UInt16 destPort;
        UInt64 bytesIn, bytesOut;
        /// <summary>
        /// Speed is measured from startTime, so the first sample for a connection covers its whole
        /// age.
        /// </summary>
        SpeedCounter speed;
        DateTime startTime;

        public Connection(UInt32 id, Application app, Rule rule, string destIP, string destDomain, UInt16 destPort, UInt64 bytesIn, UInt64 bytesOut, DateTime startTime)
        {
            this.id = id;
            this.app = app;
            this.rule = rule;
            this.destIP = destIP;
            this.destDomain = destDomain;
            this.destPort = destPort;
            this.bytesIn = bytesIn;
            this.bytesOut = bytesOut;
            this.startTime = startTime;
            speed = new SpeedCounter(startTime);
        }

        /// <summary>
        /// Takes new running totals and feeds only the difference since the previous totals into
        /// the speed counter; for example totals going from 1000 to 1500 add 500 bytes.
        /// </summary>
        public void UpdateBytes(UInt64 bytesIn, UInt64 bytesOut)
        {
            speed.AddBytes(bytesIn - this.bytesIn, bytesOut - this.bytesOut);
            this.bytesIn = bytesIn;
            this.bytesOut = bytesOut;
        }

        public UInt32 Id { get { return id; } }
        public Application Application { get { return app; } }
        public bool Forced { get { return forced; } set { forced = value; } }
        public Rule Rule { get { return rule; } }
        /// <summary>
        /// A forced connection shows the localized FORCED text even when a rule is set; otherwise
        /// the rule name, then the service's label.
        /// </summary>
        public string RuleName
        {
            get
            {
                if (forced)
                    return Globals.GetString("FORCED");
                if (rule != null)
                    return rule.Name;
                return ruleLabel;
            }
        }
        public string RuleLabel { get { return ruleLabel; } set { ruleLabel = value; } }
        public string ProxyLabel { get { return proxyLabel; } set { proxyLabel = value; } }
        public DateTime StartTime { get { return startTime; } set { startTime = value; } }
        public string StartDateString { get { return startTime.ToShortDateString(); } }
        public string StartTimeString { get { return startTime.ToLongTimeString(); } }
        public string TimeString
        {
            get
            {
                // Milliseconds are dropped, so an age of 1 day 2 h 3 min 4.5 s shows as
                // "1.02:03:04".
                TimeSpan ts = DateTime.Now - startTime;
                ts = new TimeSpan(ts.Days, ts.Hours, ts.Minutes, ts.Seconds, 0);
                return ts.ToString();
            }
        }

        public Bitmap AppIcon { get { return app.SmallIcon; } }
        public string AppName { get { return app.Name; } }
        public UInt64 BytesIn { get { return bytesIn; } }
        public UInt64 BytesOut { get { return bytesOut; } }
        public UInt64 SpeedIn { get { return speed.SpeedIn; } }
        public UInt64 SpeedOut { get { return speed.SpeedOut; } }
        public UInt64 Speed { get { return SpeedIn + SpeedOut; } }
        /// <summary>
        /// Prefers the resolved domain name and falls back to the IP address when the name is null
        /// or empty.
        /// </summary>
        public string DestHost
        {
            get
            {
                if (!string.IsNullOrEmpty(destDomain))
                    return destDomain;
                return destIP;
            }
        }
        public string DestIP { get { return destIP; } }
        public UInt16 DestPort { get { return destPort; } }

        /// <summary>
        /// Order is rule proxies, then the service's first link label, then the localized DIRECT
        /// text when neither exists.
        /// </summary>
        public string ProxyStr
        {
            get
            {
                if (rule != null)
                    return rule.ProxiesString;
                if (proxyLabel != null)
                    return proxyLabel;
                return Globals.GetString("DIRECT");
            }
        }

    }

}
