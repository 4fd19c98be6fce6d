/*
 * Outcome for one target; WriteProgressDialog counts Success to derive the failure and unprocessed
 * totals.
 */
namespace IpAddressSettingTool
{
    internal sealed class AdapterWriteResult
    {
        public AdapterWriteTarget Target { get; set; }
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }
}
