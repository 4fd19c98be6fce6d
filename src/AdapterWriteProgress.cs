/*
 * Read-only snapshot of one write step; WriteProgressDialog shows it as a current → new address
 * line, a bar and success and failure counts.
 */
namespace IpAddressSettingTool
{
    internal sealed class AdapterWriteProgress
    {
        public AdapterWriteProgress(
            string currentIpAddress,
            string newIpAddress,
            int current,
            int total,
            int successCount,
            int failureCount)
        {
            CurrentIpAddress = currentIpAddress;
            NewIpAddress = newIpAddress;
            Current = current;
            Total = total;
            SuccessCount = successCount;
            FailureCount = failureCount;
        }
        public string CurrentIpAddress { get; private set; }
        public string NewIpAddress { get; private set; }
        /// <summary>
        /// Unchecked here; the dialog clamps it to 0..max(1, Total), so a Total of 0 still gives a
        /// bar maximum of 1.
        /// </summary>
        public int Current { get; private set; }
        public int Total { get; private set; }
        public int SuccessCount { get; private set; }
        public int FailureCount { get; private set; }
    }
}
