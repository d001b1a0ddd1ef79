/*
 * Tests or detects a proxy chain on a background thread and reports progress and outcome through
 * two events. A public Start call stores the chain and destination, then starts a worker that runs
 * Check. Check has PrepareCheck parse the destination and convert each Proxy into a ProxyConfig,
 * then has ExecuteCheck pass that list to ChainChecker's Check or Detect. While that runs,
 * ChainChecker calls CheckHandler, which turns link events into status messages and records the
 * first decisive Result under a lock it shares with AsyncAbort. When the worker finishes, Check
 * raises Completed with a success message or with a localized error chosen from that Result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using BeltaTro;

namespace ProxyUI
{
	internal class ProxyChecker
	{
		public enum Status
		{
			Success,
			Failure,
			ConnectToProxy,
			ConnectToHost,
			SendData
		}

		public enum ResultLevel
		{
			Success,
			Error,
			Warning
		}

		/// <summary>
		/// None means the run is still undecided; it is the only value that CheckHandler and
		/// AsyncAbort overwrite, so the first recorded outcome wins.
		/// </summary>
		public enum Result
		{
			None,
			Success,
			Abort,
			NoProxyHost,
			NoProxyConnect,
			NoProxy,
			IsHttpWeb,
			AuthError,
			NoDestinationHost,
			NoDestinationConnect,
			NoHTTPServer
		}

		public ProxyChecker()
		{
			// ChainChecker reports each link event back through CheckHandler while Check or Detect
			// is running.
			this.checker = new ChainChecker(new ProgressHandler(this.CheckHandler));
		}

		/// <summary>
		/// Raised on the worker thread, not on the thread that called Start, and skipped when the
		/// run ends with Result.Abort.
		/// </summary>
		public event ProxyChecker.ResultDelegate Completed;

		public event ProxyChecker.StatusDelegate StatusChanged;

		public ProxyChecker.Result LastResult
		{
			get
			{
				return this.result;
			}
		}

		public bool StartTest(Proxy proxy, string destHost)
		{
			return this.Start(ProxyChecker.CreateChain(proxy), destHost, true);
		}

		public bool StartTest(ProxyList chain, string destHost)
		{
			return this.Start(chain, destHost, true);
		}

		/// <summary>
		/// An empty destination makes PrepareCheck fall back to port 80, and isTest false makes
		/// ExecuteCheck call Detect instead of Check.
		/// </summary>
		public bool StartDetect(Proxy proxy)
		{
			return this.Start(ProxyChecker.CreateChain(proxy), string.Empty, false);
		}

		/// <summary>
		/// Returns true at once when no run was started or the worker has already ended; otherwise
		/// returns whether the worker finished within ms.
		/// </summary>
		public bool Wait(int ms)
		{
			if (this.workerThread == null || !this.workerThread.IsAlive)
			{
				return true;
			}
			return this.workerThread.Join(ms);
		}

		/// <summary>
		/// Setting Abort under the lock makes CheckHandler ignore every later event, and Check then
		/// skips Completed because the result is Abort.
		/// </summary>
		public void AsyncAbort()
		{
			lock (this.thisLock)
			{
				if (this.workerThread != null && this.workerThread.IsAlive && this.result == ProxyChecker.Result.None)
				{
					this.result = ProxyChecker.Result.Abort;
					this.checker.Abort();
				}
			}
		}

		private static ProxyList CreateChain(Proxy proxy)
		{
			ProxyList proxyList = new ProxyList();
			proxyList.Add(proxy);
			return proxyList;
		}

		/// <summary>
		/// Refuses to start while a previous worker is alive; otherwise it resets the result to
		/// None before the new thread starts, so the handler accepts events again.
		/// </summary>
		private bool Start(ProxyList chain, string destHost, bool isTest)
		{
			if (this.workerThread != null && this.workerThread.IsAlive)
			{
				return false;
			}
			this.result = ProxyChecker.Result.None;
			this.chain = chain;
			this.destination = destHost;
			this.isTest = isTest;
			this.workerThread = new Thread(new ThreadStart(this.Check));
			this.workerThread.Start();
			return true;
		}

		/// <summary>
		/// Reopens the translation tables before every lookup, then formats the translated text (or
		/// msg as the default) with args.
		/// </summary>
		private static string GetString(string key, string msg, params string[] args)
		{
			Globals.Translator.OpenTables(new string[]
			{
				"",
				"Strings",
				"Messages",
				"ProxyChecker"
			});
			return string.Format(Globals.Translator.GetLangString(key, msg), args);
		}

		private static string GetString(string key)
		{
			Globals.Translator.OpenTables(new string[]
			{
				"",
				"Strings",
				"Messages",
				"ProxyChecker"
			});
			return Globals.Translator[key];
		}

		private void ChangeStatus(ProxyChecker.Status status, string message)
		{
			ProxyChecker.StatusDelegate handler = this.StatusChanged;
			if (handler != null)
			{
				handler(status, message);
			}
		}

		/// <summary>
		/// SOCKS4a maps to the library's SOCKS4, and any type not listed stays Auto; authentication
		/// is required whenever Login differs from the empty string.
		/// </summary>
		private static ProxyConfig CreateProxyConfig(Proxy proxy)
		{
			ProxyConfig proxyConfig = new ProxyConfig();
			proxyConfig.host = proxy.Host;
			proxyConfig.port = proxy.Port;
			proxyConfig.type = BeltaTro.ProxyType.Auto;
			switch (proxy.Type)
			{
			case ProxyType.SOCKS4:
			case ProxyType.SOCKS4a:
				proxyConfig.type = BeltaTro.ProxyType.SOCKS4;
				break;
			case ProxyType.SOCKS5:
				proxyConfig.type = BeltaTro.ProxyType.SOCKS5;
				break;
			case ProxyType.HTTP:
				proxyConfig.type = BeltaTro.ProxyType.HTTP;
				break;
			case ProxyType.HTTP_WEB:
				proxyConfig.type = BeltaTro.ProxyType.HTTP_WEB;
				break;
			}
			proxyConfig.authRequired = (proxy.Login != "");
			proxyConfig.login = proxy.Login;
			proxyConfig.password = proxy.Password;
			return proxyConfig;
		}

		/// <summary>
		/// Runs on the worker thread; the order prepare, execute, report matters because
		/// ExecuteCheck and CheckHandler fill in the result that CompleteWithError reads.
		/// </summary>
		private void Check()
		{
			string destHost;
			ushort destPort;
			List<ProxyConfig> chain;
			this.PrepareCheck(out destHost, out destPort, out chain);
			if (this.ExecuteCheck(destHost, destPort, chain))
			{
				this.OnCompleteTest(ProxyChecker.ResultLevel.Success, ProxyChecker.GetString("TestOK", "Test successfully completed!", new string[0]), "");
				return;
			}
			if (this.result != ProxyChecker.Result.Abort)
			{
				this.CompleteWithError(destHost);
			}
		}

		/// <summary>
		/// Picks the proxy blamed by proxyNum for the message; results without a case here, such as
		/// None, fall back to the generic "Proxy not work" error.
		/// </summary>
		private void CompleteWithError(string destHost)
		{
			string proxyHost = "";
			Proxy proxy = null;
			// proxyNum can point past the chain, for example after the ++ in CheckHandler, so the
			// proxy is looked up only when the index is in range.
			if (this.proxyNum >= 0 && this.chain.Count > this.proxyNum)
			{
				proxy = this.chain[this.proxyNum];
				proxyHost = proxy.FullHost;
			}
			string message = ProxyChecker.GetString("EProxyNotWork", "Proxy not work!", new string[0]);
			ProxyChecker.ResultLevel resultLevel = ProxyChecker.ResultLevel.Error;
			switch (this.result)
			{
			case ProxyChecker.Result.NoProxyHost:
				message = ProxyChecker.GetString("EProxyHost", "Can't find host {0}!", new string[]
				{
					(proxy != null) ? proxy.Host : ""
				});
				break;
			case ProxyChecker.Result.NoProxyConnect:
				message = ProxyChecker.GetString("EProxyConnect", "Can't connect to \r\n{0}!", new string[]
				{
					proxyHost
				});
				break;
			case ProxyChecker.Result.NoProxy:
				message = ProxyChecker.GetString("EProxy", "It is not proxy {0}!", new string[]
				{
					proxyHost
				});
				break;
			case ProxyChecker.Result.IsHttpWeb:
				message = ProxyChecker.GetString("EIsHTTPWEB", "Support only HTTP CONNECT proxy server!", new string[0]);
				break;
			case ProxyChecker.Result.AuthError:
				message = ProxyChecker.GetString("EAuth", "Login or password is invalid!", new string[0]);
				break;
			case ProxyChecker.Result.NoDestinationHost:
				message = ProxyChecker.GetString("EDestHost", "Can't find host {0}!", new string[]
				{
					destHost
				});
				break;
			case ProxyChecker.Result.NoDestinationConnect:
				message = ProxyChecker.GetString("EDestConnect", "Can't connect over proxy to {0}!", new string[]
				{
					this.destination
				});
				break;
			case ProxyChecker.Result.NoHTTPServer:
				message = ProxyChecker.GetString("EHTTPServer", "Connection success! \r\nInvalid HTTP server \r\n{0}", new string[]
				{
					this.destination
				});
				// Reaching a non-HTTP server still proves the chain connects, so this is the only
				// outcome reported as a warning.
				resultLevel = ProxyChecker.ResultLevel.Warning;
				break;
			}
			// The last raw message from ChainChecker is passed on as details.
			this.OnCompleteTest(resultLevel, message, this.lastInternalMessage);
		}

		private bool ExecuteCheck(string destHost, ushort destPort, List<ProxyConfig> chain)
		{
			this.proxyNum = 0;
			this.lastInternalMessage = "";
			// Start has set None; an abort that came before the worker got here is kept.
			if (this.result == ProxyChecker.Result.Abort)
			{
				return false;
			}
			bool result = false;
			if (this.isTest)
			{
				result = this.checker.Check(chain, destHost, destPort);
			}
			else
			{
				// Detection works on the last proxy of the chain; the detected type is written
				// back into that Proxy object.
				Proxy proxy = this.chain[this.chain.Count - 1];
				ProxyConfig pc = chain[chain.Count - 1];
				// Auto tells Detect to find the type; after Detect, pc.type is mapped back onto
				// the Proxy's Type.
				pc.type = BeltaTro.ProxyType.Auto;
				result = this.checker.Detect(chain);
				if (result)
				{
					this.result = ProxyChecker.Result.Success;
					switch (pc.type)
					{
					case BeltaTro.ProxyType.SOCKS4:
						proxy.Type = ProxyType.SOCKS4;
						break;
					case BeltaTro.ProxyType.SOCKS5:
						proxy.Type = ProxyType.SOCKS5;
						break;
					case BeltaTro.ProxyType.HTTP:
						proxy.Type = ProxyType.HTTP;
						break;
					case BeltaTro.ProxyType.HTTP_WEB:
						// A detected HTTP_WEB proxy counts as a failure (IsHttpWeb) unless the
						// settings allow that type.
						if (Globals.Settings.EnableHttpWeb)
						{
							proxy.Type = ProxyType.HTTP_WEB;
						}
						else
						{
							result = false;
							this.result = ProxyChecker.Result.IsHttpWeb;
						}
						break;
					}
				}
				else if (this.result == ProxyChecker.Result.None)
				{
					this.result = ProxyChecker.Result.NoProxy;
				}
			}
			return result;
		}

		/// <summary>
		/// Destination example: "example.org:8080" gives host example.org and port 8080, and
		/// "example.org" gives port 80, the http default of the Uri.
		/// </summary>
		private void PrepareCheck(out string destHost, out ushort destPort, out List<ProxyConfig> chain)
		{
			try
			{
				Uri uri = new Uri("http://" + this.destination.Trim());
				destHost = uri.DnsSafeHost;
				destPort = (ushort)uri.Port;
			}
			catch (UriFormatException)
			{
				destHost = this.destination.Trim();
				destPort = 80;
			}
			chain = new List<ProxyConfig>();
			foreach (Proxy proxy in this.chain)
			{
				chain.Add(ProxyChecker.CreateProxyConfig(proxy));
			}
			// The first status names the first proxy, or the destination when the chain is empty.
			if (chain.Count > 0)
			{
				this.ChangeStatus_ConnectToProxy(this.chain[0].FullHost);
				return;
			}
			this.ChangeStatus_ConnectToHost(destHost);
		}

		private void ChangeStatus_ConnectToHost(string desthost)
		{
			this.ChangeStatus(ProxyChecker.Status.ConnectToHost, ProxyChecker.GetString("SDestConnect", "Connecting with {0} over proxy...", desthost));
		}

		private void ChangeStatus_ConnectToProxy(string host)
		{
			this.ChangeStatus(ProxyChecker.Status.ConnectToProxy, ProxyChecker.GetString("SConnecting", "Connecting to {0}...", host));
		}

		private void OnCompleteTest(ProxyChecker.ResultLevel resultLevel, string message, string details)
		{
			ProxyChecker.ResultDelegate handler = this.Completed;
			if (handler != null)
			{
				handler(resultLevel, message, details);
			}
		}

		public int ProxyNum
		{
			get
			{
				return this.proxyNum;
			}
		}

		/// <summary>
		/// In test mode link 0 is the destination and links 1..n are the proxies; in detect mode
		/// the proxy is link 0 and the destination moves to -2; -1 is the initial connection to the
		/// first proxy in both modes.
		/// </summary>
		private void CheckHandler(int linkNumber, ChainEvent chainEvent, string message)
		{
			lock (this.thisLock)
			{
				if (this.result == ProxyChecker.Result.None)
				{
					int destinationLink = 0;
					int proxyLink = 1;
					if (!this.isTest)
					{
						proxyLink = destinationLink;
						destinationLink = -2;
					}
					// Updated for every event while the run is undecided, so it holds the message
					// that led to the final result.
					this.lastInternalMessage = message;
					if (linkNumber == destinationLink)
					{
						switch (chainEvent)
						{
						case ChainEvent.DestinationConnected:
						{
							this.result = ProxyChecker.Result.Success;
							break;
						}
						case ChainEvent.HandshakeError:
						{
							this.result = ProxyChecker.Result.AuthError;
							break;
						}
						case ChainEvent.ConnectError:
						{
							this.result = ProxyChecker.Result.NoDestinationConnect;
							break;
						}
						case ChainEvent.HostError:
						{
							this.result = ProxyChecker.Result.NoDestinationHost;
							break;
						}
						case ChainEvent.DestinationNotHTTP:
						{
							this.result = ProxyChecker.Result.NoHTTPServer;
							break;
						}
						}
					}
					else if (linkNumber == -1)
					{
						if (chainEvent != ChainEvent.ProxyConnected)
						{
							if (chainEvent == ChainEvent.ConnectError)
							{
								this.result = ProxyChecker.Result.NoProxyConnect;
							}
						}
						else if (this.isTest && this.chain.Count <= 1)
						{
							this.ChangeStatus_ConnectToHost(this.destination);
						}
					}
					else
					{
						// In a chain of several proxies every link reports here, while a single
						// proxy only reports on link proxyLink (1 for a test, 0 for detection).
						if (linkNumber == proxyLink || (this.chain != null && this.chain.Count > 1))
						{
							// Example with three proxies: link 2 gives proxyNum 1, and a
							// ProxyConnectError there adds one, blaming chain[2], which could not
							// be reached through chain[1].
							this.proxyNum = ((linkNumber > 0) ? (linkNumber - 1) : 0);
							switch (chainEvent)
							{
							case ChainEvent.HandshakeError:
							{
								this.result = ProxyChecker.Result.AuthError;
								break;
							}
							case ChainEvent.ProxyConnectError:
							{
								// An error on the last link means every proxy connected and only
								// the final hop to the destination failed.
								if (linkNumber == this.chain.Count)
								{
									this.result = ProxyChecker.Result.NoDestinationConnect;
								}
								else
								{
									this.result = ProxyChecker.Result.NoProxyConnect;
									this.proxyNum++;
								}
								break;
							}
							case ChainEvent.HostError:
							{
								this.result = ProxyChecker.Result.NoProxyHost;
								break;
							}
							case ChainEvent.ProxyConnected:
							{
								// After the last proxy connects, data goes to the destination;
								// otherwise the status names the next proxy, chain[proxyNum + 1].
								if (linkNumber == this.chain.Count)
								{
									this.ChangeStatus(ProxyChecker.Status.SendData, ProxyChecker.GetString("SHTTPServer", "Send data to HTTP server...", new string[0]));
								}
								else
								{
									this.ChangeStatus_ConnectToProxy(this.chain[this.proxyNum + 1].FullHost);
								}
								break;
							}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Written by the worker, by ChainChecker callbacks and by AsyncAbort; the writes in
		/// AsyncAbort and CheckHandler are guarded by thisLock.
		/// </summary>
		private ProxyChecker.Result result = ProxyChecker.Result.None;

		private string destination = "";

		private Thread workerThread;

		private ChainChecker checker;

		/// <summary>
		/// The caller's Proxy objects; detection changes the Type of the last one in place.
		/// </summary>
		private ProxyList chain;

		private bool isTest;

		private object thisLock = new object();

		/// <summary>
		/// Index into chain of the proxy named in error messages; ExecuteCheck resets it to 0 at
		/// the start of each run.
		/// </summary>
		private int proxyNum;

		private string lastInternalMessage = "";

		public delegate void ResultDelegate(ProxyChecker.ResultLevel level, string message, string details);

		public delegate void StatusDelegate(ProxyChecker.Status status, string message);
	}
}
