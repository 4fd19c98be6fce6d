// The example caller of both dialogs. DEVICES_FILE stands in for the devices on the network: this is
// no network code. Each line of the file is one device, "<IP address> <product name>"; a scan finds
// the devices that the file lists, and a write moves a device in the file to its new address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IpAddressSettingTool
{
    /// <summary>
    /// Runs the search dialog and then the write dialog; the write targets come only from what the
    /// search returned. The exit code is 2 for wrong usage and 0 otherwise, even after a cancel or
    /// an error.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Each of the 254 probes waits this long so the dialog can show progress, which makes a
        /// full scan about 254 × 20 ms ≈ 5 s.
        /// </summary>
        private const int ScanDelayMilliseconds = 20;
        /// <summary>
        /// Each device write waits this long, so three devices take about 1.5 s, which leaves time
        /// to press cancel part way through.
        /// </summary>
        private const int WriteDelayMilliseconds = 500;
        /// <summary>
        /// Windows Forms dialogs need a single-threaded apartment on the thread that shows them.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.WriteLine("usage: IpAddressSettingTool.Example.exe DEVICES_FILE SCAN_PREFIX NEW_PREFIX");
                return 2;
            }

            var devicesFile = args[0];
            var scanPrefix = args[1];
            var newPrefix = args[2];
            List<DetectedAdapterInfo> detectedAdapters;

            // The lambda captures the file and the prefix; the dialog calls it and supplies the
            // progress sink and the cancellation token.
            using (var searchDialog = new SearchProgressDialog((progress, cancellationToken) => ScanAsync(devicesFile, scanPrefix, progress, cancellationToken)))
            {
                var searchResult = searchDialog.ShowDialog();
                // This is read whatever the result, because a cancelled search still hands back
                // the partial list.
                detectedAdapters = searchDialog.DetectedAdapters;
                Console.WriteLine($"search: {searchResult}, detected: {detectedAdapters.Count}");
                foreach (var adapter in detectedAdapters)
                {
                    Console.WriteLine($"  {adapter.IpAddress} {adapter.ProductName}");
                }

                // Only a search that closed with OK and found at least one device goes on to the
                // write step.
                if (searchResult != DialogResult.OK || detectedAdapters.Count == 0)
                {
                    return 0;
                }
            }

            var targets = detectedAdapters.Select((adapter, index) => new AdapterWriteTarget
            {
                AdapterNo = index + 1,
                CurrentIpAddress = adapter.IpAddress,
                Configuration = new TcpIpInterfaceConfig { IpAddress = $"{newPrefix}.{adapter.LastOctet}", NetworkMask = "255.255.255.0" },
            }).ToList();

            // targets.Count is the total the dialog uses to work out how many devices were left
            // unprocessed after a cancel.
            using (var writeDialog = new WriteProgressDialog(targets.Count, (progress, cancellationToken) => WriteAsync(devicesFile, targets, progress, cancellationToken)))
            {
                writeDialog.ShowDialog();
                Console.WriteLine($"write: {writeDialog.OperationResult}, results: {writeDialog.Results.Count}");
                foreach (var result in writeDialog.Results)
                {
                    Console.WriteLine($"  {result.Target.CurrentIpAddress} -> {result.Target.Configuration.IpAddress}: {(result.Success ? "OK" : result.ErrorMessage)}");
                }
            }

            return 0;
        }
        /// <summary>
        /// Probes SCAN_PREFIX.1 through .254 in order against the file. Cancellation is checked
        /// before each probe and ends the loop quietly, so the partial list is returned rather than
        /// an exception thrown.
        /// </summary>
        private static async Task<List<DetectedAdapterInfo>> ScanAsync(string devicesFile, string scanPrefix, IProgress<AdapterScanProgress> progress, CancellationToken cancellationToken)
        {
            // A missing file throws here, which the dialog shows as Abort.
            var devices = File.ReadAllLines(devicesFile);
            var detectedAdapters = new List<DetectedAdapterInfo>();

            for (var lastOctet = 1; lastOctet <= 254 && !cancellationToken.IsCancellationRequested; lastOctet++)
            {
                var ipAddress = $"{scanPrefix}.{lastOctet}";
                // The report comes before the probe, so its found count does not yet include the
                // address being probed.
                progress.Report(new AdapterScanProgress(ipAddress, lastOctet, 254, detectedAdapters.Count));
                await Task.Delay(ScanDelayMilliseconds);
                var index = FindDevice(devices, ipAddress);

                if (index >= 0)
                {
                    detectedAdapters.Add(new DetectedAdapterInfo { LastOctet = lastOctet, IpAddress = ipAddress, ProductName = devices[index].Substring(ipAddress.Length).Trim() });
                }
            }

            return detectedAdapters;
        }
        /// <summary>
        /// Reads the file once and keeps its lines in memory. After each successful write it
        /// rewrites the whole file, so the file holds every finished move even if a later device
        /// fails or the run is cancelled.
        /// </summary>
        private static async Task<List<AdapterWriteResult>> WriteAsync(string devicesFile, List<AdapterWriteTarget> targets, IProgress<AdapterWriteProgress> progress, CancellationToken cancellationToken)
        {
            var devices = File.ReadAllLines(devicesFile);
            var results = new List<AdapterWriteResult>();

            foreach (var target in targets)
            {
                // Stops between devices, so the device being written is always finished.
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                var newIpAddress = target.Configuration.IpAddress;
                // The counts come from the results so far: after one success and one failure the
                // report is device 3 of N, with 1 success and 1 failure.
                var successCount = results.Count(result => result.Success);
                progress.Report(new AdapterWriteProgress(target.CurrentIpAddress, newIpAddress, results.Count + 1, targets.Count, successCount, results.Count - successCount));
                await Task.Delay(WriteDelayMilliseconds);
                var index = FindDevice(devices, target.CurrentIpAddress);
                var holder = FindDevice(devices, newIpAddress);
                // A write fails only when another line already holds the new address; moving a
                // device onto its own address counts as success.
                var writeResult = new AdapterWriteResult { Target = target, Success = holder < 0 || holder == index };

                if (writeResult.Success)
                {
                    // Only the address prefix is replaced, so the product name after it is kept.
                    devices[index] = newIpAddress + devices[index].Substring(target.CurrentIpAddress.Length);
                    File.WriteAllLines(devicesFile, devices);
                }
                else
                {
                    // The failure keeps a message that names the new address; nothing is written
                    // to the file.
                    writeResult.ErrorMessage = $"{newIpAddress} は他の機器が使用しています。";
                }

                results.Add(writeResult);
            }

            return results;
        }
        private static int FindDevice(string[] devices, string ipAddress)
        {
            return Array.FindIndex(devices, line => line.Split(' ')[0] == ipAddress);
        }
    }
}
