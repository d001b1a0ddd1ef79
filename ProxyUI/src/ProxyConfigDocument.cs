/*
 * Keeps an XML proxy configuration in one XmlDocument and converts it to and from the in-memory
 * PanelBindings model. ResetDocument or LoadReader must run first, because they set the fields
 * that point at each top-level section and create any section that is missing. ReadSettings turns
 * proxy elements into ProxyEntry objects keyed by their id attribute. It then resolves each
 * profile's numeric references into chains, application, address and port lists and account lists.
 * WriteSettings empties the sections and rebuilds them, numbering proxies, chains and each kind of
 * list in sequence so profiles can point at them by id; SelectMainEndpoint runs the same chain
 * lookup on a separate document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using ProxyUI;

sealed class ProxyConfigDocument
{
    /// <summary>
    /// The document that every section field points into; ResetDocument and LoadReader replace its
    /// content, but the field itself is not reassigned anywhere in this class.
    /// </summary>
    private XmlDocument document = new XmlDocument();
    /// <summary>
    /// Cached top-level sections of the root element; they stay null until ResetDocument or
    /// LoadReader runs, and the read and write methods dereference them without checks.
    /// </summary>
    private XmlElement proxiesElement;
    private XmlElement chainsElement;
    private XmlElement applicationsElement;
    private XmlElement addressesElement;
    private XmlElement portsElement;
    private XmlElement bindingsElement;
    private XmlElement accountsElement;
    private XmlElement profilesElement;
    private XmlElement settingsElement;

    //------------------------------------------------------------------------------
    // Public
    //------------------------------------------------------------------------------
    public ProxyConfigDocument()
    {
    }

    public XmlDocument GetDocument()
    {
        // Returns the live document, so edits made through it change what ReadSettings and
        // WriteSettings later see.
        return document;
    }

    public XmlElement GetRootElement()
    {
        return document.DocumentElement;
    }

    public XmlElement GetSettingsElement()
    {
        // Set only by LoadReader, which creates the section when the file lacks it; ResetDocument
        // leaves this field as it was.
        return settingsElement;
    }

    //------------------------------------------------------------------------------
    // Private
    // 
    private XmlElement AppendSection(string name)
    {
        // The element is created through the document so it belongs to it, then appended as the
        // last child of the root; a root element must already exist, so this is only usable after
        // a document has been loaded.
        XmlElement element = document.CreateElement(name);
        document.DocumentElement.AppendChild(element);
        return element;
    }

    //------------------------------------------------------------------------------
    // Load File Functions
    // 
    public void ResetDocument()
    {
        // Replaces the whole content with the template text from the string table, then appends
        // the eight list sections in a fixed order and caches each one.
        document.LoadXml(StringTable.Get(1034138709));

        proxiesElement = AppendSection(StringTable.Get(1034138694));
        chainsElement = AppendSection(StringTable.Get(1034138746));
        applicationsElement = AppendSection(StringTable.Get(1034138727));
        addressesElement = AppendSection(StringTable.Get(1034138781));
        portsElement = AppendSection(StringTable.Get(1034138764)); 
        bindingsElement = AppendSection(StringTable.Get(1034138811));
        accountsElement = AppendSection(StringTable.Get(1034138798));
        profilesElement = AppendSection(StringTable.Get(1034138816));
    }

    public void LoadStream(Stream stream)
    {
        // StreamReader detects the encoding from a byte order mark; the reader is not disposed
        // here, so the stream stays open for the caller.
        LoadReader(new StreamReader(stream));
    }

    public void LoadReader(StreamReader reader)
    {
        // With a null XmlResolver, Load does not fetch external resources such as a DTD referenced
        // by the file.
        document.XmlResolver = null;
        document.Load(reader);
        // All cached sections are cleared before scanning so none keeps pointing into the previous
        // tree when the new file lacks that section.
        settingsElement = proxiesElement = chainsElement = applicationsElement = addressesElement = null;
        portsElement = bindingsElement = accountsElement = profilesElement = null;
        // Only direct children of the root are compared, using the same string-table keys as
        // ResetDocument; if a section name occurs twice, the later element wins.
        foreach (XmlNode node in GetRootElement().ChildNodes)
        {
            if (node.Name == StringTable.Get(1034138828))
            {
                settingsElement = node as XmlElement;
            }
            else if (node.Name == StringTable.Get(1034138694))
            {
                proxiesElement = node as XmlElement;
            }
            else if (node.Name == StringTable.Get(1034138746))
            {
                chainsElement = node as XmlElement;
            }
            else if (node.Name == StringTable.Get(1034138727))
            {
                applicationsElement = node as XmlElement;
            }
            else if (node.Name == StringTable.Get(1034138781))
            {
                addressesElement = node as XmlElement;
            }
            else if (node.Name == StringTable.Get(1034138764))
            {
                portsElement = node as XmlElement;
            }
            else if (node.Name == StringTable.Get(1034138811))
            {
                bindingsElement = node as XmlElement;
            }
            else if (node.Name == StringTable.Get(1034138798))
            {
                accountsElement = node as XmlElement;
            }
            else if (node.Name == StringTable.Get(1034138816))
            {
                profilesElement = node as XmlElement;
            }
        }

        // Any section still missing is appended empty, so after loading every cached field is
        // non-null and the read and write code can use it directly.
        if (settingsElement == null)
        {
            settingsElement = AppendSection(StringTable.Get(1034138828));
        }
        if (proxiesElement == null)
        {
            proxiesElement = AppendSection(StringTable.Get(1034138694));
        }
        if (chainsElement == null)
        {
            chainsElement = AppendSection(StringTable.Get(1034138746));
        }
        if (applicationsElement == null)
        {
            applicationsElement = AppendSection(StringTable.Get(1034138727));
        }
        if (addressesElement == null)
        {
            addressesElement = AppendSection(StringTable.Get(1034138781));
        }
        if (portsElement == null)
        {
            portsElement = AppendSection(StringTable.Get(1034138764));
        }
        if (bindingsElement == null)
        {
            bindingsElement = AppendSection(StringTable.Get(1034138811));
        }
        if (accountsElement == null)
        {
            accountsElement = AppendSection(StringTable.Get(1034138798));
        }
        if (profilesElement == null)
        {
            profilesElement = AppendSection(StringTable.Get(1034138816));
        }
    }

    public PanelBindings ReadSettings()
    {
        // A new model object is built on each call: Target receives the proxies and Filter
        // receives the profiles.
        PanelBindings bindings = new PanelBindings();
        bindings.SetTarget(new ProxyList());
        bindings.SetFilter(new NamedEntryList());

        // Proxy elements are keyed by their id attribute; the same index feeds both the regular
        // proxies and the direct markers found next.
        ElementsByIndex proxyElements = IndexElements(proxiesElement, new string[] { StringTable.Get(1034138878) });
        Dictionary<int, ProxyEntry> proxiesById = ReadProxies(bindings.Target(), proxyElements);
        // Ids of direct marker elements, which ReadChain uses to turn any chain that references
        // one into a direct list.
        List<int> directIds = FindDirectIds(proxyElements);

        // Profiles are read after the proxies because every chain resolves its proxy ids through
        // proxiesById.
        ReadProfiles(bindings, proxiesById, directIds);

        return bindings;
    }

    //------------------------------------------------------------------------------
    // Save File Functions
    // 
    public void WriteSettings(PanelBindings bindings, bool singleChains)
    {
        // Setting InnerText to an empty string removes all child nodes, so each list section is
        // rebuilt from scratch; the settings section is left untouched.
        proxiesElement.InnerText = string.Empty;
        chainsElement.InnerText = string.Empty;
        applicationsElement.InnerText = string.Empty;
        addressesElement.InnerText = string.Empty;
        portsElement.InnerText = string.Empty;
        bindingsElement.InnerText = string.Empty;
        accountsElement.InnerText = string.Empty;
        profilesElement.InnerText = string.Empty;
        // Stamps an attribute on the root with a fixed value from the string table on every save.
        document.DocumentElement.SetAttribute(StringTable.Get(1034138897), StringTable.Get(1034138911));

        // Proxies must be written first: WriteProxies assigns each ProxyEntry.Id from its
        // position, and every chain written afterwards refers to proxies by that Id. The proxy
        // count also serves as the id of the direct marker.
        WriteProxies(bindings.Target());
        int proxyCount = bindings.Target().Count;

        int nextChainId = 0;
        // Both paths give the main element id 0. With singleChains, every proxy first gets its own
        // one-item chain, ids 1 to proxyCount, and the main element points at the source's chain.
        // Otherwise the main element is followed by one chain holding only the source. Example:
        // three proxies with singleChains give chains 1, 2 and 3 and nextChainId 4.
        if (singleChains)
        {
            nextChainId = WriteSingleChains(bindings.Target(), 1, proxyCount);
            WriteMainChain(0, bindings, false);
        }
        else
        {
            nextChainId = WriteMainChain(0, bindings, true);
        }
        WriteProfiles(bindings.Filter(), nextChainId, proxyCount);
    }

    //------------------------------------------------------------------------------
    // Import Xml Functions
    // 
    public static ProxyEntry SelectMainEndpoint(XmlDocument source, ProxyList proxies)
    {
        // Proxies are keyed by their existing Id; Dictionary.Add throws if two proxies share an
        // Id.
        Dictionary<int, ProxyEntry> proxiesById = new Dictionary<int, ProxyEntry>(proxies.Count);
        foreach (ProxyEntry proxy in proxies)
        {
            proxiesById.Add(proxy.Id, proxy);
        }

        // SelectSingleNode with the bare section name finds the first child of the root element
        // with that name.
        XmlNode chainsNode = source.DocumentElement.SelectSingleNode(StringTable.Get(1034138746));

        {
            {
                // Both chain and main elements are indexed, since the main element only redirects
                // to a chain by id.
                ElementsByIndex chainElements = IndexElements(chainsNode, new string[] { StringTable.Get(1034138889), StringTable.Get(1034138933) });
                int mainChainId = -1;
                // directIds is null here, so direct markers are not recognised, and a chain item
                // whose id is not in proxiesById is simply skipped; the result is the first proxy
                // of the main chain, or null.
                return FindMainChain(chainElements, proxiesById, null, out mainChainId);
            }
        }
    }

    //------------------------------------------------------------------------------
    // Private Load File Functions
    // 
    private static ElementsByIndex IndexElements(XmlNode parent, string[] names)
    {
        // Maps the numeric id attribute to the element for each direct child of parent whose name
        // is in names; an empty string in names matches any element name.
        ElementsByIndex result = new ElementsByIndex();
        if (names.Length <= 0)
            return result;

        XmlElement element;
        string idText;
        int index;

        foreach (XmlNode node in parent.ChildNodes)
        {
            element = node as XmlElement;
            if (element != null)
            {
                foreach (string name in names)
                {
                    // The break after a match stores each element at most once, even if several
                    // names match it; elements with no id attribute are not indexed at all.
                    if (name == string.Empty || name == element.Name)
                    {
                        idText = element.GetAttribute(StringTable.Get(1034132222));
                        if (idText != string.Empty)
                        {
                            // When the id is not an integer, TryParse leaves index at 0, so that
                            // element takes key 0, and a later element with the same key replaces
                            // an earlier one. Example: ids "2", "x", "0" give keys 2 and 0, with
                            // key 0 holding the last of them.
                            index = 0;
                            int.TryParse(idText, out index);
                            result[index] = element;
                            break;
                        }
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Collects the keys of proxy elements whose type attribute has the direct-marker value that
    /// WriteDirectMarker writes.
    /// </summary>
    private static List<int> FindDirectIds(ElementsByIndex elements)
    {
        List<int> ids = new List<int>();
        foreach (KeyValuePair<int, XmlElement> pair in elements)
        {
            if (pair.Value.GetAttribute(StringTable.Get(1034138913)) == StringTable.Get(1034138962))
            {
                ids.Add(pair.Key);
            }
        }
        return ids;
    }

    /// <summary>
    /// Clears proxies and refills it, in the order the index enumerates, with one ProxyEntry per
    /// element whose type attribute has the value WriteProxies writes for regular proxies. Other
    /// elements, including the direct marker, are skipped. Returns the same entries keyed by id.
    /// </summary>
    private static Dictionary<int, ProxyEntry> ReadProxies(ProxyList proxies, ElementsByIndex elements)
    {
        Dictionary<int, ProxyEntry> proxiesById = new Dictionary<int, ProxyEntry>();
        proxies.Clear();

        ProxyEntry proxy;
        XmlElement parameter;
        string key;
        string value;
        foreach (KeyValuePair<int, XmlElement> pair in elements)
        {
            if (pair.Value.GetAttribute(StringTable.Get(1034138913)) != StringTable.Get(1034138974))
            {
                continue;
            }

            proxy = new ProxyEntry();
            proxy.Name = pair.Value.GetAttribute(StringTable.Get(1034138993));
            // The Id is the element's id attribute, the same number that chain items refer to.
            proxy.Id = pair.Key;
            // Each child is one key/value parameter element of the form CreateParameter writes.
            foreach (XmlNode node in pair.Value.ChildNodes)
            {
                // A failure on one child is swallowed, for example a non-element node (the null
                // cast throws) or a value that does not parse; only that parameter is dropped and
                // the rest of the proxy is still read.
                try
                {
                    parameter = node as XmlElement;
                    key = parameter.GetAttribute(StringTable.Get(1034132168));
                    value = parameter.GetAttribute(StringTable.Get(1034138977));
                    if (key == StringTable.Get(1034131900))
                    {
                        // Enum.Parse is case-insensitive here and accepts the enum name that
                        // ToString produced on save.
                        proxy.Type = (ProxyUI.ProxyType)Enum.Parse(typeof(ProxyUI.ProxyType), value, true);
                    }
                    else if (key == StringTable.Get(1034138989))
                    {
                        proxy.Host = value;
                    }
                    else if (key == StringTable.Get(1034139032))
                    {
                        // Convert.ToUInt16 throws for text outside 0 to 65535, which the catch
                        // turns into a skipped parameter.
                        proxy.Port = Convert.ToUInt16(value);
                    }
                    else if (key == StringTable.Get(1034139011))
                    {
                        proxy.Login = value;
                        // Authentication is inferred from the presence of the login parameter;
                        // WriteProxies writes it only when UseAuthentication is set, which keeps
                        // the two in step.
                        proxy.UseAuthentication = true;
                    }
                    else if (key == StringTable.Get(1034139023))
                    {
                        proxy.Password = value;
                    }
                    else if (key == StringTable.Get(1034139070))
                    {
                        // Each repeated parameter with this key adds one port, so every occurrence
                        // is kept in document order.
                        proxy.HttpConnectPorts.Add(Convert.ToUInt16(value));
                    }
                }
                catch { }
            }

            proxies.Add(proxy);
            // Keys come from the index dictionary, so they are unique and this Add cannot collide.
            proxiesById.Add(pair.Key, proxy);
        }

        return proxiesById;
    }

    /// <summary>
    /// Finds the first main element met in the chain index, reports its id through mainChainId, and
    /// follows its target attribute to a chain, returning that chain's first proxy. mainChainId
    /// stays -1 when there is no main element. The result is null when the target is missing or not
    /// an integer, names no chain, or leads to an empty chain.
    /// </summary>
    private static ProxyEntry FindMainChain(ElementsByIndex chainElements, Dictionary<int, ProxyEntry> proxiesById, List<int> directIds, out int mainChainId)
    {
        mainChainId = -1;
        XmlElement mainElement = null;

        foreach (KeyValuePair<int, XmlElement> pair in chainElements)
        {
            if (pair.Value.Name == StringTable.Get(1034138933))
            {
                mainElement = pair.Value;
                mainChainId = pair.Key;
                break;
            }
        }

        if (mainElement == null)
            return null;

        int chainId = -1;
        if (int.TryParse(mainElement.GetAttribute(StringTable.Get(1034128310)), out chainId))
        {
            // FindChain returns null for a main element, so a main element pointing at another
            // main element stops here. Example: main 0 targets 1, chain 1 holds proxies 2 then 0,
            // and the result is proxy 2.
            ProxyList chain = FindChain(chainId, chainElements, null, proxiesById, directIds);
            if (chain != null && chain.Count > 0)
            {
                return chain[0];
            }
        }

        return null;
    }

    /// <summary>
    /// Indexes every list section once, then resolves each profile's id attributes against those
    /// indexes; the resulting profiles replace the content of bindings.Filter.
    /// </summary>
    private void ReadProfiles(PanelBindings bindings, Dictionary<int, ProxyEntry> proxiesById, List<int> directIds)
    {
        XmlElement chainsSection = chainsElement;
        ElementsByIndex chainElements = IndexElements(chainsSection, new string[] { StringTable.Get(1034138889), StringTable.Get(1034138933) });
        XmlElement applicationsSection = applicationsElement;
        ElementsByIndex applicationElements = IndexElements(applicationsSection, new string[] { StringTable.Get(1034139089) });
        XmlElement bindingsSection = bindingsElement;
        ElementsByIndex bindingElements = IndexElements(bindingsSection, new string[] { StringTable.Get(1034139078) });
        XmlElement addressesSection = addressesElement;
        ElementsByIndex addressElements = IndexElements(addressesSection, new string[] { StringTable.Get(1034139128) });
        XmlElement portsSection = portsElement;
        ElementsByIndex portElements = IndexElements(portsSection, new string[] { StringTable.Get(1034139110) });
        XmlElement accountsSection = accountsElement;
        ElementsByIndex accountElements = IndexElements(accountsSection, new string[] { StringTable.Get(1034139156) });

        int mainChainId = -1;
        // Source becomes the first proxy of the main chain; mainChainId is kept to flag profiles
        // that reference the main element.
        bindings.SetSource(FindMainChain(chainElements, proxiesById, directIds, out mainChainId));

        // enabledCount counts enabled profile elements in document order, including elements
        // skipped below, so an enabled profile's Id is its position among all enabled elements.
        // Example: enabled, disabled, enabled gives Ids 0 and 1.
        int enabledCount = 0;
        bindings.Filter().Clear();
        foreach (XmlNode node in profilesElement.ChildNodes)
        {
            XmlElement profileElement = node as XmlElement;
            if (profileElement != null)
            {
                // Trim lets surrounding whitespace in the attribute still match the enabled value.
                string enabledText = profileElement.GetAttribute(StringTable.Get(1034139141)).Trim();
                bool enabled = enabledText == StringTable.Get(1034131931);
                if (enabled)
                {
                    enabledCount++;
                }
                // Elements whose marker attribute equals the enabled value are not loaded as
                // profiles; WriteProfiles sets this marker on the profile it generates for the
                // application itself, so that profile does not come back on load.
                if (profileElement.GetAttribute(StringTable.Get(1034139187)).Trim() != StringTable.Get(1034131931))
                {
                    ProxyProfile profile = new ProxyProfile();
                    profile.Name = profileElement.GetAttribute(StringTable.Get(1034132168));
                    profile.Enabled = enabled;
                    if (enabled)
                    {
                        profile.Id = enabledCount - 1;
                    }
                    // Compared as text with the main element's id; with no main element the
                    // comparison is against "-1".
                    profile.IsMainProxies = profileElement.GetAttribute(StringTable.Get(1034139168)) == mainChainId.ToString();

                    // Each reference below is followed only when the attribute exists, is
                    // non-empty and parses as an integer; otherwise that profile field keeps its
                    // default.
                    XmlAttribute attribute = null;
                    attribute = profileElement.GetAttributeNode(StringTable.Get(1034139168));
                    if (attribute != null && attribute.Value != string.Empty)
                    {
                        int chainId = 0;
                        if (int.TryParse(attribute.Value, out chainId))
                        {
                            // ResolveChain is used rather than FindChain so that a reference to
                            // the main element follows its target.
                            profile.Proxies = ResolveChain(chainId, chainElements, null, proxiesById, directIds);
                        }
                    }

                    attribute = profileElement.GetAttributeNode(StringTable.Get(1034139182));
                    if (attribute != null && attribute.Value != string.Empty)
                    {
                        int applicationsId = 0;
                        if (int.TryParse(attribute.Value, out applicationsId))
                        {
                            profile.Applications = FindApplications(applicationsId, applicationElements, null);
                        }
                    }

                    attribute = profileElement.GetAttributeNode(StringTable.Get(1034139205));
                    if (attribute != null && attribute.Value != string.Empty)
                    {
                        int bindingId = 0;
                        if (int.TryParse(attribute.Value, out bindingId))
                        {
                            // One binding id feeds both lookups: the binding's target child holds
                            // separate attributes for the address list id and the port list id.
                            profile.Addresses = FindAddresses(bindingId, bindingElements, addressElements, null);
                            profile.Ports = FindPorts(bindingId, bindingElements, portElements, null);
                        }
                    }

                    attribute = profileElement.GetAttributeNode(StringTable.Get(1034139260));
                    if (attribute != null && attribute.Value != string.Empty)
                    {
                        int accountsId = 0;
                        if (int.TryParse(attribute.Value, out accountsId))
                        {
                            profile.Accounts = FindAccounts(accountsId, accountElements);
                        }
                    }

                    // Profiles are added in document order.
                    bindings.Filter().Add(profile);
                }
            }
        }
    }

    /// <summary>
    /// Resolves a chain reference that may name either a chain element, which is read directly, or
    /// a main element, whose target attribute is followed one step. Returns null for unknown ids,
    /// other element kinds or a non-numeric target.
    /// </summary>
    private static ProxyList ResolveChain(int chainId, ElementsByIndex chainElements, ItemList knownChains, Dictionary<int, ProxyEntry> proxiesById, List<int> directIds)
    {
        if (!chainElements.ContainsKey(chainId))
            return null;

        XmlElement element = chainElements[chainId];
        if (element == null)
            return null;

        if (element.Name == StringTable.Get(1034138889))
        {
            return FindChain(chainId, chainElements, knownChains, proxiesById, directIds);
        }

        if (element.Name == StringTable.Get(1034138933))
        {
            int targetId = -1;
            if (int.TryParse(element.GetAttribute(StringTable.Get(1034128310)), out targetId))
            {
                return FindChain(targetId, chainElements, knownChains, proxiesById, directIds);
            }
        }

        return null;
    }

    /// <summary>
    /// Reads the chain element with the given id. When knownChains is given and the element has a
    /// non-empty name, an existing list with that name is returned instead of a new one; main
    /// elements yield null, so redirection cannot repeat.
    /// </summary>
    private static ProxyList FindChain(int chainId, ElementsByIndex chainElements, ItemList knownChains, Dictionary<int, ProxyEntry> proxiesById, List<int> directIds)
    {
        if (!chainElements.ContainsKey(chainId))
            return null;

        XmlElement element = chainElements[chainId];
        if (element == null)
            return null;
        if (element.Name == StringTable.Get(1034138933))
            return null;
        string name = element.GetAttribute(StringTable.Get(1034132168));
        if (name == string.Empty || knownChains == null)
        {
            return ReadChain(element, proxiesById, directIds);
        }

        foreach (ProxyList chain in knownChains)
        {
            if (chain.GetName() == name)
            {
                return chain;
            }
        }
        return ReadChain(element, proxiesById, directIds);
    }

    /// <summary>
    /// Builds a named ProxyList from the item children in order, mapping each proxy id through
    /// proxiesById; ids with no matching proxy are skipped.
    /// </summary>
    private static ProxyList ReadChain(XmlElement chainElement, Dictionary<int, ProxyEntry> proxiesById, List<int> directIds)
    {
        if (chainElement == null)
            return null;

        ProxyList chain = new ProxyList();
        chain.SetName(chainElement.GetAttribute(StringTable.Get(1034132168)));

        XmlElement item;
        int proxyId;
        foreach (XmlNode node in chainElement.ChildNodes)
        {
            item = node as XmlElement;
            if (item != null && item.Name == StringTable.Get(1034139247))
            {
                if (int.TryParse(item.GetAttribute(StringTable.Get(1034139290)), out proxyId))
                {
                    // A single item referencing a direct marker makes the whole chain a direct
                    // list, discarding the items collected so far and any that follow.
                    if (directIds != null && directIds.Contains(proxyId))
                    {
                        return ProxyList.CreateDirect();
                    }
                    if (proxiesById.ContainsKey(proxyId))
                    {
                        chain.Add(proxiesById[proxyId]);
                    }
                }
            }
        }

        return chain;
    }

    /// <summary>
    /// Same lookup as FindChain, but for application lists: a known list with the same name is
    /// reused when knownLists is given, otherwise the element is read; ReadProfiles passes null, so
    /// lists are always read fresh.
    /// </summary>
    private static ApplicationList FindApplications(int applicationsId, ElementsByIndex applicationElements, ApplicationListCollection knownLists)
    {
        if (!applicationElements.ContainsKey(applicationsId))
            return null;

        XmlElement element = applicationElements[applicationsId];
        if (element == null)
            return null;

        string name = element.GetAttribute(StringTable.Get(1034132168));
        if (name == string.Empty || knownLists == null)
        {
            return ReadApplications(element);
        }

        foreach (ApplicationList list in knownLists)
        {
            if (list.GetName() == name)
            {
                return list;
            }
        }
        return ReadApplications(element);
    }

    /// <summary>
    /// Items with an id attribute become ApplicationIdEntry values holding that id text, and the
    /// rest become AppInfo from the path attribute, matching the two branches of WriteApplications;
    /// children with other names are ignored.
    /// </summary>
    private static ApplicationList ReadApplications(XmlElement listElement)
    {
        if (listElement == null)
            return null;

        ApplicationList applications = new ApplicationList();
        applications.SetName(listElement.GetAttribute(StringTable.Get(1034132168)));

        XmlElement item;
        foreach (XmlNode node in listElement.ChildNodes)
        {
            item = node as XmlElement;

            if (item != null && item.Name == StringTable.Get(1034139279))
            {
                if (item.HasAttribute(StringTable.Get(1034132222)))
                {
                    applications.Add(new ApplicationIdEntry(item.GetAttribute(StringTable.Get(1034132222))));
                }
                else
                {
                    applications.Add(new AppInfo(item.GetAttribute(StringTable.Get(1034139297))));
                }
            }
        }

        return applications;
    }

    /// <summary>
    /// Follows two indirections: the binding id selects a binding element, whose target child holds
    /// an address list id, which selects the list element. Returns null when the binding id is
    /// unknown, the address attribute is missing or not an integer, or no list has that id.
    /// </summary>
    private static AddressList FindAddresses(int bindingId, ElementsByIndex bindingElements, ElementsByIndex addressElements, AddressListCollection knownLists)
    {
        if (!bindingElements.ContainsKey(bindingId))
            return null;

        // The XmlElement indexer returns the first child element with that name; from here on
        // bindingId is reused to hold the address list id.
        XmlElement target = bindingElements[bindingId][StringTable.Get(1034139308)];
        if (!int.TryParse(target.GetAttribute(StringTable.Get(1034139355)), out bindingId))
        {
            return null;
        }

        if (!addressElements.ContainsKey(bindingId))
            return null;

        XmlElement element = addressElements[bindingId];
        if (element == null)
            return null;

        string name = element.GetAttribute(StringTable.Get(1034132168));
        if (name == string.Empty || knownLists == null)
        {
            return ReadAddresses(element);
        }

        foreach (AddressList list in knownLists)
        {
            if (list.GetName() == name)
            {
                return list;
            }
        }
        return ReadAddresses(element);
    }

    /// <summary>
    /// Maps each child's element name to an AddressKind and reads one or two attributes depending
    /// on the kind; missing attributes come back as empty strings.
    /// </summary>
    private static AddressList ReadAddresses(XmlElement listElement)
    {
        if (listElement == null)
            return null;

        AddressList addresses = new AddressList();
        addresses.SetName(listElement.GetAttribute(StringTable.Get(1034132168)));

        XmlElement item;
        AddressKind kind;
        string first;
        string second;
        foreach (XmlNode node in listElement.ChildNodes)
        {
            item = node as XmlElement;

            if (item == null)
                continue;

            // These five element names are the ones WriteAddresses emits; any other element is
            // skipped.
            if (item.Name == StringTable.Get(1034133402))
                kind = AddressKind.AddressMatchPattern;
            else if (item.Name == StringTable.Get(1034132335))
                kind = AddressKind.AddressMatchPatternRange;
            else if (item.Name == StringTable.Get(1034139339))
                kind = AddressKind.AddressMatchPatternSubnet;
            else if (item.Name == StringTable.Get(1034139382))
                kind = AddressKind.AddressMatchPatternFromTo;
            else if (item.Name == StringTable.Get(1034133046))
                kind = AddressKind.ExclusionMatchPatternFromTo;
            else
                continue;
        
            // second stays empty for the kinds that carry only one value.
            first = string.Empty;
            second = string.Empty;

            if (kind == AddressKind.AddressMatchPatternRange)
            {
                first = item.GetAttribute(StringTable.Get(1034139362));
            }
            else if (kind == AddressKind.AddressMatchPatternSubnet)
            {
                first = item.GetAttribute(StringTable.Get(1034139408));
                second = item.GetAttribute(StringTable.Get(1034139422));
            }
            else if (kind == AddressKind.AddressMatchPatternFromTo)
            {
                first = item.GetAttribute(StringTable.Get(1034139401));
                second = item.GetAttribute(StringTable.Get(1034139445));
            }
            else if (kind == AddressKind.ExclusionMatchPatternFromTo)
            {
                first = item.GetAttribute(StringTable.Get(1034139408));
                second = item.GetAttribute(StringTable.Get(1034139424));
            }
            else
            {
                first = item.GetAttribute(StringTable.Get(1034139408));
            }

            addresses.Add(new HostSpec(kind, first, second));
        }

        return addresses;
    }

    /// <summary>
    /// Same two-step lookup as FindAddresses, but it reads the port attribute of the binding's
    /// target and looks the id up in the port index; the list element is then read with ReadPorts.
    /// </summary>
    private static InputValidator FindPorts(int bindingId, ElementsByIndex bindingElements, ElementsByIndex portElements, object knownLists)
    {
        if (!bindingElements.ContainsKey(bindingId))
            return null;

        XmlElement target = bindingElements[bindingId][StringTable.Get(1034139308)];
        if (!int.TryParse(target.GetAttribute(StringTable.Get(1034139473)), out bindingId))
        {
            return null;
        }

        if (!portElements.ContainsKey(bindingId))
            return null;

        XmlElement element = portElements[bindingId];
        if (element == null)
            return null;

        string name = element.GetAttribute(StringTable.Get(1034132168));
        if (name == string.Empty || knownLists == null)
        {
            return ReadPorts(element);
        }
        return ReadPorts(element);
    }

    /// <summary>
    /// Single-port items become RowRange(first, 0) and range items become RowRange(first, second);
    /// items whose numbers do not parse and items with other names are skipped. Example: a single
    /// port 8080 gives RowRange(8080, 0).
    /// </summary>
    private static InputValidator ReadPorts(XmlElement listElement)
    {
        if (listElement == null)
            return null;

        InputValidator ports = new InputValidator();

        XmlElement item;
        int first;
        int second;
        foreach (XmlNode node in listElement.ChildNodes)
        {
            item = node as XmlElement;

            if (item != null)
            {
                first = 0;
                second = 0;

                if (item.Name == StringTable.Get(1034139457))
                {
                    if (!int.TryParse(item.GetAttribute(StringTable.Get(1034139032)), out first))
                    {
                        continue;
                    }

                }
                else if (item.Name == StringTable.Get(1034139382))
                {
                    if (!int.TryParse(item.GetAttribute(StringTable.Get(1034139401)), out first)
                        || !int.TryParse(item.GetAttribute(StringTable.Get(1034139445)), out second))
                    {
                        continue;
                    }
                }
                else
                {
                    continue;
                }

                ports.Add(new RowRange(first, second));
            }
        }

        return ports;
    }

    /// <summary>
    /// Accounts have no name-based reuse: the list element for the id is always read.
    /// </summary>
    private static RuleList FindAccounts(int accountsId, ElementsByIndex accountElements)
    {
        if (!accountElements.ContainsKey(accountsId))
            return null;

        XmlElement element = accountElements[accountsId];
        if (element == null)
            return null;

        return ReadAccounts(element);
    }

    /// <summary>
    /// The first two item kinds read the name and domain attributes and differ only in the boolean
    /// passed to Account, which WriteAccounts chooses from IsGroup. The third builds the Account
    /// from the SID attribute alone; other children are skipped.
    /// </summary>
    private static RuleList ReadAccounts(XmlElement listElement)
    {
        if (listElement == null)
            return null;

        RuleList accounts = new RuleList();
        accounts.SetLabel(listElement.GetAttribute(StringTable.Get(1034132168)));

        XmlElement item;
        Account account;
        foreach (XmlNode node in listElement.ChildNodes)
        {
            item = node as XmlElement;

            if (item != null)
            {
                if (item.Name == StringTable.Get(1034139468))
                {
                    account = new Account(item.GetAttribute(StringTable.Get(1034132168)), item.GetAttribute(StringTable.Get(1034139501)), false);
                }
                else if (item.Name == StringTable.Get(1034139511))
                {
                    account = new Account(item.GetAttribute(StringTable.Get(1034132168)), item.GetAttribute(StringTable.Get(1034139501)), true);
                }
                else if (item.Name == StringTable.Get(1034139491))
                {
                    account = new Account(item.GetAttribute(StringTable.Get(1034139546)));
                }
                else
                {
                    continue;
                }
                accounts.Add(account);
            }
        }

        return accounts;
    }


    //------------------------------------------------------------------------------
    // Private Save File Functions
    // 
    private void WriteProxies(ProxyList proxies)
    {
        // Each proxy's Id is overwritten with its position, 0 to count-1, and the same number is
        // written as the id attribute, so chains written later refer to proxies by position.
        int index = 0;
        XmlElement element;
        foreach (ProxyEntry proxy in proxies)
        {
            proxy.Id = index;

            element = document.CreateElement(StringTable.Get(1034138878));
            element.SetAttribute(StringTable.Get(1034138913), StringTable.Get(1034138974));
            element.SetAttribute(StringTable.Get(1034132222), index.ToString());
            element.SetAttribute(StringTable.Get(1034138993), proxy.Name);
            // The element also carries an attribute with the proxy's text for the Internal field;
            // ReadProxies does not read it back.
            element.SetAttribute(StringTable.Get(1034139524), proxy.GetText(ProxyEntry.AccountField.Internal));
            AppendParameter(element, StringTable.Get(1034131900), proxy.Type);
            AppendParameter(element, StringTable.Get(1034138989), proxy.Host);
            AppendParameter(element, StringTable.Get(1034139032), proxy.Port);
            // Login and password are written only when authentication is on, which is what
            // ReadProxies relies on to restore UseAuthentication.
            if (proxy.UseAuthentication)
            {
                AppendParameter(element, StringTable.Get(1034139011), proxy.Login);
                AppendParameter(element, StringTable.Get(1034139023), proxy.Password);
            }

            // Connect ports are written only for this proxy type, so for other types ReadProxies
            // restores none.
            if (proxy.Type == ProxyType.HTTP_WEB)
            {
                foreach (int port in proxy.HttpConnectPorts)
                {
                    AppendParameter(element, StringTable.Get(1034139070), port);
                }
            }

            proxiesElement.AppendChild(element);
            index++;
        }

        // The direct marker takes the next free id, equal to the proxy count: with three proxies
        // they get 0, 1 and 2 and the marker gets 3. WriteChain receives the same count as
        // directId.
        WriteDirectMarker(index);
    }

    private void AppendParameter(XmlElement parent, string key, object value)
    {
        parent.AppendChild(CreateParameter(key, value));
    }

    private XmlElement CreateParameter(string key, object value)
    {
        XmlElement parameter = document.CreateElement(StringTable.Get(1034139568));
        parameter.SetAttribute(StringTable.Get(1034132168), key);
        // value.ToString() gives the enum name for the type and decimal text for numbers, which
        // ReadProxies parses back; value must not be null.
        parameter.SetAttribute(StringTable.Get(1034138977), value.ToString());
        return parameter;
    }

    private void WriteDirectMarker(int id)
    {
        // It uses the same element name as a proxy but a different type value, so ReadProxies
        // skips it and FindDirectIds picks it up.
        XmlElement marker = document.CreateElement(StringTable.Get(1034138878));
        marker.SetAttribute(StringTable.Get(1034138913), StringTable.Get(1034138962));
        marker.SetAttribute(StringTable.Get(1034132222), id.ToString());
        proxiesElement.AppendChild(marker);
    }

    /// <summary>
    /// Writes the main element with the given id at the front of the chains section and returns the
    /// next free chain id. With writeChain, a one-proxy chain holding the source is written right
    /// after it and becomes its target. Otherwise the target is Source.Id + 1, which is that
    /// proxy's chain from WriteSingleChains; Source.Id 2 points at chain 3.
    /// </summary>
    private int WriteMainChain(int chainId, PanelBindings bindings, bool writeChain)
    {
        XmlElement mainElement = document.CreateElement(StringTable.Get(1034138933));
        mainElement.SetAttribute(StringTable.Get(1034132222), chainId.ToString());
        chainId++;
        // PrependChild places the main element first even when the single chains were already
        // appended.
        chainsElement.PrependChild(mainElement);

        // With no source, the main element gets no target attribute, and FindMainChain then
        // returns null on load.
        if (bindings.Source() != null)
        {
            if (writeChain)
            {
                ProxyList chain = new ProxyList();
                chain.Add(bindings.Source());
                mainElement.SetAttribute(StringTable.Get(1034128310), chainId.ToString());
                // WriteChain returns its id plus one, so starting from 0 this method returns 2.
                chainId = WriteChain(chain, chainId, bindings.Target().Count);
            }
            else
            {
                mainElement.SetAttribute(StringTable.Get(1034128310), (bindings.Source().Id + 1).ToString());
            }
        }

        return chainId;
    }

    /// <summary>
    /// Writes one single-proxy chain per proxy in list order, starting at chainId, and returns the
    /// id after the last. Started at 1, the chain of the proxy with Id k gets id k+1, because
    /// WriteProxies numbered the proxies in the same order.
    /// </summary>
    private int WriteSingleChains(ProxyList proxies, int chainId, int proxyCount)
    {
        ProxyList chain;
        foreach (ProxyEntry proxy in proxies)
        {
            chain = new ProxyList();
            chain.Add(proxy);
            chainId = WriteChain(chain, chainId, proxyCount);
        }

        return chainId;
    }

    /// <summary>
    /// Writes a generated profile for this application first, then each user profile, all sharing
    /// one IdCounters; each list type is numbered from 0 across all profiles, while chains continue
    /// from chainId.
    /// </summary>
    private void WriteProfiles(NamedEntryList profiles, int chainId, int proxyCount)
    {
        int nextProfileId = 0;
        // The counters start at 0 apart from the chain id and endpoint count set here.
        IdCounters counters = new IdCounters();
        counters.SetChainId(chainId);
        counters.SetEndpointCount(proxyCount);

        // The generated profile lists the running executable and a companion file in its startup
        // folder, and is not marked as main.
        ProxyProfile ownProfile = new ProxyProfile();
        ownProfile.IsMainProxies = false;
        ownProfile.Applications = new ApplicationList();
        ownProfile.Applications.Add(new AppInfo(Application.ExecutablePath));
        ownProfile.Applications.Add(new AppInfo(Path.Combine(Application.StartupPath, StringTable.Get(1034139555))));

        XmlElement ownElement = WriteProfile(ownProfile, counters);
        // This marker attribute is what ReadProfiles checks to leave the generated profile out
        // when loading.
        ownElement.SetAttribute(StringTable.Get(1034139187), StringTable.Get(1034131931));
        // The generated profile takes profile id 0, so enabled user profiles are numbered from 1,
        // and disabled ones get -1.
        nextProfileId++;

        foreach (ProxyProfile profile in profiles)
        {
            WriteProfile(profile, counters);
            if (profile.Enabled)
            {
                // Ids are assigned after the profile is written, so WriteProfile never sees them.
                profile.Id = nextProfileId++;
            }
            else
            {
                profile.Id = -1;
            }
        }
    }

    /// <summary>
    /// Writes one profile element plus the lists it references, each appended to its own section
    /// with the current counter as its id. The ids are then stored as attributes on the profile or
    /// on its binding target, and the counters are advanced.
    /// </summary>
    private XmlElement WriteProfile(ProxyProfile profile, IdCounters counters)
    {
        XmlElement profileElement = document.CreateElement(StringTable.Get(1034139609));
        profileElement.SetAttribute(StringTable.Get(1034132168), profile.Name);
        profileElement.SetAttribute(StringTable.Get(1034139141), profile.Enabled ? StringTable.Get(1034131931) : StringTable.Get(1034131879));

        int chainId;
        if (profile.IsMainProxies)
        {
            // A main-proxies profile stores a fixed value instead of a chain id and writes no
            // chain of its own.
            profileElement.SetAttribute(StringTable.Get(1034139168), StringTable.Get(1034131879));
        }
        else if (profile.Proxies != null)
        {
            // The id is read before WriteChain advances the counter, so the profile points at the
            // chain just written.
            chainId = counters.GetChainId();
            counters.SetChainId(WriteChain(profile.Proxies, counters.GetChainId(), counters.GetEndpointCount()));

            profileElement.SetAttribute(StringTable.Get(1034139168), chainId.ToString());
        }

        // Every profile gets a binding element, even when it has neither addresses nor ports.
        int bindingId = counters.GetBindingId();

        profileElement.SetAttribute(StringTable.Get(1034139205), bindingId.ToString());
        // WriteBinding advances bindingId through ref, and the advanced value is stored back in
        // the counters.
        XmlElement targetElement = WriteBinding(ref bindingId);
        counters.SetBindingId(bindingId);


        if (profile.Addresses != null)
        {
            int addressId = counters.GetAddressId();
            counters.SetAddressId(WriteAddresses(profile.Addresses, counters.GetAddressId()));
            // Address and port list ids go on the binding's target child, which is where
            // FindAddresses and FindPorts look for them.
            targetElement.SetAttribute(StringTable.Get(1034139355), addressId.ToString());
        }

        if (profile.Ports != null)
        {
            int portId = counters.GetPortId();
            counters.SetPortId(WritePorts(profile.Ports, portId));
            targetElement.SetAttribute(StringTable.Get(1034139473), portId.ToString());
        }

        if (profile.Applications != null)
        {
            int applicationId = counters.GetApplicationId();
            counters.SetApplicationId(WriteApplications(profile.Applications, counters.GetApplicationId()));
            profileElement.SetAttribute(StringTable.Get(1034139182), applicationId.ToString());
        }

        if (profile.Accounts != null)
        {
            int accountId = counters.GetAccountId();
            counters.SetAccountId(WriteAccounts(profile.Accounts, counters.GetAccountId()));
            profileElement.SetAttribute(StringTable.Get(1034139260), accountId.ToString());
        }

        // The name is also written under a second attribute key, the same key WriteProxies uses
        // for its text value; ReadProfiles does not read it.
        profileElement.SetAttribute(StringTable.Get(1034139524), profile.Name);
        profilesElement.AppendChild(profileElement);
        return profileElement;
    }

    private XmlElement WriteBinding(ref int bindingId)
    {
        // Creates a binding with the given id and an empty target child, appends it, and returns
        // the target so the caller can add list ids; bindingId comes back incremented.
        XmlElement bindingElement = document.CreateElement(StringTable.Get(1034139078));
        bindingElement.SetAttribute(StringTable.Get(1034132222), bindingId.ToString());
        bindingId++;

        XmlElement targetElement = document.CreateElement(StringTable.Get(1034139308));
        bindingElement.AppendChild(targetElement);

        bindingsElement.AppendChild(bindingElement);

        return targetElement;
    }

    private int WriteChain(ProxyList chain, int chainId, int directId)
    {
        // Writes a chain element with the given id and one item per non-null proxy, using that
        // proxy's Id; the name attribute is added only when the name is non-empty. Returns chainId
        // + 1.
        XmlElement chainElement = document.CreateElement(StringTable.Get(1034138889));

        if (chain.GetName() != string.Empty)
        {
            chainElement.SetAttribute(StringTable.Get(1034132168), chain.GetName());
        }

        chainElement.SetAttribute(StringTable.Get(1034132222), chainId.ToString());

        // A direct chain starts with an item pointing at the direct marker, which ReadChain turns
        // back into a direct list on load.
        if (chain.IsDirect())
        {
            AppendChainItem(chainElement, directId);
        }

        foreach (ProxyEntry proxy in chain)
        {
            if (proxy != null)
            {
                AppendChainItem(chainElement, proxy.Id);
            }
        }

        chainsElement.AppendChild(chainElement);
        chainId++;
        return chainId;
    }

    private void AppendChainItem(XmlElement chainElement, int proxyId)
    {
        XmlElement item = document.CreateElement(StringTable.Get(1034139247));
        item.SetAttribute(StringTable.Get(1034139290), proxyId.ToString());
        chainElement.AppendChild(item);
    }

    private int WriteAddresses(AddressList addresses, int listId)
    {
        // Writes one address list with the given id and returns the next id. Each HostSpec becomes
        // the element and attributes that ReadAddresses maps back to a kind; the predicates are
        // checked in order, so the first that matches decides.
        XmlElement listElement = document.CreateElement(StringTable.Get(1034139128));

        if (addresses.GetName() != string.Empty)
        {
            listElement.SetAttribute(StringTable.Get(1034132168), addresses.GetName());
        }
        listElement.SetAttribute(StringTable.Get(1034132222), listId.ToString());

        XmlElement item;
        foreach (HostSpec spec in addresses)
        {
            if (spec.IsPlain())
            {
                // Plain specs are written with the range element name and its single attribute.
                item = document.CreateElement(StringTable.Get(1034132335));
                item.SetAttribute(StringTable.Get(1034139362), spec.GetHost());
            }
            else if (spec.IsTagged())
            {
                item = document.CreateElement(StringTable.Get(1034139339));
                item.SetAttribute(StringTable.Get(1034139408), spec.GetHost());
                item.SetAttribute(StringTable.Get(1034139422), spec.GetSecondPartValue());
            }
            else if (spec.IsDashed())
            {
                item = document.CreateElement(StringTable.Get(1034139382));
                item.SetAttribute(StringTable.Get(1034139401), spec.GetHostName());
                item.SetAttribute(StringTable.Get(1034139445), spec.GetSecondPart());
            }
            else if (spec.IsPrefixed())
            {
                item = document.CreateElement(StringTable.Get(1034133046));
                item.SetAttribute(StringTable.Get(1034139408), spec.GetHostName());
                item.SetAttribute(StringTable.Get(1034139424), spec.GetSecondPart());
            }
            else
            {
                item = document.CreateElement(StringTable.Get(1034133402));
                item.SetAttribute(StringTable.Get(1034139408), spec.GetHost());
            }

            listElement.AppendChild(item);
        }

        addressesElement.AppendChild(listElement);
        return ++listId;
    }

    private int WritePorts(InputValidator ports, int listId)
    {
        // Ports with a second value become range items and the rest become single-port items, the
        // two forms ReadPorts accepts; port lists carry no name.
        XmlElement listElement = document.CreateElement(StringTable.Get(1034139110));
        listElement.SetAttribute(StringTable.Get(1034132222), listId.ToString());

        XmlElement item;
        foreach (RowRange range in ports)
        {
            if (range.HasSecond())
            {
                item = document.CreateElement(StringTable.Get(1034139382));
                item.SetAttribute(StringTable.Get(1034139401), range.First().ToString());
                item.SetAttribute(StringTable.Get(1034139445), range.Second().ToString());
            }
            else
            {
                item = document.CreateElement(StringTable.Get(1034139457));
                item.SetAttribute(StringTable.Get(1034139032), range.First().ToString());
            }

            listElement.AppendChild(item);
        }

        portsElement.AppendChild(listElement);
        return ++listId;
    }

    private int WriteApplications(ApplicationList applications, int listId)
    {
        XmlElement listElement = document.CreateElement(StringTable.Get(1034139089));

        if (applications.GetName() != string.Empty)
        {
            listElement.SetAttribute(StringTable.Get(1034132168), applications.GetName());
        }
        listElement.SetAttribute(StringTable.Get(1034132222), listId.ToString());

        XmlElement item;
        foreach (AppItem application in applications)
        {
            item = document.CreateElement(StringTable.Get(1034139279));

            // The runtime type decides the attribute: ApplicationIdEntry values go under the id
            // attribute and all others under the path attribute, which is how ReadApplications
            // picks the type on load.
            if (application is ApplicationIdEntry)
            {
                item.SetAttribute(StringTable.Get(1034132222), application.Path);
            }
            else
            {
                item.SetAttribute(StringTable.Get(1034139297), application.Path);
            }

            listElement.AppendChild(item);
        }

        applicationsElement.AppendChild(listElement);
        return ++listId;
    }

    private int WriteAccounts(RuleList accounts, int listId)
    {
        XmlElement listElement = document.CreateElement(StringTable.Get(1034139156));

        if (accounts.GetLabel() != string.Empty)
        {
            listElement.SetAttribute(StringTable.Get(1034132168), accounts.GetLabel());
        }

        listElement.SetAttribute(StringTable.Get(1034132222), listId.ToString());

        XmlElement item;
        foreach (Account account in accounts)
        {
            // SID-based accounts write only the SID; the others write name and domain, with the
            // element name chosen by IsGroup.
            if (account.IsCreatedFromSid)
            {
                item = document.CreateElement(StringTable.Get(1034139491));
                item.SetAttribute(StringTable.Get(1034139546), account.SID);
            }
            else
            {
                item = account.IsGroup ? document.CreateElement(StringTable.Get(1034139511)) : document.CreateElement(StringTable.Get(1034139468));
                item.SetAttribute(StringTable.Get(1034132168), account.Name);
                item.SetAttribute(StringTable.Get(1034139501), account.Domain);
            }

            listElement.AppendChild(item);
        }

        accountsElement.AppendChild(listElement);
        return ++listId;
    }

    /// <summary>
    /// Maps an element's numeric id attribute to the element, as built by IndexElements.
    /// </summary>
    private sealed class ElementsByIndex : Dictionary<int, XmlElement> { }
    /// <summary>
    /// Running id counters shared by every WriteProfile call during one save. Each list type other
    /// than chains has its own sequence starting at 0, and endpointCount holds the direct marker id
    /// passed to WriteChain.
    /// </summary>
    private sealed class IdCounters
    {
        int chainId, applicationId, bindingId, addressId, portId, accountId, endpointCount;
        public IdCounters() { }
        public int GetChainId() { return chainId; }
        public void SetChainId(int value) { chainId = value; }
        public int GetApplicationId() { return applicationId; }
        public void SetApplicationId(int value) { applicationId = value; }
        public int GetBindingId() { return bindingId; }
        public void SetBindingId(int value) { bindingId = value; }
        public int GetAddressId() { return addressId; }
        public void SetAddressId(int value) { addressId = value; }
        public int GetPortId() { return portId; }
        public void SetPortId(int value) { portId = value; }
        public int GetAccountId() { return accountId; }
        public void SetAccountId(int value) { accountId = value; }
        public int GetEndpointCount() { return endpointCount; }
        public void SetEndpointCount(int value) { endpointCount = value; }
    }
}
