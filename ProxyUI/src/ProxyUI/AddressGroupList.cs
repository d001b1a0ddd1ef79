/*
 * A list of named address lists.
 */
using System.Collections.Generic;

namespace ProxyUI
{
    class AddressGroupList : List<AddressList>
    {
    }
}
