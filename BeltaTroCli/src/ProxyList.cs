using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;

sealed class ProxyList : List<ProxyEntry>
{
    public ProxyList()
    {
    }

    public ProxyList(IEnumerable<ProxyEntry> items)
        : base(items)
    {
    }

    /// <summary>
    /// Without deepCopy the new list shares the same ProxyEntry objects. With it, each entry goes
    /// through the ProxyEntry copy constructor. In both cases the name and snapshot flag are not
    /// carried over.
    /// </summary>
    public ProxyList(IEnumerable<ProxyEntry> items, bool deepCopy)
    {
        if (!deepCopy)
        {
            AddRange(items);
        }
        else
        {
            foreach (ProxyEntry item in items)
            {
                Add(new ProxyEntry(item));
            }
        }
    }

    /// <summary>
    /// A snapshot list is copied as a new empty snapshot, dropping its entries and name. Any other
    /// list gets a deep copy with an empty name.
    /// </summary>
    public ProxyList Copy()
    {
        if (IsSnapshot())
        {
            return CreateSnapshot();
        }
        else
        {
            return new ProxyList(this, true);
        }
    }

    /// <summary>
    /// Exact, case-sensitive match on Name. The first match wins, and null means none.
    /// </summary>
    public ProxyEntry FindByName(string entryName)
    {
        foreach (ProxyEntry item in this)
        {
            if (item.Name == entryName)
            {
                return item;
            }
        }
        return null;
    }

    public string GetName()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    public bool IsSnapshot()
    {
        return isSnapshot;
    }

    public void SetSnapshot(bool value)
    {
        isSnapshot = value;
    }

    public override string ToString()
    {
        return name;
    }

    public static ProxyList CreateSnapshot()
    {
        ProxyList list = new ProxyList();
        list.SetSnapshot(true);
        return list;
    }

    public static ProxyList Parse(string text)
    {
        char[] lineSeparators = new char[] { '\n', '\r' };
        char[] tokenSeparators = new char[] { ' ', '\t' };
        // Splitting on both '\r' and '\n' leaves an empty piece inside each CRLF pair, which
        // RemoveEmptyEntries drops.
        string[] lines = text.Split(lineSeparators, StringSplitOptions.RemoveEmptyEntries);

        ProxyList result = new ProxyList();

        foreach (string line in lines)
        {
            string[] tokens = line.Split(tokenSeparators, StringSplitOptions.RemoveEmptyEntries);

            ProxyUI.ProxyType type = ProxyUI.ProxyType.Unknown;
            string host = string.Empty;
            int port = 0;
            string pacUrl = string.Empty;

            for (int index = 0; index < tokens.Length; index++)
            {
                string token = tokens[index];

                // Only the first keyword counts. It is honoured even after the host, so a trailing
                // keyword still sets the type.
                if (type == ProxyUI.ProxyType.Unknown)
                {
                    switch (token.ToLower())
                    {
                        case ".pac":
                            type = ProxyUI.ProxyType.HTTP_WEB;
                            continue;
                        case "http":
                            type = ProxyUI.ProxyType.HTTP;
                            continue;
                        case "socks5":
                            type = ProxyUI.ProxyType.SOCKS5;
                            continue;
                        case "https":
                            type = ProxyUI.ProxyType.HTTP;
                            continue;
                        case "socks4":
                            type = ProxyUI.ProxyType.SOCKS4;
                            continue;
                        case "socks4a":
                            type = ProxyUI.ProxyType.SOCKS4;
                            continue;
                    }
                }

                // Once a host is taken, any later token matters only as a keyword.
                if (host != string.Empty)
                {
                    continue;
                }

                if (token.StartsWith("/Q:"))
                {
                    pacUrl = token.Substring(3);
                    continue;
                }

                IPAddress address;

                try
                {
                    Uri uri = new Uri("http://" + token);

                    string uriHost = uri.DnsSafeHost;
                    int uriPort = uri.Port;

                    int dotIndex = token.IndexOf('.');

                    // A host token needs a dot that is neither first nor last, so "localhost:8080"
                    // or "proxy." is skipped. An IPv6 literal is the one exception.
                    if (!(dotIndex > 0 && dotIndex < token.Length - 1))
                    {
                        if (!(IPAddress.TryParse(uriHost, out address) && address.AddressFamily == AddressFamily.InterNetworkV6))
                        {
                            continue;
                        }
                    }

                    if (uri.IsDefaultPort)
                    {
                        uriPort = ReadPort(tokens, index);

                        if (uriPort < 0)
                        {
                            continue;
                        }
                    }

                    host = uriHost;
                    port = uriPort;

                    // Once both host and type are known the rest of the line is ignored. Otherwise
                    // scanning goes on in search of a keyword.
                    if (type != ProxyUI.ProxyType.Unknown)
                    {
                        break;
                    }
                }
                catch (UriFormatException)
                {
                    // A bare IPv6 token such as "::1" fails as a URI host and lands here. It is
                    // accepted only with a valid port in the next token.
                    try
                    {
                        IPAddress ipv6Address = IPAddress.Parse(token);

                        if (ipv6Address.AddressFamily == AddressFamily.InterNetworkV6)
                        {
                            int ipv6Port = ReadPort(tokens, index);

                            if (ipv6Port > 0)
                            {
                                host = token;
                                port = ipv6Port;
                            }
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (FormatException)
                    {
                    }
                }
            }

            // "/Q:" tokens are used only when no host was found on the line.
            if (string.IsNullOrEmpty(host) && pacUrl != string.Empty)
            {
                if (type == ProxyUI.ProxyType.Unknown || type == ProxyUI.ProxyType.None
                    || type == ProxyUI.ProxyType.HTTP_WEB)
                {
                    try
                    {
                        Uri pacUri = new Uri(pacUrl);

                        type = ProxyUI.ProxyType.HTTP_WEB;
                        host = pacUri.DnsSafeHost;
                        port = pacUri.Port;
                    }
                    catch (UriFormatException)
                    {
                    }
                }
            }

            if (host != string.Empty)
            {
                ProxyEntry entry = new ProxyEntry();

                // Port guess when no keyword was given: 8000–8999, 3120–3129 and 443 give HTTP;
                // 80–89 give HTTP_WEB; 1000–1999 give SOCKS5. Anything else, e.g. 5000, falls back
                // to SOCKS5 below.
                if (type == ProxyUI.ProxyType.Unknown)
                {
                    if (port >= 8000 && port < 9000)
                    {
                        type = ProxyUI.ProxyType.HTTP;
                    }
                    else if (port >= 3120 && port < 3130)
                    {
                        type = ProxyUI.ProxyType.HTTP;
                    }
                    else if (port == 443)
                    {
                        type = ProxyUI.ProxyType.HTTP;
                    }
                    else if (port >= 80 && port < 90)
                    {
                        type = ProxyUI.ProxyType.HTTP_WEB;
                    }
                    else if (port >= 1000 && port < 2000)
                    {
                        type = ProxyUI.ProxyType.SOCKS5;
                    }
                }

                entry.Type = type == ProxyUI.ProxyType.Unknown ? ProxyUI.ProxyType.SOCKS5 : type;
                entry.Host = host;
                entry.Port = (ushort)port;

                result.Add(entry);
            }
        }

        return result;
    }

    /// <summary>
    /// Returns -1 when there is no next token, when it is not an integer, or when it lies outside
    /// 1–65535. Both callers reject -1.
    /// </summary>
    static int ReadPort(string[] tokens, int index)
    {
        if (index == tokens.Length - 1)
        {
            return -1;
        }
        string text = tokens[index + 1];
        int value = 0;

        if (!int.TryParse(text, out value))
        {
            return -1;
        }

        if (value <= 0 || value > 65535)
        {
            return -1;
        }

        return value;
    }

    bool isSnapshot;
    string name = string.Empty;
}
