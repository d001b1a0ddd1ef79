/*
 * Holds one named rule set made of proxies, addresses, ports, applications and accounts, and
 * builds short display texts for each part. CopyFrom copies field by field, so the copy shares the
 * five collections with its source. ProxiesString takes its text from the global active profile
 * when IsMainProxies is set, and from its own list otherwise. The list summaries join up to five
 * names with ", " and add "..." when there are more. Missing or empty parts fall back to localized
 * placeholder texts.
 */
using System;

class ProxyProfile
{
    ProxyList _Proxies = null;
    AddressList _Addresses = null;
    InputValidator _Ports = null;
    ApplicationList _Applications = null;
    RuleList _Accounts = null;
    /// <summary>
    /// A new profile starts with Id -1 and is enabled, and its proxy text comes from the active
    /// profile until IsMainProxies is cleared.
    /// </summary>
    int _Id = -1;
    bool _Enabled = true;
    string _Name = string.Empty;
    bool _IsMainProxies = true;
    public ProxyProfile()
    { }
    public ProxyProfile(ProxyProfile ssd)
    {
        this.CopyFrom(ssd);
    }
    /// <summary>
    /// This is a shallow copy, so changing a list through either object changes both; a null
    /// argument throws NullReferenceException.
    /// </summary>
    public void CopyFrom(ProxyProfile ssd)
    {
        this._Id = ssd._Id;
        this._Enabled = ssd._Enabled;
        this._Name = ssd._Name;
        this._IsMainProxies = ssd._IsMainProxies;
        this._Proxies = ssd._Proxies;
        this._Addresses = ssd._Addresses;
        this._Ports = ssd._Ports;
        this._Applications = ssd._Applications;
        this._Accounts = ssd._Accounts;
    }
    public int Id
    {
        get { return this._Id; }
        set { this._Id = value; }
    }
    public string Name
    {
        get { return this._Name; }
        set { this._Name = value; }
    }
    public bool Enabled
    {
        get { return this._Enabled; }
        set { this._Enabled = value; }
    }
    public ProxyList Proxies
    {
        get { return this._Proxies; }
        set { this._Proxies = value; }
    }
    public bool IsMainProxies
    {
        get { return this._IsMainProxies; }
        set { this._IsMainProxies = value; }
    }
    public AddressList Addresses
    {
        get { return this._Addresses; }
        set { this._Addresses = value; }
    }
    public InputValidator Ports
    {
        get { return this._Ports; }
        set { this._Ports = value; }
    }
    public ApplicationList Applications
    {
        get { return this._Applications; }
        set { this._Applications = value; }
    }
    public RuleList Accounts
    {
        get { return this._Accounts; }
        set { this._Accounts = value; }
    }
    public string ProxiesString
    {
        get
        {
            // While this flag is set, _Proxies is ignored and the global active profile supplies
            // the text.
            if (this._IsMainProxies)
            {
                if (AppRuntime.GetActiveProfile() == null)
                    return AppRuntime.GetString(StringTable.Get(1034130864));
                return AppRuntime.GetActiveProfile().GetString(ProxyEntry.AccountField.Full);
            }
            else
            {
                if (_Proxies == null)
                    return AppRuntime.GetString(StringTable.Get(1034130864));
                return this._Proxies.GetString(5);
            }
        }
    }
    public string ApplicationsString
    {
        get
        {
            if (_Applications == null) return AppRuntime.GetString(StringTable.Get(1034128253));
            string appString = string.Empty;
            // With seven applications A to G, the loop joins five and the trim removes the
            // trailing separator, giving "A, B, C, D, E...".
            for (int i = 0; i < Math.Min(MaxAppStringSize, _Applications.Count); i++)
                appString += _Applications[i].Name + ", ";
            appString = appString.TrimEnd(',', ' ');
            if (_Applications.Count > MaxAppStringSize)
                appString += "...";
            // An empty list reaches this point and gets a different placeholder from a null list.
            if (appString == string.Empty)
                return AppRuntime.GetString(StringTable.Get(1034128231));
            return appString;
        }
    }
    public string AddressesString
    {
        get
        {
            if (_Addresses == null) return AppRuntime.GetString(StringTable.Get(1034128274));
            string appString = string.Empty;
            for (int i = 0; i < Math.Min(MaxAddrStringSize, _Addresses.Count); i++)
                appString += _Addresses[i].FullHost + ", ";
            appString = appString.TrimEnd(',', ' ');
            if (_Addresses.Count > MaxAddrStringSize)
                appString += "...";
            if (appString == string.Empty)
                return AppRuntime.GetString(StringTable.Get(1034128231));
            return appString;
        }
    }
    public string AccountsString
    {
        get
        {
            if (_Accounts == null) return AppRuntime.GetString(StringTable.Get(1034128253));
            string appString = string.Empty;
            for (int i = 0; i < Math.Min(MaxAccountStringSize, _Accounts.Count); i++)
                appString += _Accounts[i].DisplayName + ", ";
            appString = appString.TrimEnd(',', ' ');
            if (_Accounts.Count > MaxAccountStringSize)
                appString += "...";
            if (appString == string.Empty)
                return AppRuntime.GetString(StringTable.Get(1034128231));
            return appString;
        }
    }
    public string PortsString
    {
        get 
        {
            // The null case returns a placeholder; otherwise the text comes from InputValidator's
            // own ToString.
            if (_Ports == null) return AppRuntime.GetString(StringTable.Get(1034128274));
            return _Ports.ToString(); 
        }
    }
    /// <summary>
    /// These static limits are not readonly and are shared by every instance, so changing one
    /// affects all summaries of that kind.
    /// </summary>
    static int MaxAppStringSize = 5;
    static int MaxAddrStringSize = 5;
    static int MaxAccountStringSize = 5;
}
