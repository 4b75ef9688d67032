/*
 * Reports host and kernel details as strings; checkIfValid returns an exception instead of
 * throwing it.
 */
using System;

internal interface IHostInfoProvider
{
    string getHostName();
    string getKernelName();
    string getKernelRelease();
    string getKernelVersion();
    string getDescription();
    Exception checkIfValid();
}
