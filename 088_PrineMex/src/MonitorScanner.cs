/*
 * Reads the displays attached to a scanned computer over WMI, decodes each one's EDID block from
 * the remote registry, and stores the result. ScanSection drives the flow: GetMonitors lists
 * display devices, GetMonitorData decodes maker, model, serial and week/year, and
 * NormalizeMonitorModels trims model names. ScanWithMonitors then persists them. The only data
 * passed between steps is a per-scan list of Monitor objects; the class holds no mutable state.
 * Persisting merges the computer's tblmonitor rows, creates or updates one asset per screen with a
 * serial, and syncs the relation rows that tie those screens to the computer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Management;
using FeatureTogglesProvider = Ralvorix.FeatureToggles.FeatureTogglesProvider;
using Ralvorix.Scanning;
using Ralvorix.Scanning.Extensions;
using PrineMex.BL;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL.ExtendedDisplay;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.Strings;
using PrineMex.Utilities.Wmi;
using PrineMex.Utilities.SerialNumbers;
using PrineMex.Database;
using PrineMex.Interfaces;
using Ralvorix.EF.Toolkit;

internal sealed class MonitorScanner : IMonitorScanner
{
    private readonly IScanConfig scanConfig;

    private readonly IDB db;

    private readonly IScanningBase scanningCore;

    private readonly IDateTimeService dateTimeService;

    private readonly IAssetFactory assetFactory;
    private readonly IExtendedDisplayManager extendedDisplayManager;
    private readonly IDbContextFactory dbContextFactory;

    /// <summary>
    /// Four-byte tags compared against the start of each 18-byte EDID descriptor block: a block
    /// tagged like this field supplies the serial text, the next field's tag supplies the model,
    /// and the third tag supplies a fallback model.
    /// </summary>
    private readonly byte[] preferredSubblockID = new byte[] { 0x00, 0x00, 0x00, 0xFF };
    private readonly byte[] alternativeSubblockID = new byte[] { 0x00, 0x00, 0x00, 0xFC };
    private readonly byte[] alternative2SubblockID = new byte[] { 0x00, 0x00, 0x00, 0xFE };

    /// <summary>
    /// Every dependency is required; a null argument throws at construction rather than failing
    /// later during a scan.
    /// </summary>
    public MonitorScanner(IScanConfig scanConfig, IDB db, IScanningBase scanningCore,
        IDateTimeService dateTimeService, IAssetFactory assetFactory,
        IExtendedDisplayManager extendedDisplayManager, IDbContextFactory dbContextFactory)
    {
        this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
        this.db = db ?? throw new ArgumentNullException(nameof(db));
        this.scanningCore = scanningCore ?? throw new ArgumentNullException(nameof(scanningCore));
        this.dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        this.assetFactory = assetFactory ?? throw new ArgumentNullException(nameof(assetFactory));
        this.extendedDisplayManager = extendedDisplayManager ?? throw new ArgumentNullException(nameof(extendedDisplayManager));
        this.dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
    }

    public void ScanSection(PrineMex.Domain.Scanning.ScanningAsset a, string scanSeq, IDbConnection conn)
    {
        // Assets not due for this scan sequence are skipped before any remote call is made.
        if (!a.OkToScan(scanSeq))
        {
            return;
        }

        // The database time is taken before scanning starts, so the last-scan stamp reflects the
        // start of the scan rather than its end.
        DateTime queryDateTime = dateTimeService.GetDatabaseDateTime();
        var displayIds = new List<Monitor>();

        try
        {
            var monitors = GetMonitors(a);

            // An empty list also results from a failed WMI query, and in both cases the last-scan
            // time is left untouched.
            if (monitors.Count == 0)
            {
                return;
            }

            foreach (var monitor in monitors)
            {
                // Each call may append zero or one Monitor to displayIds; screens without a usable
                // serial add nothing.
                GetMonitorData(a, monitor, displayIds);
            }

            NormalizeMonitorModels(displayIds);

            // The scanner's own path always passes mask and cloud-processing as false; other
            // callers of this public method may pass other values.
            ScanWithMonitors(displayIds, a, conn, false, false);

            a.UpdateLastScan(scanSeq, queryDateTime, conn, DB.Instance);
        }
        catch (Exception e)
        {
            // Any exception from these steps, including a failed update of the last-scan time, is
            // handed to the shared connection-error handler instead of propagating.
            scanningCore.HandleConnectionError(e, a, scanSeq, conn);
        }
    }

    private static List<DesktopMonitor> GetMonitors(PrineMex.Domain.Scanning.ScanningAsset asset)
    {
        var monitors = new List<DesktopMonitor>();
        // The WQL pattern 'DISPLAY\\%' matches PnP IDs that start with DISPLAY followed by a
        // literal backslash; older systems use the desktop-monitor class instead.
        string query = asset.IsWin2000 ? "select PNPDEviceID,name,monitormanufacturer from win32_desktopmonitor" : "select PNPdeviceid ,name,manufacturer  from Win32_PnPEntity where PNPdeviceid like 'DISPLAY\\\\%'";

        using (var objMoc = new ManagementObjectDisposer())
        {
            var options = ManagementObjectDisposer.DefaultEnumerationSettings;
            try
            {
                foreach (var mgmtDesk in objMoc.Get(query, asset.WmiInfo.OmsWMI, options).OfType<ManagementObject>())
                {
                    // Devices without a PnP ID are skipped because that ID builds the registry
                    // path read next; names containing the excluded marker are filtered out.
                    if (mgmtDesk != null && !string.IsNullOrEmpty((string)mgmtDesk["PNPDEviceID"])
                        && !mgmtDesk["name"].ToString().CaseInsensitiveContains("hypervmonitor"))
                    {
                        monitors.Add(new DesktopMonitor
                        {
                            Model = (string)mgmtDesk["name"],
                            MonitorManufacturer = (string)mgmtDesk["manufacturer"],
                            PNPDEviceID = (string)mgmtDesk["PNPDEviceID"]
                        });
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.DBG(asset, exp);
                // Any WMI failure is logged and reported as no monitors, so a partial list is
                // never returned.
                return new List<DesktopMonitor>();
            }

        }

        return monitors;
    }
    private void GetMonitorData(PrineMex.Domain.Scanning.ScanningAsset a, DesktopMonitor desktopMonitor, List<Monitor> displayIds)
    {
        string keyName = $"SYSTEM\\CurrentControlSet\\Enum\\{desktopMonitor.PNPDEviceID}\\";
        // The EDID bytes are read from the device's Device Parameters key under the remote
        // machine's Enum tree.
        byte[] edidRecords = a.WmiInfo.GetBinaryValue(RegHive.LocalMachine, $"{keyName}\\Device Parameters\\", "EDID");

        // A missing value, or one whose bytes read as the given text, means there is nothing to
        // decode.
        if (edidRecords == null || System.Text.Encoding.ASCII.GetString(edidRecords) == "EDID Not Available")
        {
            return;
        }

        var (serialNumber, modelNumber) = GetSerialAndModelNumber(a, desktopMonitor, edidRecords);

        // Bytes 12 to 15 form the numeric serial, written highest byte first: bytes 01 02 03 04
        // become "04030201".
        string serialNumberHex = edidRecords[15].ToString("X2") + edidRecords[14].ToString("X2") + edidRecords[13].ToString("X2") + edidRecords[12].ToString("X2");
        // The week byte is capped at 52, so any larger value (for example 60) is treated as week
        // 52.
        int manufacturedWeek = Math.Min((int)edidRecords[16], 52);
        int manufacturedYear = edidRecords[17] + 1990;

        // Bytes 8 and 9 pack three 5-bit letters where 1 means 'A'. For example, bytes 0x04 0x21
        // give (0x04>>2)=1, ((0x04&3)<<3)+(0x21>>5)=1 and 0x21&0x1F=1, so "AAA".
        string pnpId = $"{(char)(((edidRecords[8] & 0xFC) >> 2) + 'A' - 1)}{(char)((((edidRecords[8] & 3) << 3) + ((edidRecords[9] & 0xE0) >> 5)) + 'A' - 1)}{(char)((edidRecords[9] & 0x1F) + 'A' - 1)}";
        // The product code is little-endian: byte 10 = 0x34 and byte 11 = 0x12 give 0x1234, shown
        // as "1234".
        string productCode = ((edidRecords[11] << 8) + edidRecords[10]).ToString("X");
        PrineMex.Logging.Logger.LogSection(LogSection.Monitor, LogLevel.MoreInfo, a, $"Found monitor from manufacturer '{pnpId}' with models '{desktopMonitor.Model}', '{modelNumber}' and serials '{serialNumber}', '{serialNumberHex}'");

        // The text serial is passed to the fix-up step together with the numeric serial, maker key
        // and model, so that step can choose or correct the value.
        serialNumber = MonitorSerialNumberFixes.FixSerial(serialNumber, serialNumberHex, pnpId, modelNumber);

        // For devices whose WMI manufacturer contains the given marker, the screen is kept only if
        // it has a serial, and the WMI manufacturer is then cleared. An empty manufacturer makes
        // AddMonitorIfSerialValid fall back to the EDID maker and model.
        if (!string.IsNullOrWhiteSpace(desktopMonitor.MonitorManufacturer) && desktopMonitor.MonitorManufacturer.ToLowerInvariant().Contains("teamviewer"))
        {
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                return;
            }

            desktopMonitor.MonitorManufacturer = string.Empty;
        }

        // The date is January 1 of the year plus seven days per week: week 10 gives January 1 plus
        // 70 days, and week 0 gives January 1 itself.
        var manufactureDate = new DateTime(manufacturedYear, 1, 1).AddDays(7 * manufacturedWeek);

        AddMonitorIfSerialValid(serialNumber, pnpId, modelNumber, productCode, manufactureDate, desktopMonitor, displayIds);
    }

    private static void NormalizeMonitorModels(List<Monitor> m)
    {
        foreach (var monitor in m)
        {
            // Runs after all monitors are collected, so deduplication by serial has already
            // happened on the unstripped names.
            monitor.Model = StripModelSuffix(monitor.Model);
        }
    }

    internal static string StripModelSuffix(string rawMonitorModel)
    {
        // Some monitors, like Samsungs, report the model as Full_name..(Model_Number) insted of just the Model_Number
        // Example: S24E310I_ADF..(S24E310I)
        // We want to remove this redudancy

        if (rawMonitorModel != null && rawMonitorModel.EndsWith(')'))
        {
            var openBracketIndex = rawMonitorModel.LastIndexOf('(');
            // Requiring the bracket past position 0 keeps a name made up only of "(...)"
            // unchanged, so it is never reduced to an empty string. For example, "ABC(DEF)"
            // becomes "ABC", and any text before the bracket is kept as is.
            if (openBracketIndex > 0)
            {
                return rawMonitorModel.Remove(openBracketIndex);
            }
        }

        return rawMonitorModel;
    }

    private (string, string) GetSerialAndModelNumber(PrineMex.Domain.Scanning.ScanningAsset asset, DesktopMonitor desktopMonitor, byte[] edidRecords)
    {
        // The fallback model is used only when no block carries the main model tag.
        var (serialNumber, modelNumber, alternativeModelNumber) = GetSerialAndModelNumberFromByteArrays(edidRecords);

        if (modelNumber == null)
        {
            modelNumber = alternativeModelNumber;
        }

        // For the converted byte arrays, take only the first line and remove null bytes
        if (serialNumber != null)
        {
            var linefeedIndex = serialNumber.IndexOf('\n');
            if (linefeedIndex >= 0)
            {
                serialNumber = serialNumber.Substring(0, linefeedIndex);
            }
            serialNumber = serialNumber.Trim('\0');
            serialNumber = serialNumber.Trim();
            // Short, zero, blank or marker serials are turned into null so that the WMI lookup
            // below gets a chance to supply a real one.
            if (IsPlaceholderValue(serialNumber))
            {
                serialNumber = null;
            }
        }

        // Take only the first line and remove null bytes
        if (modelNumber != null)
        {
            var linefeedIndex = modelNumber.IndexOf('\n');
            if (linefeedIndex >= 0)
            {
                modelNumber = modelNumber.Substring(0, linefeedIndex);
            }
            modelNumber = modelNumber.Trim('\0');
            modelNumber = modelNumber.Trim();

            // If model number is empty, set it to null
            if (modelNumber.Length == 0) modelNumber = null;
        }

        // Only values that are still null are filled from WMI; the EDID values win whenever they
        // are present.
        GetSerialAndModelFromWmiScope(asset, desktopMonitor, ref serialNumber, ref modelNumber);

        return (serialNumber, modelNumber);
    }

    private (string, string, string) GetSerialAndModelNumberFromByteArrays(byte[] edid)
    {
        // Four descriptor blocks of 18 bytes start at offsets 54, 72, 90 and 108, so the EDID must
        // hold at least 126 bytes.
        var descriptorBlocks = new[]
            {
                edid.GetSlice(54, 18).ToArray(),
                edid.GetSlice(72, 18).ToArray(),
                edid.GetSlice(90, 18).ToArray(),
                edid.GetSlice(108, 18).ToArray()
            };

        string serialNumber = null;
        string modelNumber = null;
        string alternativeModelNumber = null;

        foreach (var descriptorBlock in descriptorBlocks)
        {
            var subblockID = descriptorBlock.GetSlice(0, 4).ToArray();
            // The 14 bytes after the tag are read as ASCII text. Padding and line feeds are left
            // in place for the caller to strip.
            var textValue = System.Text.Encoding.ASCII.GetString(descriptorBlock.GetSlice(4, descriptorBlock.Length - 4).ToArray());

            // If two blocks carry the same tag, the later block wins because each match overwrites
            // the earlier value.
            if (subblockID.SequenceEqual(preferredSubblockID))
            {
                serialNumber = textValue;
            }

            if (subblockID.SequenceEqual(alternativeSubblockID))
            {
                modelNumber = textValue;
            }

            if (subblockID.SequenceEqual(alternative2SubblockID))
            {
                alternativeModelNumber = textValue;
            }
        }

        return (serialNumber, modelNumber, alternativeModelNumber);
    }

    private static void GetSerialAndModelFromWmiScope(PrineMex.Domain.Scanning.ScanningAsset scanningAsset, DesktopMonitor desktopMonitor, ref string serialNumber, ref string modelNumber)
    {
        // Serial and Model number were not collected from the device parameters in the registry,
        // try by WMI (is unable to do so on several monitors)
        if (serialNumber != null && modelNumber != null)
        {
            return;
        }

        try
        {
            var pnpDeviceId = desktopMonitor.PNPDEviceID;
            // Backslashes are doubled and single quotes escaped so the PnP ID can sit inside a
            // quoted WQL LIKE literal. The trailing % then matches instance names that begin with
            // that ID.
            pnpDeviceId = pnpDeviceId.Replace("\\", "\\\\").Replace("'", "\\'");
            var options = new EnumerationOptions() { Rewindable = true, ReturnImmediately = true, Timeout = WmiUtils.GetQueryTimeoutFromSettingsOrDefaultTo15Minutes() };
            using (var scopeHolder = new ManagementScopeDisposer($@"root\wmi", scanningAsset.WmiInfo.OmsWMI, scanningAsset.WmiInfo.Options))
            {
                // If the root\wmi scope cannot be opened, both values are left as they were and no
                // error is raised.
                if (scopeHolder.Error)
                {
                    return;
                }

                using (var objMoc = new ManagementObjectDisposer())
                {
                    var monitorIds = objMoc.Get($"SELECT * FROM WmiMonitorID " +
                        $" WHERE InstanceName LIKE '{pnpDeviceId}%'", scopeHolder.Scope, options).ToList();

                    // Each value is looked up only if it is still missing, so a serial found in
                    // the EDID is never replaced by the WMI one.
                    if (serialNumber == null)
                    {
                        serialNumber = GetManagementObjectShortString(monitorIds, "SerialNumberID");
                    }

                    if (modelNumber == null)
                    {
                        modelNumber = GetManagementObjectShortString(monitorIds, "UserFriendlyName");
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // Failures are logged and swallowed, so the ref values keep whatever the EDID stage
            // produced.
            Logger.LogSection(LogSection.Monitor, LogLevel.MinimumInfo, $"Exception during GetSerialAndModelFromWmiScope: {exception.Message}, {exception.StackTrace}");
        }
    }

    private void AddMonitorIfSerialValid(string serialNumber, string monitorManufacturerKey, string monitorModel, string deviceId, DateTime manufactureDate, DesktopMonitor desktopMonitor, List<Monitor> displayIds)
    {
        // Screens with this maker key are never recorded.
        if (monitorManufacturerKey == "PRL")
        {
            // peplink router
            return;
        }

        // The configured serial translation is applied before the blank check and the duplicate
        // check, so both of these work on the translated value.
        var processedSerialNumber = scanConfig.TranslateSerial(serialNumber);

        if (string.IsNullOrWhiteSpace(processedSerialNumber))
        {
            return;
        }

        // The first monitor with a given serial wins; later ones with the same serial, compared by
        // exact and case-sensitive match, are dropped.
        if (!IsMonitorAdded(processedSerialNumber, displayIds))
        {
            var m = desktopMonitor.Model;
            var mm = desktopMonitor.MonitorManufacturer;
            // When WMI gives no manufacturer, or one starting with "(", both the manufacturer and
            // the model switch to the EDID values. This keeps the two fields from different
            // sources from being mixed.
            if (string.IsNullOrEmpty(mm) || mm.Substring(0, 1) == "(")
            {
                mm = monitorManufacturerKey;
                m = monitorModel;
            }

            displayIds.Add(new Monitor
            {
                Model = m,
                SerialNumber = processedSerialNumber,
                VesaManufacturer = mm,
                KeyManufacturer = monitorManufacturerKey,
                ManufactureDate = manufactureDate,
                DeviceId = deviceId,
                PNPDEviceID = desktopMonitor.PNPDEviceID

            });
        }
    }

    public void ScanWithMonitors(List<Monitor> monitors, PrineMex.Domain.Scanning.ScanningAsset asset, IDbConnection conn, bool mask = false, bool isCloudScanBeingProcessed = false)
    {
        var assetRelations = new List<int>();

        using (var da = db.NewDbDataAdapter())
        {
            // Existing rows for this computer are loaded so that the freshly built rows can be
            // compared against them; Clone copies only the schema.
            da.SelectCommand = db.NewDbCommand("SELECT * FROM tblmonitor where AssetID = @assetId", conn, db.NewDBParameter("@assetId", asset.AssetID));

            var originalAssetTable = new DataTable();
            da.Fill(originalAssetTable);
            DataTable scanAssetTable = originalAssetTable.Clone();
            foreach (var display in monitors)
            {
                DataRow ndr = scanAssetTable.NewRow();

                ndr["AssetID"] = asset.AssetID;
                ndr["monitormodel"] = display.Model ?? "Not Found";
                ndr["serialnumber"] = display.SerialNumber ?? "Not Found";
                ndr["monitormanufacturer"] = display.VesaManufacturer;
                ndr["PNPDEviceID"] = display.PNPDEviceID;

                // A default date is written as NULL. GetMonitorData always sets a date, so this
                // only affects Monitor lists built by other callers.
                if (display.ManufactureDate == default(DateTime))
                {
                    ndr["ManufacturedDate"] = DBNull.Value;
                }
                else
                {
                    ndr["ManufacturedDate"] = display.ManufactureDate;
                }

                scanAssetTable.Rows.Add(ndr);

                try
                {
                    // Only screens with a serial become assets of their own; serial-less rows are
                    // still stored in tblmonitor.
                    if (!string.IsNullOrWhiteSpace(display.SerialNumber))
                    {
                        var monAsset = assetFactory.Create();
                        // The unique key is the EDID maker key plus the serial, so the same screen
                        // seen on another computer resolves to the same asset.
                        monAsset.AssetUnique = "Mon:" + display.KeyManufacturer + ":" + display.SerialNumber;
                        monAsset.AssetType = AssetTypes.Monitor;
                        monAsset.Manufacturer = display.VesaManufacturer;
                        monAsset.Model = display.Model;
                        monAsset.Description = "Monitor on " + asset.AssetName;
                        monAsset.SerialNumber = display.SerialNumber;
                        monAsset.ScanMethod = asset.ScanMethod;
                        monAsset.ScanMethodDescription = asset.ScanMethodDescription;
                        monAsset.LoggedOn = asset.LoggedOn;
                        monAsset.AssetName = monAsset.Manufacturer + " " + monAsset.SerialNumber;

                        IpScanner.UpdateAsset(monAsset, conn, dateTimeService, mask, isCloudScanBeingProcessed, null);

                        db.OpenConn(conn);

                        int monId;
                        // If UpdateAsset did not leave a positive numeric ID, the asset is looked
                        // up by its unique key; a lookup that finds nothing leaves the screen
                        // without a relation.
                        if (!int.TryParse(monAsset.AssetID, out monId) || monId <= 0)
                        {
                            int assetId = Utils.FixDbNull<int>(db.ExecuteScalar(conn, "SELECT assetId FROM tblAssets WHERE AssetUnique=@unique", db.NewDBParameter("unique", monAsset.AssetUnique)));

                            if (assetId > 0)
                            {
                                monId = assetId;
                            }
                        }

                        if (monId > 0)
                        {
                            assetRelations.Add(monId);

                            // Productivity license extension for monitors
                            if (FeatureTogglesProvider.IsProductivityDisplaysEnabled && scanConfig.TsysConfig.Config.IsExtendedDisplayScanningEnabled)
                            {
                                // The context is built on the same connection and disposed after
                                // each screen.
                                using (var dbContext = dbContextFactory.Create(conn))
                                {
                                    extendedDisplayManager.ExtendDisplayData(monAsset.Model, monAsset.Manufacturer, monId, dbContext);
                                }
                            }
                        }
                    }
                    continue;
                }
                catch (Exception e)
                {
                    Logger.DBG(asset, e, "Monitor scanning asset creation");
                    // An error while creating any screen's asset aborts the whole method: no
                    // tblmonitor merge and no relation sync happen for this scan. The finally
                    // block still closes the connection.
                    return;
                }
                finally
                {
                    // The connection is closed after every screen, whether it succeeded or not;
                    // the next screen's db.OpenConn reopens it.
                    db.CloseConn(conn);
                }
            }

            CompareDataSetsModel compareDataSetsModel = new CompareDataSetsModel();
            compareDataSetsModel.Section = "Monitor";
            compareDataSetsModel.RstOriginal = originalAssetTable;
            compareDataSetsModel.RstNewScan = scanAssetTable;
            compareDataSetsModel.Table = "tblmonitor";
            compareDataSetsModel.MyScanningAsset = asset;
            compareDataSetsModel.SqlCon = conn;
            // Rows are matched on AssetID plus PNPDeviceID, so a screen moved to another port
            // counts as a different row.
            compareDataSetsModel.KeyColumns = new String[] { "AssetID", "PNPDeviceID" };

            SoftwareMerger.CompareDatasets(compareDataSetsModel);

            // UpdateTable receives originalAssetTable and the adapter, so any changes the
            // comparison made to that table are what reach tblmonitor.
            DataTableUpdater.UpdateTable(da, "MONITOR", originalAssetTable, conn, false, null);

        }

        if (assetRelations.Count > 0)
        {
            // create the relations
            using (var da = db.NewDbDataAdapter())
            {
                try
                {
                    var relationIdParameters = new Dictionary<string, object>();
                    for (int relationIdx = 0; relationIdx < assetRelations.Count; relationIdx++)
                    {
                        // One numbered parameter per monitor asset (@monId0, @monId1, and so on)
                        // lets the IN lists be built without putting the IDs into the SQL text.
                        relationIdParameters["@monId" + relationIdx] = assetRelations[relationIdx];
                    }

                    //this query was made to account for all the new ways monitor can be related to an asset
                    string cmdKeyword = @"select RelationId,ParentAssetID,ChildAssetID,Type from tblAssetRelations
where type = 3 and
(  
ParentAssetID IN (" + string.Join(", ", relationIdParameters.Keys) + @")
or
" + "ChildAssetID IN (" + string.Join(", ", relationIdParameters.Keys) + @")
or
(ParentAssetID = (@assetId) and ChildAssetID in (select assetid from tblassets where assettype = 208))
or 
(ChildAssetID = (@assetId) and ParentAssetID in (select assetid from tblassets where assettype = 208))
)";

                    da.SelectCommand = db.NewDbCommand(cmdKeyword, conn);
                    db.AddParameterWithValue(da.SelectCommand, "@assetId", asset.AssetIdNumeric);

                    foreach (var relationIdParameter in relationIdParameters)
                    {
                        db.AddParameterWithValue(da.SelectCommand, relationIdParameter.Key, relationIdParameter.Value);
                    }

                    var originalRelationTable = new DataTable();
                    da.Fill(originalRelationTable);
                    DataTable scanRelationTable = originalRelationTable.Clone();
                    // Each found monitor becomes one desired row with this computer as parent and
                    // the monitor as child.
                    foreach (var relation in assetRelations)
                    {
                        DataRow ndr = scanRelationTable.NewRow();

                        ndr["ParentAssetId"] = asset.AssetID;
                        ndr["ChildAssetId"] = relation;
                        ndr["Type"] = 3;
                        scanRelationTable.Rows.Add(ndr);
                    }
                    // Rows are matched on parent, child and type, so an existing relation with the
                    // same three values is kept.
                    SoftwareMerger.SyncRowsByKey(originalRelationTable, scanRelationTable, new string[] { "ParentAssetID", "ChildAssetID", "Type" }, null);

                    DataTableUpdater.UpdateTable(da, "monitorrelations", originalRelationTable, conn, false, null);
                }
                catch (Exception e)
                {
                    // A failure in the relation sync is logged and ends the method; the tblmonitor
                    // changes written above are kept.
                    Logger.DBG(asset, e, "Monitor scanning relations");
                    return;
                }
                finally
                {
                    db.CloseConn(conn);
                }
            }
        }
    }

    private static bool IsMonitorAdded(string serialNumber, IEnumerable<Monitor> displayIds)
    {
        var localSerialNumber = serialNumber;
        // The comparison is exact and ordinal, so serials that differ only in case are treated as
        // separate monitors.
        return displayIds.Any((d) => d.SerialNumber == localSerialNumber);
    }

    public static bool IsPlaceholderValue(string serialnumber)
    {
        if (string.IsNullOrWhiteSpace(serialnumber))
        {
            return true;
        }

        // Serials shorter than four characters are rejected, so "12" counts as a placeholder.
        if (serialnumber.Length < 4)
        {
            return true;
        }

        // Null or 0xFF characters left anywhere in the text, not just at the ends, mark the value
        // as filler.
        if (serialnumber.Contains('\u00FF') || serialnumber.Contains('\0'))
        {
            return true;
        }

        if (serialnumber.ToLowerInvariant().Contains("reserved"))
        {
            return true;
        }

        if (serialnumber.ToLowerInvariant().Contains("not found"))
        {
            return true;
        }

        int num;
        // All-zero serials such as "0000" parse to 0 and are rejected; other numeric serials pass.
        if (int.TryParse(serialnumber, out num) && num == 0)
        {
            return true;
        }

        return false;
    }

    private static string GetManagementObjectShortString(IEnumerable<ManagementBaseObject> managementObjects, string valueName)
    {
        if (managementObjects == null)
        {
            return null;
        }

        foreach (var obj in managementObjects)
        {
            foreach (var prop in obj.Properties)
            {
                if (prop.Name != valueName)
                {
                    continue;
                }

                // The property is an array of 16-bit code units, copied one per char to build the
                // string.
                var str = (ushort[])obj[valueName];
                var buf = new char[str.Length];
                Array.Copy(str, buf, str.Length);

                var value = new string(buf);

                //Remove nul chars
                value = value.Trim('\0').Trim();

                // The first object that has the property decides the result, so a blank value
                // there returns null without checking any further objects.
                return string.IsNullOrEmpty(value) ? null : value;
            }
        }

        return null;
    }

}
