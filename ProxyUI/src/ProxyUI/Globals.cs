/*
 * Keeps application-wide state in one static class: install and data folders, service
 * configuration, user settings, translator, rule and proxy lists, the service and the main proxy.
 * The static constructor builds all of them once, before first use. HasChanges is the shared dirty
 * flag: MainProxy and AddProxy set it, and raising it to true fires OnChanges. Helper methods look
 * up which rules use a proxy, fetch translated strings, and save the configuration before asking
 * the service to reconfigure.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Common;
using ProxyUI;

namespace ProxyUI
{
    static class Globals
    {
        static string appDir;
        static string dataDir;
        static ServiceConfig serviceConfig;
        static Settings settings;
        static Interfaces.ITranslator translator;
        static RuleList rules;
        static ProxyList proxies;
        static BeltaTroService service;
        static Proxy mainProxy;
        static bool hasChanges;

        public static string AppDir { get { return appDir; } }
        public static string DataDir { get { return dataDir; } }
        public static ServiceConfig ServiceConfig { get { return serviceConfig; } }
        public static Settings Settings { get { return settings; } }
        public static Interfaces.ITranslator Translator { get { return translator; } }
        public static RuleList Rules { get { return rules; } }
        public static ProxyList Proxies { get { return proxies; } }
        public static BeltaTroService Service { get { return service; } }
        public static Proxy MainProxy { 
            get { return mainProxy; } 
            set {
                // Any assignment, even of the same proxy, marks the state as changed.
                mainProxy = value;
                HasChanges = true;
            } 
        }

        public delegate void ChangesDelegate();
        public static event ChangesDelegate OnChanges;

        public static bool HasChanges { 
            get { return hasChanges; } 
            set { 
                hasChanges = value;
                // Listeners are told only when the flag becomes true; clearing it to false raises
                // no event.
                if (value && OnChanges != null)
                    OnChanges();
            } 
        }

        public static string HelpFile
        {
            get
            {
                string language = Settings.Language;
                // Only the first two letters are used, lowercased: "de-DE" gives "de" and the file
                // "BeltaTro_User's_Manual.de.chm".
                string lang = (language.Length >= 2 ? language.Substring(0,2) : language).ToLower();

                // An empty language falls back to English.
                if (lang == "")
                    lang = "en";

                string hfile = Path.Combine(AppDir,String.Format("BeltaTro_User's_Manual.{0}.chm", lang));

                // If the file for the chosen language is missing, the English path is returned
                // without checking that it exists.
                if ( ! File.Exists(hfile))
                    hfile = Path.Combine(AppDir, String.Format("BeltaTro_User's_Manual.{0}.chm", "en"));

                return hfile;
            }
        }

        static Globals()
        {
            // AppDir always ends in a backslash, so file names can be appended directly.
            appDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\";
            dataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" +
                        System.Windows.Forms.Application.CompanyName + "\\" + System.Windows.Forms.Application.ProductName + "\\";
            serviceConfig = new ServiceConfig();
            // Settings must exist before the translator, which reads Settings.Language.
            settings = new Settings();
            translator = new Common.TranslatorXML(AppDir + "/langs",Settings.Language);
            rules = new RuleList();
            proxies = new ProxyList();
            service = new BeltaTroService();
            mainProxy = null;
            hasChanges = false;
        }

        internal static Proxy AddProxy(Proxy proxy)
        {
            // A null proxy is not added and leaves HasChanges unchanged.
            if (proxy == null)
                return null;

            Proxies.Add(proxy);
            HasChanges = true;

            return proxy;
        }

        public static bool IsFreeProxy(Proxy proxy)
        {
            // A ProxyAgent is unwrapped to its BaseProxy, since rules list the base proxies.
            if (proxy is ProxyAgent) 
                proxy=((ProxyAgent)proxy).BaseProxy;

            // The proxy is free only if no rule lists it; rules with null Proxies are skipped.
            foreach (Rule rule in Rules)
                if (rule.Proxies != null && rule.Proxies.Contains(proxy))
                    return false;

            return true;
        }

        internal static RuleList GetRulesByProxy(Proxy proxy)
        {
            if (proxy is ProxyAgent) 
                proxy=((ProxyAgent)proxy).BaseProxy;

            var rulesList = new RuleList();

            foreach (Rule rule in Rules)
                if (rule.Proxies != null && rule.Proxies.Contains(proxy))
                    rulesList.Add(rule);

            return rulesList;
        }

        public static string GetString(string key, string def)
        {
            // The string tables are opened on every call before the lookup.
            Translator.OpenTables(new string[]{"","Strings"});
            return Translator.GetLangString(key, def);
        }

        public static string GetString(string key)
        {
            Translator.OpenTables(new string[]{"","Strings"});
            return Translator[key];
        }

        public static void SaveConfig()
        {
            try
            {
                serviceConfig.Save();
            }
            catch (Exception e)
            {
                // When saving fails, the error is shown and the method returns, so the service is
                // not reconfigured with an unsaved configuration.
                Message.Error("ESaveConfig", "Can't save setting file: \n%s", e.Message);
                return;
            }
            
            service.Reconfigure();
        }
    }
}
