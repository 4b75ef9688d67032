using Ralvorix.GatherLogs.DL;
using Ralvorix.GatherLogs.Domain;
using Ralvorix.GatherLogs.Encryption;
using Ralvorix.GatherLogs.Enums;
using Ralvorix.GatherLogs.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Ralvorix.GatherLogs.BL
{
    internal class Gatherer
    {
        private readonly string _outputDirectory;
        private readonly string _appInstallLocation;
        private readonly List<InputParameter> _inputParameters;
        private readonly Database _database;

        internal Gatherer(string outputDirectory, List<InputParameter> inputParameters)
        {
            _outputDirectory = outputDirectory;

            _appInstallLocation = RegistryMethods.GetRalvorixInstallLocation();

            _inputParameters = inputParameters;

            var connectionString = ConfigFileMethods.FetchConnectionString(_appInstallLocation);

            _database = !string.IsNullOrEmpty(connectionString) ? (new Database(connectionString)) : null;
        }

        private static readonly Logger Logger = new Logger();
        private static readonly Print PConsole = new Print();
        private static readonly ConfigFileMethods ConfigFileMethods = new ConfigFileMethods();
        private static readonly LogFilesFetcher LogFilesFetcher = new LogFilesFetcher();
        private static readonly ZipStreamMethods ZipStreamMethods = new ZipStreamMethods();
        private static readonly RegistryMethods RegistryMethods = new RegistryMethods();
        private static readonly EventViewer EventViewer = new EventViewer();
        private static readonly DataEncryption DataEncryption = new DataEncryption();

        // The files in these folders are sometimes not found, so we need to check for existence.
        private readonly string[] _lsAgentFiles = {"innocheck.log","innoupdate.log","LsTray.log","LsTrayBroker.log"};

        //Locations of files that do not need the connection string.
        private readonly List<ScanItem> _validWithoutConnection = new List<ScanItem>{ScanItem.ServiceErrorLog, ScanItem.WebsiteErrorLog, ScanItem.SyncErrorLog, ScanItem.LocalDbLogs, ScanItem.InstallLogs};

        // Files that require connection string. If the file is not found, the connection string is needed fetch the log data
        private readonly List<ScanItem> _validWithConnection = new List<ScanItem> { ScanItem.LargestTables, ScanItem.ConfigurationInformation, ScanItem.LicenseInformation };

        //A list containing the text file results
        private List<LogFileResult> _logFilesResult = new List<LogFileResult>();

        //A dictionary containing all the results from the database query's
        private Dictionary<string, System.Data.DataTable> _queryResults = new Dictionary<string, System.Data.DataTable>();

        //List containing file paths and the folder they reside in. Required to organize files in the .ZIP file
        private List<Tuple<string, string>> _binaryFilesForZip = new List<Tuple<string, string>>();


        /// <summary>
        /// Loops through the input parameters and gathers the data.
        /// </summary>
        internal void PerformScans()
        {
            _logFilesResult = new List<LogFileResult>();
            _queryResults = new Dictionary<string, System.Data.DataTable>();

            PConsole.ConsoleMessage(string.Empty);

            foreach (var currentItem in _inputParameters)
            {
                if (!CanScanParameter(currentItem)) continue;

                PConsole.Info($"Attempting to gather data from: [{currentItem.Name}]...");

                var finishedWithNoErrors = false;

                try
                {
                    // See which scanitem it is and call the method required.
                    switch (currentItem.ScanItem)
                    {
                        case ScanItem.ServiceErrorLog:
                            finishedWithNoErrors = CollectLogFile(Path.Combine(_appInstallLocation, "files"), "Service", false);

                            // Service also has a delivery service log.
                            CollectLogFile(Path.Combine(_appInstallLocation, "DeliverServicefiles"), "Service", false);
                            break;

                        case ScanItem.WebsiteErrorLog:
                            finishedWithNoErrors = CollectLogFile(Path.Combine(_appInstallLocation, "Website"), "Web", false);
                            break;

                        case ScanItem.SyncErrorLog:
                            finishedWithNoErrors = CollectLogFile(Path.Combine(_appInstallLocation, "Sync"), "Service", false);
                            break;

                        case ScanItem.LicenseInformation:
                            finishedWithNoErrors = RetrieveLicenseInformation();
                            break;

                        case ScanItem.LargestTables:
                            finishedWithNoErrors = RetrieveTopTenTables();
                            break;

                        case ScanItem.LocalDbLogs:
                            finishedWithNoErrors = CollectLogFile(Path.Combine(_appInstallLocation, "SqlLocalDB\\Log"), "Service", false);
                            break;

                        case ScanItem.InstallLogs:
                            finishedWithNoErrors = GetInstallLogFiles();
                            break;

                        case ScanItem.EventViewerLogs:
                            finishedWithNoErrors = GetEventViewerAppAndSystemLog();
                            break;

                        case ScanItem.ConfigurationInformation:
                            finishedWithNoErrors = GetConfigInformation();
                            break;

                        case ScanItem.LsAgentLogs:
                            finishedWithNoErrors = GetLsAgentLogFiles();
                            break;

                        case ScanItem.TestToolsLog:
                            finishedWithNoErrors = CollectLogFile(Path.Combine(_appInstallLocation, "TestTools\\TestTool"), "Service", false);
                            break;

                        case ScanItem.AutoUpdate:
                            finishedWithNoErrors = RetrieveAutoUpdateSettings();
                            break;
                    }

                    if (finishedWithNoErrors)
                    {
                        PConsole.Success($"Your gathered data from: [{currentItem.Name}] was successfully inserted to the resulting zipfile");
                    } 
                    PConsole.ConsoleMessage(string.Empty);
                }
                catch (Exception ex)
                {
                    PConsole.Error(ex);
                }
            }
        }

        /// <summary>
        /// Save the gathered data in a zip file.
        /// </summary>
        internal void SaveScans()
        {
            var resultingFile = "Ralvorix." + Environment.MachineName + "." + Utils.GetFormattedDate().Replace('/', '-').Replace(':', '-') + ".zip";
            var resultingFilePath = Path.Combine(_outputDirectory, resultingFile);
            PConsole.Info("Saving results to zip file to: " + resultingFilePath);
            ZipStreamMethods.SaveToZipFile(resultingFilePath, _logFilesResult, _queryResults, Logger.GetLogFileLocation(), _binaryFilesForZip);
        }

        /// <summary>
        /// Excludes parameters that cannot be scanned.
        /// </summary>
        private bool CanScanParameter(InputParameter currentItem)
        {
            // If its set to false, or its not a valid scanitem, return false.
            if (!currentItem.IsSetToScan || currentItem.ScanItem == ScanItem.None) return false;

            //If the application install location is empty and the scanitem is not valid without the registry
            if (string.IsNullOrEmpty(_appInstallLocation)) {

                //Take out the scanitems that are not valid without the registry.
                if (_validWithoutConnection.Contains(currentItem.ScanItem) || _validWithConnection.Contains(currentItem.ScanItem))
                {
                    PConsole.Warning($"Skipping parameter '{currentItem.Name }'. Ralvorix was not found on this machine.");
                    return false;
                }
            }

            //Take out the scanitems that are valid with connection string, but the connection string could not be found.
            if (_database == null && _validWithConnection.Contains(currentItem.ScanItem))
            {
                PConsole.Warning($"'{currentItem.Name}' could not be scanned. Could not make a proper connection to the database.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Collects the content of a single file.
        /// </summary>
        private bool CollectLogFile(string path, string folderName, bool replaceIpAddresses)
        {
            var debugInformation = false;

            //If the file does not exist.
            if (!File.Exists(path))
            {
                PConsole.Warning("Could not find file: " + path + ", it will be skipped.");
            }
            else
            {
                //Get the size of the file before putting it in the list.
                long fileLength = new System.IO.FileInfo(path).Length;

                //If the file is larger than 15 MB, split it before opening it (to avoid out of memory exceptions).
                if (fileLength > 15728640)
                {
                    debugInformation = CollectLargeFile(path, folderName, fileLength);
                }

                //Open the file as usual.
                else
                {
                    var thisFile = LogFilesFetcher.FetchSingleFile(path, folderName, replaceIpAddresses);
                    if (thisFile != null)
                    {
                        debugInformation = true;
                        _logFilesResult.Add(thisFile);
                    }
                }
            }
            return debugInformation;
        }

        /// <summary>
        /// Creates a temp zip file, changes the file extension to avoid default compression and splits it into seperate files.
        /// </summary>
        private bool CollectLargeFile(string path, string folderName, long fileLength)
        {
            var atleastOneFileAdded = false;

            var rounded = Math.Abs(fileLength / 1024);

            // if its larger than 150MB, give the user the option to cancel
            var largerThan150Mb = fileLength > 157286400;

            PConsole.Info($"The file is {rounded} KB ({(largerThan150Mb ? "! LARGER THAN 150MB !" : "larger than 10MB")}), gathering might take a while for '{path}'...");
            if (largerThan150Mb)
            {
                PConsole.Info($"Use task manager to exit the process if you'd like to skip '{path}'.");
            }

            var logFileEntries = ZipStreamMethods.AddTempZipFile(path, largerThan150Mb).Where(entry => !string.IsNullOrEmpty(entry));
            foreach (var entry in logFileEntries)
            {
                _binaryFilesForZip.Add(new Tuple<string, string>(entry, folderName));
                atleastOneFileAdded = true;
            }
            return atleastOneFileAdded;
        }

        /// <summary>
        /// Collects a sparse list of installation log files
        /// </summary>
        private bool GetInstallLogFiles()
        {
            var debugInformation = false;
           
            var fetchMultipleFiles = LogFilesFetcher.FetchMultipleFiles(_appInstallLocation, "Ralvorix_installer_*.log", "Ralvorix_installer_*.log");
            foreach (var currFile in fetchMultipleFiles)
            {
                _logFilesResult.Add(currFile);
                debugInformation = true;
            }

            return debugInformation;
        }

        /// <summary>
        /// Retrieves the configuration information of ralvorix.
        /// </summary>
        private bool GetConfigInformation()
        {
            var debugInformation = false;

            foreach (var entry in _database.GetConfigInfo())
            {
                //If the results contain the field [Version], its value is encrypted.
                if (entry.Value.Columns.Contains("Version"))
                {
                    entry.Value.Rows[0]["Version"] = DataEncryption.Encrypt(entry.Value.Rows[0]["Version"].ToString());
                }
                _queryResults.Add("Configuration_" + entry.Key, entry.Value);
                debugInformation = true;
            }

            return debugInformation;
        }

        /// <summary>
        /// Retrieves the LsAgent log files.
        /// </summary>
        private bool GetLsAgentLogFiles()
        {
            var debugInformation = false;

            var LsLocation = RegistryMethods.GetLsAgentInstallLocation();
            if (!string.IsNullOrEmpty(LsLocation))
            {
                foreach (string currFile in _lsAgentFiles)
                {
                    bool fileFetch = CollectLogFile(Path.Combine(LsLocation, currFile), "LsAgent", false);
                    if (!debugInformation) debugInformation = fileFetch;
                }
            }

            return debugInformation;
        }

        /// <summary>
        /// Fetches the Ralvorix EventViewer Logs
        /// </summary>
        private bool GetEventViewerAppAndSystemLog()
        {
            var tempFolder = Utils.GetTempDirectory();
            var appEventLog = Path.Combine(tempFolder, "APP_EventLogs.evtx");
            var sysEventLog = Path.Combine(tempFolder, "SYS_EventLogs.evtx");

            PConsole.Info($"Gathering System event logs, this may take a few minutes...");
            EventViewer.GetSystemEventLogs(sysEventLog);
            var sysEventLogResult = CollectLogFile(sysEventLog, "EventViewerLogs", false);

            PConsole.Info($"Gathering Application event logs, this may take a few minutes...");
            EventViewer.GetApplicationEventLogs(appEventLog);
            var appEventLogResult = CollectLogFile(appEventLog, "EventViewerLogs", false);            

            return sysEventLogResult | appEventLogResult;
        }


        /// <summary>
        /// Retrieves the licensing information.
        /// </summary>
        private bool RetrieveLicenseInformation()
        {
            DataTable dataTable;
            License license;
            DataRow datarow;
            var hasreceivedLicenseInformation = false;

            // Retrieve the licensing key.
            var key = _database.GetLicenseKey();

            if (string.IsNullOrEmpty(key)) {
                PConsole.Warning($"Could not retrieve license information.");
               
            } else {

                // Get the information we need from the key.
                license = new License(key);

                dataTable = new DataTable();

                // Add the columns that we need.
                dataTable.Columns.Add("Status");
                dataTable.Columns.Add("OrderReference");
                dataTable.Columns.Add("OrderedBy");
                dataTable.Columns.Add("ValidTo");
                dataTable.Columns.Add("GraceDaysLeft");
                dataTable.Columns.Add("AssetLimit");
                dataTable.Columns.Add("Assets");

                // Create a datarow so we can add it to the datatable.
                datarow = dataTable.NewRow();

                // Fill the datarow with the license keys data.
                datarow["Status"] = license.Status;
                datarow["OrderReference"] = license.OrderReference;
                datarow["OrderedBy"] = license.Orderedby;
                datarow["ValidTo"] = Utils.GetFormattedDate(license.Validto);
                datarow["GraceDaysLeft"] = license.Validto <= DateTime.Now.Date ? license.GraceDaysLeft : (license.Validto - DateTime.Now).Days.ToString();
                datarow["AssetLimit"] = license.GetAssetLimit();

                // Retrieve the licensed amount of assets and add it to the datarow.
                datarow["Assets"] = _database.GetLicensedAssets();

                dataTable.Rows.Add(datarow);

                // Add the data to the query results.
                _queryResults.Add("License_License_Information", dataTable);

                hasreceivedLicenseInformation = true;
            }                      

            return hasreceivedLicenseInformation;
        }

        /// <summary>
        /// Retrieves the top 10 biggest tables.
        /// </summary>
        private bool RetrieveTopTenTables()
        {
            // Run the query to get the top 10 tables.
            System.Data.DataTable dataTable = _database.GetTop10Tables();

            if (dataTable.Rows.Count > 0)
            {
                // Place it in the output dictionary.
                _queryResults.Add("Statistics_Top_10_Tables", dataTable);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Retrieves whether autoupdate is on and if it is, when last did this happen.
        /// </summary>
        private bool RetrieveAutoUpdateSettings()
        {
            return RetrieveAutoUpdaterStatus() && RetrieveLastAutoUpdateResult() && RetrieveLastAutoUpdateDownload();
        }

        /// <summary>
        /// Collects an autoupdate update log.
        /// </summary>
        private bool RetrieveLastAutoUpdateResult()
        {
            var latestLog = GetLatestLogInDirectory(new DirectoryInfo(Path.Combine(_appInstallLocation, "AutoUpdate")).GetFiles("Update_*.log"));

            if (latestLog != null)
            {
                return CollectLogFile(Path.Combine(_appInstallLocation, latestLog.FullName), "AutoUpdate", true);
            }

            PConsole.Warning($"Could not retrieve Autoupdate status. No log files found.");
            return false;
        }

        /// <summary>
        /// Collects an autoupdate download log.
        /// </summary>
        private bool RetrieveLastAutoUpdateDownload()
        {
            var latestLog = GetLatestLogInDirectory(new DirectoryInfo(Path.Combine(_appInstallLocation, "AutoUpdate")).GetFiles("Download_v*.log"));

            if (latestLog != null)
            {
                return CollectLogFile(Path.Combine(_appInstallLocation, latestLog.FullName), "AutoUpdate", true);
            }

            PConsole.Warning($"Could not retrieve Autoupdate status. No log files found.");
            return false;
        }

        /// <summary>
        /// Gets the latest logfile in a directory.
        /// </summary>
        private static FileInfo GetLatestLogInDirectory(FileInfo[] fileInfo)
        {
            FileInfo Latest = null;

            foreach (FileInfo info in fileInfo)
            {
                if (Latest == null || info.LastWriteTime > Latest.LastWriteTime)
                {
                    Latest = info;
                }
            }
            return Latest;
        }

        /// <summary>
        /// Retrieves the AutoUpdater log.
        /// </summary>
        private bool RetrieveAutoUpdaterStatus()
        {
            var hasreceivedAutoUpdateInformation = false;

            // Run the query to retrieve the autoupdate table contents.
            foreach (var entry in _database.GetAutoUpdateInfo())
            {
                _queryResults.Add("Autoupdate_" + entry.Key, entry.Value);
                hasreceivedAutoUpdateInformation = true;
            }

            return hasreceivedAutoUpdateInformation;
        }
    }
}
