/*
 * Reads command-line switches, then a named mutex keeps one instance showing the main form. A
 * later launch signals the running one through MainForm's shared events to close or activate, and
 * with --forceopen waits on the mutex to take over once it exits. --upgradeConfig rewrites the
 * service config and exits before the mutex.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace ProxyUI
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			bool opentray = false;
			bool shutdown = false;
			bool closetray = false;
			bool opentray2 = false;
			bool upgradeConfig = false;

			foreach (string arg in args)
			{
				if (arg == "--forceopen")
				{
					opentray = true;
				}
				else if (arg == "--shutdown")
				{
					shutdown = true;
				}
				else if (arg == "--closetray")
				{
					closetray = true;
				}
				else if (arg == "--opentray")
				{
					opentray2 = true;
				}
				else if (arg == "--upgradeConfig")
				{
					upgradeConfig = true;
				}
				else
				{
					// Any unknown switch ends the program before anything runs.
					return;
				}
			}

			if (closetray)
			{
				CloseTray();
			}

			if (opentray2)
			{
				System.Diagnostics.Process.Start(Globals.AppDir + "\\BeltaTroTray.exe");
			}

			if (upgradeConfig)
			{
				Globals.ServiceConfig.Parse();
				Globals.ServiceConfig.Save();
				return;
			}

			bool first;
			Mutex mutex = new Mutex(true, "{CA295C85-A692-4947-9BA1-5D76FC532F81}", out first);
			if (!first)
			{
				if (shutdown)
				{
					MainForm.CloseEvent.Set();
				}
				else
				{
					MainForm.ActivateEvent.Set();
				}

				if (opentray)
				{
					// Blocks until the running instance releases the mutex after its form closes,
					// then this one shows the form.
					mutex.WaitOne();
				}
				else
				{
					return;
				}
			}
			else if (closetray || shutdown)
			{
				if (!opentray)
				{
					mutex.ReleaseMutex();
					return;
				}
			}

			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
			System.Windows.Forms.Application.Run(new MainForm());

			mutex.ReleaseMutex();
		}

		private static void CloseTray()
		{
			bool result;
			Mutex trayclose = new Mutex(false, "{FE03545B-231C-464f-A9B3-5EC4B91F13AB}", out result);
			// A newly created mutex means no tray process holds it, so there is nothing to close.
			if (result)
			{
				return;
			}

			EventWaitHandle trayevent = new EventWaitHandle(false, EventResetMode.AutoReset, "CLOSETRAY-D9B415698C184a97BF7A3332EFC5590B");
			trayevent.Set();

			trayclose.WaitOne();
			trayclose.ReleaseMutex();
		}


	}
}
