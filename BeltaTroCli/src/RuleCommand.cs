using System;
using System.Xml.Serialization;
using ProxyUI;

sealed class RuleCommand : CommandBase
{
    public string GetName()
    {
        return "get-conf";
    }

    public string GetDescription()
    {
        return "proxies";
    }

    public string GetUsage()
    {
        return "[profile] [get-conf] | list" + (IsWindows8OrLater() ? " | set-services|reset-services" : string.Empty);
    }

    /// <summary>
    /// True from version 6.2 up. For example, 6.1 gives false, while 6.2 and 10.0 give true. It
    /// only changes the usage text.
    /// </summary>
    static bool IsWindows8OrLater()
    {
        return (Environment.OSVersion.Version.Major > 6) ||
            (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 2);
    }

    /// <summary>
    /// With no profile argument, lists the profiles with their indexes and returns before state.Save
    /// is reached. Otherwise args[1] names the profile, which is created if missing, and the
    /// remaining options apply left to right. Unknown options are ignored.
    /// </summary>
    public void Execute(string[] args, AppState state, ref int exitCode)
    {
        if (args.Length <= 1)
        {
            for (int index = 0; index < state.Rules.Count; index++)
            {
                Rule item = state.Rules[index];
                Console.WriteLine(index + " -> [" + (item.Enabled ? "*" : "-") + "] " + item.Name);
            }
            return;
        }

        bool changed = false;
        string profileName = args[1];
        Rule profile = state.Rules.FindByName(profileName);

        // A new profile goes to the front, so every index shown by the listing shifts up by one.
        if (profile == null)
        {
            profile = new Rule();
            profile.Name = profileName;
            profile.Enabled = false;
            state.Rules.Insert(0, profile);
            changed = true;
        }

        // Removal is deferred until all options have run, so "/remove" acts the same wherever it
        // appears.
        bool remove = false;

        // Options that take values read args[++i] or args[i + 1] and args[i + 2], then skip past
        // them. A missing value throws IndexOutOfRangeException.
        for (int i = 2; i < args.Length; i++)
        {
            switch (args[i].ToLower())
            {
                case "/remove":
                    {
                        remove = true;
                        break;
                    }
                case "/enable":
                    {
                        profile.Enabled = true;
                        changed = true;
                        break;
                    }
                case "/disable":
                    {
                        profile.Enabled = false;
                        changed = true;
                        break;
                    }
                case "/list":
                    {
                        changed = true;
                        break;
                    }
                case "/add":
                        {
                            PrintFeature(profile, args[++i]);
                            break;
                        }
                    case "/reset":
                        {
                            profile.Proxies = null;
                            profile.IsMainProxies = false;
                            changed = true;
                            break;
                        }
                    case "/default":
                        {
                            profile.Proxies = ProxyList.CreateBlocked();
                            profile.IsMainProxies = false;
                            changed = true;
                            break;
                        }
                    case "/system":
                    case "/wininet":
                        {
                            // Replaces any existing proxy list with one holding only state.MainProxy.
                            profile.Proxies = new ProxyList();
                            profile.Proxies.Add(state.MainProxy);
                            profile.IsMainProxies = true;
                            changed = true;
                            break;
                        }
                    case "/proxy":
                        {
                            profile.IsMainProxies = false;
                            // An unknown proxy name clears the list instead of failing.
                            Proxy proxy = state.Proxies.FindByName(args[++i]);
                            if (proxy != null)
                            {
                                profile.Proxies = new ProxyList();
                                profile.Proxies.Add(proxy);
                            }
                            else
                            {
                                profile.Proxies = null;
                            }

                            changed = true;
                            break;
                        }
                    case "/endpoint:socks5":
                        {
                            profile.Ports = PortList.Parse(args[++i]);
                            changed = true;
                            break;
                        }
                    // Takes two values, a feature name and an item, both passed to AddFeature.
                    case "/router:socks5:dexit":
                        {
                            AddFeature(profile, args[i + 1], args[i + 2]);
                            i += 2;
                            changed = true;
                            break;
                        }
                    // Same two-value shape, passed to RemoveFeatureItem.
                    case "/router:sshd:dport":
                        {
                            RemoveFeatureItem(profile, args[i + 1], args[i + 2]);
                            i += 2;
                            changed = true;
                            break;
                        }
                    case "/router:socks5":
                        {
                            this.EnableFeature(profile, args[++i]);
                            changed = true;
                            break;
                        }
                    case "/router:sshd:ksh":
                    case "/router:sshd":
                        {
                            this.DisableFeature(profile, args[++i]);
                            changed = true;
                            break;
                        }
            }
        }

        if (remove)
        {
            state.Rules.Remove(profile);
            changed = true;
        }

        state.Save(changed);
    }

    /// <summary>
    /// Feature names are case-insensitive. Each target list is created on first use, so adding
    /// works on a disabled (null) feature. An unparsable mapping or SSH endpoint throws, while an
    /// unparsable network falls back to a Single pattern holding the raw text.
    /// </summary>
    static void AddFeature(Rule profile, string feature, string value)
    {
        switch (feature.ToLower())
        {
            case "socket":
            case "dexit_socket":
                {
                    Application item;
                    // "path:/run/x.sock" yields an Application of "/run/x.sock"; Substring(5)
                    // drops the prefix.
                    if (value.StartsWith("path:"))
                    {
                        item = new Application(value.Substring(5));
                    }
                    else
                    {
                        item = new Application(value);
                    }

                    if (profile.Applications == null)
                    {
                        profile.Applications = new AppList();
                    }

                    profile.Applications.Add(item);
                    break;
                }
            case "network":
            case "dexit_network":
                {
                    Address rule = Address.Parse(value);

                    if (rule == null)
                    {
                        rule = new Address(AddressType.Single, value, string.Empty);
                    }

                    if (profile.Addresses == null)
                    {
                        profile.Addresses = new AddressList();
                    }

                    profile.Addresses.Add(rule);
                    break;
                }
            case "socket_mapping":
                {
                    ForwardRule mapping = ForwardRule.Parse(value);

                    if (mapping == null)
                    {
                        throw new Exception("Socket exit endpoint '" + value + "' scheme is invalid");
                    }

                    if (profile.ForwardRules == null)
                    {
                        profile.ForwardRules = new ForwardRuleList();
                    }

                    profile.ForwardRules.Add(mapping);

                    break;
                }
            case "endpoint":
            case "endpoint_ssh":
                {
                    PortList endpoints = PortList.Parse(value);

                    if (endpoints == null)
                    {
                        throw new Exception("SSH exit endpoint '" + value + "' scheme is invalid");
                    }

                    // When no list exists, the parsed list is adopted as-is. Otherwise its
                    // endpoints are appended, duplicates included.
                    if (profile.Ports == null)
                    {
                        profile.Ports = endpoints;
                    }
                    else
                    {
                        profile.Ports.AddRange(endpoints);
                    }

                    break;
                }
            default:
                {
                    throw new Exception("Router feature '" + feature + "' is invalid");
                }
        }
    }

    /// <summary>
    /// Throws when the feature's list is null. A value with no match leaves the list unchanged, and
    /// at most one item is removed.
    /// </summary>
    static void RemoveFeatureItem(Rule profile, string feature, string value)
    {
        switch (feature.ToLower())
        {
            case "socket":
                {
                    if (profile.Applications == null)
                    {
                        throw new Exception("Socket exit endpoint list not found");
                    }

                    profile.Applications.Remove(profile.Applications.GetAppByPath(value));

                    break;
                }
            case "network":
                {
                    if (profile.Addresses == null)
                    {
                        throw new Exception("Network exit endpoint list not found");
                    }

                    // The value is parsed the same way AddFeature stores it, so matching uses FullHost
                    // of that normalised form rather than the raw text.
                    Address rule = Address.Parse(value) ?? new Address(AddressType.Single, value, string.Empty);

                    value = rule.FullHost;

                    foreach (Address item in profile.Addresses)
                    {
                        if (item.FullHost == value)
                        {
                            profile.Addresses.Remove(item);
                            // Leaving the loop right after Remove is required, because continuing
                            // a foreach over a modified List throws InvalidOperationException.
                            break;
                        }
                    }

                    break;
                }
            case "socket_mapping":
                {
                    if (profile.ForwardRules == null)
                    {
                        throw new Exception("Socket exit endpoint mapping list not found");
                    }

                    foreach (ForwardRule item in profile.ForwardRules)
                    {
                        // A mapping matches on either Endpoint or Url.
                        if (item.Endpoint == value ||
                            item.Url == value)
                        {
                            profile.ForwardRules.Remove(item);
                            break;
                        }
                    }

                    break;
                }
            case "endpoint":
            case "endpoint_ssh":
                {
                    if (profile.Ports == null)
                    {
                        throw new Exception("SSH endpoint list not found");
                    }

                    PortList endpoints = PortList.Parse(value);

                    if (endpoints == null)
                    {
                        throw new Exception("SSH exit endpoint '" + value + "' scheme is invalid");
                    }

                    // Each parsed endpoint removes at most one existing entry with equal Port1 and
                    // Port2. The inner break is needed for the same foreach reason.
                    foreach (Port item in endpoints)
                    {
                        foreach (Port existing in profile.Ports)
                        {
                            if (existing.Port1 == item.Port1 &&
                                existing.Port2 == item.Port2)
                            {
                                profile.Ports.Remove(existing);
                                break;
                            }
                        }
                    }

                    break;
                }
            default:
                {
                    throw new Exception("Router feature '" + feature + "' is invalid");
                }
        }
    }

    /// <summary>
    /// Sets the feature to null. PrintFeature reports that as "Disabled", unlike an empty list,
    /// which prints "No item".
    /// </summary>
    void DisableFeature(Rule profile, string feature)
    {
        switch (feature.ToLower())
        {
            case "dexit_socket":
                {
                    profile.Applications = null;
                    break;
                }
            case "dexit_network":
                {
                    profile.Addresses = null;
                    break;
                }
            case "socket_mapping":
                {
                    profile.ForwardRules = null;
                    break;
                }
            case "endpoint_ssh":
                {
                    profile.Ports = null;
                    break;
                }
            default:
                {
                    throw new Exception("Router feature '" + feature + "' is invalid");
                }
        }
    }

    /// <summary>
    /// Replaces the feature with an empty list, discarding any items already there. "wininet" is
    /// accepted only here.
    /// </summary>
    void EnableFeature(Rule profile, string feature)
    {
        switch (feature.ToLower())
        {
            case "dexit_socket":
                {
                    profile.Applications = new AppList();
                    break;
                }
            case "dexit_network":
                {
                    profile.Addresses = new AddressList();
                    break;
                }
            case "socket_mapping":
                {
                    profile.ForwardRules = new ForwardRuleList();
                    break;
                }
            case "endpoint_ssh":
                {
                    profile.Ports = new PortList();
                    break;
                }
            case "wininet":
                {
                    profile.Proxies = new ProxyList();
                    break;
                }
            default:
                {
                    throw new Exception("Router feature '" + feature + "' is invalid");
                }
        }
    }

    /// <summary>
    /// Unlike the other switches, this one is case-sensitive, and an unknown feature prints
    /// nothing.
    /// </summary>
    static void PrintFeature(Rule profile, string feature)
    {
        switch (feature)
        {
            case "proxies":
                {
                    // Emptiness is checked first, so an empty blocked list prints "No proxy
                    // items" rather than the system-proxy line.
                    if (profile.Proxies == null || profile.Proxies.Count == 0)
                    {
                        Console.WriteLine("No proxy items");
                    }
                    else if (profile.Proxies.IsBlocked)
                    {
                        Console.WriteLine("Windows system proxy");
                    }
                    else
                    {
                        foreach (Proxy item in profile.Proxies)
                        {
                            Console.WriteLine(item.Name);
                        }
                    }

                    break;
                }
            case "dexit_socket":
                {
                    if (profile.Applications == null)
                    {
                        Console.WriteLine("Disabled");
                    }
                    else if (profile.Applications.Count == 0)
                    {
                        Console.WriteLine("No item");
                    }
                    else
                    {
                        foreach (Application item in profile.Applications)
                        {
                            Console.WriteLine(item.Path);
                        }
                    }

                    break;
                }
            case "dexit_network":
                {
                    if (profile.Addresses == null)
                    {
                        Console.WriteLine("Disabled");
                    }
                    else if (profile.Addresses.Count == 0)
                    {
                        Console.WriteLine("No item");
                    }
                    else
                    {
                        foreach (Address item in profile.Addresses)
                        {
                            Console.WriteLine(item.FullHost);
                        }
                    }

                    break;
                }
            case "endpoint_ssh":
                {
                    if (profile.Ports == null)
                    {
                        Console.WriteLine("Disabled");
                    }
                    else if (profile.Ports.Count == 0)
                    {
                        Console.WriteLine("No item");
                    }
                    else
                    {
                        Console.WriteLine(profile.Ports.ToString());
                    }

                    break;
                }
            case "socket_mapping":
                {
                    if (profile.ForwardRules == null)
                    {
                        Console.WriteLine("Disabled");
                    }
                    else if (profile.ForwardRules.Count == 0)
                    {
                        Console.WriteLine("No item");
                    }
                    else
                    {
                        foreach (ForwardRule item in profile.ForwardRules)
                        {
                            // Entries where IsHttpWeb holds print Url; the rest print Endpoint,
                            // tagged by IsHttp.
                            if (item.IsHttpWeb)
                            {
                                Console.WriteLine("[HTTP_WEB] " + item.Url);
                            }
                            else
                            {
                                if (item.IsHttp)
                                {
                                    Console.Write("[HTTP] ");
                                }
                                else
                                {
                                    Console.Write("[SOCKS5] ");
                                }

                                Console.WriteLine(item.Endpoint);
                            }
                        }
                    }

                    break;
                }
        }
    }
}
