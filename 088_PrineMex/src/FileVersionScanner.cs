/*
 * Reconciles the stored file records of one scanned computer with the configured list of file
 * paths. Each configured path is expanded with that computer's program files and Windows folders,
 * matched case-insensitively against stored rows, and read through a WMI CIM_Datafile query.
 * ScanSection drives the work in a fixed order: it removes duplicate stored rows, adds rows for new
 * paths, refreshes matched rows and deletes rows whose path left the configuration, saving each
 * row on its own. ExpandPath and the WMI path escaping are shared with the Internet Explorer
 * check, which only asks whether a file exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;
using Ralvorix.EF.Toolkit;
using Ralvorix.Scanning.Extensions;
using PrineMex.BL;
using PrineMex.BL.DatabaseCache;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.IDL;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.Strings;
using PrineMex.Utilities.Wmi;
using PrineMex.Interfaces;

internal sealed class FileVersionScanner : ISectionScanner
{
  #region Private Members

  private readonly IScanConfig                    _scanConfig;
  private readonly IDB                            _db;
  private readonly IScanningBase                  _scanningCore;
  private readonly IDateTimeService               _dateTimeService;
  private readonly IFileVersionRepository         _fileVersionRepository;
  private readonly IDbContextFactory _dbContextFactory;

  #endregion Private Members

  /// <summary>
  /// Every dependency is required, so a null one fails construction at once rather than at first
  /// use during a scan.
  /// </summary>
  public FileVersionScanner(IScanConfig scanConfig, IDB db, IScanningBase scanningCore, IDateTimeService dateTimeService, 
    IFileVersionRepository fileVersionRepository, IDbContextFactory dbContextFactory)
  {
    _scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
    _db = db ?? throw new ArgumentNullException(nameof(db));
    _scanningCore = scanningCore ?? throw new ArgumentNullException(nameof(scanningCore));
    _dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
    _fileVersionRepository = fileVersionRepository ?? throw new ArgumentNullException(nameof(fileVersionRepository));
    _dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
  }

  /// <summary>
  /// The last scan time is recorded only when the whole pass succeeds or when no paths are
  /// configured. Any exception from the database or path work goes to HandleConnectionError
  /// instead, and an asset that fails OkToScan is left untouched.
  /// </summary>
  public void ScanSection(ScanningAsset scanningAsset, string oms, IDbConnection connection)
  {
    //Only scan if scan is successfull
    if (!scanningAsset.OkToScan(oms))
      return;
    // Read once from the database, so every row written in this scan and the last-scan stamp carry
    // the same time.
    var dbNetworkDateTime = _dateTimeService.GetDatabaseDateTime();

    try
    {
      var dbFilesConfigTable = new List<TsysFilesCachedRow>(_scanConfig.TsysFiles.GetData());

      // With no configured paths the stored rows are left as they are, not deleted, and only the
      // last scan time moves.
      if (!dbFilesConfigTable.Any())
      {
        scanningAsset.UpdateLastScan(oms, dbNetworkDateTime, connection, _db);
        return;
      }

      //Collect current file rows from database
      using (var dbContext = _dbContextFactory.Create(connection))
      {
        var currentFileRows = _fileVersionRepository.FindByAsNoTracking(fv => fv.AssetId == scanningAsset.AssetIdNumeric, dbContext);

        // Must run before the three queries below, because it drops duplicate rows from
        // currentFileRows so that each path is updated or deleted through one row only.
        SyncFileVersionRows(currentFileRows, dbContext);

        // These queries are deferred and run inside the calls below, expanding every configured
        // path again for each comparison. Example: configured paths A and B with stored rows for A
        // and C give new = B, updated = the row for A, deleted = the row for C.
        var newFileRows = dbFilesConfigTable.Where(fr => !currentFileRows.Select(c => c.FilePathfull).CaseInsensitiveContains(ExpandPath(fr.Path, scanningAsset)));
        var updatedFileRows = currentFileRows.Where(fr => dbFilesConfigTable.Select(db => ExpandPath(db.Path, scanningAsset)).CaseInsensitiveContains(fr.FilePathfull));
        var deletedFileRows = currentFileRows.Where(fr => !dbFilesConfigTable.Select(db => ExpandPath(db.Path, scanningAsset)).CaseInsensitiveContains(fr.FilePathfull));

        //Add/update/remove fileversions sequentially to avoid sql deadlock
        AddFileVersionRows(newFileRows, scanningAsset, dbNetworkDateTime, dbContext);
        UpdateFileVersionRows(updatedFileRows, scanningAsset, dbNetworkDateTime, dbContext);
        RemoveFileVersionRows(deletedFileRows, dbContext);
        
        scanningAsset.UpdateLastScan(oms, dbNetworkDateTime, connection, _db);
      }
    }
    catch (Exception ex)
    {
      _scanningCore.HandleConnectionError(ex, scanningAsset, oms, connection);
    }
  }

  private void RemoveFileVersionRows(IEnumerable<FileVersion> fileVersionRows, IDbContext dbContext)
  {
    foreach (var fileVersionRow in fileVersionRows)
    {
      _fileVersionRepository.RemoveAndSave(fileVersionRow, dbContext);
    }
  }

  private void UpdateFileVersionRows(IEnumerable<FileVersion> fileVersionRows, ScanningAsset scanningAsset, DateTime dateTime, IDbContext dbContext)
  {
    foreach (var fileVersionRow in fileVersionRows)
    {
      try
      {
        if (fileVersionRow == null) continue;
        // The copy taken before the WMI read is the baseline; when no non-key value differs the
        // row is neither stamped nor saved, so LastChanged only moves on a real change.
        var clonedFileVersionRow = fileVersionRow.DeepClone();

        try
        {
          GetFileInfo(scanningAsset, fileVersionRow);
        }
        catch
        {
          // A failed WMI read only marks the file missing; the other values from the last
          // successful read stay on the row.
          fileVersionRow.Found = false;
        }

        if (fileVersionRow.NonKeyValuesAreEqual(clonedFileVersionRow, fileVersionRow))
          continue;

        fileVersionRow.LastChanged = dateTime;
        _fileVersionRepository.UpdateAndSave(fileVersionRow, dbContext);
      }
      catch (Exception ex)
      {
        // Errors are logged per row, so one failing row doesn't stop the rest of the list.
        Logger.DBG(ex, "Error during update of file version:" + fileVersionRow.FilePathfull);
      }
    }
  }

  private void AddFileVersionRows(IEnumerable<TsysFilesCachedRow> newFileVersions, ScanningAsset scanningAsset, DateTime dateTime, IDbContext dbContext)
  {
    foreach (var fileRow in newFileVersions)
    {
      try
      {
        // The path is stored already expanded, which is the form later scans match against, and
        // Found starts false so the row is saved even when the file is absent or WMI fails.
        var fileVersionRow = new FileVersion
        {
          AssetId = scanningAsset.AssetIdNumeric,
          FilePathfull = ExpandPath(fileRow.Path, scanningAsset),
          Found = false
        };

        try
        {
          GetFileInfo(scanningAsset, fileVersionRow);
        }
        catch
        {
          fileVersionRow.Found = false;
        }

        // New rows are always saved, found or not, so the path isn't treated as new again on the
        // next scan.
        fileVersionRow.LastChanged = dateTime;
        _fileVersionRepository.AddAndSave(fileVersionRow, dbContext);
      }
      catch (Exception ex)
      {
        Logger.DBG(ex, "Error during creation of file version:" + fileRow.Path);
      }
    }
  }

  /// <summary>
  /// Fills the row in place from the CIM_Datafile entry whose Name equals the expanded path; WMI
  /// errors are not caught here and reach the caller.
  /// </summary>
  private static void GetFileInfo(ScanningAsset scanningAsset, FileVersion fileVersionRow)
  {
    var scope = new ManagementObjectDisposer();
    try
    {
      var enumerationOptions = ManagementObjectDisposer.DefaultEnumerationSettings;
      // Backslashes are doubled before quotes are escaped, so the backslash put in front of a
      // quote isn't doubled as well; for example c:\dir\a'b.dll becomes c:\\dir\\a\'b.dll inside
      // the WQL string literal.
      var resolvedPath = MyStrings.Replace(ExpandPath(fileVersionRow.FilePathfull, scanningAsset), @"\", @"\\");
      resolvedPath = MyStrings.Replace(resolvedPath, "'", @"\'");

      // Cleared before the query so that an empty result, meaning no such file, leaves the row
      // marked missing.
      fileVersionRow.Found = false;

      foreach (var managementObject in scope.Get("Select Version,Manufacturer,Filesize,CreationDate,LastAccessed,LastModified from " +
          $"CIM_Datafile Where Name = '{resolvedPath}'", scanningAsset.WmiInfo.OmsWMI, enumerationOptions).OfType<ManagementObject>())
      {
        // If several objects came back, the values of the last one would remain.
        fileVersionRow.Found = true;
        fileVersionRow.FileVersionString = managementObject["Version"]?.ToString();
        fileVersionRow.CompanyName = managementObject["Manufacturer"]?.ToString();
        // A missing size is stored as null rather than as zero.
        fileVersionRow.Filesize = (managementObject["FileSize"] != null) ? Convert.ToDecimal(managementObject["FileSize"]) : (decimal?)null;
        fileVersionRow.CreationDate = WmiUtils.WmiDateToDate(managementObject["CreationDate"]?.ToString());
        fileVersionRow.LastAccessed = WmiUtils.WmiDateToDate(managementObject["LastAccessed"]?.ToString());
        fileVersionRow.LastModified = WmiUtils.WmiDateToDate(managementObject["LastModified"]?.ToString());
      }
    }
    finally
    {
      // Dispose runs even when the query or a conversion throws.
      scope.Dispose();
    }
  }

  /// <summary>
  /// Removes file versions that share a file path, keeping the most recently changed one
  /// </summary>
  private void SyncFileVersionRows(ICollection<FileVersion> fileVersions, IDbContext dbContext)
  {
    // Grouping uses the exact path string, so only rows with identical paths count as duplicates.
    var duplicatesFileVersions = fileVersions.GroupBy(by => by.FilePathfull).Where(db => db.Count() > 1).ToList();

    if (!duplicatesFileVersions.Any())
      return;

    FileVersion resultFileVersion;

    //Groups based on file path
    foreach (var group in duplicatesFileVersions)
    {
      //Gets first file version based on the last changed date
      resultFileVersion = group.OrderByDescending(e => e.LastChanged).First();

      foreach (var fileVersion in group)
      {
        if (fileVersion.Id != resultFileVersion.Id)
        {
          _fileVersionRepository.RemoveAndSave(fileVersion, dbContext);
          // Removing the row from the caller's collection keeps FileScan's later matching from
          // seeing it; this works mid-loop because the groups were materialized by ToList and the
          // loop walks a group, not the collection.
          fileVersions.Remove(fileVersion);
        }
      }
    }
  }

  /// <summary>
  /// Replaces %programfiles(x86)%, %programfiles% and %windir% with appropiate values
  /// </summary>
  public static string ExpandPath(string path, IScanningAsset scanningAsset)
  {
    // Spaced spellings of the tokens are first rewritten to the unspaced form, so the replacements
    // below see one spelling per token.
    path = path.ReplaceFirst("%win dir%", "%windir%", StringComparison.InvariantCultureIgnoreCase);
    path = path.ReplaceFirst("%program files%", "%programfiles%", StringComparison.InvariantCultureIgnoreCase);
    path = path.ReplaceFirst("%program files(x86)%", "%programfiles(x86)%", StringComparison.InvariantCultureIgnoreCase);
    path = path.ReplaceFirst("%programfiles (x86)%", "%programfiles(x86)%", StringComparison.InvariantCultureIgnoreCase);
    path = path.ReplaceFirst("%program files (x86)%", "%programfiles(x86)%", StringComparison.InvariantCultureIgnoreCase);

    // Each step lower-cases the path before replacing, so a folder inserted by an earlier step is
    // lower-cased by the next one; only the Windows folder, inserted last, keeps its casing.
    // Example: %Program Files%\App\a.exe on an asset whose Programfiles is C:\Program Files
    // becomes c:\program files\app\a.exe.
    path = MyStrings.Replace(path.ToLower(), "%programfiles%".ToLower(), scanningAsset.Programfiles).Trim();

    // On a 32-bit asset the x86 token falls back to the normal program files folder.
    if (scanningAsset.Is64Bit)
      path = MyStrings.Replace(path.ToLower(), "%programfiles(x86)%".ToLower(), scanningAsset.ProgramfilesX86);

    else
      path = MyStrings.Replace(path.ToLower(), "%programfiles(x86)%".ToLower(), scanningAsset.Programfiles);

    path = MyStrings.Replace(path.ToLower(), "%windir%".ToLower(), scanningAsset.Windir);
    return path;
  }

  public static bool IsInternetExplorerInstalled(IScanningAsset scanningAsset)
  {
    // The x86 folder is tried first; on a 32-bit asset both checks resolve to the same path.
    return DoesFilePathExist(@"%programfiles(x86)%\Internet Explorer\iexplore.exe", scanningAsset) ||
      DoesFilePathExist(@"%programfiles%\Internet Explorer\iexplore.exe", scanningAsset);
  }

  private static bool DoesFilePathExist(string filePath, IScanningAsset scanningAsset)
  {
    // Same escaping as in GetFileInfo: backslashes first, then quotes.
    var resolvedPath = MyStrings.Replace(ExpandPath(filePath, scanningAsset), @"\", @"\\");
    resolvedPath = MyStrings.Replace(resolvedPath, "'", @"\'");

    var scope = new ManagementObjectDisposer();
    try
    {
      var enumerationOptions = ManagementObjectDisposer.DefaultEnumerationSettings;
      var managementObjects = scope.Get("Select Version,Manufacturer,Filesize,CreationDate,LastAccessed,LastModified from " +
          $"CIM_Datafile Where Name = '{resolvedPath}'", scanningAsset.WmiInfo.OmsWMI, enumerationOptions);

      var managementObjectsList = managementObjects.ToList();

      // Any WMI failure lands in the empty catch and counts as the file not existing.
      if (managementObjectsList.Count > 0)
        return true;
    }
    catch { }
    finally
    {
      scope.Dispose();
    }

    return false;
  }
}
