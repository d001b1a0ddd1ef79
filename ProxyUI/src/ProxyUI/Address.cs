/*
 * Holds one address entry as a kind plus one or two host strings, and parses a single text line
 * into such an entry. Parse normalises each IP part through IPAddress, and FullHost joins the
 * parts back into display text according to the kind.
 */
using System;
using System.Net;

namespace ProxyUI
{
    class Address
    {
        private AddressType type;
        /// <summary>
        /// Host, Host1 and FullHost all read host1; Mask, Host2 and FullHost read host2, whose
        /// meaning depends on type.
        /// </summary>
        private string host1 = "";
        private string host2 = "";

        public Address()
        {
        }
        public Address(AddressType type, string host1, string host2)
        {
            this.type = type;
            this.host1 = host1;
            this.host2 = host2;
        }
        public Address(Address adr)
        {
            type = adr.type;
            host1 = adr.host1;
            host2 = adr.host2;
        }

        internal AddressType Type { get { return type; } set { type = value; } }
        public string Host { get { return host1; } set { host1 = value; } }
        public string FullHost
        {
            get
            {
                switch (type)
                {
                    case AddressType.DomainName:
                        return host1;
                    case AddressType.Single:
                        return host1;
                    case AddressType.Range:
                        return host1 + " - " + host2; ;
                    case AddressType.Mask:
                        return host1 + " / " + host2;
                    case AddressType.Network:
                        return host1 + "/" + host2;
                    default:
                        return "";
                }
            }
        }
        public string Host1 { get { return host1; } set { host1 = value; } }
        public string Host2 { get { return host2; } set { host2 = value; } }
        public bool IsDomainName { get { return type == AddressType.DomainName; } }
        public bool IsRange { get { return type == AddressType.Range; } }
        public bool IsMask { get { return type == AddressType.Mask; } }
        public bool IsNetwork { get { return type == AddressType.Network; } }
        public string Mask { get { return host2; } }

        public static Address Parse(string s)
        {
            int cidx;

            // Text after the first ';' is a trailing comment and is dropped before any other
            // parsing.
            if ((cidx = s.IndexOf(';')) >= 0)
                s = s.Substring(0, cidx);
            s = s.Trim();
            if (s == "")
                return null;

            AddressType type = AddressType.Single;
            string host1 = s;
            string host2 = "";
            string[] hosts = s.Split('/');
            // More than one '/' means the line is malformed.
            if (hosts.Length > 2)
                return null;

            if (hosts.Length == 2)
            {
                type = AddressType.Network;
                host1 = hosts[0].Trim();
                host2 = hosts[1].Trim();
                byte mask;
                // The prefix only has to fit in a byte (0 to 255), and reprinting it normalises
                // forms such as "024" to "24".
                if (byte.TryParse(host2, out mask))
                    host2 = mask.ToString();
                else
                    return null;
            }
            else
            {
                hosts = s.Split('-');
                if (hosts.Length > 2)
                    return null;
                if (hosts.Length == 2)
                {
                    type = AddressType.Range;
                    host1 = hosts[0].Trim();
                    host2 = hosts[1].Trim();
                    IPAddress ipMask;
                    // The range end must itself be an IP address and is stored in its normalised
                    // text form.
                    if (IPAddress.TryParse(host2, out ipMask))
                        host2 = ipMask.ToString();
                    else
                        return null;
                }
            }
            IPAddress newHostIp;

            // In every kind the first part must be an IP address, so a host name such as
            // "example.com" yields null.
            if (IPAddress.TryParse(host1, out newHostIp))
            {
                host1 = newHostIp.ToString();
                return new Address(type, host1, host2);
            }
            return null;
        }
    }
}
