/*
 * Reconciles a stored DataTable with freshly scanned rows: stored rows with no counterpart are
 * marked deleted, new scanned rows are appended, and in some paths matched rows take changed
 * values. MergeSection and the two SyncRows methods pair rows by scanning both tables in nested
 * loops. CompareDatasets builds a key-string dictionary of stored rows, consumes it while walking
 * the scan, and treats whatever is left as removed. Section rules apply to SOFTWARE, HYPERV and
 * winsat, and HistoryWriter is called only when the section's interval tracks changes and
 * IsSectionPending returns false. MergeSortedLists separately reduces two lists to the values each
 * holds that the other lacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.Exceptions;
using PrineMex.Utilities.Strings;
using PrineMex.Database;
using System.Text;

/// <summary>
///     Contains helper methods for the historian
/// </summary>
internal sealed class SoftwareMerger
{
    /// <summary>
    ///     Compare the 2 data sets and record changes.
    /// </summary>
    public static void MergeSection(string strSection, DataTable dtbTemp, DataTable dtbOriginal, string strTable, IScanningAsset asset, IDbConnection sqlCon)
    {


        // dtbTemp is the table that is changed and dtbOriginal is the source. Afterwards every
        // dtbOriginal row has an equal row in dtbTemp, and dtbTemp rows left unpaired are marked
        // deleted. Rows pair when every compared column agrees as a case-insensitive string. The
        // first column, lastchanged, auto-increment columns and the section's excluded columns are
        // never compared.
        bool blnFound;
        int i, j, k;
        bool trackChanges = false;

        List<int> delRows;
        DataRow candidateRow;
        List<DataRow> insRows;

        bool firstColumn;

        // Worked out before the empty check. When true, nothing is written to history even if the
        // section tracks changes.
        bool isAdd = IsSectionPending(strSection, asset);

        bool isSoftware = string.Equals(strSection, "SOFTWARE", StringComparison.InvariantCultureIgnoreCase);
        if (dtbTemp.Rows.Count == 0 && dtbOriginal.Rows.Count == 0)
        {
            return; //Some new scans don't contain sections as this is a reduced scan
        }

        // Tracking stays off for sections in _nonIntervalSections and for sections with no
        // TblWaitTime entry. TblWaitTime is looked up with the lower-cased section name.
        if (!_nonIntervalSections.Contains(strSection) && asset.TblWaitTime.ContainsKey(strSection.ToLower()))
        {
            trackChanges = asset.TblWaitTime[strSection.ToLower()].Trackchanges.GetValueOrDefault();                
        }

        delRows = new List<int>();
        insRows = new List<DataRow>();

        // Every dtbTemp index starts as a removal candidate and leaves the list once an original
        // row pairs with it.
        k = 0;
        for (i = 0; i < dtbTemp.Rows.Count; i++)
        {
            delRows.Add(i);
        }

        for (j = 0; j < dtbOriginal.Rows.Count; j++)
        {
            blnFound = false;
            // The cost is rows of dtbOriginal times rows of dtbTemp times columns.
            for (i = 0; i < dtbTemp.Rows.Count; i++)
            {

                // k keeps the last dtbTemp index examined, which is the paired row when the loop
                // breaks.
                k = i;
                blnFound = true;
                // The first column is skipped, so rows that differ only there still pair.
                firstColumn = true;

                foreach (DataColumn column in dtbTemp.Columns)
                {
                    // For winsat, decimal columns are compared as numbers, so 1.5 and 1.50 pair
                    // although their strings differ. The type check uses the dtbTemp value.
                    if (string.Equals(strSection, "winsat", StringComparison.InvariantCultureIgnoreCase) && Type.GetTypeCode(dtbTemp.Rows[i][column.ColumnName].GetType()) == TypeCode.Decimal)
                    {
                        if (firstColumn || column.AutoIncrement || ((decimal)dtbOriginal.Rows[j][column.ColumnName]).Equals((decimal)dtbTemp.Rows[i][column.ColumnName]))
                        {
                            firstColumn = false;
                            continue;
                        }

                        blnFound = false;
                        break;
                    }

                    // Rows that differ only in lastchanged, the SOFTWARE install columns or the
                    // HYPERV guestassetid still pair; those values are copied across further down
                    // instead.
                    if (!firstColumn &&
                         !string.Equals(column.ColumnName, "lastchanged", StringComparison.InvariantCultureIgnoreCase) &&
                         !(isSoftware && _msiInstallColumns.CaseInsensitiveContains(column.ColumnName)) &&
                         !(string.Equals(strSection, "HYPERV", StringComparison.InvariantCultureIgnoreCase) && string.Equals(column.ColumnName, "guestassetid", StringComparison.InvariantCultureIgnoreCase)) &&
                         !column.AutoIncrement &&
                         !string.Equals(dtbOriginal.Rows[j][column.ColumnName].ToString(), dtbTemp.Rows[i][column.ColumnName].ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        blnFound = false;
                        break;
                    }

                    firstColumn = false;
                }

                // A match ends the search only if that dtbTemp row is still unclaimed. Two
                // identical original rows therefore pair with two identical stored rows rather
                // than both with the first.
                if (blnFound && delRows.Contains(k))
                {
                    break;
                }
            }

            if (!blnFound)
            {
                insRows.Add(dtbOriginal.Rows[j]);
            }
            else
            {
                // The install fields were left out of matching, so a paired row takes the scanned
                // currentuser and msi values. Installdate and InstallLocation are overwritten only
                // when the scanned value is not empty, so a stored value survives a scan that
                // lacks one.
                if (isSoftware)
                {
                    //Copy changed values. Do this here, and not in the insert new rows section as this would lead to a new row being set to 'deleted'
                    dtbTemp.Rows[k]["currentuser"] = dtbOriginal.Rows[j]["currentuser"];
                    dtbTemp.Rows[k]["msi"] = dtbOriginal.Rows[j]["msi"];
                    if (dtbTemp.Columns.Contains("MsStore") && dtbOriginal.Columns.Contains("MsStore"))
                    {
                        dtbTemp.Rows[k]["MsStore"] = dtbOriginal.Rows[j]["MsStore"];
                    }
                    if (dtbTemp.Rows[k]["Installdate"] != dtbOriginal.Rows[j]["Installdate"] && dtbOriginal.Rows[j]["Installdate"].ToString() != string.Empty)
                    {
                        dtbTemp.Rows[k]["Installdate"] = dtbOriginal.Rows[j]["Installdate"];
                    }
                    if (dtbTemp.Columns.Contains("InstallLocation") && dtbOriginal.Columns.Contains("InstallLocation") && dtbTemp.Rows[k]["InstallLocation"] != dtbOriginal.Rows[j]["InstallLocation"] && dtbOriginal.Rows[j]["InstallLocation"].ToString() != string.Empty)
                    {
                        dtbTemp.Rows[k]["InstallLocation"] = dtbOriginal.Rows[j]["InstallLocation"];
                    }

                }
                else if (string.Equals(strSection, "HYPERV", StringComparison.InvariantCultureIgnoreCase) && dtbTemp.Rows[k].Table.Columns.Contains("guestassetid") && string.IsNullOrEmpty(dtbTemp.Rows[k]["guestassetid"].ToString()) && dtbTemp.Rows[k]["guestassetid"] != dtbOriginal.Rows[j]["guestassetid"])
                {
                    //Copy changed hyperv assets. This field is not part of the identifiers so in some cases they are not matched on the first scan
                    dtbTemp.Rows[k]["guestassetid"] = dtbOriginal.Rows[j]["guestassetid"];

                }
                // Removes index k by value. The remaining indices still refer to dtbTemp positions
                // from before any change.
                delRows.Remove(k);
            }
        }

        // Walks delRows from its end, highest index first. DataRow.Delete removes a row outright
        // when it was added but never accepted, and deleting downwards keeps the lower indices
        // still to be visited valid.
        i = delRows.Count;
        while (i-- > 0)
        {
            // The removal is recorded with code 2 before Delete, while the row still holds its
            // values.
            if (trackChanges && !isAdd)
            {
                HistoryWriter.Record(2, strSection, dtbTemp.Rows[delRows[i]], strTable, sqlCon);
            }

            dtbTemp.Rows[delRows[i]].Delete();
        }

        //Now insert the deletedrows. Doing it now, to avoid that under certain circumstances they would just be deleted again.
        foreach (DataRow delRow in insRows)
        {
            // Copies each source column by name, so dtbTemp must contain every column of
            // dtbOriginal.
            candidateRow = dtbTemp.NewRow();
            MergeDataRowStuctures(delRow, candidateRow);

            dtbTemp.Rows.Add(candidateRow);

            if (trackChanges && !isAdd)
            {
                // Additions are recorded with code 1, using the new dtbTemp row after it has
                // joined the table.
                HistoryWriter.Record(1, strSection, candidateRow, strTable, sqlCon);
            }
        }
    }
    #region new compare methods

    /// <summary>
    /// Here RstOriginal is the table that is changed and RstNewScan is the source. Rows are paired
    /// through a dictionary of key strings, so the cost grows linearly with row counts. Throws
    /// CustomException when KeyColumns has no entries, and returns zero counts when either table is
    /// missing or both are empty.
    /// </summary>
    public static CompareDatasetsResult CompareDatasets(CompareDataSetsModel model)
    {
        if (model.KeyColumns.IsNullOrEmpty()) throw new PrineMex.Utilities.Exceptions.CustomException(nameof(model.KeyColumns));
        CompareDatasetsResult result = new CompareDatasetsResult();
        // if either table is null then skip as there nothing to compare.
        if (model.RstOriginal == null || model.RstNewScan == null)
        {
            return result;
        }
        if (model.RstOriginal.Rows.Count == 0 && model.RstNewScan.Rows.Count == 0)
        {
            return result;
        }

        bool trackChanges = false;
        bool isAdd = IsSectionPending(model.Section, model.MyScanningAsset);

        if (!_nonIntervalSections.Contains(model.Section) && model.MyScanningAsset.TblWaitTime.ContainsKey(model.Section.ToLower()))
        {
            trackChanges = model.MyScanningAsset.TblWaitTime[model.Section.ToLower()].Trackchanges.GetValueOrDefault();
        }

        HashSet<string> columnsToIgnore = new HashSet<string>((model.IgnoreColumns ?? Enumerable.Empty<string>()).Concat(new[] { "lastchanged" }), StringComparer.InvariantCultureIgnoreCase);
        // Compared columns come from RstOriginal's schema, leaving out the first column,
        // auto-increment columns, lastchanged and IgnoreColumns, all matched case-insensitively.
        // Each compared name must also exist in RstNewScan.
        var columnsToCompare = model.RstOriginal.Columns.Cast<DataColumn>()
            .Where(column => !columnsToIgnore.Contains(column.ColumnName) && column.Ordinal != 0 && !column.AutoIncrement)
            .Select(column => column.ColumnName).ToList();
        // setup keyvalues -> dataRow lookup dict
        var keyColumns = GetColumnsFromTable(model.RstOriginal, model.KeyColumns);
        // If several stored rows share a key, only the last is kept here. The earlier ones are
        // neither updated nor deleted.
        Dictionary<string, DataRow> originalDataRows = new Dictionary<string, DataRow>();
        foreach (DataRow originalAsset in model.RstOriginal.Rows)
        {
            var key = GetKeyValues(originalAsset, keyColumns);
            originalDataRows[key] = originalAsset;
        }

        // Order matters: the first call removes every paired key from originalDataRows. The second
        // call therefore sees only stored rows absent from the scan, and deletes them.
        CompareRecordModifiedAndAdded(model, originalDataRows, columnsToCompare, trackChanges, isAdd, result);
        CompareRecordsRemoval(model, originalDataRows, trackChanges, isAdd, result);
        return result;
    }

    /// <summary>
    /// Keeps the table's column order, not the order of columnsToGet, and skips names the table
    /// lacks.
    /// </summary>
    private static List<DataColumn> GetColumnsFromTable(DataTable table, IList<string> columnsToGet)
    {
        return table.Columns.Cast<DataColumn>().Where((DataColumn column) => columnsToGet.Contains(column.ColumnName, StringComparer.InvariantCultureIgnoreCase)).ToList();
    }

    /// <summary>
    /// For key columns Name and Version holding Foo and 1.2, this yields NameFoo_Version1.2. Names
    /// are written as the table spells them, and the dictionary compares keys ordinally. Both
    /// tables therefore need the same key-column names, letter case and order for rows to pair.
    /// </summary>
    private static string GetKeyValues(DataRow row, IEnumerable<DataColumn> keyColumns)
    {
        var keyValues = new StringBuilder();
        var firstColumn = true;

        foreach (var column in keyColumns)
        {
            if (!firstColumn)
            {
                keyValues.Append('_');
            }

            keyValues.Append(column.ColumnName);
            keyValues.Append(row[column]);

            firstColumn = false;
        }

        return keyValues.ToString();
    }

    private static void CompareRecordsRemoval(CompareDataSetsModel model, IDictionary<string, DataRow> originalDataRows, bool trackChanges, bool isAdd, CompareDatasetsResult result)
    {
        // Enumerates the dictionary, not the Rows collection, so marking rows deleted does not
        // disturb the loop.
        foreach (DataRow originalAsset in originalDataRows.Values)
        {
            if (trackChanges && !isAdd)
            {
                HistoryWriter.Record(2, model.Section, originalAsset, model.Table, model.SqlCon);
            }

            model.RstOriginal.Rows[model.RstOriginal.Rows.IndexOf(originalAsset)].Delete();
            result.Deleted++;
        }
    }

    /// <summary>
    /// Each scanned row either updates its paired stored row or is appended as a new one. A later
    /// scanned row whose key was already consumed is appended, because the first pairing removed
    /// the key.
    /// </summary>
    private static void CompareRecordModifiedAndAdded(CompareDataSetsModel model, IDictionary<string, DataRow> originalDataRows, ICollection<string> columnsToCompare, bool trackChanges, bool isAdd, CompareDatasetsResult result)
    {
        // for each row in the new scan, find its counterpart based on the keyvalues in the original table
        // if the values in both rows are different then sync
        var newKeyColumns = GetColumnsFromTable(model.RstNewScan, model.KeyColumns);
        foreach (DataRow logicalAsset in model.RstNewScan.Rows)
        {
            var key = GetKeyValues(logicalAsset, newKeyColumns);
            if (originalDataRows.TryGetValue(key, out var row))
            {
                // if rows are syncable then skip else continue as we need to sync them
                var originalRowIndex = model.RstOriginal.Rows.IndexOf(row);
                var rowsAreDifferent = false;

                foreach (var columnName in columnsToCompare)
                {
                    // Values are compared as case-insensitive strings, so a change in letter case
                    // alone is not copied across.
                    if (!row[columnName].ToString().Equals(logicalAsset[columnName].ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        model.RstOriginal.Rows[originalRowIndex][columnName] = logicalAsset[columnName];
                        rowsAreDifferent = true;
                    }
                }

                // guestassetid is copied only into a stored row whose value is empty, and that
                // counts as an update even when the column is not among those compared.
                if (string.Equals(model.Section, "HYPERV", StringComparison.InvariantCultureIgnoreCase)
                && model.RstOriginal.Rows[originalRowIndex].Table.Columns.Contains("guestassetid") && string.IsNullOrEmpty(model.RstOriginal.Rows[originalRowIndex]["guestassetid"].ToString()) && model.RstOriginal.Rows[originalRowIndex]["guestassetid"] != logicalAsset["guestassetid"])
                {
                    //Copy changed hyperv assets. This field is not part of the identifiers so in some cases they are not matched on the first scan
                    model.RstOriginal.Rows[originalRowIndex]["guestassetid"] = logicalAsset["guestassetid"];
                    // mark as changed as we want to save it in lsChanges
                    rowsAreDifferent = true;
                }

                if (rowsAreDifferent)
                {
                    // The history entry carries the scanned row, not the updated stored row.
                    RecordActionAndSaveChanges(PrineMex.Enums.Action.Changed, model.Section, model.Table, model.SqlCon, trackChanges, isAdd, logicalAsset);
                    result.Updated++;
                }
                originalDataRows.Remove(key);
            }
            else
            {
                // Unpaired scanned rows are appended, counted as added and recorded if tracking
                // applies.
                var candidateRow = model.RstOriginal.NewRow();
                MergeDataRowStuctures(logicalAsset, candidateRow);

                model.RstOriginal.Rows.Add(candidateRow);
                RecordActionAndSaveChanges(PrineMex.Enums.Action.Added, model.Section, model.Table, model.SqlCon, trackChanges, isAdd, logicalAsset);
                result.Added++;
            }
        }
    }

    /// <summary>
    /// asSaveToLSChanges is the section's change-tracking flag. Nothing is written for a pending
    /// section.
    /// </summary>
    private static void RecordActionAndSaveChanges(PrineMex.Enums.Action logicalAssetAction, string section, string tableName, IDbConnection sqlCon, bool asSaveToLSChanges, bool isAdd, DataRow logicalAsset)
    {
        if (asSaveToLSChanges && !isAdd)
        {
            HistoryWriter.Record((int)logicalAssetAction, section, logicalAsset, tableName, sqlCon);
        }
    }

    #endregion

    #region Comparelastseen

    /// <summary>
    /// Assigns each source column to the destination column of the same name. A destination lacking
    /// one of those columns makes the assignment throw.
    /// </summary>
    private static void MergeDataRowStuctures(DataRow source, DataRow destination)
    {
        foreach (DataColumn col in source.Table.Columns)
        {
            destination[col.ColumnName] = source[col.ColumnName];
        }
    }



    /// <summary>
    /// Returns false only when the asset has last-scanned times and the section's interval id is
    /// among them. A missing interval, a null SectionLastScannedTimes or any exception counts as
    /// pending, which keeps the merges from writing history.
    /// </summary>
    public static bool IsSectionPending(string strSection, IScanningAsset asset)
    {
        try
        {
            if (asset.SectionLastScannedTimes != null && asset.TblWaitTime.TryGetValue(strSection.ToLower(), out var interval))
            {
                //Only add to the historian if there's no 'last seen' table for this section
                return !asset.SectionLastScannedTimes.ContainsKey(interval.Id);
            }

            return true;
        }
        catch (Exception)
        {
            return true;
        }



    }
    #endregion

    /// <summary>
    ///     Merge two DataTables together
    /// </summary>
    public static void SyncRowsByValue(DataTable dtbTemp, DataTable dtbOriginal, string strTableName, IList<string> ignoreCols)
    {
        // Same delete-and-append reconciliation as MergeSection, but with no history and no
        // section rules, so paired rows are never edited. Rows pair when every column except the
        // first, auto-increment ones, lastchanged and ignoreCols agrees as a case-insensitive
        // string. The search stops at the first equal dtbTemp row, even one already paired with an
        // earlier original row.
        if (dtbTemp == null || dtbOriginal == null)
        {
            return;
        }

        if (dtbTemp.Rows.Count == 0 && dtbOriginal.Rows.Count == 0)
        {
            return;
        }

        bool blnFound;
        bool firstColumn;
        int i, j, k;

        List<int> delRows;
        DataRow candidateRow;
        List<DataRow> insRows;
        HashSet<string> columnsToIgnore = new HashSet<string>((ignoreCols ?? Enumerable.Empty<string>()).Concat(new[] { "lastchanged" }), StringComparer.InvariantCultureIgnoreCase);
        delRows = new List<int>();
        insRows = new List<DataRow>();

        k = 0;
        for (i = 0; i < dtbTemp.Rows.Count; i++)
        {
            delRows.Add(i);
        }

        for (i = 0; i < dtbOriginal.Rows.Count; i++)
        {
            blnFound = false;
            for (j = 0; j < dtbTemp.Rows.Count; j++)
            {
                k = j;
                blnFound = true;

                firstColumn = true;
                foreach (DataColumn column in dtbTemp.Columns)
                {
                    if (!firstColumn && !column.AutoIncrement && !columnsToIgnore.Contains(column.ColumnName) && !string.Equals(dtbOriginal.Rows[i][column.ColumnName].ToString(), dtbTemp.Rows[j][column.ColumnName].ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        blnFound = false;
                        break;
                    }
                    firstColumn = false;
                }
                if (blnFound)
                {
                    break;
                }
            }

            if (!blnFound)
            {
                insRows.Add(dtbOriginal.Rows[i]);
            }
            else
            {
                delRows.Remove(k);
            }
        }

        // remove the nonexisting rows and add new ones
        i = delRows.Count;

        // Deletes from the highest index down, for the same reason as in MergeSection.
        while (i-- > 0)
        {
            dtbTemp.Rows[delRows[i]].Delete();
        }

        //Now insert the new rows
        foreach (DataRow insRow in insRows)
        {
            candidateRow = dtbTemp.NewRow();
            MergeDataRowStuctures(insRow, candidateRow);

            dtbTemp.Rows.Add(candidateRow);
        }
    }


    /// <summary>
    /// Rows pair when all key columns present in dtbTemp agree as case-insensitive strings. The
    /// paired dtbTemp row then takes dtbOriginal's value for every other differing column, except
    /// the first, auto-increment, lastchanged and ignoreCols columns. Throws ArgumentNullException
    /// when keyColumns has no entries.
    /// </summary>
    public static void SyncRowsByKey(DataTable dtbTemp, DataTable dtbOriginal, IList<string> keyColumns, IList<string> ignoreCols)
    {
        if (keyColumns.IsNullOrEmpty()) throw new ArgumentNullException(nameof(keyColumns));
        if (dtbTemp == null || dtbOriginal == null)
        {
            return;
        }

        if (dtbTemp.Rows.Count == 0 && dtbOriginal.Rows.Count == 0)
        {
            return;
        }

        #region merge
        bool blnFound;
        bool firstColumn;
        int i, j, k;
        HashSet<string> columnsToIgnore = new HashSet<string>((ignoreCols ?? Enumerable.Empty<string>()).Concat(new[] { "lastchanged" }), StringComparer.InvariantCultureIgnoreCase);

        List<int> delRows;
        DataRow candidateRow;
        List<DataRow> insRows;

        delRows = new List<int>();
        insRows = new List<DataRow>();

        k = 0;
        for (i = 0; i < dtbTemp.Rows.Count; i++)
        {
            delRows.Add(i);
        }

        for (i = 0; i < dtbOriginal.Rows.Count; i++)
        {
            blnFound = false;
            for (j = 0; j < dtbTemp.Rows.Count; j++)
            {
                k = j;

                bool isKeyRowFound = true;
                foreach (DataColumn column in dtbTemp.Columns)
                {
                    // Key columns absent from dtbTemp are not compared. If none is present, every
                    // original row pairs with the first dtbTemp row.
                    if (keyColumns.CaseInsensitiveContains(column.ColumnName) && !string.Equals(dtbOriginal.Rows[i][column.ColumnName].ToString(), dtbTemp.Rows[j][column.ColumnName].ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        isKeyRowFound = false;
                        break;
                    }
                }

                if (isKeyRowFound)
                {
                    blnFound = true;
                    firstColumn = true;
                    foreach (DataColumn column in dtbTemp.Columns)
                    {
                        if (!firstColumn && !column.AutoIncrement && !keyColumns.CaseInsensitiveContains(column.ColumnName) && !columnsToIgnore.CaseInsensitiveContains(column.ColumnName) && !string.Equals(dtbOriginal.Rows[i][column.ColumnName].ToString(), dtbTemp.Rows[j][column.ColumnName].ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            dtbTemp.Rows[j][column.ColumnName] = dtbOriginal.Rows[i][column.ColumnName];
                        }
                        firstColumn = false;
                    }
                    // Stops at the first key match whether or not that row was already paired; the
                    // values were copied before the break.
                    break;
                }                    
            }

            if (!blnFound)
            {
                insRows.Add(dtbOriginal.Rows[i]);
            }
            else
            {
                delRows.Remove(k);
            }
        }

        // remove the nonexisting rows and add new ones
        i = delRows.Count;

        // Deletes from the highest index down, keeping the lower indices valid.
        while (i-- > 0)
        {
            dtbTemp.Rows[delRows[i]].Delete();
        }

        //Now insert the new rows
        foreach (DataRow insRow in insRows)
        {
            candidateRow = dtbTemp.NewRow();
            MergeDataRowStuctures(insRow, candidateRow);

            dtbTemp.Rows.Add(candidateRow);
        }
        #endregion
    }


    /// <summary>
    /// Merges two lists of IComparables
    /// </summary>
    /// <typeparam name="T">Type of the items that are compared</typeparam>
    public static void MergeSortedLists<T>(List<T> list1, List<T> list2) where T : IComparable
    {
        // Uses the items' own CompareTo as the cross-list comparer.
        MergeSortedLists<T, T>(list1, list2, new ComparableComparer<T>());
    }

    /// <summary>
    /// Merges two lists of IComparables
    /// </summary>
    /// <typeparam name="T1">Type of the items in the first list</typeparam>
    /// <typeparam name="T2">Type of the items in the second list</typeparam>
    /// <param name="comparerAdapter">Used for instances where items of the compared types can be a different type, such as T1=string, T2=int</param>
    public static void MergeSortedLists<T1, T2>(List<T1> list1, List<T2> list2, IPairComparer<T1, T2> comparerAdapter) where T1 : IComparable where T2 : IComparable
    {
        // Sorts both lists in place, then leaves in each only the distinct values the other lacks.
        // Example: list1 [1,2,2,3] and list2 [2,4]. 1<2 so 1 is kept, the run of 2s is cancelled
        // against 2, 3<4 so 3 is kept, and 4 is picked up at the end. The result is list1 [1,3]
        // and list2 [4].
        list1.Sort();
        list2.Sort();

        int i1 = 0;
        int i2 = 0;

        int comparisonResult;
        List<T1> list1merged = new List<T1>();
        List<T2> list2merged = new List<T2>();

        while (i2 < list2.Count && i1 < list1.Count)
        {
            //Skip the duplicates in the second list
            while (i2 < list2.Count - 1 && list2[i2].CompareTo(list2[i2 + 1]) == 0)
            {
                i2++;
            }

            //Skip the duplicates in the first list
            while (i1 < list1.Count - 1 && list1[i1].CompareTo(list1[i1 + 1]) == 0)
            {
                i1++;
            }

            comparisonResult = comparerAdapter.Compare222(list1[i1], list2[i2]);
            // The value exists in both lists, so neither copy is kept.
            if (comparisonResult == 0)
            {
                i1++;
                i2++;
            }
            else if (comparisonResult < 0)
            {
                list1merged.Add(list1[i1]);
                i1++;
            }
            else
            {
                list2merged.Add(list2[i2]);
                i2++;
            }
        }

        // Once one list is exhausted, the rest of the other is copied with each run of equal items
        // reduced to one. The item at Count-1 has no successor and is added separately below.
        while (i2 < list2.Count - 1)
        {
            comparisonResult = list2[i2].CompareTo(list2[i2 + 1]);
            if (comparisonResult != 0)
            {
                list2merged.Add(list2[i2]);
            }

            i2++;
        }

        while (i1 < list1.Count - 1)
        {
            comparisonResult = list1[i1].CompareTo(list1[i1 + 1]);
            if (comparisonResult != 0)
            {
                list1merged.Add(list1[i1]);
            }

            i1++;
        }

        // Holds only when the tail loop stopped on the last item. An exhausted list has its index
        // at Count, so nothing more is added.
        if (i1 == list1.Count - 1)
        {
            list1merged.Add(list1[i1]);
        }

        if (i2 == list2.Count - 1)
        {
            list2merged.Add(list2[i2]);
        }


        // Capacity is set after Clear so each list shrinks to the size of its result.
        list1.Clear();
        list1.Capacity = list1merged.Count;
        list1.AddRange(list1merged);

        list2.Clear();
        list2.Capacity = list2merged.Count;
        list2.AddRange(list2merged);

    }

    /// <summary>
    /// Sections that never read change tracking from TblWaitTime, matched case-insensitively.
    /// </summary>
    private static readonly HashSet<string> _nonIntervalSections = new HashSet<string>(new[] { "MAC", "LINUX", "HYPERV", "HYPERVETHERNET", "SHAREPERMISSIONS" }, StringComparer.InvariantCultureIgnoreCase);
    /// <summary>
    /// Install fields of the SOFTWARE section. MergeSection leaves them out of matching and copies
    /// them onto the paired row.
    /// </summary>
    private static readonly List<string> _msiInstallColumns = new List<string>() { "CurrentUser", "MSI", "InstallDate", "InstallLocation", "MsStore" };

    /// <summary>
    /// Wraps CompareTo for a single type. Because both parameters are T0, its one method fulfils
    /// both members of IPairComparer.
    /// </summary>
    private sealed class ComparableComparer<T0> : IPairComparer<T0, T0> where T0 : IComparable
    {
        public int Compare222(T0 first, T0 second)
        {
            return first.CompareTo(second);
        }
    }

    /// <summary>
    /// Both argument orders are declared so a comparer for two types can compare them either way.
    /// MergeSortedLists calls only the T0, T1 order.
    /// </summary>
    public interface IPairComparer<in T0, in T1>
    {
        int Compare222(T0 first, T1 second);
        int Compare222(T1 first, T0 second);
    }

}
