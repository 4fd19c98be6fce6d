/*
 * Read-only snapshot of one scan step that SearchProgressDialog renders as address, step count and
 * found-device count.
 */
namespace IpAddressSettingTool
{
    internal sealed class AdapterScanProgress
    {
        public AdapterScanProgress(string ipAddress, int current, int total, int detectedCount)
        {
            IpAddress = ipAddress;
            Current = current;
            Total = total;
            DetectedCount = detectedCount;
        }
        public string IpAddress { get; private set; }
        /// <summary>
        /// Unchecked here; the dialog clamps it to 0..max(1, Total).
        /// </summary>
        public int Current { get; private set; }
        public int Total { get; private set; }
        public int DetectedCount { get; private set; }
    }
}
