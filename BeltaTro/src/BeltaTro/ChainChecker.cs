using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace BeltaTro
{
    public enum ProxyType { Auto, SOCKS4, SOCKS5, HTTP, HTTP_WEB }

    public enum ChainEvent { ProxyConnected, ProxyConnectError, ConnectError, HandshakeError, HostError, DestinationConnected, DestinationNotHTTP }

    public delegate void ProgressHandler(int linkNumber, ChainEvent chainEvent, string message);

    public class ProxyConfig
    {
        public string host;
        public ushort port;
        public ProxyType type;
        public bool authRequired;
        public string login;
        /// <summary>Protected with ProtectedData (machine scope) and base64, as the password box stores it.</summary>
        public string password;
    }

    /// <summary>
    /// Connects through a chain of proxies and reports each step. Link -1 is the connection to the
    /// first proxy, link k (1..n) the k-th proxy and its connection onward, link 0 the destination;
    /// while detecting, the proxy being detected reports on link 0.
    /// </summary>
    public class ChainChecker
    {
        // Each read and write waits at most this long, so a server that keeps silent ends the step.
        private const int Timeout = 10000;

        private static readonly byte[] entropy = { 0, 0, 0, 0, 0, 0, 0 };

        // HTTP first: SOCKS servers close at once on its first byte, while an HTTP proxy would wait
        // for the end of a line after SOCKS bytes.
        private static readonly ProxyType[] probeOrder = { ProxyType.HTTP, ProxyType.SOCKS5, ProxyType.SOCKS4 };

        private ProgressHandler handler;

        private TcpClient client;

        private bool aborted;

        public ChainChecker(ProgressHandler handler)
        {
            this.handler = handler;
        }

        public bool Check(List<ProxyConfig> chain, string host, ushort port)
        {
            this.aborted = false;
            for (int i = 0; i < chain.Count; i++)
            {
                if (chain[i].type == ProxyType.Auto && !this.Probe(chain, i, i + 1))
                {
                    return false;
                }
            }
            int n = chain.Count;
            // A web proxy cannot tunnel, so the request to the destination goes to it as an absolute URL.
            bool web = n > 0 && chain[n - 1].type == ProxyType.HTTP_WEB;
            NetworkStream stream = web ? this.Open(chain, n - 1, chain[n - 1].host, chain[n - 1].port, n, true) : this.Open(chain, n, host, port, 0, false);
            if (stream == null)
            {
                return false;
            }
            try
            {
                string target = host + ":" + port;
                if (web)
                {
                    Send(stream, "GET http://" + target + "/ HTTP/1.0\r\nHost: " + target + "\r\n" + Authorization(chain[n - 1]) + "\r\n");
                }
                else
                {
                    Send(stream, "GET / HTTP/1.0\r\nHost: " + target + "\r\n\r\n");
                }
                string line = ReadLine(stream);
                if (web)
                {
                    ChainEvent result = HttpResult(line);
                    if (result != ChainEvent.ProxyConnected)
                    {
                        this.ReportFailure(n, result, host, 0, line);
                        return false;
                    }
                    this.Report(n, ChainEvent.ProxyConnected, line);
                }
                if (!line.StartsWith("HTTP/"))
                {
                    this.Report(0, ChainEvent.DestinationNotHTTP, line);
                    return false;
                }
                this.Report(0, ChainEvent.DestinationConnected, line);
                return true;
            }
            catch (Exception e)
            {
                this.Report(0, ChainEvent.DestinationNotHTTP, e.Message);
                return false;
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>Finds the type of the last proxy of the chain and writes it into its type.</summary>
        public bool Detect(List<ProxyConfig> chain)
        {
            this.aborted = false;
            for (int i = 0; i < chain.Count - 1; i++)
            {
                if (chain[i].type == ProxyType.Auto && !this.Probe(chain, i, i + 1))
                {
                    return false;
                }
            }
            return this.Probe(chain, chain.Count - 1, 0);
        }

        public void Abort()
        {
            lock (this)
            {
                this.aborted = true;
                if (this.client != null)
                {
                    this.client.Close();
                }
            }
        }

        private void Report(int link, ChainEvent chainEvent, string message)
        {
            this.handler(link, chainEvent, message);
        }

        /// <summary>
        /// A proxy that could not connect onward says little about why; a name that does not resolve
        /// here either is reported as a host error of the next link.
        /// </summary>
        private void ReportFailure(int link, ChainEvent chainEvent, string nextHost, int nextLink, string message)
        {
            if (chainEvent == ChainEvent.ProxyConnectError && !Resolves(nextHost))
            {
                this.Report(nextLink, ChainEvent.HostError, message);
                return;
            }
            this.Report(link, chainEvent, message);
        }

        private static bool Resolves(string host)
        {
            try
            {
                return Dns.GetHostAddresses(host).Length > 0;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>Tries each protocol on the proxy chain[index] and sets the type of the first that answers.</summary>
        private bool Probe(List<ProxyConfig> chain, int index, int link)
        {
            ProxyConfig proxy = chain[index];
            foreach (ProxyType type in probeOrder)
            {
                NetworkStream stream = this.Open(chain, index, proxy.host, proxy.port, link, true);
                if (stream == null)
                {
                    return false;
                }
                try
                {
                    ProxyType found = Identify(stream, type, proxy);
                    if (found != ProxyType.Auto)
                    {
                        proxy.type = found;
                        return true;
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    this.Close();
                }
                if (this.aborted)
                {
                    return false;
                }
            }
            return false;
        }

        private static ProxyType Identify(NetworkStream stream, ProxyType type, ProxyConfig proxy)
        {
            switch (type)
            {
            case ProxyType.HTTP:
            {
                // The proxy is asked to connect to itself; one that refuses the method serves web requests only.
                Send(stream, "CONNECT " + proxy.host + ":" + proxy.port + " HTTP/1.0\r\n\r\n");
                string line = ReadLine(stream);
                if (!line.StartsWith("HTTP/"))
                {
                    return ProxyType.Auto;
                }
                int code = StatusCode(line);
                return (code == 405 || code == 501) ? ProxyType.HTTP_WEB : ProxyType.HTTP;
            }
            case ProxyType.SOCKS5:
            {
                stream.Write(new byte[] { 5, 1, 0 }, 0, 3);
                return (ReadBytes(stream, 2)[0] == 5) ? ProxyType.SOCKS5 : ProxyType.Auto;
            }
            default:
            {
                Socks4Request(stream, proxy.host, proxy.port, "");
                byte[] reply = ReadBytes(stream, 8);
                return (reply[0] == 0 && reply[1] >= 0x5A && reply[1] <= 0x5D) ? ProxyType.SOCKS4 : ProxyType.Auto;
            }
            }
        }

        /// <summary>
        /// Connects through the first count proxies of the chain to host:port and returns the stream,
        /// or null after reporting the failure. targetLink is the link of host:port; toProxy tells that
        /// host:port is a proxy.
        /// </summary>
        private NetworkStream Open(List<ProxyConfig> chain, int count, string host, ushort port, int targetLink, bool toProxy)
        {
            string firstHost = (count > 0) ? chain[0].host : host;
            ushort firstPort = (count > 0) ? chain[0].port : port;
            int connectLink = (count > 0 || toProxy) ? -1 : 0;
            IPAddress[] addresses;
            try
            {
                addresses = Dns.GetHostAddresses(firstHost);
            }
            catch (SocketException e)
            {
                this.Report((count > 0) ? 1 : targetLink, ChainEvent.HostError, e.Message);
                return null;
            }
            TcpClient tcp = new TcpClient();
            lock (this)
            {
                if (this.aborted)
                {
                    return null;
                }
                this.client = tcp;
            }
            try
            {
                tcp.Connect(addresses, firstPort);
            }
            catch (Exception e)
            {
                this.Close();
                this.Report(connectLink, ChainEvent.ConnectError, e.Message);
                return null;
            }
            if (connectLink == -1)
            {
                this.Report(-1, ChainEvent.ProxyConnected, firstHost + ":" + firstPort);
            }
            NetworkStream stream = tcp.GetStream();
            stream.ReadTimeout = Timeout;
            stream.WriteTimeout = Timeout;
            for (int i = 0; i < count; i++)
            {
                bool last = (i == count - 1);
                string nextHost = last ? host : chain[i + 1].host;
                ushort nextPort = last ? port : chain[i + 1].port;
                string message;
                ChainEvent result;
                try
                {
                    result = Connect(stream, chain[i], nextHost, nextPort, out message);
                }
                catch (Exception e)
                {
                    result = ChainEvent.ConnectError;
                    message = e.Message;
                }
                if (result != ChainEvent.ProxyConnected)
                {
                    this.Close();
                    this.ReportFailure(i + 1, result, nextHost, last ? targetLink : i + 2, message);
                    return null;
                }
                this.Report(i + 1, ChainEvent.ProxyConnected, message);
            }
            return stream;
        }

        /// <summary>
        /// Logs in to the proxy at the other end of the stream and asks it to connect to host:port:
        /// ProxyConnected on success, HandshakeError when the login is refused, ProxyConnectError when
        /// the proxy cannot connect.
        /// </summary>
        private static ChainEvent Connect(NetworkStream stream, ProxyConfig proxy, string host, ushort port, out string message)
        {
            switch (proxy.type)
            {
            case ProxyType.SOCKS5:
                return Socks5Connect(stream, proxy, host, port, out message);
            case ProxyType.SOCKS4:
            {
                Socks4Request(stream, host, port, proxy.authRequired ? proxy.login : "");
                byte[] reply = ReadBytes(stream, 8);
                message = "SOCKS4 reply " + reply[1];
                if (reply[1] == 0x5A)
                {
                    return ChainEvent.ProxyConnected;
                }
                return (reply[1] == 0x5D) ? ChainEvent.HandshakeError : ChainEvent.ProxyConnectError;
            }
            default:
            {
                // A web proxy in the middle of a chain is asked to tunnel as well.
                string target = host + ":" + port;
                Send(stream, "CONNECT " + target + " HTTP/1.0\r\nHost: " + target + "\r\n" + Authorization(proxy) + "\r\n");
                message = ReadLine(stream);
                // The headers are read up to the empty line, so the tunnel starts clean.
                while (ReadLine(stream) != "")
                {
                }
                return HttpResult(message);
            }
            }
        }

        private static ChainEvent Socks5Connect(NetworkStream stream, ProxyConfig proxy, string host, ushort port, out string message)
        {
            byte[] methods = proxy.authRequired ? new byte[] { 5, 2, 0, 2 } : new byte[] { 5, 1, 0 };
            stream.Write(methods, 0, methods.Length);
            byte[] reply = ReadBytes(stream, 2);
            message = "SOCKS5 method " + reply[1];
            if (reply[0] != 5)
            {
                throw new IOException("Not a SOCKS5 reply");
            }
            if (reply[1] == 0xFF)
            {
                return ChainEvent.HandshakeError;
            }
            if (reply[1] == 2)
            {
                byte[] login = Encoding.UTF8.GetBytes(proxy.login);
                byte[] password = Encoding.UTF8.GetBytes(Unprotect(proxy.password));
                MemoryStream auth = new MemoryStream();
                auth.WriteByte(1);
                auth.WriteByte((byte)login.Length);
                auth.Write(login, 0, login.Length);
                auth.WriteByte((byte)password.Length);
                auth.Write(password, 0, password.Length);
                stream.Write(auth.ToArray(), 0, (int)auth.Length);
                reply = ReadBytes(stream, 2);
                message = "SOCKS5 login status " + reply[1];
                if (reply[1] != 0)
                {
                    return ChainEvent.HandshakeError;
                }
            }
            MemoryStream request = new MemoryStream();
            request.Write(new byte[] { 5, 1, 0 }, 0, 3);
            IPAddress address;
            if (IPAddress.TryParse(host, out address))
            {
                byte[] bytes = address.GetAddressBytes();
                request.WriteByte((byte)((bytes.Length == 4) ? 1 : 4));
                request.Write(bytes, 0, bytes.Length);
            }
            else
            {
                byte[] name = Encoding.ASCII.GetBytes(host);
                request.WriteByte(3);
                request.WriteByte((byte)name.Length);
                request.Write(name, 0, name.Length);
            }
            request.WriteByte((byte)(port >> 8));
            request.WriteByte((byte)port);
            stream.Write(request.ToArray(), 0, (int)request.Length);
            reply = ReadBytes(stream, 4);
            message = "SOCKS5 reply " + reply[1];
            // The bound address that ends the reply is read and dropped.
            int length = (reply[3] == 1) ? 4 : ((reply[3] == 4) ? 16 : ReadBytes(stream, 1)[0]);
            ReadBytes(stream, length + 2);
            return (reply[1] == 0) ? ChainEvent.ProxyConnected : ChainEvent.ProxyConnectError;
        }

        /// <summary>SOCKS4 connect request; a name that is not an address is sent the SOCKS4a way.</summary>
        private static void Socks4Request(NetworkStream stream, string host, ushort port, string userId)
        {
            MemoryStream request = new MemoryStream();
            request.WriteByte(4);
            request.WriteByte(1);
            request.WriteByte((byte)(port >> 8));
            request.WriteByte((byte)port);
            IPAddress address;
            bool named = !IPAddress.TryParse(host, out address);
            byte[] ip = named ? new byte[] { 0, 0, 0, 1 } : address.GetAddressBytes();
            request.Write(ip, 0, 4);
            byte[] user = Encoding.ASCII.GetBytes(userId + "\0");
            request.Write(user, 0, user.Length);
            if (named)
            {
                byte[] name = Encoding.ASCII.GetBytes(host + "\0");
                request.Write(name, 0, name.Length);
            }
            stream.Write(request.ToArray(), 0, (int)request.Length);
        }

        private static ChainEvent HttpResult(string statusLine)
        {
            int code = StatusCode(statusLine);
            if (code == 200)
            {
                return ChainEvent.ProxyConnected;
            }
            return (code == 407) ? ChainEvent.HandshakeError : ChainEvent.ProxyConnectError;
        }

        private static int StatusCode(string statusLine)
        {
            string[] parts = statusLine.Split(' ');
            int code = 0;
            if (parts.Length > 1)
            {
                int.TryParse(parts[1], out code);
            }
            return code;
        }

        private static string Authorization(ProxyConfig proxy)
        {
            if (!proxy.authRequired)
            {
                return "";
            }
            string credentials = proxy.login + ":" + Unprotect(proxy.password);
            return "Proxy-Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)) + "\r\n";
        }

        private static string Unprotect(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return "";
            }
            byte[] bytes = ProtectedData.Unprotect(Convert.FromBase64String(password), entropy, DataProtectionScope.LocalMachine);
            return Encoding.UTF8.GetString(bytes);
        }

        private static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Reads up to the end of a line (without CR LF) or of the stream.</summary>
        private static string ReadLine(NetworkStream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != -1 && b != '\n')
            {
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return line.ToString();
        }

        private static byte[] ReadBytes(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read == 0)
                {
                    throw new IOException("Connection closed");
                }
                offset += read;
            }
            return buffer;
        }

        private void Close()
        {
            lock (this)
            {
                if (this.client != null)
                {
                    this.client.Close();
                    this.client = null;
                }
            }
        }
    }
}
