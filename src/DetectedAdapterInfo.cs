/*
 * Plain mutable record for one adapter found by a scan; SearchProgressDialog passes a list of
 * these out through DetectedAdapters.
 */
namespace IpAddressSettingTool
{
    internal sealed class DetectedAdapterInfo
    {
        public int LastOctet { get; set; }
        public string IpAddress { get; set; }
        public ushort VendorId { get; set; }
        public ushort DeviceType { get; set; }
        public ushort ProductCode { get; set; }
        public string Revision { get; set; }
        public uint SerialNumber { get; set; }
        public string ProductName { get; set; }
    }
}
