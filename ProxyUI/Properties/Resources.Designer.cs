namespace ProxyUI.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ProxyUI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Icon BeltaTro
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("BeltaTro"); }
        }

        internal static global::System.Drawing.Bitmap BeltaTro_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BeltaTro_m"); }
        }

        internal static global::System.Drawing.Bitmap config
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("config"); }
        }

        internal static global::System.Drawing.Bitmap empty
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("empty"); }
        }

        internal static global::System.Drawing.Bitmap rules
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("rules"); }
        }

        internal static global::System.Drawing.Bitmap proxies
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("proxies"); }
        }

        internal static global::System.Drawing.Bitmap add_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("add_m"); }
        }

        internal static global::System.Drawing.Bitmap edit_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("edit_m"); }
        }

        internal static global::System.Drawing.Bitmap delete_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete_m"); }
        }

        internal static global::System.Drawing.Bitmap up_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("up_m"); }
        }

        internal static global::System.Drawing.Bitmap down_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("down_m"); }
        }

        internal static global::System.Drawing.Bitmap apply_vista_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("apply_vista_32x32"); }
        }

        internal static global::System.Drawing.Bitmap stop_vista_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("stop_vista_32x32"); }
        }

        internal static global::System.Drawing.Bitmap add_app_file_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("add_app_file_m"); }
        }

        internal static global::System.Drawing.Bitmap add_app_run_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("add_app_run_m"); }
        }

        internal static global::System.Drawing.Bitmap app_file_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("app_file_m"); }
        }

        internal static global::System.Drawing.Bitmap app_run_m
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("app_run_m"); }
        }

        internal static string WebSite
        {
            get { return ResourceManager.GetString("WebSite"); }
        }

        internal static string EMailTemplate
        {
            get { return ResourceManager.GetString("EMailTemplate"); }
        }

        internal static string Version
        {
            get { return ResourceManager.GetString("Version"); }
        }

        internal static string NoEMail
        {
            get { return ResourceManager.GetString("NoEMail"); }
        }
    }
}
