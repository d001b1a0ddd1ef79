/*
 * Reads and writes the proxy service's settings.xml, whose root holds eight sections: proxy and
 * block module configs, chains and aliases, application, host, port and endpoint sets, rules and
 * mapping sets. Load (run by the constructor) finds or creates each section and indexes its
 * children by numeric id. Parse then rebuilds Globals.Proxies, Globals.Rules and Globals.MainProxy
 * from those indexes, and clears four of the maps afterwards. Save empties every section and
 * regenerates it from Globals, numbering proxies, chains and sets as it writes them, so rules can
 * refer to each other by id. The flag properties and the Update methods touch only single
 * attributes or the chain section of the file on disk.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace ProxyUI
{
	class ServiceConfig
	{
		/// <summary>
		/// Maps an element's numeric "id" attribute to the element; a later element with the same
		/// id replaces the earlier one.
		/// </summary>
		private class NodeMap : Dictionary<int, XmlElement> {};

		public ServiceConfig() {
			// With no resolver, loading does not fetch external DTDs or entities referenced by the
			// file.
			doc.XmlResolver = null;
			Load();
		}

		/// <summary>
		/// Write time of the file when it was last loaded or saved; IsUpdatedServiceConfig compares
		/// against it to detect edits made by someone else.
		/// </summary>
		DateTime docTime = DateTime.MinValue;
		/// <summary>
		/// The two moduleName values that tell proxy configs apart from the block config inside
		/// ModuleConfigs.
		/// </summary>
		const string proxyModuleName = "Proxy Client";
		const string blockModuleName = "Block";

		/// <summary>
		/// One element per top-level section; ServiceConfigLoad guarantees that each is non-null,
		/// so Save and the readers never check.
		/// </summary>
		XmlElement configsNode;
		XmlElement chainsNode;
		XmlElement appsNode;
		XmlElement adrsNode;
		XmlElement portsNode;
		XmlElement destsNode;
		XmlElement rulesNode;
		XmlElement mappingsNode;

		XmlDocument doc = new XmlDocument();

		/// <summary>
		/// Id indexes filled by LoadMap; ports, destinations and mappings survive Parse, while the
		/// other maps are cleared there.
		/// </summary>
		NodeMap addresses = new NodeMap();
		NodeMap ports = new NodeMap();
		NodeMap destinations = new NodeMap();
		NodeMap applications = new NodeMap();
		NodeMap configs = new NodeMap();
		NodeMap chains = new NodeMap();
		NodeMap mappings = new NodeMap();

		public void Load() { ServiceConfigLoad(); }

		/// <summary>
		/// Requires a root element, which ServiceConfigLoad has ensured by the time this is called.
		/// </summary>
		XmlElement AddMainChild(string name)
		{
			XmlElement node = doc.CreateElement(name);
			doc.DocumentElement.AppendChild(node);
			return node;
		}

		public void ServiceConfigLoad()
		{
			// When the file is missing or cannot be parsed, an empty "Config" root is added so
			// that the rest of the method still has a DocumentElement to work on.
			try { docTime = File.GetLastWriteTime(fileName); doc.Load(fileName); }
			catch { doc.AppendChild(doc.CreateElement("Config")); }
			// Section references are reset so that each one is found again in the newly loaded
			// document.
			configsNode = chainsNode = appsNode = adrsNode = portsNode = destsNode = rulesNode = mappingsNode = null;

			// Parse main sections

			foreach(XmlNode node in doc.DocumentElement.ChildNodes) {
				if (node.Name == "ModuleConfigs") configsNode = node as XmlElement;
				else if (node.Name == "Chains") chainsNode = node as XmlElement;
				else if (node.Name == "ApplicationSets") appsNode = node as XmlElement;
				else if (node.Name == "HostSets") adrsNode = node as XmlElement;
				else if (node.Name == "PortSets") portsNode = node as XmlElement;
				else if (node.Name == "EndpointSets") destsNode = node as XmlElement;
				else if (node.Name == "Rules") rulesNode = node as XmlElement;
				else if (node.Name == "MappingSets") mappingsNode = node as XmlElement;
			}

			// Missing sections are created empty, so that an empty or new file yields a complete
			// skeleton.
			if (configsNode == null)	configsNode	= AddMainChild("ModuleConfigs");
			if (chainsNode == null)		chainsNode	= AddMainChild("Chains");
			if (appsNode == null)		appsNode	= AddMainChild("ApplicationSets");
			if (adrsNode == null)		adrsNode	= AddMainChild("HostSets");
			if (portsNode == null)		portsNode	= AddMainChild("PortSets");
			if (destsNode == null)		destsNode	= AddMainChild("EndpointSets");
			if (rulesNode == null)		rulesNode	= AddMainChild("Rules");
			if (mappingsNode == null)	mappingsNode	= AddMainChild("MappingSets");

			// Load main sections maps

			LoadMap(configsNode, configs, "ModuleConfig");
			// Chain and Alias elements share one id space in the chains map; readers tell them
			// apart by element name.
			LoadMap(chainsNode, chains, "Chain", "Alias");
			LoadMap(appsNode, applications, "ApplicationSet");
			LoadMap(adrsNode, addresses, "HostSet");
			LoadMap(portsNode, ports, "PortSet");
			LoadMap(destsNode, destinations, "EndpointSet");
			LoadMap(mappingsNode, mappings, "MappingSet");
		}

		public DateTime DateTime {
			get { return docTime; }
		}

		/// <summary>
		/// True only when the file on disk is newer than the last load or save; any error, such as
		/// a deleted file, yields false.
		/// </summary>
		public bool IsUpdatedServiceConfig {
			get {
				try { if (docTime < File.GetLastWriteTime(fileName)) return true; }
				catch {}
				return false;
			}
		}

		/// <summary>
		/// Copies only the root's enableRelaying attribute from disk into the in-memory document
		/// and refreshes docTime; other unsaved in-memory edits stay. If the attribute is absent it
		/// becomes empty, which GetBool reads as false.
		/// </summary>
		public void UpdateEnableProxificationFlag()
		{
			try {
				XmlDocument innerDoc = new XmlDocument();
				innerDoc.XmlResolver = null;
				docTime = File.GetLastWriteTime(fileName);
				innerDoc.Load(fileName);
				doc.DocumentElement.SetAttribute("enableRelaying", innerDoc.DocumentElement.GetAttribute("enableRelaying"));
			} catch {}
		}

		/// <summary>
		/// Same lookup, with the main chain id discarded.
		/// </summary>
		Proxy ReadMainProxy(XmlDocument doc, Dictionary<int, Proxy> globalProxies, List<int> blockLinks)
		{
			int useless;
			return ReadMainProxy(doc, globalProxies, blockLinks, out useless);
		}

		/// <summary>
		/// The first Alias in the chains map's enumeration order marks the main chain; its refId
		/// names a Chain whose first proxy is returned. With Save's numbering, Alias 0 has refId 1,
		/// and Chain 1 holds a single link to the main proxy. The method returns null when there is
		/// no alias, when refId is not numeric, or when the chain is empty.
		/// </summary>
		Proxy ReadMainProxy(XmlDocument doc, Dictionary<int, Proxy> globalProxies, List<int> blockLinks, out int mainchainid)
		{
			mainchainid = -1;
			XmlElement mainchain = null;
			foreach(KeyValuePair<int, XmlElement> pair in chains) {
				if (pair.Value.Name == "Alias") {
					mainchain = pair.Value;
					mainchainid = pair.Key;
					break;
				}
			}
			if (mainchain == null) return null;
			int mainchainRef = -1;
			if (int.TryParse(mainchain.GetAttribute("refId"), out mainchainRef)) {
				ProxyList list = ReadChain(mainchainRef, null, globalProxies, blockLinks);
				if (list != null && list.Count > 0) return list[0];
			}
			return null;
		}

		/// <summary>
		/// Re-reads the file into a separate document and resolves the main proxy against the
		/// current Globals.Proxies by Id, so that an edited main chain is picked up without a full
		/// Parse. Block links are not passed in, so a block id is skipped as an unknown proxy. Any
		/// failure, including a file without a Chains section, returns null.
		/// </summary>
		public Proxy UpdateMainProxy()
		{
			try {
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				docTime = File.GetLastWriteTime(fileName);
				doc.Load(fileName);
				Dictionary<int, Proxy> proxies = new Dictionary<int, Proxy>(Globals.Proxies.Count);
				foreach(Proxy proxy in Globals.Proxies) proxies.Add(proxy.Id, proxy);
				LoadMap(doc.DocumentElement.SelectSingleNode("Chains"), chains, "Chain", "Alias");
				Proxy result = ReadMainProxy(doc, proxies, null);
				// The chains map is emptied again, because Parse leaves it cleared as well.
				chains.Clear();
				return result;
			} catch {}
			return null;
		}

		/// <summary>
		/// An empty name in names matches any element. Elements without an id are skipped. A
		/// non-numeric id is stored under 0, because TryParse sets its out value to 0 on failure.
		/// </summary>
		static private void LoadMap(XmlNode node, NodeMap map, params string[] names)
		{
			if (names.Length <= 0) return;
			foreach(XmlNode n in node.ChildNodes) {
				XmlElement e = n as XmlElement;
				if (e == null) continue;
				bool fit = false;
				foreach(string name in names) if (name == "" || name == e.Name) {fit = true; break;}
				if (!fit) continue;
				string id = e.GetAttribute("id");
				if (id == "") continue;
				int i = 0;
				int.TryParse(id, out i);
				map[i] = e;
			}
		}

		/// <summary>
		/// Settings file inside Globals.DataDir, shared by every instance.
		/// </summary>
		static string fileName = Globals.DataDir + "settings.xml";

		/// <summary>
		/// A blank or missing attribute gives def; only "1" gives true, so "true" or "yes" read as
		/// false.
		/// </summary>
		bool GetBool(string name, bool def) 
		{
			string val = doc.DocumentElement.GetAttribute(name);
			if (val.Trim() == "") return def;
			if (val.Trim() == "1") return true;
			return false;
		}

		/// <summary>
		/// Sets the attribute in memory, then writes it into a fresh copy of the file loaded from
		/// disk, so that only this attribute changes on disk and other unsaved edits stay
		/// unwritten. Write errors are swallowed. docTime is not refreshed, so after a successful
		/// write IsUpdatedServiceConfig reports the file as newer.
		/// </summary>
		void SetAndSave(string name, string value) 
		{
			doc.DocumentElement.SetAttribute(name, value);
			XmlDocument ndoc = new XmlDocument();
			ndoc.XmlResolver = null;
			try {
				ndoc.Load(fileName);
			} catch {
				ndoc.AppendChild(ndoc.CreateElement("Config"));
			}
			ndoc.DocumentElement.SetAttribute(name, value);
			try {
				ndoc.Save(fileName);
			} catch {}
		}

		public bool EnableProxification
		{
			get { return GetBool("enableRelaying", false); }
			set { SetAndSave("enableRelaying", (value) ? "1" : "0"); }
		}

		public bool ProcessDirect
		{
			get { return GetBool("relayDirectConnections", false); }
			set { SetAndSave("relayDirectConnections", (value) ? "1" : "0"); }
		}



		/// <summary>
		/// Setting InnerText to "" removes each section's children before it is rebuilt. The order
		/// matters: SaveProxies assigns each proxy its Id before chains write links to those Ids.
		/// For example, with 3 proxies the ModuleConfig ids are 0 to 2 and the Block module is 3;
		/// the alias is 0 and the main chain 1, so rule chains start at 2.
		/// </summary>
		public void Save() 
		{
			configsNode.InnerText = "";
			chainsNode.InnerText = "";
			appsNode.InnerText = "";
			adrsNode.InnerText = "";
			portsNode.InnerText = "";
			destsNode.InnerText = "";
			rulesNode.InnerText = "";
			mappingsNode.InnerText = "";

			doc.DocumentElement.SetAttribute("version", "1.1");

			SaveProxies(Globals.Proxies);

			int chainid = SaveMainChain(0);
			// Equals the id SaveBlockLink gave the Block module, because SaveProxies numbered the
			// proxies 0 to Count-1.
			int blockLinkId = Globals.Proxies.Count;
			
			SaveRules(Globals.Rules, chainid, 0, 0, 0, 0, blockLinkId);

			try {
				doc.Save(fileName);
				docTime = File.GetLastWriteTime(fileName);
			}
			catch {
				// HasChanges is still cleared below when the write fails.
				Message.Error("ESaveConfig", "Can't save config file!");
			}
			Globals.HasChanges = false;
		}

		/// <summary>
		/// Always writes an Alias with id cid; refId and the one-proxy chain are written only when
		/// a main proxy exists. It returns the next free chain id: 2 from cid 0 with a main proxy,
		/// 1 without one.
		/// </summary>
		int SaveMainChain(int cid)
		{
			XmlElement alias = doc.CreateElement("Alias");
			alias.SetAttribute("id", cid.ToString());
			cid ++;
			chainsNode.AppendChild(alias);
			if (Globals.MainProxy != null) {
				ProxyList chain = new ProxyList();
				chain.Add(Globals.MainProxy);
				alias.SetAttribute("refId", cid.ToString());
				cid = SaveChain(chain, cid, Globals.Proxies.Count);
			}
			return cid;
		}

		/// <summary>
		/// Counters are passed by ref, so each rule's chain and sets get consecutive ids. A first
		/// rule for this program's own executable is written and marked system="1", which makes
		/// ReadRules skip it. It takes number 0, so enabled user rules are numbered from 1 in list
		/// order, and disabled ones get -1.
		/// </summary>
		void SaveRules(RuleList ruleList, int chainid, int appid, int destid, int adrid, int portid, int blockLinkId)
		{
			int id = 0;

			Rule rule = new Rule();
			rule.IsMainProxies = false;
			rule.Applications = new AppList();
			rule.Applications.Add(new Application(System.Windows.Forms.Application.ExecutablePath));
			XmlElement elem = SaveRule(rule, ref chainid, ref appid, ref destid, ref adrid, ref portid, blockLinkId);
			elem.SetAttribute("system", "1");
			++ id;

			foreach(Rule r in ruleList) {
				SaveRule(r, ref chainid, ref appid, ref destid, ref adrid, ref portid, blockLinkId);
				if (r.Enabled) r.Id = id ++;
				else r.Id = -1;
			}
		}

		/// <summary>
		/// Creates an EndpointSet holding one Endpoint and advances id. The caller adds host and
		/// port set ids to the returned Endpoint.
		/// </summary>
		XmlElement NewDestination(ref int id)
		{
			XmlElement e_dest = doc.CreateElement("EndpointSet");
			e_dest.SetAttribute("id", id.ToString()); ++ id;
			XmlElement e_endpoint = doc.CreateElement("Endpoint");
			e_dest.AppendChild(e_endpoint);
			destsNode.AppendChild(e_dest);
			return e_endpoint;
		}

		/// <summary>
		/// Every rule gets its own chain, endpoint and sets, even when two rules share the same
		/// lists. A list's name is written so that readers can match it by name.
		/// </summary>
		XmlElement SaveRule(Rule rule, ref int chainid, ref int appid, ref int destid, ref int adrid, ref int portid, int blockLinkId)
		{
			XmlElement e = doc.CreateElement("Rule");
			e.SetAttribute("name", rule.Name);
			e.SetAttribute("enabled", rule.Enabled ? "1" : "0");

			// Write proxy chain
			if (rule.IsMainProxies) e.SetAttribute("chainId", "0"); // zero is the alias for the main chain
			else if (rule.Proxies != null) {
				int chid = -1;
				chid = chainid;
				// The chain takes the current chainid, and the counter moves past it for the next
				// rule.
				chainid = SaveChain(rule.Proxies, chainid, blockLinkId);
				e.SetAttribute("chainId", chid.ToString());
			}

			// Write destination rule

			e.SetAttribute("destinationSetId", destid.ToString());
			// destinationSetId is written before NewDestination advances destid, so it names the
			// set created here. The set is created even when the rule has no addresses or ports.
			XmlElement e_endpoint = NewDestination(ref destid);

			if (rule.Addresses != null) {
				int adrlistid = -1;
				adrlistid = adrid;
				adrid = SaveAddressList(rule.Addresses, adrid);
				e_endpoint.SetAttribute("hostSetId", adrlistid.ToString());
			}

			if (rule.Ports != null) {
				int portlistid = -1;
				portlistid = portid;
				// portlistid equals portid here, so the set is written under the id that the
				// Endpoint records.
				portid = SavePortList(rule.Ports, portlistid);
				e_endpoint.SetAttribute("portSetId", portlistid.ToString());
			}

			// Write application rule

			if (rule.Applications != null) {
				int appsetid = -1;
				appsetid = appid;
				appid = SaveAppList(rule.Applications, appid);
				e.SetAttribute("applicationSetId", appsetid.ToString());
			}

			// Mapping set ids come from the section's current count rather than from the ref
			// counters.
			if (rule.ForwardRules != null)
				e.SetAttribute("mappingSetId", SaveMappingList(rule.ForwardRules).ToString());

			e.SetAttribute("label", rule.Name);

			rulesNode.AppendChild(e);
			return e;
		}

		/// <summary>
		/// Writes each list in turn under consecutive ids, and returns the next free id.
		/// </summary>
		int SaveAdrGroups(AddressGroupList addressGroupList, int id)
		{
			foreach(AddressList a in addressGroupList) {
				id = SaveAddressList(a, id);
			}
			return id;
		}
		/// <summary>
		/// One child element per address. The first matching flag decides the kind, in this order:
		/// domain name, mask, range, network, then a plain address. ReadAdrList maps each element
		/// name back to its type.
		/// </summary>
		int SaveAddressList(AddressList list, int id)
		{
			XmlElement e = doc.CreateElement("HostSet");
			if (list.Name != "") e.SetAttribute("name", list.Name);
			e.SetAttribute("id", id.ToString());
			foreach(Address adr in list) {
				XmlElement a;
				if (adr.IsDomainName) {
					a = doc.CreateElement("Name");
					a.SetAttribute("pattern", adr.Host);
				}
				else if (adr.IsMask) {
					a = doc.CreateElement("Mask");
					a.SetAttribute("address", adr.Host);
					a.SetAttribute("mask", adr.Mask);
				}
				else if (adr.IsRange) {
					a = doc.CreateElement("Range");
					a.SetAttribute("first", adr.Host1);
					a.SetAttribute("last", adr.Host2);
				}
				else if (adr.IsNetwork) {
					a = doc.CreateElement("Network");
					a.SetAttribute("address", adr.Host1);
					// For a network, Host1 carries the address and Host2 the prefix size.
					a.SetAttribute("prefixSize", adr.Host2);
				}
				else {
					a = doc.CreateElement("Address");
					a.SetAttribute("address", adr.Host);
				}
				e.AppendChild(a);
			}
			adrsNode.AppendChild(e);
			id ++;
			return id;
		}
		/// <summary>
		/// A range stores Port1 and Port2; a single port stores only Port1, and ReadPortList
		/// rebuilds it as Port(p1, 0).
		/// </summary>
		int SavePortList(PortList list, int id)
		{
			XmlElement e = doc.CreateElement("PortSet");
			e.SetAttribute("id", id.ToString());
			foreach(Port port in list) {
				XmlElement p;
				if (port.IsRange) {
					p = doc.CreateElement("Range");
					p.SetAttribute("first", port.Port1.ToString());
					p.SetAttribute("last", port.Port2.ToString());
				}
				else {
					p = doc.CreateElement("Port");
					p.SetAttribute("port", port.Port1.ToString());
				}
				e.AppendChild(p);
			}
			portsNode.AppendChild(e);
			id ++;
			return id;
		}

		/// <summary>
		/// The set's id is its position among the sets, which Save empties first.
		/// </summary>
		int SaveMappingList(ForwardRuleList list)
		{
			// The count is taken before appending, so the first set written gets 0 and the next
			// gets 1.
			int id = mappingsNode.SelectNodes("MappingSet").Count;
			XmlElement e = doc.CreateElement("MappingSet");
			e.SetAttribute("id", id.ToString());
			foreach(ForwardRule rule in list) {
				XmlElement m = doc.CreateElement("Mapping");
				m.SetAttribute("url", rule.Url);
				e.AppendChild(m);
			}
			mappingsNode.AppendChild(e);
			return id;
		}

		/// <summary>
		/// Writes each list in turn under consecutive ids, and returns the next free id.
		/// </summary>
		int SaveAppGroups(AppGroupList appGroupList, int id)
		{
			foreach(AppList a in appGroupList) {
				id = SaveAppList(a, id);
			}
			return id;
		}
		int SaveAppList(AppList list, int id)
		{
			XmlElement e = doc.CreateElement("ApplicationSet");
			if (list.Name != "") e.SetAttribute("name", list.Name);
			e.SetAttribute("id", id.ToString());
			foreach(Application app in list) {
				XmlElement a = doc.CreateElement("Application");
				a.SetAttribute("path", app.Path);
				e.AppendChild(a);
			}
			appsNode.AppendChild(e);
			id ++;
			return id;
		}

		/// <summary>
		/// A blocked list gets the block link first. ReadChain returns a blocked list as soon as it
		/// meets that link, so proxy links written after it are not read back. Null entries are
		/// skipped, and links use the Ids set by SaveProxies.
		/// </summary>
		int SaveChain(ProxyList list, int id, int blockLinkId)
		{
			XmlElement e = doc.CreateElement("Chain");
			if (list.Name != "") e.SetAttribute("name", list.Name);
			e.SetAttribute("id", id.ToString());
			if (list.IsBlocked) WriteLink(e, blockLinkId);
			foreach(Proxy p in list) {
				if (p == null) continue;
				WriteLink(e, p.Id);
			}
			chainsNode.AppendChild(e);
			id ++;
			return id;
		}

		void WriteLink(XmlElement elem, int pid)
		{
			XmlElement link = doc.CreateElement("Link");
			link.SetAttribute("moduleConfigId", pid.ToString());
			elem.AppendChild(link);
		}

		/// <summary>
		/// value is written through ToString, so it must be non-null. An enum such as Type is
		/// written by name, which ReadProxies parses back case-insensitively.
		/// </summary>
		XmlElement CreateModuleOption(string name, object value)
		{
			XmlElement opt = doc.CreateElement("ModuleOption");
			opt.SetAttribute("name", name);
			opt.SetAttribute("value", value.ToString());
			return opt;
		}
		void AddModuleOption(XmlElement baseElem, string name, object value)
		{
			baseElem.AppendChild(CreateModuleOption(name, value));
		}

		/// <summary>
		/// Each proxy's Id is overwritten with its position in the list, replacing ids from earlier
		/// loads. Login and password are written only with authentication on; connect ports are
		/// written only for HTTP_WEB.
		/// </summary>
		void SaveProxies(ProxyList proxyList)
		{
			int id = 0;
			foreach(Proxy p in proxyList) {
				p.Id = id;
				XmlElement pelem = doc.CreateElement("ModuleConfig");
				pelem.SetAttribute("moduleName", proxyModuleName);
				pelem.SetAttribute("id", id.ToString());
				pelem.SetAttribute("proxyName", p.Name);
				pelem.SetAttribute("label", p.ToString(Proxy.Format.Name));

				AddModuleOption(pelem, "type", p.Type);
				AddModuleOption(pelem, "host", p.Host);
				AddModuleOption(pelem, "port", p.Port);
				if (p.UseAuthentication) {
					AddModuleOption(pelem, "login", p.Login);
					AddModuleOption(pelem, "password", p.Password);
				}
				if (p.Type == ProxyType.HTTP_WEB) {
					foreach(int cp in p.HttpConnectPorts) AddModuleOption(pelem, "connect_port", cp);
				}
				configsNode.AppendChild(pelem);
				id ++;
			}
			SaveBlockLink(id);
		}

		/// <summary>
		/// The Block module carries no options; chains link to its id to mark themselves as
		/// blocked.
		/// </summary>
		void SaveBlockLink(int id)
		{
			XmlElement pelem = doc.CreateElement("ModuleConfig");
			pelem.SetAttribute("moduleName", blockModuleName);
			pelem.SetAttribute("id", id.ToString());
			configsNode.AppendChild(pelem);
		}

		/// <summary>
		/// Proxies are read first because rules resolve chain links against that id dictionary, and
		/// block ids must be known before any chain is read. Globals.Proxies and Globals.Rules are
		/// cleared and refilled.
		/// </summary>
		public void Parse()
		{
			Dictionary<int, Proxy> proxies = ReadProxies(Globals.Proxies);
			List<int> blockLinks = ReadBlockLinks();
			ReadRules(Globals.Rules, proxies, blockLinks);
			addresses.Clear();
			applications.Clear();
			configs.Clear();
			chains.Clear();
		}

		/// <summary>
		/// A Chain is read directly; an Alias is followed through its refId for one level only.
		/// </summary>
		ProxyList ReadAliasOrChain(int id, ChainList chainList, Dictionary<int, Proxy> proxies, List<int> blockLinks)
		{
			if (!chains.ContainsKey(id)) return null;
			XmlElement e = chains[id];
			if (e == null) return null;
			if (e.Name == "Chain") return ReadChain(id, chainList, proxies, blockLinks);
			else if (e.Name == "Alias") 
			{
				int r = -1;
				if (int.TryParse(e.GetAttribute("refId"), out r))
					return ReadChain(r, chainList, proxies, blockLinks);
			}
			return null;
		}

		/// <summary>
		/// A named chain that appears in chainList returns that existing list object instead of a
		/// new copy. An Alias id gives null here.
		/// </summary>
		ProxyList ReadChain(int id, ChainList chainList, Dictionary<int, Proxy> proxies, List<int> blockLinks)
		{
			if (!chains.ContainsKey(id)) return null;
			XmlElement e = chains[id];
			if (e == null) return null;
			if (e.Name == "Alias") return null;  // Alias cannot point to an Alias
			string name = e.GetAttribute("name");
			if (name == "" || chainList == null) return ReadChain(e, proxies, blockLinks);
			foreach(ProxyList p in chainList) if (p.Name == name) return p;
			return ReadChain(e, proxies, blockLinks);
		}

		/// <summary>
		/// Only Link elements with a numeric moduleConfigId count, and unknown ids are skipped
		/// silently. Meeting a block id returns a new blocked list and drops the links gathered so
		/// far; for example, with links 0 and 3 and block id 3, the result is blocked.
		/// </summary>
		static ProxyList ReadChain(XmlElement chainNode, Dictionary<int, Proxy> proxies, List<int> blockLinks)
		{
			if (chainNode == null) return null;
			ProxyList proxyList = new ProxyList();
			proxyList.Name = chainNode.GetAttribute("name");
			foreach(XmlNode n in chainNode.ChildNodes) {
				XmlElement e = n as XmlElement;
				if (e == null || e.Name != "Link") continue;
				int a;
				if (!int.TryParse(e.GetAttribute("moduleConfigId"), out a)) continue;
				if (blockLinks != null && blockLinks.Contains(a)) return ProxyList.CreateBlocked();
				if (proxies.ContainsKey(a)) proxyList.Add(proxies[a]);
			}
			return proxyList;
		}

		/// <summary>
		/// Only named chains are collected. Unnamed per-rule chains, and Alias elements, which have
		/// neither name nor links, are skipped.
		/// </summary>
		void ReadChains(ChainList chains, Dictionary<int, Proxy> proxies, List<int> blockLinks)
		{
			chains.Clear();
			foreach(KeyValuePair<int, XmlElement> pair in this.chains) {
				ProxyList list = ReadChain(pair.Value, proxies, blockLinks);
				if (list == null) continue;
				if (list.Name == "") continue;
				chains.Add(list);
			}
		}

		/// <summary>
		/// A named set that appears in globalGroups returns that shared list; otherwise a new list
		/// is built from the element.
		/// </summary>
		AppList ReadAppList(int id, AppGroupList globalGroups)
		{
			if (!applications.ContainsKey(id)) return null;
			XmlElement e = applications[id];
			if (e == null) return null;
			string name = e.GetAttribute("name");
			if (name == "" || globalGroups == null) return ReadAppList(e);
			foreach(AppList a in globalGroups) if (a.Name == name) return a;
			return ReadAppList(e);
		}

		static AppList ReadAppList(XmlElement appNode)
		{
			if (appNode == null) return null;
			AppList appList = new AppList();
			appList.Name = appNode.GetAttribute("name");
			foreach(XmlNode n in appNode.ChildNodes) {
				XmlElement e = n as XmlElement;
				if (e == null || e.Name != "Application") continue;
				appList.Add(new Application(e.GetAttribute("path")));
			}
			return appList;
		}

		/// <summary>
		/// Mapping entries whose url ForwardRule.Parse rejects with null are left out.
		/// </summary>
		ForwardRuleList ReadMappingList(int id)
		{
			if (!mappings.ContainsKey(id)) return null;
			ForwardRuleList list = new ForwardRuleList();
			foreach(XmlNode n in mappings[id].ChildNodes) {
				XmlElement e = n as XmlElement;
				if (e == null || e.Name != "Mapping") continue;
				ForwardRule rule = ForwardRule.Parse(e.GetAttribute("url"));
				if (rule != null) list.Add(rule);
			}
			return list;
		}

		/// <summary>
		/// id starts as the destination set id and is then reused for the portSetId taken from the
		/// set's Endpoint child.
		/// </summary>
		PortList ReadPortList(int id, object globalGroups)
		{
			if (!destinations.ContainsKey(id)) return null;
			XmlElement e = destinations[id]["Endpoint"];

			if (!int.TryParse(e.GetAttribute("portSetId"), out id)) return null;
			if (!ports.ContainsKey(id)) return null;
			e = ports[id];
			if (e == null) return null;
			string name = e.GetAttribute("name");
			if (name == "" || globalGroups == null) return ReadPortList(e);
			return ReadPortList(e);
		}

		/// <summary>
		/// Port gives Port(p, 0) and Range gives Port(first, last); entries that are not numeric,
		/// and any other elements, are skipped.
		/// </summary>
		static PortList ReadPortList(XmlElement portNode)
		{
			if (portNode == null) return null;
			PortList portList = new PortList();
			foreach(XmlNode n in portNode.ChildNodes) {
				XmlElement e = n as XmlElement;
				if (e == null) continue;
				int p1 = 0, p2 = 0;
				if (e.Name == "Port") {
					if (!int.TryParse(e.GetAttribute("port"), out p1)) continue;
				}
				else if (e.Name == "Range") {
					if (!int.TryParse(e.GetAttribute("first"), out p1)) continue;
					if (!int.TryParse(e.GetAttribute("last"), out p2)) continue;
				}
				else continue;

				portList.Add(new Port(p1, p2));
			}
			return portList;
		}

		/// <summary>
		/// Follows the destination set's Endpoint to its hostSetId. A named host set that appears
		/// in globalGroups returns the shared list.
		/// </summary>
		AddressList ReadAdrList(int id, AddressGroupList globalGroups)
		{
			if (!destinations.ContainsKey(id)) return null;
			XmlElement e = destinations[id]["Endpoint"];

			if (!int.TryParse(e.GetAttribute("hostSetId"), out id)) return null;
			if (!addresses.ContainsKey(id)) return null;
			e = addresses[id];
			if (e == null) return null;
			string name = e.GetAttribute("name");
			if (name == "" || globalGroups == null) return ReadAdrList(e);
			foreach(AddressList a in globalGroups) if (a.Name == name) return a;
			return ReadAdrList(e);
		}

		/// <summary>
		/// Inverse of SaveAddressList: each element name selects an AddressType and its value
		/// attributes, which are kept as strings. Unknown elements are skipped.
		/// </summary>
		static AddressList ReadAdrList(XmlElement adrNode)
		{
			if (adrNode == null) return null;
			AddressList adrList = new AddressList();
			adrList.Name = adrNode.GetAttribute("name");
			foreach(XmlNode n in adrNode.ChildNodes) {
				XmlElement e = n as XmlElement;
				if (e == null) continue;
				AddressType type;
				if (e.Name == "Address") type = AddressType.Single;
				else if (e.Name == "Name") type = AddressType.DomainName;
				else if (e.Name == "Mask") type = AddressType.Mask;
				else if (e.Name == "Range") type = AddressType.Range;
				else if (e.Name == "Network") type = AddressType.Network;
				else continue;

				string v1 = "", v2 = "";
				if (type == AddressType.DomainName) v1 = e.GetAttribute("pattern");
				else if (type == AddressType.Mask) {v1 = e.GetAttribute("address"); v2 = e.GetAttribute("mask");}
				else if (type == AddressType.Range)	{v1 = e.GetAttribute("first"); v2 = e.GetAttribute("last");}
				else if (type == AddressType.Network) {v1 = e.GetAttribute("address"); v2 = e.GetAttribute("prefixSize");}
				else v1 = e.GetAttribute("address");

				adrList.Add(new Address(type, v1, v2));
			}
			return adrList;
		}

		/// <summary>
		/// Collects the id of every ModuleConfig whose moduleName is "Block".
		/// </summary>
		List<int> ReadBlockLinks()
		{
			List<int> blockLinks = new List<int>();
			foreach(KeyValuePair<int, XmlElement> pair in configs) {
				if (pair.Value.GetAttribute("moduleName") != blockModuleName) continue;
				blockLinks.Add(pair.Key);
			}
			return blockLinks;
		}

		/// <summary>
		/// Each option is parsed inside its own try, so a bad entry, such as an unknown type or a
		/// port of 70000 that overflows UInt16, is dropped while the proxy is still added. A login
		/// option also turns authentication on. The returned dictionary is keyed by config id, for
		/// link lookups.
		/// </summary>
		Dictionary<int, Proxy> ReadProxies(ProxyList proxies)
		{
			Dictionary<int, Proxy> defProxies = new Dictionary<int, Proxy>();
			proxies.Clear();

			foreach(KeyValuePair<int, XmlElement> pair in configs) {
				if (pair.Value.GetAttribute("moduleName") != proxyModuleName) continue;

				Proxy proxy = new Proxy();
				proxy.Name = pair.Value.GetAttribute("proxyName");
				proxy.Id = pair.Key;

				foreach(XmlNode e in pair.Value.ChildNodes) {
					try {
						XmlElement opt;
						opt = e as XmlElement;
						string name = opt.GetAttribute("name");
						string val = opt.GetAttribute("value");
						switch (name)
						{
							case "type":		proxy.Type = (ProxyType)Enum.Parse(typeof(ProxyType), val, true); break;
							case "host":		proxy.Host = val; break;
							case "port":		proxy.Port = Convert.ToUInt16(val); break;
							case "login":		proxy.Login = val; proxy.UseAuthentication = true; break;
							case "password":	proxy.Password = val; break;
							case "connect_port":proxy.HttpConnectPorts.Add(Convert.ToUInt16(val)); break;
						}
					} catch {}
				}
				proxies.Add(proxy);
				defProxies.Add(pair.Key, proxy);
			}
			return defProxies;
		}

		/// <summary>
		/// Rebuilds groups from the named application sets only.
		/// </summary>
		void ReadAppGroups(AppGroupList groups)
		{
			groups.Clear();
			foreach(KeyValuePair<int, XmlElement> pair in applications) {
				AppList list = ReadAppList(pair.Value);
				if (list == null) continue;
				if (list.Name == "") continue;
				groups.Add(list);
			}
		}

		/// <summary>
		/// Rebuilds groups from the named host sets only.
		/// </summary>
		void ReadAdrGroups(AddressGroupList groups)
		{
			groups.Clear();
			foreach(KeyValuePair<int, XmlElement> pair in addresses) {
				AddressList list = ReadAdrList(pair.Value);
				if (list == null) continue;
				if (list.Name == "") continue;
				groups.Add(list);
			}
		}

		/// <summary>
		/// The main proxy is read first, to learn the alias id that marks main-proxy rules; when no
		/// alias exists it is -1.
		/// </summary>
		void ReadRules(RuleList rules, Dictionary<int, Proxy> globalProxies, List<int> blockLinks)
		{
			int mainchainid;
			Globals.MainProxy = ReadMainProxy(doc, globalProxies, blockLinks, out mainchainid);
			int id = 0;
			rules.Clear();
			foreach(XmlNode n in rulesNode.ChildNodes) {
				XmlElement ruleElem = n as XmlElement;
				if (ruleElem == null) continue;

				string enabled_str = ruleElem.GetAttribute("enabled").Trim();
				bool enabled = enabled_str == "1";
				// The counter also counts enabled system rules, so an enabled user rule gets the
				// number of enabled Rule elements before it. With an enabled system rule first,
				// the first enabled user rule gets 1, matching SaveRules.
				if (enabled) id ++;

				if (ruleElem.GetAttribute("system").Trim() == "1") continue;
				Rule r = new Rule();
				r.Name = ruleElem.GetAttribute("name");
				r.Enabled = enabled;
				if (enabled) r.Id = id-1;
				r.IsMainProxies = ruleElem.GetAttribute("chainId") == mainchainid.ToString();
				XmlAttribute a = null;

				a = ruleElem.GetAttributeNode("chainId");
				if (a != null && a.Value != "") {
					int i = 0;
					if (int.TryParse(a.Value, out i)) {
						// For a main-proxies rule, chainId names the alias, so this resolves to
						// the main chain.
						r.Proxies = ReadAliasOrChain(i, null, globalProxies, blockLinks);
					}
				}

				a = ruleElem.GetAttributeNode("applicationSetId");
				if (a != null && a.Value != "") {
					int i = 0;
					if (int.TryParse(a.Value, out i)) {
						r.Applications = ReadAppList(i, null);
					}
				}

				a = ruleElem.GetAttributeNode("destinationSetId");
				if (a != null && a.Value != "") {
					int i = 0;
					if (int.TryParse(a.Value, out i)) {
						r.Addresses = ReadAdrList(i, null);
						// One destination set feeds both lists, through its Endpoint's hostSetId
						// and portSetId.
						r.Ports = ReadPortList(i, null);
					}
				}

				a = ruleElem.GetAttributeNode("mappingSetId");
				if (a != null && a.Value != "") {
					int i = 0;
					if (int.TryParse(a.Value, out i)) {
						r.ForwardRules = ReadMappingList(i);
					}
				}

				rules.Add(r);
			}
		}
	}
}
