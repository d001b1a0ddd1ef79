/*
 * Models a routing rule for the proxy UI: the proxies, destination addresses, ports and
 * applications it covers, plus short display strings built from them, with Globals supplying
 * localized fallback text and the main proxy. RuleAgent is an editable copy that clones the
 * address, application and port lists so edits stay apart from the source rule until ApplyChanges
 * writes every field back onto it. RuleList holds rules and can look one up by name or format all
 * their names.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ProxyUI
{
    class Rule
    {
        /// <summary>
        /// Starts at -1 until a caller assigns Id.
        /// </summary>
        int id = -1;
        bool enabled = true;
        string name = "";

        /// <summary>
        /// When true, ProxiesString shows Globals.MainProxy and ignores the proxies field.
        /// </summary>
        bool isMainProxies = true;
        ProxyList proxies;
        AddressList addresses;
        PortList ports;
        AppList applications;
        ForwardRuleList forwardRules;

        public Rule()
        {
        }

        public Rule(Rule rule)
        {
            Assign(rule);
        }

        /// <summary>
        /// Copies all nine fields; the list fields copy references, so afterwards both rules point
        /// at the same list objects.
        /// </summary>
        public void Assign(Rule rule)
        {
            this.id = rule.id;
            this.enabled = rule.enabled;
            this.name = rule.name;
            this.isMainProxies = rule.isMainProxies;
            this.proxies = rule.proxies;
            this.addresses = rule.addresses;
            this.ports = rule.ports;
            this.applications = rule.applications;
            this.forwardRules = rule.forwardRules;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public ProxyList Proxies
        {
            get { return proxies; }
            set { proxies = value; }
        }

        public bool IsMainProxies
        {
            get { return isMainProxies; }
            set { isMainProxies = value; }
        }

        public AddressList Addresses
        {
            get { return addresses; }
            set { addresses = value; }
        }

        public PortList Ports
        {
            get { return ports; }
            set { ports = value; }
        }

        public AppList Applications
        {
            get { return applications; }
            set { applications = value; }
        }

        /// <summary>
        /// Socket mappings; null means the feature is off.
        /// </summary>
        public ForwardRuleList ForwardRules
        {
            get { return forwardRules; }
            set { forwardRules = value; }
        }

        public string ProxiesString
        {
            get
            {
                // The main proxy wins even when a rule-specific proxies list is set; with no main
                // proxy the result is the localized DIRECT text.
                if (this.isMainProxies)
                {
                    if (Globals.MainProxy == null)
                        return Globals.GetString("DIRECT");

                    return Globals.MainProxy.ToString(Proxy.Format.Name);
                }

                // A null list means a direct connection rather than an empty proxy chain.
                if (proxies == null)
                    return Globals.GetString("DIRECT");
                else
                    return proxies.ToString(5);
            }
        }
        
        static int MaxApplicationsInStr = 5;
        public string ApplicationsString
        {
            get
            {
                if (applications == null)
                    return Globals.GetString("All");

                string value = "";
                // With 7 applications, names 0 to 4 are joined with ", ", the trailing separator
                // is trimmed and "..." is appended, as in "a, b, c, d, e...". A null list reads as
                // All, while an empty list leaves value empty and so reads as None.
                for (int i = 0; i < Math.Min(MaxApplicationsInStr, applications.Count); ++i)
                {
                    value += applications[i].Name + ", ";
                }
                value = value.TrimEnd(',', ' ');
                if (applications.Count > MaxApplicationsInStr)
                    value += "...";

                if (value == "")
                    return Globals.GetString("None");
                else
                    return value;
            }
        }

        static int MaxAddressesInStr = 5;
        public string AddressesString
        {
            get
            {
                if (addresses == null)
                    return Globals.GetString("Any");

                string value = "";
                // Same truncation as ApplicationsString, using each address's FullHost; a null
                // list reads as Any and an empty one as None.
                for (int i = 0; i < Math.Min(MaxAddressesInStr, addresses.Count); ++i)
                {
                    value += addresses[i].FullHost + ", ";
                }
                value = value.TrimEnd(',', ' ');
                if (addresses.Count > MaxAddressesInStr)
                    value += "...";

                if (value == "")
                    return Globals.GetString("None");
                else
                    return value;
            }
        }

        public string PortsString
        {
            get
            {
                // A null port list reads as Any; otherwise the list formats itself.
                if (ports == null)
                    return Globals.GetString("Any");

                return ports.ToString();
            }
        }

    }

    class RuleAgent : Rule
    {
        Rule baseRule;
        /// <summary>
        /// base(rule) first copies every field; the three clones then replace the shared Addresses,
        /// Applications and Ports lists, while Proxies and ForwardRules remain shared with the
        /// source.
        /// </summary>
        public RuleAgent(Rule rule)
            : base(rule)
        {
            // Kept so ApplyChanges can write the edits into the original instance.
            baseRule = rule;
            if (rule.Addresses != null)
                Addresses = rule.Addresses.Clone();
            if (rule.Applications != null)
                Applications = rule.Applications.Clone();
            if (rule.Ports != null)
                Ports = rule.Ports.Clone();
        }

        public Rule ApplyChanges()
        {
            // Writes the agent's fields, cloned lists included, into the original and returns that
            // same instance, so existing references to it see the changes.
            baseRule.Assign(this);
            return baseRule;
        }
        
    }

    class RuleList : List<Rule>
    {
        public RuleList()
            : base()
        { }

        public RuleList(IEnumerable<Rule> list)
            : base(list)
        { }

        /// <summary>
        /// Uses string ==, an ordinal case-sensitive match; with duplicate names the first rule in
        /// list order wins.
        /// </summary>
        public Rule FindByName(string name)
        {
            foreach (Rule profile in this)
            {
                if (profile.Name == name)
                    return profile;
            }
            // Returns null when no rule has the name, including on an empty list.
            return null;
        }

        public string ToString(string itemformat)
        {
            StringBuilder str = new StringBuilder();
            foreach (Rule rule in this)
            {
                // The rule name fills {0} in itemformat; for example "{0}\r\n" gives one name per
                // line, and the final TrimEnd drops only the trailing whitespace.
                str.AppendFormat(itemformat, rule.Name);
            }

            return str.ToString().TrimEnd();
        }
    }


}
