/*
 * Holds process-wide shared objects in static fields and hands them out through getters: the
 * service host, settings, translator, rule list, entry list and launcher, plus the active profile
 * and a dirty flag. SetDirty(true) raises the stateChanged delegate, and handlers join or leave it
 * through synchronized methods. Rule lookups unwrap a chained hop to its inner entry and then scan
 * every profile in the rule list for that entry. StartServices starts the host first and reloads
 * rules only when that start did not throw.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal static class AppRuntime {
    /// <summary>
    /// Takes no arguments. SetDirty raises it only when the flag is set to true.
    /// </summary>
    public delegate void StateChangedHandler();

    /// <summary>
    /// Static fields are initialized in the order written: settings must come before translator,
    /// whose initializer calls GetConfiguration().
    /// </summary>
    private static string appPath = Path.GetDirectoryName(Application.ExecutablePath)
        + StringTable.Get(1034130452);
    /// <summary>
    /// Built from the common application data folder, the company name and the product name, each
    /// followed by the same table string that ends appPath.
    /// </summary>
    private static string dataPath = Environment.GetFolderPath(
        Environment.SpecialFolder.CommonApplicationData) + StringTable.Get(1034130452)
        + Application.CompanyName + StringTable.Get(1034130452)
        + Application.ProductName + StringTable.Get(1034130452);
    private static ServiceHost serviceHost = new ServiceHost();
    private static XmlSettings settings = new XmlSettings();
    /// <summary>
    /// This initializer also calls GetApplicationDirectory, so appPath must be declared above it as
    /// well as settings.
    /// </summary>
    private static Translator translator = new XmlDataStore(
        GetApplicationDirectory() + StringTable.Get(1034132074),
        GetConfiguration().GetLanguage());
    private static NamedEntryList rules = new NamedEntryList();
    private static ProxyList entryList = new ProxyList();
    private static RelayService launcher = new RelayService();
    /// <summary>
    /// Stays null until SetActiveProfile is called.
    /// </summary>
    private static ProxyEntry activeProfile = null;
    /// <summary>
    /// Set to true by SetActiveProfile and RegisterProfile. In the shown code it is cleared only by
    /// a caller passing false to SetDirty.
    /// </summary>
    private static bool dirty = false;
    private static StateChangedHandler stateChanged;

    /// <summary>
    /// Accepts version 6.2 and above. For example, 6.1 gives false, while 6.2 and 10.0 give true.
    /// </summary>
    public static bool IsWindows8OrLater() {
        return Environment.OSVersion.Version.Major > 6
            || Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 2;
    }

    public static string GetApplicationDirectory() {
        return appPath;
    }

    public static string GetApplicationDataFolder() {
        return dataPath;
    }

    public static ServiceHost GetServiceHost() {
        return serviceHost;
    }

    public static XmlSettings GetConfiguration() {
        return settings;
    }

    public static Translator GetTranslator() {
        return translator;
    }

    public static NamedEntryList GetRules() {
        return rules;
    }

    public static ProxyList GetEntryList() {
        return entryList;
    }

    public static RelayService GetLauncher() {
        return launcher;
    }

    public static ProxyEntry GetActiveProfile() {
        return activeProfile;
    }

    /// <summary>
    /// Marks the state dirty and fires the handlers even when the same entry is set again.
    /// </summary>
    public static void SetActiveProfile(ProxyEntry entry) {
        activeProfile = entry;
        SetDirty(true);
    }

    public static bool IsDirty() {
        return dirty;
    }

    /// <summary>
    /// Setting the flag to false changes it silently. Only true notifies the handlers.
    /// </summary>
    public static void SetDirty(bool value) {
        dirty = value;
        if (value && stateChanged != null) {
            stateChanged();
        }
    }

    /// <summary>
    /// A synchronized static method locks on the type, so concurrent add and remove calls run one
    /// at a time.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static void AddStateChanged(StateChangedHandler handler) {
        stateChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public static void RemoveStateChanged(StateChangedHandler handler) {
        stateChanged -= handler;
    }

    // 返回帮助文件的名称
    public static string GetHelpFilePath() {
        // A language such as "de-DE" becomes "de". A null value or a one-character value falls
        // back to the default code from the table. If no file exists for the chosen code, the
        // default-code name is used instead, and that returned path may still not exist.
        string langCode = GetConfiguration().GetLanguage();
        if (langCode != null && langCode.Length >= 2) {
            langCode = langCode.Substring(0, 2).ToLower();
        } else {
            langCode = string.Empty;
        }
        if (langCode == string.Empty) {
            langCode = StringTable.Get(1034131975);
        }
        string helpFileName = Path.Combine(GetApplicationDirectory()
            , string.Format(StringTable.Get(1034132016), langCode));
        if (!File.Exists(helpFileName)) {
            helpFileName = Path.Combine(GetApplicationDirectory()
                , string.Format(StringTable.Get(1034132016), StringTable.Get(1034131975)));
        }
        return helpFileName;
    }

    /// <summary>
    /// A null entry returns null and leaves the list and the flag untouched. Otherwise the entry is
    /// appended without a duplicate check, and the same instance is returned.
    /// </summary>
    internal static ProxyEntry RegisterProfile(ProxyEntry entry) {
        if (entry == null) {
            return null;
        }
        GetEntryList().Add(entry);
        SetDirty(true);
        return entry;
    }

    /// <summary>
    /// 查询代理服务器是否已被添加到代理组
    /// </summary>
    /// <param name="entry">待查询的代理服务器对象</param>
    /// <returns>true：未添加，false：已添加</returns>
    public static bool IsUnassigned(ProxyEntry entry) {
        // A chained hop is replaced by the entry it wraps, so membership is tested against the
        // wrapped proxy. Profiles whose Proxies is null are skipped, and the first match ends the
        // scan.
        if (entry is ChainedProxyHop) {
            entry = (entry as ChainedProxyHop).Inner();
        }
        foreach (ProxyProfile profile in GetRules()) {
            if (profile.Proxies != null && profile.Proxies.Contains(entry)) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Uses the same unwrapping as IsUnassigned but collects every matching profile. It returns an
    /// empty list when none match.
    /// </summary>
    internal static NamedEntryList GetListsContaining(ProxyEntry entry) {
        if (entry is ChainedProxyHop) {
            entry = (entry as ChainedProxyHop).Inner();
        }
        NamedEntryList result = new NamedEntryList();
        foreach (ProxyProfile profile in GetRules()) {
            if (profile.Proxies != null && profile.Proxies.Contains(entry)) {
                result.Add(profile);
            }
        }
        return result;
    }

    /// <summary>
    /// The shared translator's XPath template is reset before each lookup. This overload passes a
    /// default text to SelectText.
    /// </summary>
    public static string GetString(string key, string defaultText) {
        Translator store = GetTranslator();
        store.SetXPathTemplate(new string[] { string.Empty, StringTable.Get(1034133458) });
        return GetTranslator().SelectText(key, defaultText);
    }

    /// <summary>
    /// Same template reset, but it uses GetText, which takes no default.
    /// </summary>
    public static string GetString(string key) {
        Translator store = GetTranslator();
        store.SetXPathTemplate(new string[] { string.Empty, StringTable.Get(1034133458) });
        return GetTranslator().GetText(key);
    }

    /// <summary>
    /// If Start throws, an error box shows the exception message and the method returns without
    /// reloading rules. The exception is not rethrown.
    /// </summary>
    public static void StartServices() {
        try {
            GetServiceHost().Start();
        } catch (Exception ex) {
            MessageBoxes.ShowError(StringTable.Get(1034132053), StringTable.Get(1034132039),
                new object[] { ex.Message });
            return;
        }
        GetLauncher().ReloadRules();
    }
}
