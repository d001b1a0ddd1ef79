/*
 * Keeps a proxy configuration as one XML document whose root holds nine section elements, and
 * converts between that document and a ProxyProfile2 object graph. Initialize or LoadFromReader
 * must run first, since both set the cached section fields that every other member relies on.
 * ReadProfiles indexes each section's elements by their uid attribute and follows numeric
 * cross-references (group entry to user list, holder, host list and forward list; holder to filter
 * and certificate lists) to rebuild proxies, the main proxy and the groups. WriteProfiles empties
 * the sections and rewrites them, handing out uids from per-section counters so the same
 * references resolve on the next read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Reflection;
using ProxyUI;

sealed class ProxyConfigStore
{
	/// <summary>
	/// The one document all members read and write; GetDocument hands out this same instance, so
	/// changes made through it show up in later ReadProfiles and WriteProfiles calls.
	/// </summary>
	private XmlDocument _Doc=new XmlDocument();
	/// <summary>
	/// Cached section elements, each a direct child of the root; set by Initialize or
	/// LoadFromReader and used without null checks by the read and write methods.
	/// </summary>
	private XmlElement _AccessElement;
	private XmlElement _RelaysElement;
	private XmlElement _ChainsElement;
	private XmlElement _DefMaskElement;
	private XmlElement _UsersElement;
	private XmlElement _IPV4RangesElement;
	private XmlElement _FiltersElement;
	private XmlElement _CertificatesElement;
	private XmlElement _GeneralElement;

	public ProxyConfigStore()
	{
	}

	#region Public Members

	public XmlDocument GetDocument()
	{
		return _Doc;
	}

	public XmlElement GetRootElement()
	{
		return _Doc.DocumentElement;
	}

	/// <summary>
	/// Returns the general section, which WriteProfiles leaves untouched, unlike the other eight
	/// sections it empties and rebuilds.
	/// </summary>
	public XmlElement GetSettingsElement()
	{
		return _GeneralElement;
	}

	#endregion

	#region Private Members

	/// <summary>
	/// Creates an element and appends it as the last child of the root; the document must already
	/// have a root, since DocumentElement is used directly.
	/// </summary>
	private XmlElement AppendNewChild ( string nodeName )
	{
		XmlElement el=_Doc.CreateElement(nodeName);
		_Doc.DocumentElement.AppendChild(el);
		return (el);
	}

	public void Initialize ( )
	{

		#region Create New Section
		
		// The root element carries the access section's name; the access section itself is a
		// separate child appended below, and section lookups search only the root's children.
		_Doc.LoadXml("<" + SectionType.AccessSection + "> </" + SectionType.AccessSection + ">");

		_GeneralElement = AppendNewChild(SectionType.GeneralSection);
		_AccessElement = AppendNewChild(SectionType.AccessSection);
		_UsersElement = AppendNewChild(SectionType.AccessGroup);
		_IPV4RangesElement = AppendNewChild(SectionType.NetworkGroup);
		_FiltersElement = AppendNewChild(SectionType.FiltersGroup);
		_CertificatesElement = AppendNewChild(SectionType.CertificatesRoot);
		_RelaysElement = AppendNewChild(SectionType.RelaysRoot);
		_ChainsElement = AppendNewChild(SectionType.ChainsRoot);
		_DefMaskElement = AppendNewChild(SectionType.DefaultMasksRoot);

		#endregion

	}

	public void LoadFromStream ( Stream stream )
	{
		LoadFromReader(new StreamReader(stream));
	}

	public void LoadFromReader ( StreamReader reader )
	{

		_Doc.Load(reader);

		// Clears all cached sections first so a section missing from the newly loaded file is not
		// left pointing into the previous document.
		_GeneralElement=_AccessElement=_UsersElement=_IPV4RangesElement=_FiltersElement=_CertificatesElement=_RelaysElement=_ChainsElement=_DefMaskElement=null;

		#region Load Access Section Nodes

		// Only direct children of the root are matched; if a section name appears twice, the later
		// element wins.
		foreach ( XmlNode node in GetRootElement().ChildNodes )
			if ( node.Name==SectionType.GeneralSection )
				_GeneralElement=node as XmlElement;
			else if ( node.Name==SectionType.AccessSection )
				_AccessElement=node as XmlElement;
			else if ( node.Name==SectionType.AccessGroup )
				_UsersElement=node as XmlElement;
			else if ( node.Name==SectionType.NetworkGroup )
				_IPV4RangesElement=node as XmlElement;
			else if ( node.Name==SectionType.FiltersGroup )
				_FiltersElement=node as XmlElement;
			else if ( node.Name==SectionType.CertificatesRoot )
				_CertificatesElement=node as XmlElement;
			else if ( node.Name==SectionType.RelaysRoot )
				_RelaysElement=node as XmlElement;
			else if ( node.Name==SectionType.ChainsRoot )
				_ChainsElement=node as XmlElement;
			else if ( node.Name==SectionType.DefaultMasksRoot )
				_DefMaskElement=node as XmlElement;

		#endregion

		// Sections absent from the file are appended empty, so after loading every cached field is
		// non-null and WriteProfiles can clear and fill it.
		if ( _GeneralElement==null )
			_GeneralElement=AppendNewChild(SectionType.GeneralSection);
		if ( _AccessElement==null )
			_AccessElement=AppendNewChild(SectionType.AccessSection);
		if ( _UsersElement==null )
			_UsersElement=AppendNewChild(SectionType.AccessGroup);
		if ( _IPV4RangesElement==null )
			_IPV4RangesElement=AppendNewChild(SectionType.NetworkGroup);
		if ( _FiltersElement==null )
			_FiltersElement=AppendNewChild(SectionType.FiltersGroup);
		if ( _CertificatesElement==null )
			_CertificatesElement=AppendNewChild(SectionType.CertificatesRoot);
		if ( _RelaysElement==null )
			_RelaysElement=AppendNewChild(SectionType.RelaysRoot);
		if ( _ChainsElement==null )
			_ChainsElement=AppendNewChild(SectionType.ChainsRoot);
		if ( _DefMaskElement==null )
			_DefMaskElement=AppendNewChild(SectionType.DefaultMasksRoot);

	}

	#endregion

	#region Recombine Section Objects / Load
	
	/// <summary>
	/// Rebuilds the profile in dependency order: proxies from the access section first, because
	/// user lists refer to proxies by their access rule uid, then the marker uids that mark
	/// snapshot lists, then the main proxy and the groups.
	/// </summary>
	public ProxyProfile2 ReadProfiles ( )
	{
		ProxyProfile2 data=new ProxyProfile2();

		#region Recombine Access Data

		data.Proxies=new ProxyList();
		data.Groups=new DefaultGroups();
		XmlElement acc=_AccessElement;
		// Keys are the access rules' uid attributes; rules without a uid are left out.
		ElementIndex accessNodes=CombineLists(acc,SectionType.AccessRule);
		Dictionary<int,ProxyEntry> proxies=ReConstructAccess(data.Proxies,accessNodes);
		// Collects uids of rules marked skip=true. WriteProfiles writes one such marker whose uid
		// equals the proxy count, and a user-list entry pointing at it stands for a snapshot list.
		List<int> ruleOrder=GetAccessRuleOrder(accessNodes);
		LoadGeneral(data,proxies,ruleOrder);

		#endregion

		return data;
	}

	/// <summary>
	/// Rewrites eight sections from data. The order matters: WriteAccessList assigns each proxy's
	/// Index, which every later step writes as a reference. segmentSort true writes one
	/// single-proxy user list per proxy and points the main relay at the main proxy's own list;
	/// false writes a single list holding only the main proxy.
	/// </summary>
	public void WriteProfiles ( ProxyProfile2 data, bool segmentSort )
	{
		// Setting InnerText replaces each section's children, discarding the previous content
		// before it is rebuilt; the general section keeps its content.
		_AccessElement.InnerText=string.Empty;
		_UsersElement.InnerText=string.Empty;
		_IPV4RangesElement.InnerText=string.Empty;
		_FiltersElement.InnerText=string.Empty;
		_CertificatesElement.InnerText=string.Empty;
		_RelaysElement.InnerText=string.Empty;
		_ChainsElement.InnerText=string.Empty;
		_DefMaskElement.InnerText=string.Empty;

		_Doc.DocumentElement.SetAttribute(ElementType.ProxyVersion,RelayConfig.ProxyVersion);

		WriteAccessList(data.Proxies);

		// Proxy count, which is also the uid of the skip marker written by WriteGeneral and the
		// entry value used to encode snapshot lists.
		int certCount=data.Proxies.Count;

		int ruleOrder;

		// With three proxies, segmentSort writes lists uid 1, 2 and 3 holding proxies 0, 1 and 2
		// and returns 4; the relay with uid 0 then gets andor = MainProxy.Index + 1, so a main
		// proxy at index 1 points at list 2.
		if ( segmentSort )
		{
			ruleOrder=WriteAccess(data.Proxies,1,certCount);
			WriteAccess(0,data,false);
		}
		else
		{
			// Without segmentSort the relay takes uid 0 and, when a main proxy exists, its list
			// takes uid 1, so ruleOrder becomes 2; with no main proxy it is 1.
			ruleOrder=WriteAccess(0,data,true);
		}

		// Group proxy lists continue numbering from ruleOrder so their uids do not collide with
		// the lists written above.
		WriteGroups(data.Groups,ruleOrder,certCount);
	}

	/// <summary>
	/// Finds the main proxy directly from a document without a store instance; proxies are matched
	/// by Index, which must equal the access rule uid they came from. Dictionary.Add throws if two
	/// proxies share an Index. With a null ruleOrder, snapshot markers are not recognised here.
	/// </summary>
	public static ProxyEntry SelectActiveProxy(XmlDocument doc, ProxyList proxies)
	{
		Dictionary<int,ProxyEntry> dataRelayList=new Dictionary<int,ProxyEntry> (proxies.Count);

		foreach (ProxyEntry dataRelay in proxies)
			dataRelayList.Add(dataRelay.Index,dataRelay);

		// SelectSingleNode with a bare name returns the first userlists child of the root.
		XmlNode accessList=doc.DocumentElement.SelectSingleNode(SectionType.AccessGroup);

		ElementIndex relayKnownList=CombineLists(accessList,XmlAttributeType.Rule,XmlAttributeType.Relay);

		int d;

		return LoadConfigData(relayKnownList,dataRelayList,null,out d);
	}

	/// <summary>
	/// Indexes the element children of xnList by their uid attribute, keeping only elements whose
	/// name is in xmlNames; an empty string in xmlNames matches any name. Elements with no uid or
	/// an empty one are skipped, a uid that does not parse is stored under key 0, and a repeated
	/// uid replaces the earlier element.
	/// </summary>
	private static ElementIndex CombineLists ( XmlNode xnList, params string[] xmlNames )
	{
		ElementIndex list = new ElementIndex ( );

		if ( xmlNames.Length <= 0 )
			return list;

		foreach ( XmlNode xn in xnList.ChildNodes )
		{
			XmlElement xe;

			xe=xn as XmlElement;

			if ( xe == null ) 
				continue;

			foreach ( string n in xmlNames )
				{
					if ( n==string.Empty || n == xe.Name ) 
					{
						string attribute = xe.GetAttribute (XmlAttributeType.UID );
						int id=0;
						if ( attribute!= string.Empty )
						{
							int.TryParse(attribute, out id );
							list[id]=xe;
							break;
						}
					}
				}
		}

		return list;

	}

	/// <summary>
	/// Only the exact value "true" counts; ConstructFilterList searches the result linearly.
	/// </summary>
	private static List<int> GetAccessRuleOrder ( ElementIndex xnList )
	{
		List<int> list=new List<int> ();

		foreach ( KeyValuePair<int,XmlElement> kvp in xnList )
		{
			if ( kvp.Value.GetAttribute ( ElementType.Skip ) == ValueType.True ) list.Add(kvp.Key);
		}

		return list;

	}

	/// <summary>
	/// Rebuilds proxies from access rules explicitly marked skip=false, clearing dataAccess first.
	/// Each proxy's Index is set to the rule's uid, and the returned map keyed by that uid is what
	/// user-list entries resolve against.
	/// </summary>
	private static Dictionary<int,ProxyEntry> ReConstructAccess (
		ProxyList dataAccess,
		ElementIndex xnList)
	{

		Dictionary<int,ProxyEntry> dataRelayList=new Dictionary<int,ProxyEntry>();

		dataAccess.Clear();

		foreach ( KeyValuePair<int,XmlElement> kvp in xnList )
		{
			// A rule without a skip attribute reads as an empty string and is ignored, like the
			// skip=true marker.
			if (kvp.Value.GetAttribute ( ElementType.Skip )==ValueType.False)
			{
				ProxyEntry dataRelay=new ProxyEntry();
				dataRelay.Name = kvp.Value.GetAttribute(XmlAttributeType.Value);

				dataRelay.Index=kvp.Key;

				// Each child carries a key in opt and a value in val; unknown keys are ignored.
				foreach ( XmlNode xelNode in kvp.Value.ChildNodes )
				{
					// A failure on one child, such as a non-element node, an unknown enum name, or
					// a port that is not numeric or lies outside 0 to 65535, is swallowed and only
					// that setting is lost.
					try
					{
						XmlElement xel=xelNode as XmlElement;
						string attr = xel.GetAttribute(XmlAttributeType.Option);
						string val = xel.GetAttribute(XmlAttributeType.Value);
						switch ( attr )
						{
							case AttributeType.Type:
								// Parsed case-insensitively, so letter case in the stored type
								// name does not matter.
								dataRelay.Type = (ProxyType) Enum.Parse(typeof(ProxyType), val, true);
								break;
							case AttributeType.FwdIP:
								dataRelay.ChainName = val;
								break;
							case AttributeType.Port:
								dataRelay.Port = Convert.ToUInt16(val);
								break;
							case AttributeType.Redirect:
								dataRelay.RedirectTo = val;
								// The presence of a resend entry alone turns redirection on;
								// WriteAccessList writes that entry only when RedirectNS is set.
								dataRelay.RedirectNS = true;
								break;
							case AttributeType.Redirect_Port:
								dataRelay.RedirectPort = val;
								break;
							case AttributeType.Secure_Port:
								// Each repeated entry adds one port, matching the
								// one-entry-per-port form written by WriteAccessList.
								dataRelay.SecurePorts.Add(Convert.ToUInt16(val));
								break;
						}
					}
					catch
					{ }
				}

				dataAccess.Add(dataRelay);
				// Add would throw on a repeated uid, but CombineLists has already kept a single
				// element per uid.
				dataRelayList.Add(kvp.Key,dataRelay);
			}
		}

		return dataRelayList;
	}

	/// <summary>
	/// Picks the first relay element in accessList, reports its uid through origin (-1 when none),
	/// and follows its andor attribute to a user list. Returns that list's first proxy, or null
	/// when there is no relay, andor is not a number, or the target is missing, is itself a relay,
	/// or is empty.
	/// </summary>
	private static ProxyEntry LoadConfigData ( 

		ElementIndex accessList, 
		Dictionary<int,ProxyEntry> dataRelayList,
		List<int> ruleOrder,
		out int origin )
	{

		origin=-1;

		XmlElement accessListElement=null;

		foreach ( KeyValuePair<int,XmlElement> kvp in accessList )
			if ( kvp.Value.Name == XmlAttributeType.Relay )
			{
				accessListElement=kvp.Value;
				origin=kvp.Key;
				break;
			}

		if ( accessListElement==null )
			return null;

		int relayID=-1;
		if ( int.TryParse ( accessListElement.GetAttribute ( ElementType.Choice ), out relayID ) )
		{
			ProxyList d = LoadDataFilterList ( relayID, accessList, null, dataRelayList, ruleOrder );
			if ( d != null && d.Count > 0 )
				return d[0];
		}

		return null;

	}

	/// <summary>
	/// Builds the groups from the chain entries in defhosts. Each entry refers by uid into the
	/// other sections: chain to a user list or relay, iplist to a host list, range to a holder in
	/// relays whose reference and ip attributes point into filters and certificates, and dns to a
	/// forward list. Each index is built once up front so these lookups are dictionary hits.
	/// </summary>
	private void LoadGeneral ( ProxyProfile2 dataGen, Dictionary<int,ProxyEntry> dataRelays, List<int> ruleOrder )
	{

		XmlElement dgList = _UsersElement;
		ElementIndex relayKnownList = CombineLists ( dgList, XmlAttributeType.Rule, XmlAttributeType.Relay );

		XmlElement xeLists=_IPV4RangesElement;
		ElementIndex listKnownList=CombineLists(xeLists,ElementType.IPList);

		XmlElement xeHolders=_RelaysElement;
		ElementIndex holderKnownList=CombineLists(xeHolders,SectionType.GeneralListElem);

		XmlElement xeFilters=_FiltersElement;
		ElementIndex filterKnownList=CombineLists(xeFilters,SectionType.AccessDefMask);

		XmlElement xeEndpoints=_CertificatesElement;
		ElementIndex endpointKnownList=CombineLists(xeEndpoints,SectionType.AccessList);

		XmlElement xeForwards=_ChainsElement;
		ElementIndex forwardKnownList=CombineLists(xeForwards,ElementType.MultiRelay);

		int origin=-1;

		// origin is the uid of the main relay; entries whose chain attribute equals it are flagged
		// UseMainProxy, and WriteProfiles writes such entries as 0, the relay's uid.
		dataGen.MainProxy = LoadConfigData ( relayKnownList, dataRelays, ruleOrder, out origin );

		// Counts entries marked exrule=true in document order, including ones skipped below; an
		// enabled entry gets Index = count - 1. For entries marked true, false, true the Indexes
		// are 0, unassigned and 1.
		int nonRuleIndex=0;
		
		dataGen.Groups.Clear();

		foreach ( XmlNode xn in _DefMaskElement.ChildNodes )
		{
			XmlElement dataGeneralEntry=xn as XmlElement;
			if (dataGeneralEntry!=null)
			{
				string dataGenIsRule=dataGeneralEntry.GetAttribute(ElementType.SetRule).Trim();
				bool enabled=dataGenIsRule==ValueType.True;
				if (enabled) nonRuleIndex++;
				// Entries marked skip=true, such as the default entry WriteGroups writes first,
				// are dropped but still advance the count above when enabled.
				if (dataGeneralEntry.GetAttribute(AttributeType.Skip).Trim()!=ValueType.True)
				{
				
					ProxyProfile dataGeneralTemp=new ProxyProfile();
					dataGeneralTemp.Name=dataGeneralEntry.GetAttribute(XmlAttributeType.Name);
					dataGeneralTemp.Enabled=enabled;
					if (enabled) dataGeneralTemp.Index=nonRuleIndex-1;
					dataGeneralTemp.UseMainProxy=dataGeneralEntry.GetAttribute(AttributeType.IsChain)==origin.ToString();
					XmlAttribute eAttr=null;

					eAttr=dataGeneralEntry.GetAttributeNode(AttributeType.IsChain);
				
					// Each of the four references may be absent or not numeric; the matching
					// property is then left unassigned.
					if (eAttr!=null && eAttr.Value!=String.Empty)
					{
						int fwdIPID=0;
						// A chain uid may name a rule, or a relay that LoadDataAccessList follows
						// through its andor attribute, so entries using the main proxy also
						// receive it as their Proxies.
						if ( int.TryParse ( eAttr.Value, out fwdIPID ) )
							dataGeneralTemp.Proxies = LoadDataAccessList ( fwdIPID, relayKnownList, null, dataRelays, ruleOrder );
					}

					eAttr=dataGeneralEntry.GetAttributeNode(AttributeType.IPList);
				
					if (eAttr!=null && eAttr.Value!=String.Empty)
					{
						int ipListID=0;
						if ( int.TryParse ( eAttr.Value, out ipListID ) )
							dataGeneralTemp.Hosts = LoadHostList ( ipListID, listKnownList, null );
					}

					eAttr=dataGeneralEntry.GetAttributeNode(AttributeType.IPRange);
				
					if (eAttr!=null && eAttr.Value!=String.Empty)
					{
						int ipRangeID=0;
						// One holder uid serves two lookups: its reference attribute leads to host
						// rules and its ip attribute to endpoints.
						if ( int.TryParse ( eAttr.Value, out ipRangeID ) )
						{
							dataGeneralTemp.HostRules = LoadDataChain ( ipRangeID, holderKnownList, filterKnownList, null );
							dataGeneralTemp.Endpoints = LoadEndpointList ( ipRangeID, holderKnownList, endpointKnownList, null );
						}
					}

					eAttr=dataGeneralEntry.GetAttributeNode(AttributeType.DNSRange);
				
					if (eAttr!=null && eAttr.Value!=String.Empty)
					{
						int dnsRangeID=0;
						if ( int.TryParse ( eAttr.Value, out dnsRangeID ) )
							dataGeneralTemp.ForwardRules = LoadForwardRules ( dnsRangeID, forwardKnownList );
					}

					dataGen.Groups.Add(dataGeneralTemp);

				}

			}
		}

	}

	/// <summary>
	/// Resolves a chain uid: a rule is read directly and a relay is followed one step through its
	/// andor attribute; a missing uid or any other element gives null.
	/// </summary>
	private static ProxyList LoadDataAccessList ( int fwdIPID, ElementIndex ruleList, GroupFilter dataRules, Dictionary<int,ProxyEntry> dataRelayList, List<int> ruleOrder )
	{
		if ( !ruleList.ContainsKey(fwdIPID) ) return null;
		XmlElement xeRule=ruleList[fwdIPID];
		if ( xeRule==null ) return null;
		if ( xeRule.Name==XmlAttributeType.Rule )
			return LoadDataFilterList ( fwdIPID, ruleList, dataRules, dataRelayList, ruleOrder );
		if ( xeRule.Name == XmlAttributeType.Relay )
		{
		
			int relayID=-1;

			if ( int.TryParse ( xeRule.GetAttribute ( ElementType.Choice ), out relayID ) )
				return LoadDataFilterList ( relayID, ruleList, dataRules, dataRelayList, ruleOrder );

		}
		return null;
	}

	/// <summary>
	/// Builds the user list with uid listID, or returns null when it is missing or is a relay. When
	/// dataFilters is given and the list has a name, an existing list with that name is reused;
	/// every caller here passes null, so a new list is built each time.
	/// </summary>
	private static ProxyList LoadDataFilterList ( int listID, ElementIndex listKnownList, GroupFilter dataFilters, Dictionary<int,ProxyEntry> dataRelayList, List<int> ruleOrder )
	{

		if ( !listKnownList.ContainsKey ( listID ) ) return null;
		XmlElement xeList = listKnownList[listID];
		if ( xeList==null ) return null;
		if ( xeList.Name==XmlAttributeType.Relay ) return null;
		string lname=xeList.GetAttribute(XmlAttributeType.Name);
		
		if ( lname==string.Empty || dataFilters==null)
			return ConstructFilterList(xeList,dataRelayList,ruleOrder);
		
		foreach ( ProxyList dfl in dataFilters )
		{
			if ( dfl.GetName() == lname )
				return dfl;
		}
		
		return ConstructFilterList(xeList,dataRelayList,ruleOrder);
	}

	/// <summary>
	/// Each ip child names one proxy by its access uid in the range attribute. An entry pointing at
	/// a skip marker uid makes the whole result a snapshot, discarding entries already added, and
	/// uids with no matching proxy are dropped. With three proxies the marker uid is 3, so a list
	/// containing 3 reads back as a snapshot.
	/// </summary>
	private static ProxyList ConstructFilterList ( XmlElement xeList, Dictionary<int,ProxyEntry> dataRelayList, List<int> ruleOrder )
	{
		if ( xeList==null ) return null;

		ProxyList filterList=new ProxyList();
		filterList.SetName(xeList.GetAttribute(XmlAttributeType.Name));

		foreach ( XmlNode xn in xeList.ChildNodes )
		{
			XmlElement xel=xn as XmlElement;

			if ( xel==null || xel.Name != ElementType.GeneralRuleIP) continue;

			int entryIndex=0;

			if (int.TryParse(xel.GetAttribute(AttributeType.IPRange),out entryIndex))
			{

				if ( ruleOrder!=null && ruleOrder.Contains(entryIndex) )
					return ProxyList.CreateSnapshot();
				if ( dataRelayList.ContainsKey(entryIndex) )
					filterList.Add(dataRelayList[entryIndex]);

			}

		}

		return filterList;
	}

	/// <summary>
	/// Same lookup-or-reuse pattern as LoadDataFilterList; the caller passes a null filter, so a
	/// fresh list is built from the networks element.
	/// </summary>
	private static HostList LoadHostList(int listID, ElementIndex listKnownList, HostFilter hostFilter)
	{

		if ( !listKnownList.ContainsKey(listID) ) return null;
		XmlElement xeList=listKnownList[listID];
		if ( xeList==null ) return null;

		string name=xeList.GetAttribute(XmlAttributeType.Name);

		if ( name==string.Empty || hostFilter==null)
			return ConstructHostList(xeList);

		foreach ( HostList hl in hostFilter )
		{
			if ( hl.Name == name )
				return hl;
		}

		return ConstructHostList(xeList);
	}

	/// <summary>
	/// Each dns child is a host name when it carries a uid attribute and otherwise an address taken
	/// from its ip attribute; WriteAccess for HostList stores them the same way.
	/// </summary>
	private static HostList ConstructHostList ( XmlElement xeList )
	{
		if ( xeList==null ) return null;

		HostList hostList=new HostList();
		hostList.Name=xeList.GetAttribute(XmlAttributeType.Name);

		foreach ( XmlNode xn in xeList.ChildNodes )
		{
			XmlElement xel=xn as XmlElement;

			if ( xel==null || xel.Name != ElementType.DNS ) continue;

			if ( xel.HasAttribute(XmlAttributeType.UID) )
				hostList.Add(new HostNameItem(xel.GetAttribute(XmlAttributeType.UID)));
			else
				hostList.Add(new AddressRule(xel.GetAttribute(AttributeType.IP)));
		}

		return hostList;
	}

	/// <summary>
	/// Indexing the relays element by name returns its first elementholder child, whose reference
	/// attribute holds the filters uid; ipListID is reused for that second uid. A holder without
	/// reference, as written when the profile had no host rules, yields null.
	/// </summary>
	private static HostRuleList LoadDataChain(int ipListID, ElementIndex holderKnownList, ElementIndex listKnownList, PatternFilter dataCheck)
	{

		if ( !holderKnownList.ContainsKey(ipListID) ) return null;

		XmlElement xeList=holderKnownList[ipListID][SectionType.GeneralListHolder];

		if ( !int.TryParse(xeList.GetAttribute(AttributeType.Reference),out ipListID) ) return null;
		if ( !listKnownList.ContainsKey(ipListID) ) return null;

		xeList=listKnownList[ipListID];
		if ( xeList==null ) return null;

		string clName = xeList.GetAttribute(XmlAttributeType.Name);
		if ( clName==string.Empty || dataCheck == null)
			return LoadDataChain(xeList);

		foreach ( HostRuleList dcl in dataCheck )
			if ( dcl.Name == clName )
				return dcl;

		return LoadDataChain(xeList);

	}

	/// <summary>
	/// Maps each child element name to a PatternKind and reads one or two attributes for it;
	/// unknown names are skipped. The Host kind reads only host, and second stays empty for the
	/// one-value kinds.
	/// </summary>
	private static HostRuleList LoadDataChain(XmlElement xeChain)
	{
		if ( xeChain == null ) return null;

		HostRuleList chain = new HostRuleList();
		chain.Name = xeChain.GetAttribute(XmlAttributeType.Name);

		foreach ( XmlNode xn in xeChain.ChildNodes )
		{

			XmlElement xel = xn as XmlElement;

			if ( xel == null ) continue;

			PatternKind kind;

			if ( xel.Name == SectionType.DefaultMaskHost )
				kind = PatternKind.Host;
			else if ( xel.Name == SectionType.DefaultMaskDomain )
				kind = PatternKind.Domain;
			else if ( xel.Name == SectionType.DefaultMaskHostPort )
				kind = PatternKind.HostPort;
			else if ( xel.Name == NodeType.IPRange )
				kind = PatternKind.Range;
			else if ( xel.Name == NodeType.Range )
				kind = PatternKind.HostRange;
			else
				continue;

			string first = string.Empty;
			string second = string.Empty;

			if ( kind == PatternKind.Domain )
			{
				first = xel.GetAttribute(AttributeType.Domain);
			}
			else if ( kind == PatternKind.HostPort )
			{
				first = xel.GetAttribute(AttributeType.Host);
				second = xel.GetAttribute(AttributeType.PortAcc);
			}
			else if ( kind == PatternKind.Range )
			{
				first = xel.GetAttribute(AttributeType.Start);
				second = xel.GetAttribute(AttributeType.Finish);
			}
			else if ( kind == PatternKind.HostRange )
			{
				first = xel.GetAttribute(AttributeType.Host);
				second = xel.GetAttribute(AttributeType.Max);
			}
			else
			{
				first = xel.GetAttribute(AttributeType.Host);
			}

			chain.Add(new HostRule(kind, first, second));

		}

		return chain;

	}

	/// <summary>
	/// Follows the same holder as LoadDataChain but through its ip attribute into the certificates
	/// section.
	/// </summary>
	private static EndpointList LoadEndpointList(int ipRangeID, ElementIndex holderKnownList, ElementIndex listKnownList, object o)
	{

		if ( !holderKnownList.ContainsKey(ipRangeID) ) return null;

		XmlElement xeRange=holderKnownList[ipRangeID][SectionType.GeneralListHolder];

		if ( !int.TryParse(xeRange.GetAttribute(AttributeType.IPListID),out ipRangeID) ) return null;
		if ( !listKnownList.ContainsKey(ipRangeID) ) return null;
		xeRange=listKnownList[ipRangeID];
		if ( xeRange==null ) return null;

		return ConstructEndpointList(xeRange);
	}

	/// <summary>
	/// A hostport child gives a single port as Endpoint(port, 0) and an ipr child gives
	/// Endpoint(bgn, end); children with other names or non-numeric values are skipped.
	/// </summary>
	private static EndpointList ConstructEndpointList(XmlElement xeList)
	{
		if ( xeList == null ) return null;

		EndpointList endpoints = new EndpointList();

		foreach ( XmlNode xn in xeList.ChildNodes )
		{
			XmlElement xel = xn as XmlElement;

			if ( xel == null ) continue;

			int start = 0;
			int end = 0;

			if ( xel.Name == NodeType.HostPort )
			{
				if ( !int.TryParse(xel.GetAttribute(AttributeType.Port), out start) )
					continue;
			}
			else if ( xel.Name != NodeType.IPRange ||
				!int.TryParse(xel.GetAttribute(AttributeType.Start), out start) ||
				!int.TryParse(xel.GetAttribute(AttributeType.Finish), out end) )
			{
				continue;
			}

			endpoints.Add(new Endpoint(start, end));
		}

		return endpoints;
	}

	/// <summary>
	/// Looks up the mrelay element by the entry's dns uid.
	/// </summary>
	private static ForwardRuleList LoadForwardRules ( int relayID, ElementIndex relaysKnownList )
	{

		if ( !relaysKnownList.ContainsKey(relayID) ) return null;

		XmlElement relayElement=relaysKnownList[relayID];
		if ( relayElement==null ) return null;

		return ConstructForwardRules(relayElement);
	}

	/// <summary>
	/// relay and range children both carry name and relay attributes and differ only in the flag
	/// passed, true for range, which the writer emits for pattern rules; count children carry only
	/// max.
	/// </summary>
	private static ForwardRuleList ConstructForwardRules ( XmlElement xeRule )
	{
		if ( xeRule==null )
			return null;

		ForwardRuleList rule=new ForwardRuleList();
		rule.Name=xeRule.GetAttribute(XmlAttributeType.Name);

		foreach (XmlNode xn in xeRule.ChildNodes)
		{
			XmlElement xel=xn as XmlElement;
			if ( xel==null ) continue;

			ForwardRule forward;

			if ( xel.Name == SectionType.GeneralRuleRelay )
				forward = new ForwardRule(xel.GetAttribute(XmlAttributeType.Name), xel.GetAttribute(AttributeType.Relay), false);
			else if ( xel.Name == SectionType.GeneralRuleRange )
				forward = new ForwardRule(xel.GetAttribute(XmlAttributeType.Name), xel.GetAttribute(AttributeType.Relay), true);
			else if ( xel.Name == SectionType.GeneralRuleCount )
				forward = new ForwardRule(xel.GetAttribute(AttributeType.Maximum));
			else
				continue;

			rule.Add(forward);
		}

		return rule;
	}

	#endregion

	#region Write Sections

	/// <summary>
	/// Writes one access rule per proxy with uid equal to its position and sets the proxy's Index
	/// to that same number, then appends the skip marker. Proxies A, B and C get uids and Indexes
	/// 0, 1 and 2, and the marker gets uid 3. Every later write refers to proxies by this Index, so
	/// this must run before them.
	/// </summary>
	private void WriteAccessList(ProxyList accessList)
	{
		int ruleOrder=0;
		foreach ( ProxyEntry dataRule in accessList )
		{
			dataRule.Index=ruleOrder;
			XmlElement accEl=_Doc.CreateElement(SectionType.AccessRule);
			accEl.SetAttribute(ElementType.Skip,ValueType.False);
			accEl.SetAttribute(XmlAttributeType.UID,ruleOrder.ToString());
			accEl.SetAttribute(XmlAttributeType.Value,dataRule.Name);
			// The index attribute holds display text only; ReConstructAccess does not read it
			// back.
			accEl.SetAttribute(AttributeType.Index,dataRule.GetText(ProxyEntry.TextKind.Display));


			WriteElement(accEl,AttributeType.Type,dataRule.Type);
			WriteElement(accEl,AttributeType.FwdIP,dataRule.ChainName);
			WriteElement(accEl,AttributeType.Port,dataRule.Port);
			
			if (dataRule.RedirectNS)
			{
				WriteElement(accEl,AttributeType.Redirect,dataRule.RedirectTo);
				WriteElement(accEl,AttributeType.Redirect_Port,dataRule.RedirectPort);
			}

			// Secure ports are written only for HTTP_WEB proxies, so ports held by other proxy
			// types are not saved.
			if ( dataRule.Type == ProxyType.HTTP_WEB )
				foreach ( int num in dataRule.SecurePorts )
					WriteElement(accEl,AttributeType.Secure_Port,num);



			_AccessElement.AppendChild(accEl);
			ruleOrder++;
		}
		WriteGeneral(ruleOrder);
	}

	private void WriteElement ( XmlElement accEl, string xmlname, object val )
	{
		accEl.AppendChild(CreateElement(xmlname,val));
	}

	/// <summary>
	/// Builds an elem node holding the key in opt and val.ToString() in val, so val must not be
	/// null.
	/// </summary>
	private XmlElement CreateElement ( string xmlname, object val )
	{
		XmlElement xel=_Doc.CreateElement(ElementType.Value);
		xel.SetAttribute(XmlAttributeType.Option,xmlname);
		xel.SetAttribute(XmlAttributeType.Value,val.ToString());
		return xel;
	}

	/// <summary>
	/// The marker rule has skip=true and a uid equal to the proxy count, just past the 0-based
	/// proxy uids; snapshot lists point to it.
	/// </summary>
	private void WriteGeneral(int ruleOrder)
	{
		XmlElement accEl=_Doc.CreateElement(SectionType.AccessRule);

		accEl.SetAttribute(ElementType.Skip,ValueType.True);

		accEl.SetAttribute(XmlAttributeType.UID,ruleOrder.ToString());

		_AccessElement.AppendChild(accEl);
	}

	/// <summary>
	/// Writes the relay element with uid index and returns the next free user-list uid. It is
	/// prepended so it comes first among the user lists even when written after them. With isFirst
	/// it also writes a list holding only the main proxy at uid index + 1 and points andor there;
	/// otherwise andor is MainProxy.Index + 1, relying on the per-proxy lists written from uid 1.
	/// No andor is written without a main proxy.
	/// </summary>
	private int WriteAccess(int index, ProxyProfile2 dataRly, bool isFirst)
	{

		XmlElement xel=_Doc.CreateElement(XmlAttributeType.Relay);

		xel.SetAttribute(XmlAttributeType.UID,index.ToString());

		index++;

		_UsersElement.PrependChild(xel);

		if ( dataRly.MainProxy != null )
		{
			if ( isFirst )
			{
				ProxyList accls = new ProxyList();
				accls.Add(dataRly.MainProxy);
				xel.SetAttribute(ElementType.Choice,index.ToString());
				index = WriteProxyList(accls, index, dataRly.Proxies.Count);
			}
			else
				xel.SetAttribute(ElementType.Choice,(dataRly.MainProxy.Index+1).ToString());
		}

		return index;

	}

	/// <summary>
	/// Writes one single-proxy user list per proxy, with uids counting up from index, and returns
	/// the next free uid.
	/// </summary>
	private int WriteAccess(ProxyList accessList,int index, int proxyCount)
	{
		foreach ( ProxyEntry dataAccess in accessList )
		{
			ProxyList dal = new ProxyList();
			dal.Add(dataAccess);
			index = WriteProxyList(dal,index,proxyCount);
		}
		return index;
	}

	/// <summary>
	/// Writes a default chain entry first, holding two address rules for the executing assembly's
	/// folder (*.html) and for its file, marked skip=true so ReadProfiles drops it. Then writes one
	/// entry per group, with the shared counters in WriteContext giving each referenced list the
	/// next uid in its section. Enabled groups get Index 1, 2 and so on in order; disabled ones get
	/// -1.
	/// </summary>
	private void WriteGroups(DefaultGroups groups, int index, int proxyCount)
	{
		int listIndex = 0;

		WriteContext context = new WriteContext();
		context.ProxyIndex = index;
		context.ProxyCount = proxyCount;
		ProxyProfile defaults = new ProxyProfile();
		defaults.UseMainProxy = false;
		defaults.Hosts = new HostList();
		string baseDir = Assembly.GetExecutingAssembly().Location;

		defaults.Hosts.Add(new AddressRule(Path.Combine(Path.GetDirectoryName(baseDir),@"*.html")));
		defaults.Hosts.Add(new AddressRule(baseDir));
		
		XmlElement allBlockRule = CreateRelayElement(defaults,context);

		allBlockRule.SetAttribute(AttributeType.Skip,ValueType.True);
		
		listIndex ++;

		foreach ( ProxyProfile profile in groups )
		{
			CreateRelayElement(profile,context);
			if (profile.Enabled)
				profile.Index = listIndex++;
			else
				profile.Index = -1;
		}

	}

	/// <summary>
	/// Writes one chain entry into defhosts and the lists it refers to into their sections,
	/// advancing the matching counter in dataRelay for each. UseMainProxy writes chain=0, the
	/// relay's uid, and takes precedence over Proxies. A holder is always written, even without
	/// host rules or endpoints, so every entry carries a range reference.
	/// </summary>
	private XmlElement CreateRelayElement(ProxyProfile dataFilt, WriteContext dataRelay )
	{
		XmlElement xel=_Doc.CreateElement(SectionType.GeneralRule);

		xel.SetAttribute(XmlAttributeType.Name,dataFilt.Name);

		xel.SetAttribute(ElementType.SetRule,dataFilt.Enabled == true ? ValueType.True : ValueType.False);

		
		int nowIP;

		if ( dataFilt.UseMainProxy )
			xel.SetAttribute(AttributeType.IsChain,0.ToString());
		else if ( dataFilt.Proxies!=null )
		{
			nowIP=dataRelay.ProxyIndex;
			dataRelay.ProxyIndex=WriteProxyList(dataFilt.Proxies,dataRelay.ProxyIndex,dataRelay.ProxyCount);
			xel.SetAttribute(AttributeType.IsChain,nowIP.ToString());
		}

		// The holder uid is read before WriteSubElement advances the counter, so the entry refers
		// to the holder being created.
		int nowLists=dataRelay.HolderIndex;

		xel.SetAttribute(AttributeType.IPRange,nowLists.ToString());

		XmlElement ranges=WriteSubElement(ref nowLists);

		dataRelay.HolderIndex=nowLists;

		if (dataFilt.HostRules!=null)
		{
			int dataRelayDNSRange=dataRelay.HostRuleIndex;
			dataRelay.HostRuleIndex=WriteAccess(dataFilt.HostRules,dataRelay.HostRuleIndex);
			ranges.SetAttribute(AttributeType.Reference,dataRelayDNSRange.ToString());
		}

		if (dataFilt.Endpoints!=null)
		{
			int dataRelayListIPRange=dataRelay.EndpointIndex;
			dataRelay.EndpointIndex=WriteAccess(dataFilt.Endpoints,dataRelayListIPRange);
			ranges.SetAttribute(AttributeType.IPListID,dataRelayListIPRange.ToString());
		}

		if (dataFilt.Hosts!=null)
		{
			int dataRelayNetwork=dataRelay.HostListIndex;
			dataRelay.HostListIndex=WriteAccess(dataFilt.Hosts,dataRelay.HostListIndex);
			xel.SetAttribute(AttributeType.IPList,dataRelayNetwork.ToString());
		}

		if (dataFilt.ForwardRules!=null)
		{
			int dataRelayForward=dataRelay.ForwardIndex;
			dataRelay.ForwardIndex=WriteAccess(dataFilt.ForwardRules,dataRelay.ForwardIndex);
			xel.SetAttribute(AttributeType.DNSRange,dataRelayForward.ToString());
		}

		// index repeats the name; LoadGeneral does not read it.
		xel.SetAttribute(AttributeType.Index,dataFilt.Name);

		_DefMaskElement.AppendChild(xel);

		return xel;
	}

	/// <summary>
	/// Appends an element with uid nowLists and an empty elementholder child to relays, advances
	/// nowLists, and returns the holder so its reference and ip attributes can be set afterwards.
	/// </summary>
	private XmlElement WriteSubElement(ref int nowLists)
	{
		XmlElement ranges=_Doc.CreateElement(SectionType.GeneralListElem);

		ranges.SetAttribute(XmlAttributeType.UID,nowLists.ToString());

		nowLists=nowLists+1;

		XmlElement holder=_Doc.CreateElement(SectionType.GeneralListHolder);

		ranges.AppendChild(holder);

		_RelaysElement.AppendChild(ranges);
		return holder;
	}

	/// <summary>
	/// Writes a user list with uid numCheck. A snapshot list gets a first entry equal to
	/// proxyCount, the marker uid; the other entries are proxy Indexes, with null entries skipped.
	/// Returns numCheck + 1.
	/// </summary>
	private int WriteProxyList( ProxyList accls, int numCheck, int proxyCount )
	{

		XmlElement filter=_Doc.CreateElement ( XmlAttributeType.Rule );

		if (accls.GetName()!=string.Empty)
			filter.SetAttribute(XmlAttributeType.Name, accls.GetName() );

		filter.SetAttribute(XmlAttributeType.UID,numCheck.ToString());

		if ( accls.IsSnapshot() )
			WriteNum(filter,proxyCount);

		foreach ( ProxyEntry dac in accls )
			if ( dac != null )
				WriteNum(filter,dac.Index);

		_UsersElement.AppendChild(filter);
		
		return ++numCheck;

	}

	private void WriteNum ( XmlElement xel, int num )
	{
		XmlElement vryfilter=_Doc.CreateElement(ElementType.GeneralRuleIP);
		vryfilter.SetAttribute(AttributeType.IPRange,num.ToString());
		xel.AppendChild(vryfilter);
	}

	/// <summary>
	/// Writes host rules as a host element in filters; each rule's kind chooses the element name
	/// and attributes that LoadDataChain reads back. Rules matching none of the flags are written
	/// as plain dns hosts.
	/// </summary>
	private int WriteAccess( HostRuleList chn, int numCheck )
	{
		XmlElement filter=_Doc.CreateElement ( SectionType.AccessDefMask );

		if ( chn.Name != string.Empty )
			filter.SetAttribute(XmlAttributeType.Name, chn.Name );

		filter.SetAttribute(XmlAttributeType.UID,numCheck.ToString());

		foreach ( HostRule ddns in chn )
		{
			XmlElement ipEl;

			if (ddns.IsDomain)
			{
				ipEl=_Doc.CreateElement(SectionType.DefaultMaskDomain);
				ipEl.SetAttribute(AttributeType.Domain,ddns.Value);
			}
			else if (ddns.IsHostPort)
			{
				ipEl=_Doc.CreateElement(SectionType.DefaultMaskHostPort);
				ipEl.SetAttribute(AttributeType.Host,ddns.Value);
				ipEl.SetAttribute(AttributeType.PortAcc,ddns.Port);
			}
			else if (ddns.IsRange)
			{
				ipEl=_Doc.CreateElement(NodeType.IPRange);
				ipEl.SetAttribute(AttributeType.Start,ddns.RangeStart);
				ipEl.SetAttribute(AttributeType.Finish,ddns.RangeEnd);
			}
			else if (ddns.IsHostRange)
			{
				ipEl=_Doc.CreateElement(NodeType.Range);
				ipEl.SetAttribute(AttributeType.Host,ddns.RangeStart);
				ipEl.SetAttribute(AttributeType.Max,ddns.RangeEnd);
			}
			else
			{
				ipEl=_Doc.CreateElement(SectionType.DefaultMaskHost);
				ipEl.SetAttribute(AttributeType.Host,ddns.Value);
			}

			filter.AppendChild(ipEl);
		}

		_FiltersElement.AppendChild(filter);

		return ++numCheck;
	}

	/// <summary>
	/// Endpoints go to certificates: ranges as ipr with bgn and end, single ports as hostport with
	/// port only.
	/// </summary>
	private int WriteAccess( EndpointList mbds, int numCheck )
	{

		XmlElement filter=_Doc.CreateElement ( SectionType.AccessList );

		filter.SetAttribute(XmlAttributeType.UID,numCheck.ToString());

		foreach ( Endpoint mbd in mbds )
		{
			XmlElement el;
			if (mbd.IsRange)
			{
				el=_Doc.CreateElement(NodeType.IPRange);
				el.SetAttribute(AttributeType.Start,mbd.Start.ToString());
				el.SetAttribute(AttributeType.Finish,mbd.End.ToString());
			}
			else
			{
				el=_Doc.CreateElement(NodeType.HostPort);
				el.SetAttribute(AttributeType.Port,mbd.Start.ToString());
			}
			filter.AppendChild(el);
		}

		_CertificatesElement.AppendChild(filter);

		return ++numCheck;
	}

	/// <summary>
	/// Host lists go to networks as ip elements; host names keep their value in uid, addresses in
	/// ip.
	/// </summary>
	private int WriteAccess( HostList hosts, int numCheck )
	{

		XmlElement filter=_Doc.CreateElement ( ElementType.IPList );

		if ( hosts.Name != string.Empty )
			filter.SetAttribute(XmlAttributeType.Name, hosts.Name );

		filter.SetAttribute(XmlAttributeType.UID,numCheck.ToString());

		foreach ( HostItem item in hosts )
		{
			XmlElement el=_Doc.CreateElement(ElementType.DNS);
			if ( item is HostNameItem )
				el.SetAttribute(XmlAttributeType.UID,item.Value);
			else
				el.SetAttribute(AttributeType.IP,item.Value);
			filter.AppendChild(el);
		}

		_IPV4RangesElement.AppendChild(filter);

		return ++numCheck;
	}

	/// <summary>
	/// Forward rules go to ipchains as mrelay; target-only rules become count with max, and the
	/// rest become range or relay depending on IsPattern.
	/// </summary>
	private int WriteAccess( ForwardRuleList rules, int numCheck )
	{

		XmlElement filter=_Doc.CreateElement ( ElementType.MultiRelay );

		if ( rules.Name != string.Empty )
			filter.SetAttribute(XmlAttributeType.Name, rules.Name );

		filter.SetAttribute(XmlAttributeType.UID,numCheck.ToString());

		foreach ( ForwardRule rule in rules )
		{
			XmlElement el;
			if ( rule.IsTargetOnly )
			{
				el=_Doc.CreateElement(SectionType.GeneralRuleCount);
				el.SetAttribute(AttributeType.Maximum,rule.Target);
			}
			else
			{
				el = rule.IsPattern ? _Doc.CreateElement(SectionType.GeneralRuleRange) : _Doc.CreateElement(SectionType.GeneralRuleRelay);
				el.SetAttribute(XmlAttributeType.Name,rule.Name);
				el.SetAttribute(AttributeType.Relay,rule.Address);
			}
			filter.AppendChild(el);
		}

		_ChainsElement.AppendChild(filter);

		return ++numCheck;
	}
	#endregion

	#region Helper Types

	/// <summary>
	/// Section index keyed by uid, as built by CombineLists.
	/// </summary>
	private sealed class ElementIndex : Dictionary<int,XmlElement>
	{
		public ElementIndex()
		{
		}
	}

	/// <summary>
	/// Next free uid per section during WriteGroups, plus the proxy count used to encode snapshot
	/// lists. Counters other than ProxyIndex start at 0, since nothing earlier in WriteProfiles
	/// writes to those sections after they are cleared.
	/// </summary>
	private sealed class WriteContext
	{
		private int _proxyIndex;
		private int _hostListIndex;
		private int _holderIndex;
		private int _hostRuleIndex;
		private int _endpointIndex;
		private int _forwardIndex;
		private int _proxyCount;

		public WriteContext()
		{
		}

		public int ProxyIndex
		{
			get { return _proxyIndex; }
			set { _proxyIndex = value; }
		}

		public int HostListIndex
		{
			get { return _hostListIndex; }
			set { _hostListIndex = value; }
		}

		public int HolderIndex
		{
			get { return _holderIndex; }
			set { _holderIndex = value; }
		}

		public int HostRuleIndex
		{
			get { return _hostRuleIndex; }
			set { _hostRuleIndex = value; }
		}

		public int EndpointIndex
		{
			get { return _endpointIndex; }
			set { _endpointIndex = value; }
		}

		public int ForwardIndex
		{
			get { return _forwardIndex; }
			set { _forwardIndex = value; }
		}

		public int ProxyCount
		{
			get { return _proxyCount; }
			set { _proxyCount = value; }
		}
	}

	#endregion

	#region XML Data Section Types

	/// <summary>
	/// Element names for the sections and their entries. Some values repeat across these classes,
	/// such as host and hostport, and are told apart only by the section or element they appear in.
	/// </summary>
	private sealed class SectionType
	{
		public const string AccessSection="access";
		public const string AccessGroup="userlists";
		public const string NetworkGroup="networks";
		public const string FiltersGroup="filters";
		public const string CertificatesRoot="certificates";
		public const string AccessDefMask="host";
		public const string DefaultMaskHost="dns";
		public const string DefaultMaskHostPort="hostport";
		public const string DefaultMaskDomain="domain";
		public const string RelaysRoot="relays";
		public const string ChainsRoot="ipchains";
		public const string DefaultMasksRoot="defhosts";
		public const string AccessRule="rule";
		public const string AccessList="ips";
		public const string GeneralSection="general";
		public const string GeneralRule="chain";
		public const string GeneralRuleRelay="relay";
		public const string GeneralRuleRange="range";
		public const string GeneralRuleCount="count";
		public const string GeneralListElem="element";
		public const string GeneralListHolder="elementholder";
	}

	private sealed class AttributeType
	{
		public const string IP="ip";
		public const string Skip="skip";
		public const string Host="host";
		public const string Domain="domain";
		public const string Port="port";
		public const string Type="type";
		public const string Redirect="resend";
		public const string Redirect_Port="resend_port";
		public const string FwdIP="ip";
		public const string Secure_Port="500";
		public const string Start="bgn";
		public const string Finish="end";
		public const  string Max="imax";
		public const string PortAcc="pt";
		public const string Index="index";
		public const string Reference="reference";
		/// <summary>
		/// IP, FwdIP and IPListID share one string; each is read from a different kind of element.
		/// </summary>
		public const string IPListID="ip";
		public const string IsChain="chain";
		public const string IPRange="range";
		public const string DNSRange="dns";
		public const string Relay="relay";
		public const string Maximum="max";
		public const string IPList="iplist";
	}

	private sealed class XmlAttributeType
	{
		public const string UID="uid";
		public const string Option="opt";
		/// <summary>
		/// Name equals Option, so list and entry names share the opt attribute that value elements
		/// use for their key.
		/// </summary>
		public const string Name=Option;
		public const string Value="val";
		public const string Relay="relay";
		public const string Rule="rule";
	}

	private sealed class ElementType
	{
		public const string Skip="skip";
		public const string ProxyVersion="proxyver";
		/// <summary>
		/// GeneralRuleIP and IPList share one string: the first names entries inside user lists,
		/// the second names host lists in networks.
		/// </summary>
		public const string GeneralRuleIP="ip";
		public const string Value="elem";
		public const string IPList="ip";
		public const string DNS="dns";
		public const string SetRule="exrule";
		public const string Choice="andor";
		public const string MultiRelay="mrelay";
	}

	private sealed class ValueType
	{
		public const string True="true";
		public const string False="false";
	}
	#endregion

	#region XML Data Section Node types

	/// <summary>
	/// Element names inside filter and certificate lists; IPRange is used in both.
	/// </summary>
	private sealed class NodeType
	{
		public const string Range="certrange";
		public const string IPRange="ipr";
		public const string HostPort="hostport";
	}

	#endregion
}
