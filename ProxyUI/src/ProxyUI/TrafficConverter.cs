/*
 * Formats a byte count as a short string with a binary unit suffix.
 */
using System;

namespace ProxyUI
{
    static class TrafficConverter
    {
        static string[] degrees = new string[] { " B", " KB", " MB", " GB", " TB", " PB", " EB" };
        /// <summary>
        /// Divides by 1024 while the rounded value is 1000 or more, so 1536 gives "1.5 KB" and 1000
        /// gives "0.98 KB", which uses two significant digits because it is below 1.
        /// </summary>
        public static string ToString(UInt64 bytes)
        {
            double val = (double)bytes;
            int idx = 0;
            for (; Convert.ToUInt64(val) >= 1000 && idx < degrees.Length; val /= 1024, idx++) ;
            string fmt = "G3";
            if (val < 1)
                fmt = "G2";
            return val.ToString(fmt) + degrees[idx];
        }
    }
}
