using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BeltaTro.Tests
{
    public class OutsideProgramTests
    {
        static readonly string Runtime = Process.GetCurrentProcess().MainModule.FileName;

        static int Run(string runtime, string program, string args)
        {
            ProcessStartInfo start = new ProcessStartInfo(runtime, Path.Combine(TestEnv.BinDir, program) + " " + args);
            start.UseShellExecute = false;
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        static string[] TakeInstallerLog()
        {
            string log = Path.Combine(Path.GetTempPath(), "LSPInstaller.log");
            string[] lines = File.ReadAllLines(log);
            File.Delete(log);
            return lines;
        }

        [Fact]
        public void RepairLspRunsTheInstallerSequenceThenTheRestart()
        {
            // The helper looks for the installer beside the runtime that runs it: a copy of the
            // runtime in a fresh folder, with the installer stand-in beside it and in x64.
            File.Delete(Path.Combine(Path.GetTempPath(), "LSPInstaller.log"));
            string dir = Path.Combine(Path.GetTempPath(), "tasks-" + Guid.NewGuid());
            string x64 = Path.Combine(dir, "x64");
            Directory.CreateDirectory(x64);
            File.Copy(Runtime, Path.Combine(dir, "mono"));
            File.Copy(Path.Combine(TestEnv.BinDir, "LSPInstaller.exe"), Path.Combine(dir, "LSPInstaller.exe"));
            File.Copy(Path.Combine(TestEnv.BinDir, "LSPInstaller.exe"), Path.Combine(x64, "LSPInstaller.exe"));
            string i32 = dir + "/LSPInstaller.exe ", i64 = x64 + "/LSPInstaller.exe ";
            string d32 = dir + "/ProxyLSP.dll", d64 = x64 + "/ProxyLSP.dll";
            // This machine is 64-bit with a system major version of 6 or more: the 32-bit
            // provider is installed together with the 64-bit one.
            string[] expected = {
                i32 + "-m lsp -u " + d32, i32 + "-m nsp -u " + d32, i64 + "-m lsp -u " + d64, i64 + "-m nsp -u " + d64,
                i32 + "--removeConflicts", i64 + "--removeConflicts",
                i32 + "-m nsp -i " + d32, i64 + "-m nsp -i " + d64, i64 + "-m lsp -i " + d64 + " -3 " + d32 };

            Assert.Equal(0, Run(Path.Combine(dir, "mono"), "BeltaTroTasks.exe", "--repairLsp"));
            Assert.Equal(expected, TakeInstallerLog());
            // Mono has no service manager, so the restart that follows fails to start the service.
            Assert.Equal(2, Run(Path.Combine(dir, "mono"), "BeltaTroTasks.exe", "--repairLsp --restart"));
            Assert.Equal(expected, TakeInstallerLog());
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The running tray programs started from the build folder (under Mono a managed
        /// program's process is named after the runtime, so its command line tells).
        /// </summary>
        static List<int> Trays()
        {
            List<int> trays = new List<int>();
            foreach (Process process in Process.GetProcesses())
                try
                {
                    if (File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains(TestEnv.BinDir + "\\BeltaTroTray.exe"))
                        trays.Add(process.Id);
                }
                catch (IOException)
                {
                }
            return trays;
        }

        [Fact]
        public void OpenTrayStartsTheTrayProgramBesideTheGui()
        {
            List<int> before = Trays();
            // With --shutdown and no window open the GUI ends once the tray is started.
            Assert.Equal(0, Run(Runtime, "BeltaTroUI.exe", "--opentray --shutdown"));
            List<int> started = Trays().FindAll(id => !before.Contains(id));
            Assert.Single(started);
            // The tray waits for its close event, which cannot come from another process here.
            Process.GetProcessById(started[0]).Kill();
        }
    }
}
