/*
 * Wraps a start delegate and its argument in a ScanThread, with one method for IP scans and one
 * for computer scans.
 */
using System;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.Threading
{
    public interface IThreadFactory
    {
        ScanThread CreateIpScanThread(Action<IPThreadInfo> start, IPThreadInfo arg);
        ScanThread CreateComputerScanThread(Action<ThreadInfo> start, ThreadInfo info);
    }
}
