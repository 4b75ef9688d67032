/*
 * Creates and immediately starts a background thread that runs the given scan delegate on its one
 * argument, and returns a ScanThread pairing that Thread with a key: the IP being pinged, or the
 * asset's unique id. Because the threads are background threads, they don't keep the process alive
 * at shutdown.
 */
using PrineMex.Utilities.BaseClasses;
using System;
using System.Threading;

namespace PrineMex.Threading
{
    public class ThreadFactory : IThreadFactory
    {
        public ThreadFactory()
        {
        }

        public ScanThread CreateIpScanThread(Action<IPThreadInfo> start, IPThreadInfo arg)
        {
            Thread thread = new Thread(() => start(arg))
            {
                IsBackground = true,
                Name = "SCAN_" + arg.NewScanIp.IPToPing
            };
            ScanThread scanThread = new ScanThread(thread, arg.NewScanIp.IPToPing);
            thread.Start();
            return scanThread;
        }

        public ScanThread CreateComputerScanThread(Action<ThreadInfo> start, ThreadInfo info)
        {
            // Passive scans get an "_PS" suffix, so their thread name differs from an active scan
            // of the same asset.
            Thread thread = new Thread(() => start(info))
            {
                IsBackground = true,
                Name = info.ScanningAsset.AssetUnique + (info.ScanningAsset.ScanMethod == ScanMethod.PassiveScan ? "_PS" : string.Empty)
            };
            ScanThread scanThread = new ScanThread(thread, info.ScanningAsset.AssetUnique);
            thread.Start();
            return scanThread;
        }
    }
}
