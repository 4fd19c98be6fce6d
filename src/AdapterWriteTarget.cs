/*
 * Groups an adapter number, its current address and a TcpIpInterfaceConfig into one write target.
 */
namespace IpAddressSettingTool
{
    internal sealed class AdapterWriteTarget
    {
        public int AdapterNo { get; set; }
        public string CurrentIpAddress { get; set; }
        public TcpIpInterfaceConfig Configuration { get; set; }
    }
}
