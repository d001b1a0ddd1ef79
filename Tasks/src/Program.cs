using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;

namespace Tasks
{
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			/* process args */
			Boolean a_do_restart = false;
			Boolean a_do_repair = false;
			foreach (String arg in args)
			{
				if (arg == "--restart")
					a_do_restart = true;
				if (arg == "--repairLsp")
					a_do_repair = true;
			}

			/* call tasks */
			if (a_do_repair)
			{
				RetValue code = RepairLsp();
				if (code != RetValue.Success)
				{
					// A failed repair skips the restart and its code becomes the exit code.
					return (int)code;
				}
			}
			if (a_do_restart)
			{
				return (int)RestartAll();
			}
			return 0;
		}

		private static Boolean IsX64Platform
		{
			get
			{
				// Pointer size reflects this process, so a 32-bit build on a 64-bit OS reports
				// false and skips the x64 tools.
				return (IntPtr.Size == 8);
			}
		}

		private static void RunAndWait(String fileName, String command, params String[] args)
		{
			ProcessStartInfo psi = new ProcessStartInfo(fileName, String.Format(command, args));
			psi.WindowStyle = ProcessWindowStyle.Hidden;
			// Throws if the tool cannot be started; the installer's own exit code is never
			// checked, so only launch failures reach the catch in RepairLsp.
			Process.Start(psi).WaitForExit();
		}

		private static RetValue RepairLsp()
		{
			/* find own process */
			String pdir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

			/* tools in bin and bin/x64 */
			String binDir = Path.Combine(pdir, "x64");
			String instPath = Path.Combine(pdir, "LSPInstaller.exe");
			String instXPath = Path.Combine(binDir, "LSPInstaller.exe");

			/* files we need */
			String lspDll = Path.Combine(pdir, "ProxyLSP.dll");
			String lspxDll = Path.Combine(binDir, "ProxyLSP.dll");

			/* commands */
			String removeNSPCmd = "-m nsp -u \"{0}\"";
			String removeLSPCmd = "-m lsp -u \"{0}\"";
			String removeConflictCmd = "--removeConflicts";
			String installLSPCmd = "-m lsp -i \"{0}\"";
			String installNSPCmd = "-m nsp -i \"{0}\"";
			String installLSPNSPCmd = "-m lsp -i \"{0}\" -3 \"{1}\"";

			try
			{
				/* remove providers to be quiet first */
				RunAndWait(instPath, removeLSPCmd, lspDll);
				RunAndWait(instPath, removeNSPCmd, lspDll);
				if (IsX64Platform)
				{
					RunAndWait(instXPath, removeLSPCmd, lspxDll);
					RunAndWait(instXPath, removeNSPCmd, lspxDll);
				}

				/* remove conflicts */
				RunAndWait(instPath, removeConflictCmd);
				if (IsX64Platform)
				{
					RunAndWait(instXPath, removeConflictCmd);
				}

				/* is this windows vista or newer? */
				Boolean isWin7 = (System.Environment.OSVersion.Version.Major >= 6);

				/* install NSP */
				RunAndWait(instPath, installNSPCmd, lspDll);
				// On a 64-bit OS from major version 6 up, the 32-bit LSP is not installed on its
				// own here; it is registered together with the 64-bit one further down.
				if (!IsX64Platform || !isWin7)
				{
					RunAndWait(instPath, installLSPCmd, lspDll);
				}

				/* install the 64 bit providers */
				if (IsX64Platform)
				{
					RunAndWait(instXPath, installNSPCmd, lspxDll);
					if (isWin7)
					{
						// Passes the 32-bit DLL as the second argument so one call installs both
						// the 64-bit and 32-bit LSP.
						RunAndWait(instXPath, installLSPNSPCmd, lspxDll, lspDll);
					}
					else
					{
						RunAndWait(instXPath, installLSPCmd, lspxDll);
					}
				}
			}
			catch
			{
				return RetValue.CantRepair;
			}

			return RetValue.Success;
		}

		private static RetValue RestartAll()
		{
			try
			{
				ServiceController s = new ServiceController("BeltaTroService");
				try
				{
					s.Stop();
					// Waits with no timeout, so a service that never stops blocks here
					// indefinitely.
					s.WaitForStatus(ServiceControllerStatus.Stopped);
				}
				catch
				{
					/* ignore */
				}

				// Stop errors are ignored so an already-stopped service still gets started.
				try
				{
					s.Start();
				}
				catch
				{
					return RetValue.CantRunService;
				}
			}
			catch
			{
				/* no service */
				return RetValue.NoService;
			}

			return RetValue.Success;
		}

		enum RetValue
		{
			Success = 0,
			NoService = 1,
			CantRunService = 2,
			CantRepair = 3
		}
	}
}
