/*
 * Defines a list of ProxyList entries and adds no members or behavior of its own.
 */
using System.Collections.Generic;

internal sealed class ItemList : System.Collections.Generic.List<ProxyList>
{
    public ItemList()
    {
    }
}
