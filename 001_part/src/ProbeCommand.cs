using System;

sealed class ProbeCommand : CommandBase
{
    public ProbeCommand()
    {
    }

    public string GetName()
    {
        return "test";
    }

    public string GetDescription()
    {
        return "[endpoint] [target]";
    }

    public string GetUsage()
    {
        return "test-connect";
    }

    public void Execute(string[] args, AppState state, ref int exitCode)
    {
        string endpointName = args[1];
        ProxyEntry proxy = state.ls().FindByName(endpointName);

        if (proxy == null)
        {
            throw new ArgumentException("Endpoint '" + endpointName + "' not exists");
        }

        string target = "send.cm";

        if (args.Length > 2)
        {
            if (args[2].ToLower() == "-h" || args[2].ToLower() == "/v")
            {
                target = args[3].Trim();
            }
            else
            {
                target = args[2].Trim();
            }

            if (target.StartsWith("http://"))
            {
                target = target.Substring(7);
            }
        }

        ProbeRunner runner = new ProbeRunner();

        runner.dk(new ProbeRunner.StatusHandler(OnStatus));
        runner.dk(new ProbeRunner.MessageHandler(OnMessage));
        runner.dk(proxy, target);

        runner.dk(-1);

        if (runner.dk() != ProbeRunner.ProbeResult.Success)
        {
            throw new Exception("Connection failure");
        }
    }

    void OnStatus(ProbeRunner.StatusKind kind, string text, string detail)
    {
        // The colour depends on the kind, and only DnsResolve also prints detail. ResetColor
        // restores the console colours afterwards.
        if (kind == ProbeRunner.StatusKind.DnsResolve)
        {
            Console.ForegroundColor = ConsoleColor.Red;
        }
        else if (kind == ProbeRunner.StatusKind.ProxyConnect)
        {
            Console.ForegroundColor = ConsoleColor.Yellow;
        }
        else
        {
            Console.ForegroundColor = ConsoleColor.Green;
        }

        Console.WriteLine(text);

        if (kind == ProbeRunner.StatusKind.DnsResolve)
        {
            Console.WriteLine(detail);
        }

        Console.ResetColor();
    }

    void OnMessage(ProbeRunner.MessageKind kind, string text)
    {
        Console.WriteLine(text);
    }
}
