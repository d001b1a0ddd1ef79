using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace BeltaTro.Tests
{
    /// <summary>
    /// The command-line tool, run as its own process over the same settings.xml as the GUI.
    /// </summary>
    public class CliTests
    {
        // The test assembly may run from a shadow copy; the programs stay where it was built.
        static readonly string Exe = Path.GetDirectoryName(new System.Uri(typeof(CliTests).Assembly.CodeBase).LocalPath) + "/BeltaTroCli.exe";

        static int Run(out string output, out string error, params string[] args)
        {
            StringBuilder line = new StringBuilder("'" + Exe + "'");
            foreach (string arg in args)
                line.Append(" '" + arg.Replace("'", "'\\''") + "'");
            ProcessStartInfo info = new ProcessStartInfo("mono", line.ToString());
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                output = process.StandardOutput.ReadToEnd();
                error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        static string Settings
        {
            get { return TestEnv.DataFile("settings.xml"); }
        }

        static void WriteProxies(params int[] ports)
        {
            StringBuilder xml = new StringBuilder("<Config version=\"1.1\"><ModuleConfigs>");
            for (int i = 0; i < ports.Length; i++)
                xml.AppendFormat("<ModuleConfig moduleName=\"Proxy Client\" id=\"{0}\" proxyName=\"p{0}\">" +
                    "<ModuleOption name=\"type\" value=\"SOCKS5\" /><ModuleOption name=\"host\" value=\"127.0.0.1\" />" +
                    "<ModuleOption name=\"port\" value=\"{1}\" /></ModuleConfig>", i, ports[i]);
            File.WriteAllText(Settings, xml + "</ModuleConfigs></Config>");
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static bool Listens(int port)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void NoCommandPrintsUsage()
        {
            string output, error;
            Assert.Equal(1, Run(out output, out error));
            Assert.Contains("get-conf [profile]", output);
            Assert.Contains("test test-connect", output);
            Assert.Contains("run [/endpoint:socks5 name]", output);
        }

        [Fact]
        public void GetConfCreatesRuleWithFeaturesAndGuiKeepsThem()
        {
            WriteProxies(1080);
            string service = TestEnv.StartService();
            string output, error;
            Assert.Equal(0, Run(out output, out error, "get-conf", "web", "/enable", "/proxy", "p0",
                "/router:socks5:dexit", "network", "10.0.0.0/8", "/router:socks5:dexit", "endpoint", "80,443",
                "/router:socks5:dexit", "socket_mapping", "socks5://127.0.0.1:1080",
                "/router:socks5:dexit", "socket", "/usr/bin/curl"));
            Assert.Equal(1, TestEnv.ReadService(service).reloads);

            Assert.Equal(0, Run(out output, out error, "get-conf"));
            Assert.Equal("0 -> [*] web", output.Trim());
            Assert.Equal(0, Run(out output, out error, "get-conf", "web", "/add", "proxies", "/add", "dexit_network",
                "/add", "endpoint_ssh", "/add", "socket_mapping", "/add", "dexit_socket"));
            Assert.Equal(new[] { "p0", "10.0.0.0/8", "80, 443", "[SOCKS5] 127.0.0.1:1080", "/usr/bin/curl" },
                output.Trim().Split('\n'));

            // The GUI reads the rule and writes it back with its mapping.
            ProxyUI.ServiceConfig config = new ProxyUI.ServiceConfig();
            config.Parse();
            Assert.Equal("socks5://127.0.0.1:1080", ProxyUI.Globals.Rules.FindByName("web").ForwardRules[0].Url);
            config.Save();
            Assert.Contains("<Mapping url=\"socks5://127.0.0.1:1080\" />", File.ReadAllText(Settings));
            TestEnv.StartService(null);
        }

        [Fact]
        public void GetConfRemovesDisablesAndDeletes()
        {
            WriteProxies(1080);
            string output, error;
            Run(out output, out error, "get-conf", "web", "/enable", "/router:socks5:dexit", "network", "10.0.0.0/8",
                "/router:socks5:dexit", "socket_mapping", "http_web://127.0.0.1:8080");
            Assert.Equal(0, Run(out output, out error, "get-conf", "web", "/disable",
                "/router:sshd:dport", "network", "10.0.0.0/8", "/router:sshd", "socket_mapping",
                "/add", "dexit_network", "/add", "socket_mapping"));
            Assert.Equal(new[] { "No item", "Disabled" }, output.Trim().Split('\n'));
            Run(out output, out error, "get-conf");
            Assert.Equal("0 -> [-] web", output.Trim());

            Assert.Equal(0, Run(out output, out error, "get-conf", "web", "/remove"));
            Run(out output, out error, "get-conf");
            Assert.Equal("", output.Trim());
        }

        [Fact]
        public void GetConfRejectsInvalidFeatureAndScheme()
        {
            File.Delete(Settings);
            string output, error;
            Assert.Equal(1, Run(out output, out error, "get-conf", "web", "/router:socks5:dexit", "dns", "x"));
            Assert.Equal("Router feature 'dns' is invalid", error.Trim());
            Assert.Equal(1, Run(out output, out error, "get-conf", "web", "/router:socks5:dexit", "socket_mapping", "ftp://h:21"));
            Assert.Equal("Socket exit endpoint 'ftp://h:21' scheme is invalid", error.Trim());
            Assert.False(File.Exists(Settings));
        }

        [Fact]
        public void TestChecksProxyAndReportsFailure()
        {
            TcpListener web = new TcpListener(IPAddress.Loopback, 0);
            web.Start();
            Thread server = new Thread(() =>
            {
                try
                {
                    while (true)
                        using (Socket client = web.AcceptSocket())
                        {
                            client.Receive(new byte[4096]);
                            client.Send(Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 2\r\n\r\nok"));
                        }
                }
                catch (SocketException) { }
            });
            server.Start();
            int socksPort = FreePort();
            Process socks = Process.Start("microsocks", "-i 127.0.0.1 -p " + socksPort);
            try
            {
                // Waits until microsocks listens.
                for (int i = 0; i < 50 && !Listens(socksPort); i++)
                    Thread.Sleep(100);
                WriteProxies(socksPort, FreePort());
                string target = "127.0.0.1:" + ((IPEndPoint)web.LocalEndpoint).Port;
                string output, error;
                Assert.Equal(0, Run(out output, out error, "test", "p0", target));
                Assert.Contains("127.0.0.1:" + socksPort, output);

                Assert.Equal(1, Run(out output, out error, "test", "p1", target));
                Assert.Equal("Connection failure", error.Trim());
            }
            finally
            {
                socks.Kill();
                web.Stop();
                server.Join();
            }
        }

        [Fact]
        public void TestWithUnknownProxyIsError()
        {
            WriteProxies(1080);
            string output, error;
            Assert.Equal(1, Run(out output, out error, "test", "nope"));
            Assert.Equal("Endpoint 'nope' not exists", error.Trim());
        }

        [Fact]
        public void RunPassesOutputAndExitCodeWithProxyPort()
        {
            WriteProxies(1080, 1081);
            string output, error;
            Assert.Equal(3, Run(out output, out error, "run", "/endpoint:socks5", "p1", "/wl",
                "sh", "-c", "echo port=$beltaTroPort; echo fail >&2; exit 3"));
            Assert.Equal("port=2", output.Trim());
            Assert.Equal("fail", error.Trim());

            Assert.Equal(1, Run(out output, out error, "run", "/endpoint:socks5", "nope", "/wl", "true"));
            Assert.Equal("Endpoint 'nope' not exists", error.Trim());
        }
    }
}
