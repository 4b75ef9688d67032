/*
 * Defines the command-line options of the log gatherer. Each option is an InputParameter with a
 * display name, a switch key, a help text, a scan flag and the ScanItem it maps to.
 * InputParameters exposes every option as a property that builds a new object on each read, and
 * GetAllInputParameters gathers fifteen of them into a list. Gatherer reads Name, IsSetToScan and
 * ScanItem to decide which scans to run.
 */
using Ralvorix.GatherLogs.Enums;
using System.Collections.Generic;

namespace Ralvorix.GatherLogs.Domain
{
    /// <summary>
    /// Mutable holder for one option. Every property is a plain wrapper around its backing field,
    /// with no checks, so null names or keys are stored as given.
    /// </summary>
    class InputParameter
    {
        private string _name;
        private string _inputKey;
        private string _description;
        /// <summary>
        /// Starts true, so an option is scanned unless a caller clears it. Gatherer's
        /// CanScanParameter skips any parameter whose flag is false.
        /// </summary>
        private bool _isSetToScan = true;
        private ScanItem _scanitem;

        internal string Name { get => _name; set => _name = value; }
        internal string InputKey { get => _inputKey; set => _inputKey = value; }
        internal string Description { get => _description; set => _description = value; }
        internal bool IsSetToScan { get => _isSetToScan; set => _isSetToScan = value; }
        internal ScanItem ScanItem { get => _scanitem; set => _scanitem = value; }
    }
    /// <summary>
    /// Each property uses an expression body that creates a new InputParameter, so changing a
    /// returned object, such as clearing IsSetToScan, does not affect the next read of the same
    /// property.
    /// </summary>
    static class InputParameters
    {
        /// <summary>
        /// Help, Destination and ConfigFile set no ScanItem, so they keep the enum's default value,
        /// and Gatherer's switch has no case that runs a scan for them.
        /// </summary>
        internal static InputParameter Help => new InputParameter()
        {
            Name = "Help",
            InputKey = "-h",
            Description = "List of parameters to perform the scan"
        };

        internal static InputParameter Destination => new InputParameter()
        {
            Name = "Destination",
            InputKey = "-d",
            Description = "Give the path of the location where the data should be output to"
        };

        internal static InputParameter ConfigFile => new InputParameter()
        {
            Name = "Config File",
            InputKey = "-c",
            Description = "If multiple parameters are required, you can put it in a specific config file"
        };

        /// <summary>
        /// Each scanning option pairs a switch key with one ScanItem. Gatherer's PerformScans
        /// switches on that ScanItem to pick which files or queries to collect.
        /// </summary>
        internal static InputParameter Service => new InputParameter()
        {
            Name = "Service Logs",
            InputKey = "-s",
            Description = "Retrieves the Service Logs of Ralvorix",
            ScanItem = ScanItem.ServiceErrorLog
        };

        internal static InputParameter Website => new InputParameter()
        {
            Name = "Website Logs",
            InputKey = "-w",
            Description = "Retrieves the Website Logs of Ralvorix",
            ScanItem = ScanItem.WebsiteErrorLog
        };

        internal static InputParameter SyncLog => new InputParameter()
        {
            Name = "Sync Logs",
            InputKey = "-x",
            Description = "Retrieves the Sync Service Logs of Ralvorix",
            ScanItem = ScanItem.SyncErrorLog
        };

        internal static InputParameter License => new InputParameter()
        {
            Name = "License Information",
            InputKey = "-L",
            Description = "Retrieves License information",
            ScanItem = ScanItem.LicenseInformation
        };

        internal static InputParameter Tables => new InputParameter()
        {
            Name = "Table Statistics",
            InputKey = "-T",
            Description = "Retrieves Statistics of the largest tables",
            ScanItem = ScanItem.LargestTables
        };

        internal static InputParameter LocalDb => new InputParameter()
        {
            Name = "LocalDb Logs",
            InputKey = "-L",
            Description = "Retrieves LocalDb Installation Logs",
            ScanItem = ScanItem.LocalDbLogs
        };

        internal static InputParameter TestTools => new InputParameter()
        {
            Name = "TestTools Logs",
            InputKey = "-p",
            Description = "Retrieves LocalDb Installation Logs",
            ScanItem = ScanItem.TestToolsLog
        };

        internal static InputParameter Install => new InputParameter()
        {
            Name = "Installation Logs",
            InputKey = "-i",
            Description = "Retrieves Ralvorix Installation Logs",
            ScanItem = ScanItem.InstallLogs
        };

        internal static InputParameter EventViewer => new InputParameter()
        {
            Name = "Windows Log Events",
            InputKey = "-v",
            Description = "Retrieves Ralvorix Event Viewer Logs",
            ScanItem = ScanItem.EventViewerLogs
        };

        internal static InputParameter Configuration => new InputParameter()
        {
            Name = "Configuration Information",
            InputKey = "-C",
            Description = "Retrieves Configuration information from the database",
            ScanItem = ScanItem.ConfigurationInformation
        };

        internal static InputParameter LsAgent => new InputParameter()
        {
            Name = "Ralvorix Agent Logs",
            InputKey = "-a",
            Description = "Retrieves Ralvorix Agent Logs (Innoupdate, Innocheck, LsTray Logs)",
            ScanItem = ScanItem.LsAgentLogs
        };

        internal static InputParameter AutoUpdate => new InputParameter()
        {
            Name = "AutoUpdate And Update Logs",
            InputKey = "-u",
            Description = "Retrieves Status of Autoupdater and the Download/Update Logs",
            ScanItem = ScanItem.AutoUpdate
        };

        internal static List<InputParameter> GetAllInputParameters()
        {
            // Builds a new list of fifteen new objects on every call, in the order written here.
            // Callers can change or reorder it without affecting later calls.
            List<InputParameter> returnedParameters = new List<InputParameter>()
            {
                Help,
                Destination,
                ConfigFile,
                Service,
                Website,
                SyncLog,
                License,
                Tables,
                LocalDb,
                TestTools,
                Install,
                EventViewer,
                Configuration,
                LsAgent,
                AutoUpdate
            };
            return returnedParameters;
        }
    }
}
