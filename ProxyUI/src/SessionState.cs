/// <summary>
/// Reads the client id, account key and days left from the launcher; a session counts as expired
/// only when the key is empty and zero days remain.
/// </summary>
internal static class SessionState
{
    public static string GetClientId()
    {
        return AppRuntime.GetLauncher().zu();
    }

    public static string GetAccountKey()
    {
        return AppRuntime.GetLauncher().zv();
    }

    public static bool HasNoAccountKey()
    {
        return GetAccountKey() == string.Empty;
    }

    public static uint GetDaysLeft()
    {
        return AppRuntime.GetLauncher().zw();
    }

    public static bool IsExpired()
    {
        return HasNoAccountKey() && GetDaysLeft() == 0;
    }
}
