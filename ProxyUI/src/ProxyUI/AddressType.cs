namespace ProxyUI
{
    /// <summary>
    /// Kind of an address rule: one IP, a domain name pattern, an IP with a mask, an IP range, or
    /// a network in prefix form.
    /// </summary>
    enum AddressType
    {
        Single,
        DomainName,
        Mask,
        Range,
        Network
    }
}
