/*
 * Runs either a proxy-chain check against a target or a type detection on one proxy, on a
 * background thread, and reports through status and log callbacks. Start records the chain, target
 * and mode, then launches Run. Run builds checker configs in Prepare, calls Execute, and then
 * either reports success or turns the final ChainState into a localized message. The checker's
 * progress events arrive in OnProgress, which updates _state, _hopIndex and _lastDetails under
 * _sync. Cancel takes the same lock, so a cancellation and a progress update never interleave.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

internal sealed partial class ProxyChainTester
{
    /// <summary>
    /// Set by Start, Execute, OnProgress and Cancel; read by Run and ReportFailure to choose the
    /// outcome.
    /// </summary>
    private ChainState              _state;
    private Thread                  _worker;
    private BeltaTro.ChainChecker   _checker;
    private ProxyList               _chain;
    private bool                    _checkMode;
    private StatusCallback          _statusCallback;
    private LogCallback             _logCallback;
    /// <summary>
    /// Zero-based index into _chain of the hop that the latest progress event concerns;
    /// ReportFailure names that hop.
    /// </summary>
    private int                     _hopIndex;
    private string                  _target = string.Empty;
    private object                  _sync = new object();
    /// <summary>
    /// Details text from the most recent progress event, passed along with the failure status.
    /// </summary>
    private string                  _lastDetails = string.Empty;

    public ProxyChainTester()
    {
        _checker = new BeltaTro.ChainChecker(new BeltaTro.ProgressHandler(OnProgress));
    }

    /// <summary>
    /// Synchronized locks the instance, so concurrent add and remove calls don't lose each other's
    /// delegate combinations.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddStatusListener(StatusCallback callback)
    {
        _statusCallback += callback;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveStatusListener(StatusCallback callback)
    {
        _statusCallback -= callback;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddLogListener(LogCallback callback)
    {
        _logCallback += callback;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveLogListener(LogCallback callback)
    {
        _logCallback -= callback;
    }

    public ChainState GetState()
    {
        return _state;
    }

    public bool StartCheck(ProxyEntry proxy, string target)
    {
        return Start(ToList(proxy), target, true);
    }

    public bool StartCheck(ProxyList chain, string target)
    {
        return Start(chain, target, true);
    }

    public bool StartDetect(ProxyEntry proxy)
    {
        return Start(ToList(proxy), string.Empty, false);
    }

    /// <summary>
    /// Returns true when there is no worker or it has already finished; otherwise returns whether
    /// it ended within the timeout.
    /// </summary>
    public bool WaitForExit(int timeout)
    {
        if (_worker == null || !_worker.IsAlive)
            return true;

        return _worker.Join(timeout);
    }

    public void Cancel()
    {
        lock (_sync)
        {
            if (_worker == null || !_worker.IsAlive)
                return;

            // Cancelled is set before Abort, so OnProgress ignores later events and Run skips
            // ReportFailure.
            if (_state != ChainState.Running)
                return;

            _state = ChainState.Cancelled;
            _checker.Abort();
        }
    }

    public int GetHopIndex()
    {
        return _hopIndex;
    }

    private static ProxyList ToList(ProxyEntry proxy)
    {
        ProxyList list = new ProxyList();
        list.Add(proxy);
        return list;
    }

    private bool Start(ProxyList chain, string target, bool checkMode)
    {
        // A second start while the worker is alive is refused with false.
        if (_worker != null && _worker.IsAlive)
            return false;

        // Running is set before the thread starts, so Cancel can act as soon as the worker is
        // alive.
        _state = ChainState.Running;
        _chain = chain;
        _target = target;
        _checkMode = checkMode;
        _worker = new Thread(new ThreadStart(Run));
        _worker.Start();
        return true;
    }

    private static string Localize(string key, string defaultText, params string[] args)
    {
        Translator translator = AppRuntime.GetTranslator();
        // The search sections are set on each call before the key is translated; the translated
        // text is then formatted with args.
        translator.SetSearchSections(new string[]
        {
            string.Empty,
            StringTable.Get(1034133458),
            StringTable.Get(1034133411),
            StringTable.Get(1034126914)
        });
        return string.Format(AppRuntime.GetTranslator().Translate(key, defaultText), (object[])args);
    }

    private void Log(ProgressKind kind, string message)
    {
        // Copying the delegate first means a listener removed between the null check and the call
        // can't leave it null.
        LogCallback callback = _logCallback;
        if (callback != null)
            callback(kind, message);
    }

    private static BeltaTro.ProxyConfig ToConfig(ProxyEntry entry)
    {
        BeltaTro.ProxyConfig config = new BeltaTro.ProxyConfig();
        config.host = entry.Host;
        config.port = entry.Port;
        config.type = BeltaTro.ProxyType.UNKNOWN;

        // SOCKS4a is sent as SOCKS4, and any type not listed stays UNKNOWN.
        switch (entry.Type)
        {
            case ProxyUI.ProxyType.HTTP:
                config.type = BeltaTro.ProxyType.HTTP;
                break;
            case ProxyUI.ProxyType.HTTP_WEB:
                config.type = BeltaTro.ProxyType.HTTP_WEB;
                break;
            case ProxyUI.ProxyType.SOCKS4:
            case ProxyUI.ProxyType.SOCKS4a:
                config.type = BeltaTro.ProxyType.SOCKS4;
                break;
            case ProxyUI.ProxyType.SOCKS5:
                config.type = BeltaTro.ProxyType.SOCKS5;
                break;
        }

        // Authentication is flagged whenever the login is not the empty string.
        config.authRequired = entry.Login != string.Empty;
        config.login = entry.Login;
        config.password = entry.Password;
        return config;
    }

    private void Run()
    {
        string host;
        ushort port;
        List<BeltaTro.ProxyConfig> configs;

        Prepare(out host, out port, out configs);

        // On success the details argument is empty, whatever progress reported.
        if (Execute(host, port, configs))
        {
            NotifyStatus(StatusLevel.Success,
                Localize(StringTable.Get(1034126965), StringTable.Get(1034126946)),
                string.Empty);
            return;
        }

        // A cancelled run reports no status at all.
        if (_state != ChainState.Cancelled)
            ReportFailure(host);
    }

    private void ReportFailure(string host)
    {
        string hopHost = string.Empty;
        ProxyEntry hop = null;

        // The hop is named only when _hopIndex is within the chain; otherwise the host text stays
        // empty.
        if (_hopIndex >= 0 && _chain.Count > _hopIndex)
        {
            hop = _chain[_hopIndex];
            hopHost = hop.FullHost;
        }

        // This default message covers any state that the switch does not list.
        string message = Localize(StringTable.Get(1034126981), StringTable.Get(1034127033));
        StatusLevel level = StatusLevel.Error;

        switch (_state)
        {
            case ChainState.ProxyFailed:
                message = Localize(StringTable.Get(1034127023), StringTable.Get(1034127043), hopHost);
                break;
            case ChainState.ProxyNotFound:
                message = Localize(StringTable.Get(1034127103), StringTable.Get(1034127120),
                    hop != null ? hop.Host : string.Empty);
                break;
            case ChainState.DetectFailed:
                message = Localize(StringTable.Get(1034127115), StringTable.Get(1034127160), hopHost);
                break;
            case ChainState.Timeout:
                message = Localize(StringTable.Get(1034127187), StringTable.Get(1034127199));
                break;
            case ChainState.HostFailed:
                message = Localize(StringTable.Get(1034127203), StringTable.Get(1034127254), _target);
                break;
            case ChainState.HostNotFound:
                message = Localize(StringTable.Get(1034127293), StringTable.Get(1034127120), host);
                break;
            case ChainState.BadResponse:
                message = Localize(StringTable.Get(1034127277), StringTable.Get(1034127327), _target);
                // A bad response is the only failure reported as a warning rather than an error.
                level = StatusLevel.Warning;
                break;
            case ChainState.WebProxyNotAllowed:
                message = Localize(StringTable.Get(1034125331), StringTable.Get(1034125316));
                break;
        }

        NotifyStatus(level, message, _lastDetails);
    }

    private bool Execute(string host, ushort port, List<BeltaTro.ProxyConfig> configs)
    {
        // These are reset per run, so leftovers from an earlier run never reach ReportFailure.
        _hopIndex = 0;
        _lastDetails = string.Empty;
        lock (_sync)
        {
            // A cancel that arrived before the worker got here is kept.
            if (_state == ChainState.Cancelled)
                return false;
            _state = ChainState.Running;
        }

        bool result = false;

        if (_checkMode)
        {
            result = _checker.Check(configs, host, port);
        }
        else
        {
            // Detect mode requires a non-empty chain and tests its last entry. The type is reset
            // to UNKNOWN, and the switch reads config.type after Detect returns.
            ProxyEntry entry = _chain[_chain.Count - 1];
            BeltaTro.ProxyConfig config = configs[configs.Count - 1];
            config.type = BeltaTro.ProxyType.UNKNOWN;

            result = _checker.Detect(configs);

            if (result)
            {
                _state = ChainState.Succeeded;

                switch (config.type)
                {
                    case BeltaTro.ProxyType.HTTP:
                        entry.Type = ProxyUI.ProxyType.HTTP;
                        break;
                    case BeltaTro.ProxyType.SOCKS4:
                        entry.Type = ProxyUI.ProxyType.SOCKS4;
                        break;
                    case BeltaTro.ProxyType.SOCKS5:
                        entry.Type = ProxyUI.ProxyType.SOCKS5;
                        break;
                    case BeltaTro.ProxyType.HTTP_WEB:
                        // A detected web proxy becomes a failure when the configuration does not
                        // allow web proxies.
                        if (AppRuntime.GetConfiguration().AllowWebProxies())
                        {
                            entry.Type = ProxyUI.ProxyType.HTTP_WEB;
                        }
                        else
                        {
                            result = false;
                            _state = ChainState.WebProxyNotAllowed;
                        }
                        break;
                }
            }
            else if (_state == ChainState.Running)
            {
                _state = ChainState.DetectFailed;
            }
        }

        return result;
    }

    private void Prepare(out string host, out ushort port, out List<BeltaTro.ProxyConfig> configs)
    {
        try
        {
            // The trimmed target is parsed with a prefix taken from the string table; if it is not
            // a valid URI, the trimmed target becomes the host and the port is 80.
            Uri uri = new Uri(StringTable.Get(1034126882) + _target.Trim());
            host = uri.DnsSafeHost;
            port = (ushort)uri.Port;
        }
        catch (UriFormatException)
        {
            host = _target.Trim();
            port = 80;
        }

        configs = new List<BeltaTro.ProxyConfig>();
        foreach (ProxyEntry entry in _chain)
            configs.Add(ToConfig(entry));

        // The first log line names the first proxy, or the target host when the chain is empty.
        if (configs.Count > 0)
        {
            LogConnectToProxy(_chain[0].FullHost);
            return;
        }

        LogConnectToHost(host);
    }

    private void LogConnectToHost(string host)
    {
        Log(ProgressKind.ConnectToHost,
            Localize(StringTable.Get(1034125394), StringTable.Get(1034125381), host));
    }

    private void LogConnectToProxy(string proxyHost)
    {
        Log(ProgressKind.ConnectToProxy,
            Localize(StringTable.Get(1034125421), StringTable.Get(1034125471), proxyHost));
    }

    private void NotifyStatus(StatusLevel level, string message, string details)
    {
        StatusCallback callback = _statusCallback;
        if (callback != null)
            callback(level, message, details);
    }

    private void OnProgress(int hop, BeltaTro.ChainEvent chainEvent, string details)
    {
        lock (_sync)
        {
            // Events are ignored once a final state or a cancellation has been recorded.
            if (_state != ChainState.Running)
                return;

            int targetHop = 0;
            int firstHop = 1;

            // In check mode, hop 0 is the target and proxy hops count from 1. Detect mode has no
            // target, so the target marker moves to -2 and proxy hops count from 0.
            if (!_checkMode)
            {
                firstHop = targetHop;
                targetHop = -2;
            }

            _lastDetails = details;

            if (hop == targetHop)
            {
                switch (chainEvent)
                {
                    case BeltaTro.ChainEvent.Timeout:
                        _state = ChainState.Timeout;
                        break;
                    case BeltaTro.ChainEvent.ConnectFailed:
                        _state = ChainState.HostFailed;
                        break;
                    case BeltaTro.ChainEvent.ResolveFailed:
                        _state = ChainState.HostNotFound;
                        break;
                    case BeltaTro.ChainEvent.Success:
                        _state = ChainState.Succeeded;
                        break;
                    case BeltaTro.ChainEvent.BadResponse:
                        _state = ChainState.BadResponse;
                        break;
                }
                return;
            }

            // For hop -1, a failed connection marks the proxy failed with _hopIndex still 0, so
            // the report names the first entry.
            if (hop == -1)
            {
                if (chainEvent == BeltaTro.ChainEvent.Connected)
                {
                    if (_checkMode && _chain.Count <= 1)
                        LogConnectToHost(_target);
                }
                else if (chainEvent == BeltaTro.ChainEvent.ConnectFailed)
                {
                    _state = ChainState.ProxyFailed;
                }
            }
            else if (hop == firstHop || _chain != null && _chain.Count > 1)
            {
                // Converts the event's hop to a chain index, with hops 0 and 1 both mapping to 0.
                // In a three-proxy check, Connected at hop 2 gives index 1 and logs connecting to
                // _chain[2], while Connected at hop 3 gives index 2 and logs sending data.
                _hopIndex = hop > 0 ? hop - 1 : 0;

                switch (chainEvent)
                {
                    case BeltaTro.ChainEvent.Timeout:
                        _state = ChainState.Timeout;
                        break;
                    case BeltaTro.ChainEvent.RelayFailed:
                        // A relay failure at the last hop means the target failed. An earlier one
                        // blames the next proxy: in a chain of 3, a failure at hop 2 sets
                        // _hopIndex to 2.
                        if (hop == _chain.Count)
                        {
                            _state = ChainState.HostFailed;
                        }
                        else
                        {
                            _state = ChainState.ProxyFailed;
                            _hopIndex++;
                        }
                        break;
                    case BeltaTro.ChainEvent.ResolveFailed:
                        _state = ChainState.ProxyNotFound;
                        break;
                    case BeltaTro.ChainEvent.Connected:
                        if (_hopIndex + 1 >= _chain.Count)
                            Log(ProgressKind.SendData,
                                Localize(StringTable.Get(1034125498), StringTable.Get(1034125484)));
                        else
                            LogConnectToProxy(_chain[_hopIndex + 1].FullHost);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// On failure, details carry the text from the last progress event; on success they are empty.
    /// </summary>
    public delegate void StatusCallback(StatusLevel level, string message, string details);

    public enum ProgressKind
    {
        Success = 0,
        Failure = 1,
        ConnectToProxy = 2,
        ConnectToHost = 3,
        SendData = 4,
    }

    public delegate void LogCallback(ProgressKind kind, string message);

    public enum StatusLevel
    {
        Success = 0,
        Error = 1,
        Warning = 2,
    }
}
