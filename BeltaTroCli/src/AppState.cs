using ProxyUI;

/// <summary>
/// The program's settings the commands work on, loaded from settings.xml.
/// </summary>
sealed class AppState
{
    public AppState()
    {
        Globals.ServiceConfig.Parse();
    }

    public ProxyList Proxies
    {
        get { return Globals.Proxies; }
    }

    public RuleList Rules
    {
        get { return Globals.Rules; }
    }

    public Proxy MainProxy
    {
        get { return Globals.MainProxy; }
    }

    /// <summary>
    /// Writes settings.xml and has the relay service reload it, only when something changed.
    /// </summary>
    public void Save(bool changed)
    {
        if (!changed)
        {
            return;
        }

        // The service is reached only after a first poll; without it the file is still saved.
        Globals.Service.Update();
        Globals.SaveConfig();
    }
}
