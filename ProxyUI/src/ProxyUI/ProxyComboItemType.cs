namespace ProxyUI
{
	/// <summary>
	/// Kind of an entry in the proxies drop-down.
	/// </summary>
	enum ProxyComboItemType {
		Main,
		Direct,
		Block,
		Separator,
		Proxy,
		New
	}
}
