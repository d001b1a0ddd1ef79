/*
 * Describes one program by its path, deriving the display name, folder and icon from that path
 * whenever it is set.
 */
using System.Drawing;

namespace ProxyUI
{
    class Application
    {
        ApplicationIcon icon;
        string name = "";
        string path = "";
        string folder = "";

        /// <summary>
        /// Goes through the Path setter so name, folder and icon are filled in.
        /// </summary>
        public Application(string path)
        {
            Path = path;
        }
        public Application(Application app)
        {
            path = app.path;
            name = app.name;
            folder = app.folder;
            icon = app.icon;
        }

        /// <summary>
        /// Name can be overwritten, but setting Path afterwards replaces it with the file name
        /// again.
        /// </summary>
        public string Name { get { return name; } set { name = value; } }
        public string Path
        {
            get { return path; }
            // Each assignment extracts the icon again and recomputes name and folder, for example
            // "C:\Apps\tool.exe" gives name "tool.exe" and folder "C:\Apps".
            set
            { 
                path = value;
                icon = IconExtractor.GetApplicationIcon(value);
                name = System.IO.Path.GetFileName(path);
                folder = System.IO.Path.GetDirectoryName(path);
            }
        }
        public string Folder { get { return folder; } }
        public Bitmap Icon { get { return icon.LargeIcon; } }
        public Bitmap SmallIcon { get { return icon.SmallIcon; } }
    }
}
