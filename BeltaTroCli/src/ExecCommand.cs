using System;
using System.Text;
using System.Diagnostics;
using ProxyUI;

sealed class ExecCommand : CommandBase
{
    public string GetName()
    {
        return "run";
    }

    public string GetDescription()
    {
        return "restart-services";
    }

    public string GetUsage()
    {
        return "[/endpoint:socks5 name] [/launcher|/wl] [/work_dir dir|/program_file_dir] program [arguments]";
    }

    public ExecCommand(string value)
    {
        parameter = value;
    }

    /// <summary>
    /// Options must precede the program. The first argument that is not a known option is the
    /// program, and everything after it is passed on. Running out of arguments while parsing
    /// options throws IndexOutOfRangeException.
    /// </summary>
    public void Execute(string[] args, AppState state, ref int exitCode)
    {
        // Without /endpoint:socks5 this stays 0, and the child still receives beltaTroPort=0.
        int port = 0;
        int index = 1;
        bool wait = false;
        bool redirect = false;
        string workingDirectory = string.Empty;
        bool useProgramDirectory = false;
        bool parsing = true;

        // A continue inside the switch restarts the while loop. Only an unmatched argument falls
        // through to end parsing.
        while (parsing)
        {
            switch (args[index].ToLower())
            {
                case "/endpoint:socks5":
                    {
                        Proxy proxy = state.Proxies.FindByName(args[index + 1]);

                        if (proxy == null)
                        {
                            throw new Exception("Endpoint '" + args[index + 1] + "' not exists");
                        }

                        port = proxy.Id + 1;

                        index += 2;

                        continue;
                    }
                case "/launcher":
                    {
                        wait = true;
                        redirect = false;

                        index++;

                        continue;
                    }
                case "/wl":
                    {
                        wait = true;
                        redirect = true;

                        index++;

                        continue;
                    }
                case "/work_dir":
                    {
                        useProgramDirectory = false;
                        workingDirectory = args[index + 1];

                        index += 2;

                        continue;
                    }
                case "/program_file_dir":
                    {
                        useProgramDirectory = true;
                        index++;

                        continue;
                    }
                case "/launcher_silent":
                    {
                        throw new NotSupportedException();
                    }
            }

            parsing = false;
        }

        if (redirect && !wait)
        {
            throw new ArgumentException();
        }

        string fileName = args[index];

        StringBuilder arguments = new StringBuilder();

        // Arguments containing a space, tab or quote are wrapped in quotes with inner quotes
        // escaped, e.g. a"b c becomes "a\"b c". Every argument is followed by a space.
        char[] specialChars = new char[] { ' ', '\t', '"' };

        for (int i = index + 1; i < args.Length; i++)
        {
            if (args[i].IndexOfAny(specialChars) >= 0)
            {
                arguments.Append('"');
                arguments.Append(args[i].Replace("\\", "\\\\").Replace("\"", "\\\""));
                arguments.Append('"');
                arguments.Append(' ');
            }
            else
            {
                arguments.Append(args[i]);
                arguments.Append(' ');
            }
        }

        if (useProgramDirectory)
        {
            workingDirectory = new System.IO.FileInfo(fileName).Directory.FullName;

            // Only the shell-execute path gets the bare file name. With redirection,
            // UseShellExecute is false and the full path is kept.
            if (!redirect)
            {
                fileName = System.IO.Path.GetFileName(fileName);
            }
        }

        // Set on this process before Start so the child inherits it.
        Environment.SetEnvironmentVariable("beltaTroPort", port.ToString());

        ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments.ToString());
        startInfo.WorkingDirectory = workingDirectory;

        Process process = new Process();
        process.StartInfo = startInfo;

        if (redirect)
        {
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            // Redirecting the standard streams requires UseShellExecute to be false.
            startInfo.UseShellExecute = false;

            process.OutputDataReceived += new DataReceivedEventHandler(OnOutputData);
            process.ErrorDataReceived += new DataReceivedEventHandler(OnErrorData);
        }

        process.Start();

        if (wait)
        {
            if (redirect)
            {
                // These calls must follow Start, and no data events are raised before them.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
            }

            // The parameterless WaitForExit also waits for the redirected streams to drain.
            // Without /launcher or /wl nothing waits and exitCode is left unchanged.
            process.WaitForExit();

            exitCode = process.ExitCode;
        }
    }

    /// <summary>
    /// e.Data is null once the stream closes, so this also prints one trailing empty line.
    /// </summary>
    static void OnOutputData(object sender, DataReceivedEventArgs e)
    {
        if (!String.IsNullOrEmpty(e.Data))
        {
            Console.WriteLine(e.Data);
        }
        else
        {
            Console.WriteLine();
        }
    }

    /// <summary>
    /// Empty lines and the end-of-stream null are dropped.
    /// </summary>
    static void OnErrorData(object sender, DataReceivedEventArgs e)
    {
        if (!String.IsNullOrEmpty(e.Data))
        {
            Console.Error.WriteLine(e.Data);
        }
    }

    string parameter;
}
