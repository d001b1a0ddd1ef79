using System;
using System.Xml.Serialization;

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
    /// With no profile argument, lists the profiles with their indexes and returns before state.hh
    /// is reached. Otherwise args[1] names the profile, which is created if missing, and the
    /// remaining options apply left to right. Unknown options are ignored.
    /// </summary>
    public void Execute(string[] args, AppState state, ref int exitCode)
    {
        if (args.Length <= 1)
        {
            for (int index = 0; index < state.lt().Count; index++)
            {
                ProxyProfile item = state.lt()[index];
                Console.WriteLine(index + " -> [" + (item.lk() ? "*" : "-") + "] " + item.lj());
            }
            return;
        }

        bool changed = false;
        string profileName = args[1];
        ProxyProfile profile = state.lt().er(profileName);

        // A new profile goes to the front, so every index shown by the listing shifts up by one.
        if (profile == null)
        {
            profile = new ProxyProfile();
            profile.dx(profileName);
            profile.dx(false);
            state.lt().Insert(0, profile);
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
                        profile.dx(true);
                        changed = true;
                        break;
                    }
                case "/disable":
                    {
                        profile.dx(false);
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
                            // The cast picks which dx overload receives null; a bare null would be
                            // ambiguous among them.
                            profile.dx((ProxyList)null);
                            profile.dy(false);
                            changed = true;
                            break;
                        }
                    case "/default":
                        {
                            profile.dx(ProxyList.CreateSnapshot());
                            profile.dy(false);
                            changed = true;
                            break;
                        }
                    case "/system":
                    case "/wininet":
                        {
                            // Replaces any existing proxy list with one holding only state.el().
                            profile.dx(new ProxyList());
                            profile.ll().Add(state.el());
                            profile.dy(true);
                            changed = true;
                            break;
                        }
                    case "/proxy":
                        {
                            profile.dy(false);
                            // An unknown proxy name clears the list instead of failing.
                            ProxyEntry proxy = state.ls().FindByName(args[++i]);
                            if (proxy != null)
                            {
                                profile.dx(new ProxyList());
                                profile.ll().Add(proxy);
                            }
                            else
                            {
                                profile.dx((ProxyList)null);
                            }

                            changed = true;
                            break;
                        }
                    case "/endpoint:socks5":
                        {
                            profile.dx(EndpointList.mj(args[++i]));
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
            state.lt().Remove(profile);
            changed = true;
        }

        state.hh(changed);
    }

    /// <summary>
    /// Feature names are case-insensitive. Each target list is created on first use, so adding
    /// works on a disabled (null) feature. An unparsable mapping or SSH endpoint throws, while an
    /// unparsable network falls back to a Single pattern holding the raw text.
    /// </summary>
    static void AddFeature(ProxyProfile profile, string feature, string value)
    {
        switch (feature.ToLower())
        {
            case "socket":
            case "dexit_socket":
                {
                    HostItem item;
                    // "path:/run/x.sock" yields a HostNameItem of "/run/x.sock"; Substring(5)
                    // drops the prefix.
                    if (value.StartsWith("path:"))
                    {
                        item = new HostNameItem(value.Substring(5));
                    }
                    else
                    {
                        item = new AddressRule(value);
                    }

                    if (profile.lo() == null)
                    {
                        profile.dx(new HostList());
                    }

                    profile.lo().Add(item);
                    break;
                }
            case "network":
            case "dexit_network":
                {
                    HostRule rule = HostRule.ky(value);

                    if (rule == null)
                    {
                        rule = new HostRule(PatternKind.Single, value, string.Empty);
                    }

                    if (profile.lm() == null)
                    {
                        profile.dx(new HostRuleList());
                    }

                    profile.lm().Add(rule);
                    break;
                }
            case "socket_mapping":
                {
                    ForwardRule mapping = ForwardRule.cf(value);

                    if (mapping == null)
                    {
                        throw new Exception("Socket exit endpoint '" + value + "' scheme is invalid");
                    }

                    if (profile.lp() == null)
                    {
                        profile.dx(new ForwardRuleList());
                    }

                    profile.lp().Add(mapping);

                    break;
                }
            case "endpoint":
            case "endpoint_ssh":
                {
                    EndpointList endpoints = EndpointList.mj(value);

                    if (endpoints == null)
                    {
                        throw new Exception("SSH exit endpoint '" + value + "' scheme is invalid");
                    }

                    // When no list exists, the parsed list is adopted as-is. Otherwise its
                    // endpoints are appended, duplicates included.
                    if (profile.ln() == null)
                    {
                        profile.dx(endpoints);
                    }
                    else
                    {
                        profile.ln().AddRange(endpoints);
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
    static void RemoveFeatureItem(ProxyProfile profile, string feature, string value)
    {
        switch (feature.ToLower())
        {
            case "socket":
                {
                    if (profile.lo() == null)
                    {
                        throw new Exception("Socket exit endpoint list not found");
                    }

                    profile.lo().Remove(profile.lo().en(value));

                    break;
                }
            case "network":
                {
                    if (profile.lm() == null)
                    {
                        throw new Exception("Network exit endpoint list not found");
                    }

                    // The value is parsed the same way AddFeature stores it, so matching uses cv()
                    // of that normalised form rather than the raw text.
                    HostRule rule = HostRule.ky(value) ?? new HostRule(PatternKind.Single, value, string.Empty);

                    value = rule.cv();

                    foreach (HostRule item in profile.lm())
                    {
                        if (item.cv() == value)
                        {
                            profile.lm().Remove(item);
                            // Leaving the loop right after Remove is required, because continuing
                            // a foreach over a modified List throws InvalidOperationException.
                            break;
                        }
                    }

                    break;
                }
            case "socket_mapping":
                {
                    if (profile.lp() == null)
                    {
                        throw new Exception("Socket exit endpoint mapping list not found");
                    }

                    foreach (ForwardRule item in profile.lp())
                    {
                        // A mapping matches on either ch() or ci().
                        if (item.ch() == value ||
                            item.ci() == value)
                        {
                            profile.lp().Remove(item);
                            break;
                        }
                    }

                    break;
                }
            case "endpoint":
            case "endpoint_ssh":
                {
                    if (profile.ln() == null)
                    {
                        throw new Exception("SSH endpoint list not found");
                    }

                    EndpointList endpoints = EndpointList.mj(value);

                    if (endpoints == null)
                    {
                        throw new Exception("SSH exit endpoint '" + value + "' scheme is invalid");
                    }

                    // Each parsed endpoint removes at most one existing entry with equal mi() and
                    // he(). The inner break is needed for the same foreach reason.
                    foreach (Endpoint item in endpoints)
                    {
                        foreach (Endpoint existing in profile.ln())
                        {
                            if (existing.mi() == item.mi() &&
                                existing.he() == item.he())
                            {
                                profile.ln().Remove(existing);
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
    void DisableFeature(ProxyProfile profile, string feature)
    {
        switch (feature.ToLower())
        {
            case "dexit_socket":
                {
                    profile.dx((HostList)null);
                    break;
                }
            case "dexit_network":
                {
                    profile.dx((HostRuleList)null);
                    break;
                }
            case "socket_mapping":
                {
                    profile.dx((ForwardRuleList)null);
                    break;
                }
            case "endpoint_ssh":
                {
                    profile.dx((EndpointList)null);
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
    void EnableFeature(ProxyProfile profile, string feature)
    {
        switch (feature.ToLower())
        {
            case "dexit_socket":
                {
                    profile.dx(new HostList());
                    break;
                }
            case "dexit_network":
                {
                    profile.dx(new HostRuleList());
                    break;
                }
            case "socket_mapping":
                {
                    profile.dx(new ForwardRuleList());
                    break;
                }
            case "endpoint_ssh":
                {
                    profile.dx(new EndpointList());
                    break;
                }
            case "wininet":
                {
                    profile.dx(new ProxyList());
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
    static void PrintFeature(ProxyProfile profile, string feature)
    {
        switch (feature)
        {
            case "proxies":
                {
                    // Emptiness is checked first, so an empty snapshot list prints "No proxy
                    // items" rather than the system-proxy line.
                    if (profile.ll() == null || profile.ll().Count == 0)
                    {
                        Console.WriteLine("No proxy items");
                    }
                    else if (profile.ll().IsSnapshot())
                    {
                        Console.WriteLine("Windows system proxy");
                    }
                    else
                    {
                        foreach (ProxyEntry item in profile.ll())
                        {
                            Console.WriteLine(item.ic());
                        }
                    }

                    break;
                }
            case "dexit_socket":
                {
                    if (profile.lo() == null)
                    {
                        Console.WriteLine("Disabled");
                    }
                    else if (profile.lo().Count == 0)
                    {
                        Console.WriteLine("No item");
                    }
                    else
                    {
                        foreach (HostItem item in profile.lo())
                        {
                            Console.WriteLine(item.ed());
                        }
                    }

                    break;
                }
            case "dexit_network":
                {
                    if (profile.lm() == null)
                    {
                        Console.WriteLine("Disabled");
                    }
                    else if (profile.lm().Count == 0)
                    {
                        Console.WriteLine("No item");
                    }
                    else
                    {
                        foreach (HostRule item in profile.lm())
                        {
                            Console.WriteLine(item.cv());
                        }
                    }

                    break;
                }
            case "endpoint_ssh":
                {
                    if (profile.ln() == null)
                    {
                        Console.WriteLine("Disabled");
                    }
                    else if (profile.ln().Count == 0)
                    {
                        Console.WriteLine("No item");
                    }
                    else
                    {
                        Console.WriteLine(profile.ln().ToString());
                    }

                    break;
                }
            case "socket_mapping":
                {
                    if (profile.lp() == null)
                    {
                        Console.WriteLine("Disabled");
                    }
                    else if (profile.lp().Count == 0)
                    {
                        Console.WriteLine("No item");
                    }
                    else
                    {
                        foreach (ForwardRule item in profile.lp())
                        {
                            // Entries where ku() holds print ci(); the rest print ch(), tagged by
                            // ks().
                            if (item.ku())
                            {
                                Console.WriteLine("[HTTP_WEB] " + item.ci());
                            }
                            else
                            {
                                if (item.ks())
                                {
                                    Console.Write("[HTTP] ");
                                }
                                else
                                {
                                    Console.Write("[SOCKS5] ");
                                }

                                Console.WriteLine(item.ch());
                            }
                        }
                    }

                    break;
                }
        }
    }
}
