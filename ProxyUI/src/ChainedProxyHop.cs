/// <summary>
/// Wraps a ProxyEntry and keeps that entry; Attach passes this wrapper to the entry's Assign and
/// returns the entry.
/// </summary>
internal sealed class ChainedProxyHop : ProxyEntry
{
    private ProxyEntry _inner;

    public ChainedProxyHop(ProxyEntry entry) : base(entry)
    {
        _inner = entry;
    }

    internal ProxyEntry Inner()
    {
        return _inner;
    }

    public ProxyEntry Attach()
    {
        _inner.Assign(this);
        return _inner;
    }
}
