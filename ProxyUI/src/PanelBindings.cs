/// <summary>
/// Holds a source entry, a target list and a filter through paired getters and setters that do no
/// checks; each starts null until its setter runs.
/// </summary>
internal sealed class PanelBindings
{
    private ProxyEntry m_source;
    private ProxyList m_target;

    private NamedEntryList m_filter;

    public PanelBindings()
    {
    }

    public ProxyEntry Source()
    {
        return m_source;
    }

    public void SetSource(ProxyEntry value)
    {
        m_source = value;
    }

    public ProxyList Target()
    {
        return m_target;
    }

    public void SetTarget(ProxyList value)
    {
        m_target = value;
    }

    public NamedEntryList Filter()
    {
        return m_filter;
    }

    public void SetFilter(NamedEntryList value)
    {
        m_filter = value;
    }
}
