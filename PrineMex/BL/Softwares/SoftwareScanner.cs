/*
 * CollectSoftwareResults opens the connection, reads the asset's stored rows into a list once and
 * walks the named scan entries against it. Each entry that finds a row of the same software key
 * and version takes that row out of the list, so the rows left after the loop are the ones the
 * scan lacks, and those are deleted. AddSoftware and RemoveSoftware build a scan list from the
 * stored rows through Current, add or drop one name, and pass it to CollectSoftwareResults, so the
 * same matching and history rules apply.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Strings;

/// <summary>
/// The software installed on assets (tblSoftware), each name and publisher once in tblSoftwareUni.
/// A scan's list replaces the asset's stored one: an entry of the same software and version is
/// kept (its install details updated), others are added or removed. Where the asset's SOFTWARE
/// section keeps its history (tsysWaitTime.Trackchanges), additions and removals are written to
/// tblSoftwareHist (Action 1 and 2).
/// </summary>
internal sealed class SoftwareScanner : ISoftwareScanner
{
    private readonly IDB db;

    public SoftwareScanner(IDB db)
    {
        this.db = db;
    }

    public HandleSoftwareResult CollectSoftwareResults(IScanningAsset scanningAsset, IReadOnlyCollection<PushScanningSoftware> softwareList, IDbConnection connection)
    {
        int added = 0, updated = 0, deleted = 0;
        db.OpenConn(connection);
        // A scan without a logged-on user carries no user's own software, so that is kept.
        string currentUser = (scanningAsset as ScanningAsset)?.LoggedOnUserSID == string.Empty ? " AND CurrentUser = 0" : string.Empty;
        // Filtered this way, rows with CurrentUser set are never loaded, matched or deleted. An
        // asset that is not a ScanningAsset yields null, which is not the empty string, so all its
        // rows are loaded.
        var stored = db.ExecuteDataset(connection, "SELECT SoftwareID, softID, softwareVersion FROM tblSoftware WHERE AssetID = @assetid" + currentUser, db.NewDBParameter("@assetid", scanningAsset.AssetIdNumeric))
            .Rows.Cast<DataRow>().ToList();
        // A missing "software" entry or an unset Trackchanges both mean no history rows.
        bool history = scanningAsset.TblWaitTime.TryGetValue("software", out var waitTime) && waitTime.Trackchanges.GetValueOrDefault();

        // Entries with a blank name are skipped entirely, so they can neither keep nor add a row.
        foreach (var software in softwareList.Where(e => !string.IsNullOrWhiteSpace(e.Name)))
        {
            // The name and publisher go through MyStrings.Left with 300 and 150, and a null
            // publisher becomes empty. The key found or made is the softID that rows are matched
            // on.
            int softId = db.GetUniqueKey(connection, "SELECT SoftID FROM tblSoftwareUni WHERE softwareName = @name AND SoftwarePublisher = @publisher",
                "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES (@name, @publisher)",
                db.NewDBParameter("@name", MyStrings.Left(software.Name, 300)), db.NewDBParameter("@publisher", MyStrings.Left(software.Publisher ?? string.Empty, 150)));
            // A new parameter array is built for each statement, so no parameter object is shared
            // by two commands. The install date goes as a yyyy-MM-dd string or as NULL.
            var parameters = new Func<IDbDataParameter[]>(() => new[]
            {
                db.NewDBParameter("@assetid", scanningAsset.AssetIdNumeric), db.NewDBParameter("@softid", softId), db.NewDBParameter("@version", software.Version ?? string.Empty),
                db.NewDBParameter("@installdate", (object)software.InstallDate?.ToString("yyyy-MM-dd") ?? DBNull.Value), db.NewDBParameter("@location", (object)software.InstallLocation ?? DBNull.Value),
                db.NewDBParameter("@currentuser", software.CurrentUser), db.NewDBParameter("@msi", software.Msi), db.NewDBParameter("@msstore", software.MsStore)
            });
            // A null version counts as empty on both sides, and only the first fitting row is
            // taken. With two stored rows of one software and version and one scan entry, the
            // second row stays in the list and is deleted. Two such scan entries against one row
            // add a second row.
            var match = stored.FirstOrDefault(row => Utils.FixDbNullInt(row["softID"]) == softId && Utils.FixDbNull<string>(row["softwareVersion"]) == (software.Version ?? string.Empty));
            if (match != null)
            {
                stored.Remove(match);
                // COALESCE keeps the stored install date and location when the scan has none. The
                // WHERE tests only CurrentUser, MSI, MsStore and a given install date, so a new
                // location alone changes nothing and counts 0.
                updated += db.ExecuteNonQuery(connection, "UPDATE tblSoftware SET Installdate = COALESCE(@installdate, Installdate), InstallLocation = COALESCE(@location, InstallLocation), CurrentUser = @currentuser, MSI = @msi, MsStore = @msstore WHERE SoftwareID = @id AND (CurrentUser <> @currentuser OR MSI <> @msi OR MsStore <> @msstore OR (@installdate IS NOT NULL AND (Installdate IS NULL OR Installdate <> @installdate)))",
                    parameters().Concat(new[] { db.NewDBParameter("@id", match["SoftwareID"]) }).ToArray());
                continue;
            }

            db.ExecuteNonQuery(connection, "INSERT INTO tblSoftware (AssetID, softID, softwareVersion, Installdate, InstallLocation, CurrentUser, MSI, MsStore, Lastchanged) VALUES (@assetid, @softid, @version, @installdate, @location, @currentuser, @msi, @msstore, GETDATE())", parameters());
            added++;
            if (history)
            {
                db.ExecuteNonQuery(connection, "INSERT INTO tblSoftwareHist (AssetID, softid, softwareVersion, Installdate, Action, Lastchanged) VALUES (@assetid, @softid, @version, @installdate, 1, GETDATE())", parameters());
            }
        }

        foreach (var row in stored)
        {
            db.ExecuteNonQuery(connection, "DELETE FROM tblSoftware WHERE SoftwareID = @id", db.NewDBParameter("@id", row["SoftwareID"]));
            deleted++;
            if (history)
            {
                // The removal row takes softID and version from the stored row and carries no
                // install date.
                db.ExecuteNonQuery(connection, "INSERT INTO tblSoftwareHist (AssetID, softid, softwareVersion, Action, Lastchanged) VALUES (@assetid, @softid, @version, 2, GETDATE())",
                    db.NewDBParameter("@assetid", scanningAsset.AssetIdNumeric), db.NewDBParameter("@softid", row["softID"]), db.NewDBParameter("@version", row["softwareVersion"]));
            }
        }

        return new HandleSoftwareResult(added, updated, deleted);
    }

    public void AddSoftware(IScanningAsset scanningAsset, string software, IDbConnection connection)
    {
        // The added entry has only a name, so it is saved with an empty publisher and version. The
        // stored entries come back without install dates, so the update's COALESCE keeps theirs.
        CollectSoftwareResults(scanningAsset, Current(scanningAsset, connection).Append(new PushScanningSoftware { Name = software }).ToList(), connection);
    }

    public void RemoveSoftware(IScanningAsset scanningAsset, string software, IDbConnection connection)
    {
        // Every entry of that name is dropped, compared without case and whatever its version or
        // publisher; the stored rows behind them are then deleted as left over.
        CollectSoftwareResults(scanningAsset, Current(scanningAsset, connection).Where(e => !string.Equals(e.Name, software, StringComparison.OrdinalIgnoreCase)).ToList(), connection);
    }

    /// <summary>
    /// The asset's stored software as a scan lists it.
    /// </summary>
    private IEnumerable<PushScanningSoftware> Current(IScanningAsset scanningAsset, IDbConnection connection)
    {
        using (DataTable table = db.ExecuteDataset(connection, "SELECT tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher, tblSoftware.softwareVersion, tblSoftware.InstallLocation, tblSoftware.CurrentUser, tblSoftware.MSI, tblSoftware.MsStore FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftware.AssetID = @assetid",
                   db.NewDBParameter("@assetid", scanningAsset.AssetIdNumeric)))
        {
            // ToList reads all rows before the using block disposes the table.
            return table.Rows.Cast<DataRow>().Select(row => new PushScanningSoftware
            {
                Name = Utils.FixDbNull<string>(row["softwareName"]), Publisher = Utils.FixDbNull<string>(row["SoftwarePublisher"]), Version = Utils.FixDbNull<string>(row["softwareVersion"]),
                InstallLocation = Utils.FixDbNull<string>(row["InstallLocation"]), CurrentUser = Utils.FixDbNull<bool>(row["CurrentUser"]),
                Msi = Utils.FixDbNull<bool>(row["MSI"]), MsStore = Utils.FixDbNull<bool>(row["MsStore"])
            }).ToList();
        }
    }
}
