/// <summary>
/// A command of the command-line tool; the first argument picks it by GetName().
/// </summary>
interface CommandBase
{
    string GetName();

    string GetDescription();

    string GetUsage();

    /// <summary>
    /// args[0] is the command's own name. exitCode becomes the process's exit code.
    /// </summary>
    void Execute(string[] args, AppState state, ref int exitCode);
}
