using System;
using System.Collections.Generic;

namespace ProxyUI
{
    /// <summary>
    /// One socket mapping of a rule: the exit endpoint a socket is sent to, written as
    /// "scheme://host:port" with the scheme socks5, http or http_web.
    /// </summary>
    class ForwardRule
    {
        private ProxyType type;
        private string endpoint = "";

        public ForwardRule(ProxyType type, string endpoint)
        {
            this.type = type;
            this.endpoint = endpoint;
        }

        /// <summary>
        /// host:port of the exit.
        /// </summary>
        public string Endpoint { get { return endpoint; } }
        public string Url { get { return type.ToString().ToLower() + "://" + endpoint; } }
        public bool IsHttp { get { return type == ProxyType.HTTP; } }
        public bool IsHttpWeb { get { return type == ProxyType.HTTP_WEB; } }

        /// <summary>
        /// Returns null for an unknown scheme, an empty host or a port that is not 1-65535.
        /// </summary>
        public static ForwardRule Parse(string s)
        {
            int sidx = s.IndexOf("://");
            if (sidx < 0)
                return null;

            ProxyType type;
            switch (s.Substring(0, sidx).ToLower())
            {
                case "socks5":
                    type = ProxyType.SOCKS5;
                    break;
                case "http":
                    type = ProxyType.HTTP;
                    break;
                case "http_web":
                    type = ProxyType.HTTP_WEB;
                    break;
                default:
                    return null;
            }

            string hostPort = s.Substring(sidx + 3).Trim();
            int pidx = hostPort.LastIndexOf(':');
            ushort port;
            if (pidx <= 0 || !ushort.TryParse(hostPort.Substring(pidx + 1), out port) || port == 0)
                return null;

            return new ForwardRule(type, hostPort.Substring(0, pidx) + ":" + port);
        }
    }

    class ForwardRuleList : List<ForwardRule>
    {
    }
}
