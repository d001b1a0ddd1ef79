// Stand-in for BeltaTroTray.exe, the tray program that the GUI starts with --opentray and closes
// with --closetray. The real tray program is not part of these sources. This stand-in shows
// nothing: it holds the tray's named mutex, waits for the close event that the GUI's --closetray
// sets, and exits, releasing the mutex. It exits at once when another tray holds the mutex.
using System.Threading;

static class Program
{
	static void Main()
	{
		bool first;
		Mutex mutex = new Mutex(true, "{FE03545B-231C-464f-A9B3-5EC4B91F13AB}", out first);
		if (!first)
			return;
		new EventWaitHandle(false, EventResetMode.AutoReset, "CLOSETRAY-D9B415698C184a97BF7A3332EFC5590B").WaitOne();
		mutex.ReleaseMutex();
	}
}
