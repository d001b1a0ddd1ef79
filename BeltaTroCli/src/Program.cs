using System;

static class Program
{
    /// <summary>
    /// args[0] names the command. With no or an unknown command the usage of each is printed.
    /// </summary>
    static int Main(string[] args)
    {
        CommandBase[] commands = new CommandBase[] { new ExecCommand(string.Empty), new ProbeCommand(), new RuleCommand() };

        foreach (CommandBase command in commands)
        {
            if (args.Length > 0 && args[0] == command.GetName())
            {
                int exitCode = 0;

                try
                {
                    command.Execute(args, new AppState(), ref exitCode);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    return 1;
                }

                return exitCode;
            }
        }

        foreach (CommandBase command in commands)
        {
            Console.WriteLine(command.GetName() + " " + command.GetUsage());
            Console.WriteLine("    " + command.GetDescription());
        }

        return 1;
    }
}
