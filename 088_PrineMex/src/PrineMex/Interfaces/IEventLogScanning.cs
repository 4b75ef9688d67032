/*
 * Schedules and runs event log scans, converts event log time text with a bias, and filters events
 * by operator checks and ignore rules. Scan calls take the asset, a section name and the caller's
 * connection.
 */
using System;
using System.Data;
using System.Management;
using PrineMex.Domain.Scanning;

namespace PrineMex.Interfaces
{
    public interface IEventLogScanning
    {
        void EventLogSchedule();
        /// <summary>
        /// error is passed by ref, so the caller must assign it before the call and may find it
        /// overwritten.
        /// </summary>
        void EnqueueEventLogAdsiPath(string adsiPath, string domainNetbiosname, ref string error);
        DateTime EventLogToDateTime(string s, bool vistaOrLater, string bias);
        void LsEventLog(ScanningAsset myScanningAsset, string section, IDbConnection sqlcon);
        void GetBias(ScanningAsset myScanningAsset);
        void GetEventLog(string queryString, ScanningAsset scanningAsset, string section, IDbConnection sqlcon);
        void CheckAlertEvent(ScanningAsset myScanningAsset, EventLogScanning.EvAlert alertRow);
        /// <summary>
        /// Takes the operator as a plain int, so an enum value must be cast before it is passed.
        /// </summary>
        bool CheckOperator(int theOperator, string compareValue, string compareTo);
        bool IgnoreEvent(ManagementObject objMgmt);
        /// <summary>
        /// This overload filters on an event code and source name, without a ManagementObject.
        /// </summary>
        bool IgnoreEvent(int eventCode, string sourceName);
    }
}
