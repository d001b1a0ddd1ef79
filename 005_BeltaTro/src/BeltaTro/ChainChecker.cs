using System;
using System.Collections.Generic;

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
        public string password;
    }

    public class ChainChecker
    {
        public ChainChecker(ProgressHandler handler) { }
        public bool Check(List<ProxyConfig> chain, string host, ushort port) { throw new NotImplementedException(); }
        public bool Detect(List<ProxyConfig> chain) { throw new NotImplementedException(); }
        public void Abort() { }
    }
}
