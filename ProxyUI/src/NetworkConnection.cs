/*
 * Represents one monitored network connection for display. It holds the fixed data given at
 * construction, such as the application, rule, destination, process and start time. It also tracks
 * cumulative byte counts, whose deltas feed a TransferMeter for speeds. Most string properties
 * pick among fallbacks: a Metro app entry over the executable, host name over IP, and forced,
 * rule, or label for the rule and proxy text. The process user is looked up lazily and cached.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.ConstrainedExecution;

class NetworkConnection
{
    private uint _Id;                   // 连接Id
    private AppInfo _Application;       // 文件信息
    private ApplicationIdEntry _MetroApp;            // Metro程序信息
    private ProxyProfile _Rule;                 // 指定使用的规则
    private string _ruleLabel;          // 使用的普通规则名称
    private string _proxyLabel;         // 代理名称
    bool _IsForced;                     // 是否强制代理
    private DateTime _StartTime;        // 开始时间
    private string _DestString;         // 目标服务器名称
    private string _DestIP;             // 目标服务器IP
    private ushort _DestPort;           // 目标服务器端口
    private int _PID;                   // 进程ID
    private Account _User;                 // 用户信息
    private ulong _BytesIn;             // 入流量
    private ulong _BytesOut;            // 出流量
    private TransferMeter _Speed;               // 速度计算器

    public NetworkConnection(uint Id, AppInfo Application, ProxyProfile Rule,
        string DestIP, string DestHost, ushort DestPort, int PID,
        ulong BytesIn, ulong BytesOut, DateTime Time)
    {
        _Id = Id;
        _Application = Application;
        _Rule = Rule;
        _DestIP = DestIP;
        _DestString = DestHost;
        _DestPort = DestPort;
        _PID = PID;
        _BytesIn = BytesIn;
        _BytesOut = BytesOut;
        _StartTime = Time;
        // The meter starts at the connection's start time, and the counters given here become the
        // baseline for the first update.
        _Speed = new TransferMeter(Time);
    }

    /// <summary>
    /// Passes the growth since the last call to the meter, then stores the new totals. For example,
    /// totals going from 1000 in to 1500 in sample 500.
    /// </summary>
    public void UpdateTraffic(ulong BytesIn, ulong BytesOut)
    {
        _Speed.Sample(BytesIn - _BytesIn, BytesOut - _BytesOut);
        _BytesIn = BytesIn;
        _BytesOut = BytesOut;
    }

    public uint Id
    {
        get
        {
            return _Id;
        }
    }

    public AppItem Application
    {
        get
        {
            return _Application;
        }
    }

    public ApplicationIdEntry MetroApp
    {
        get
        {
            return _MetroApp;
        }
        set
        {
            _MetroApp = value;
        }
    }

    public bool Forced
    {
        get
        {
            return _IsForced;
        }
        set
        {
            _IsForced = value;
        }
    }

    public ProxyProfile Rule
    {
        get
        {
            return _Rule;
        }
    }

    public string RuleName
    {
        get
        {
            // A forced connection shows the localized forced text, even when a rule is set. After
            // that come the rule's name, then the plain label.
            if (_IsForced)
                return AppRuntime.GetString("ConnectionClass_Forced");
            if (_Rule != null)
                return _Rule.Name;
            return _ruleLabel;
        }
    }

    public string RuleLabel
    {
        get
        {
            return _ruleLabel;
        }
        set
        {
            _ruleLabel = value;
        }
    }

    public string ProxyLabel
    {
        get
        {
            return _proxyLabel;
        }
        set
        {
            _proxyLabel = value;
        }
    }

    public DateTime StartTime
    {
        get
        {
            return _StartTime;
        }
        set
        {
            _StartTime = value;
        }
    }

    public string StartDateString
    {
        get
        {
            return _StartTime.ToShortDateString();
        }
    }

    public string StartString
    {
        get
        {
            // Today's connections show only the time. Older ones show month, day, hour, minute and
            // second, with no year.
            if (_StartTime.Date == DateTime.Today)
                return StartTimeString;
            return _StartTime.ToString("M月d日 H時m分s秒");
        }
    }

    public string StartTimeString
    {
        get
        {
            return _StartTime.ToLongTimeString();
        }
    }

    public string TimeString
    {
        get
        {
            TimeSpan Span = DateTime.Now - _StartTime;
            // Milliseconds are dropped before formatting. For example, 1 day 2:03:04.567 becomes
            // "1.02:03:04".
            Span = new TimeSpan(Span.Days, Span.Hours, Span.Minutes, Span.Seconds, 0);
            return Span.ToString();
        }
    }

    public Bitmap AppIcon
    {
        get
        {
            // The Metro app's icon is used only when it has one; otherwise the executable's icon
            // is used.
            if (_MetroApp != null && _MetroApp.SmallIcon != null)
                return _MetroApp.SmallIcon;
            return _Application.SmallIcon;
        }
    }

    public string AppName
    {
        get
        {
            if (_MetroApp != null)
                return _MetroApp.Name;
            return _Application.Name;
        }
    }

    public string AppPath
    {
        get
        {
            if(_MetroApp != null)
                return _MetroApp.Folder;
            return _Application.GetFolderPath();
        }
    }

    public string AppId
    {
        get
        {
            if (_MetroApp != null)
                return _MetroApp.GetPackageFamilyName();
            return null;
        }
        set
        {
            // The setter parses the value. If that succeeds, it builds an app entry that reuses
            // the executable's icons; if not, it clears the entry.
            IconResourceInfo name = IconResourceInfo.FromPath(value);
            if(name != null)
                _MetroApp = new ApplicationIdEntry(name, _Application.Icon, _Application.SmallIcon);
            else
                _MetroApp = null;
        }
    }

    public Bitmap ExecutableIcon
    {
        get
        {
            return _Application.Icon;
        }
    }

    public string ExecutableName
    {
        get
        {
            return _Application.Name;
        }
    }

    public string ExecutablePath
    {
        get
        {
            return _Application.GetFolderPath();
        }
    }

    public string MetroAppName
    {
        get
        {
            if (_MetroApp != null)
            {
                return _MetroApp.Name;
            }
            return null;
        }
    }

    public ulong BytesIn
    {
        get
        {
            return _BytesIn;
        }
    }

    public ulong BytesOut
    {
        get
        {
            return _BytesOut;
        }
    }

    public ulong SpeedIn
    {
        get
        {
            return _Speed.GetInRate();
        }
    }

    public ulong SpeedOut
    {
        get
        {
            return _Speed.GetOutRate();
        }
    }

    public ulong Speed
    {
        get
        {
            // Speed is the sum of the incoming and outgoing rates reported by the meter.
            return SpeedIn + SpeedOut;
        }
    }

    public string DestHost
    {
        get
        {
            // The IP is the fallback whenever no host name was given.
            if (!string.IsNullOrEmpty(_DestString))
                return _DestString;
            return _DestIP;
        }
    }

    public string DestIP
    {
        get
        {
            return _DestIP;
        }
    }

    public ushort DestPort
    {
        get
        {
            return _DestPort;
        }
    }

    public Account User
    {
        get
        {
            // The lookup is cached. A failure logs the error and caches UnknownUser, so it is not
            // tried again; a null result is looked up again on the next read.
            if (_User == null)
            {
                try
                {
                    _User = Account.GetProcessUser(_PID);
                }
                catch (Exception e)
                {
                    Trace.WriteLine("ConnectionClass_GetUserInfoError" + e.Message);
                    _User = Account.UnknownUser;
                }
            }
            return _User;
        }
    }

    public string UserName
    {
        get
        {
            Account User = this.User;
            if (User != null)
                return User.Name;
            return string.Empty;
        }
    }

    public string ProxyStr
    {
        get
        {
            // A rule's proxy list takes precedence. Without a rule, the proxy label is used, or
            // the localized direct text when no label is set.
            if(_Rule == null)
            {
                if(_proxyLabel == null)
                    return AppRuntime.GetString("Proxy_Direct");
                return _proxyLabel;
            }
            return _Rule.ProxiesString;
        }
    }
}
