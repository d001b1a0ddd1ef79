using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ProxyUI;
using Xunit;

namespace BeltaTro.Tests
{
    using ProxyType = ProxyUI.ProxyType;

    /// <summary>
    /// microsocks (SOCKS5 with a login) and tinyproxy (HTTP) on 127.0.0.1, and a small web server there
    /// as the test website; all are stopped after the tests.
    /// </summary>
    public class ProxyServers : IDisposable
    {
        public readonly int SocksPort = FreePort();
        public readonly int HttpPort = FreePort();
        readonly Process socks;
        readonly Process http;
        readonly TcpListener web = new TcpListener(IPAddress.Loopback, 0);

        public ProxyServers()
        {
            RuntimeHelpers.RunClassConstructor(typeof(TestEnv).TypeHandle);
            ProxyUI.Globals.Settings.TestWebSite = "127.0.0.1:" + StartWeb();
            socks = Start("microsocks", "-i 127.0.0.1 -p " + SocksPort + " -u user -P pass", SocksPort);
            string config = Path.GetTempFileName();
            File.WriteAllText(config, "Port " + HttpPort + "\nListen 127.0.0.1\nAllow 127.0.0.1\nLogLevel Critical\n");
            http = Start("tinyproxy", "-d -c " + config, HttpPort);
        }

        public void Dispose()
        {
            socks.Kill();
            http.Kill();
            web.Stop();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static Process Start(string program, string arguments, int port)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = info.RedirectStandardError = true;
            Process process = Process.Start(info);
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            return process;
        }

        int StartWeb()
        {
            web.Start();
            Thread thread = new Thread(delegate()
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = web.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            stream.Read(new byte[4096], 0, 4096);
                            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\n\r\nok");
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
                catch (SocketException)
                {
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return ((IPEndPoint)web.LocalEndpoint).Port;
        }
    }

    public class ProxyCheckTests : IClassFixture<ProxyServers>
    {
        readonly ProxyServers servers;

        public ProxyCheckTests(ProxyServers servers)
        {
            this.servers = servers;
        }

        /// <summary>A proxy as ProxyDialog fills it; the password goes through the password box.</summary>
        static Proxy NewProxy(ProxyType type, int port, string login, string password)
        {
            Proxy proxy = new Proxy();
            proxy.Host = "127.0.0.1";
            proxy.Port = (ushort)port;
            proxy.Type = type;
            proxy.UseAuthentication = login != "";
            proxy.Login = login;
            using (PassEdit edit = new PassEdit())
            {
                edit.AppendText(password);
                proxy.Password = edit.Text;
            }
            return proxy;
        }

        static ProxyChecker.Result Test(Proxy proxy, string website)
        {
            ProxyChecker checker = new ProxyChecker();
            Assert.True(checker.StartTest(proxy, website));
            Assert.True(checker.Wait(30000));
            return checker.LastResult;
        }

        [Fact]
        public void TestThroughWorkingProxySucceeds()
        {
            string website = ProxyUI.Globals.Settings.TestWebSite;
            Assert.Equal(ProxyChecker.Result.Success, Test(NewProxy(ProxyType.SOCKS5, servers.SocksPort, "user", "pass"), website));
            Assert.Equal(ProxyChecker.Result.Success, Test(NewProxy(ProxyType.HTTP, servers.HttpPort, "", ""), website));
        }

        [Fact]
        public void TestReportsWhatFailed()
        {
            string website = ProxyUI.Globals.Settings.TestWebSite;
            Assert.Equal(ProxyChecker.Result.NoProxyConnect, Test(NewProxy(ProxyType.HTTP, ProxyServers.FreePort(), "", ""), website));
            Assert.Equal(ProxyChecker.Result.AuthError, Test(NewProxy(ProxyType.SOCKS5, servers.SocksPort, "user", "wrong"), website));
            Assert.Equal(ProxyChecker.Result.NoDestinationHost, Test(NewProxy(ProxyType.SOCKS5, servers.SocksPort, "user", "pass"), "unknown-host.invalid"));
        }

        [Fact]
        public void CancelBeforeTheCheckBeginsIsKept()
        {
            ProxyChecker checker = new ProxyChecker();
            bool completed = false, cancelled = false;
            checker.Completed += (level, message, details) => completed = true;
            // The first status comes while the test is prepared, before the checker connects.
            checker.StatusChanged += (status, message) => { if (!cancelled) { cancelled = true; checker.AsyncAbort(); } };
            Assert.True(checker.StartTest(NewProxy(ProxyType.HTTP, servers.HttpPort, "", ""), ProxyUI.Globals.Settings.TestWebSite));
            Assert.True(checker.Wait(30000));
            Assert.Equal(ProxyChecker.Result.Abort, checker.LastResult);
            Assert.False(completed);
        }

        [Fact]
        public void CancelInTheTestWindowBeforeAnyLogLineIsShown()
        {
            // This proxy accepts and never answers, so the test is still running at the cancel.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            using (TestProxyDialog dialog = new TestProxyDialog(null))
            {
                DataGridView log = TestEnv.Field<DataGridView>(dialog, "_logDataGridView");
                // Load comes before the window shows the first status.
                dialog.Load += (s, e) => TestEnv.Field<Button>(dialog, "_reloadButton").PerformClick();
                TestEnv.OnNextDialog(f => f.Close());
                Assert.False(dialog.PerformTest(NewProxy(ProxyType.HTTP, ((IPEndPoint)silent.LocalEndpoint).Port, "", "")));
                // The cancel is the first line; the statuses of the cancelled run come after it.
                Assert.DoesNotContain("Connecting", (string)log[1, 0].Value);
            }
            silent.Stop();
        }

        [Fact]
        public void DetectFindsProxyType()
        {
            Assert.Equal(ProxyType.SOCKS5, Detect(servers.SocksPort));
            Assert.Equal(ProxyType.HTTP, Detect(servers.HttpPort));
        }

        static ProxyType Detect(int port)
        {
            Proxy proxy = NewProxy(ProxyType.Unknown, port, "", "");
            ProxyChecker checker = new ProxyChecker();
            Assert.True(checker.StartDetect(proxy));
            Assert.True(checker.Wait(30000));
            Assert.Equal(ProxyChecker.Result.Success, checker.LastResult);
            return proxy.Type;
        }
    }
}
