/*
 * A named list of Application entries with lookup by path and add-if-missing, built either by
 * sharing existing Application objects or by copying them.
 */
using System;
using System.Collections.Generic;

namespace ProxyUI
{
    class AppList : List<Application>
    {
        private string name = "";
        public AppList()
        {
        }
        public AppList(IEnumerable<Application> collection) : base(collection)
        {
        }
        /// <summary>
        /// With cloneApplications false the new list holds the same Application instances as
        /// collection; with true it holds copies.
        /// </summary>
        public AppList(IEnumerable<Application> collection, bool cloneApplications)
        {
            if (!cloneApplications)
            {
                base.AddRange(collection);
                return;
            }
            foreach (Application app in collection)
                Add(new Application(app));
        }

        /// <summary>
        /// Case-insensitive match by lowercasing both sides; returns the first match or null.
        /// </summary>
        public Application GetAppByPath(string path)
        {
            path = path.ToLower();
            foreach (Application app in this)
                if (app.Path.ToLower() == path)
                    return app;
            return null;
        }
        /// <summary>
        /// Returns the existing entry for path if one matches case-insensitively, otherwise
        /// creates, appends and returns a new one, so repeated calls never add duplicates.
        /// </summary>
        public Application AddUnique(string path)
        {
            Application newApp = GetAppByPath(path);
            if (newApp == null)
            {
                newApp = new Application(path);
                Add(newApp);
            }
            return newApp;
        }
        /// <summary>
        /// Copies each Application, but the new list's Name stays empty.
        /// </summary>
        public AppList Clone()
        {
            return new AppList(this, true);
        }

        public string Name { get { return name; } set { name = value; } }

        public override string ToString()
        {
            return name;
        }
    }
}
