using System;
using ProxyUI;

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
        Proxy proxy = state.Proxies.FindByName(endpointName);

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

        ProxyChecker runner = new ProxyChecker();

        runner.Completed += new ProxyChecker.ResultDelegate(OnStatus);
        runner.StatusChanged += new ProxyChecker.StatusDelegate(OnMessage);
        runner.StartTest(proxy, target);

        runner.Wait(-1);

        if (runner.LastResult != ProxyChecker.Result.Success)
        {
            throw new Exception("Connection failure");
        }
    }

    void OnStatus(ProxyChecker.ResultLevel kind, string text, string detail)
    {
        // The colour depends on the kind, and only an Error also prints detail. ResetColor
        // restores the console colours afterwards.
        if (kind == ProxyChecker.ResultLevel.Error)
        {
            Console.ForegroundColor = ConsoleColor.Red;
        }
        else if (kind == ProxyChecker.ResultLevel.Warning)
        {
            Console.ForegroundColor = ConsoleColor.Yellow;
        }
        else
        {
            Console.ForegroundColor = ConsoleColor.Green;
        }

        Console.WriteLine(text);

        if (kind == ProxyChecker.ResultLevel.Error)
        {
            Console.WriteLine(detail);
        }

        Console.ResetColor();
    }

    void OnMessage(ProxyChecker.Status kind, string text)
    {
        Console.WriteLine(text);
    }
}
