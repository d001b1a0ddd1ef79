/*
 * A list of named application lists.
 */
using System.Collections.Generic;

namespace ProxyUI
{
    class AppGroupList : List<AppList>
    {
    }
}
