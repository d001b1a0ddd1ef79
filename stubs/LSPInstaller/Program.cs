// Stand-in for LSPInstaller.exe, the installer of the Winsock service providers that the helper
// program (BeltaTroTasks.exe --repairLsp) runs. The real installer is a native Windows tool and
// not part of these sources. This stand-in installs nothing: each call appends one line, its own
// path and its arguments, to LSPInstaller.log in the temporary folder, and exits with 0.
using System;
using System.IO;

static class Program
{
	static int Main(string[] args)
	{
		File.AppendAllText(Path.Combine(Path.GetTempPath(), "LSPInstaller.log"),
			typeof(Program).Assembly.Location + " " + string.Join(" ", args) + Environment.NewLine);
		return 0;
	}
}
