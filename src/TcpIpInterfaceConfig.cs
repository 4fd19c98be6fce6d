namespace IpAddressSettingTool
{
    /// <summary>
    /// Address settings kept as plain strings. This class does no parsing or validation.
    /// </summary>
    internal sealed class TcpIpInterfaceConfig
    {
        public string IpAddress { get; set; }
        public string NetworkMask { get; set; }
        public string GatewayAddress { get; set; }
        public string NameServer { get; set; }
        public string NameServer2 { get; set; }
        public string DomainName { get; set; }
    }
}
