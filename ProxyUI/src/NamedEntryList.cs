/*
 * A list of ProxyProfile that adds lookup by name and joins every name into one formatted string.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class NamedEntryList : List<ProxyProfile>
{
    public NamedEntryList()
    {
    }

    public NamedEntryList(IEnumerable<ProxyProfile> items) : base(items)
    {
    }

    public ProxyProfile FindByName(string name)
    {
        foreach (ProxyProfile profile in this)
        {
            // Returns the first match by exact, case-sensitive comparison, or null when no profile
            // matches.
            if (profile.Name == name)
                return profile;
        }
        return null;
    }

    public string JoinFormatted(string format)
    {
        StringBuilder builder = new StringBuilder();
        foreach (ProxyProfile profile in this)
            builder.AppendFormat(format, profile.Name);

        // Each name fills the format's {0}; trailing whitespace is trimmed, so "{0}\n" puts one
        // name per line with no final newline.
        return builder.ToString().TrimEnd();
    }
}
