/*
 * Loads the Linux software rows for the asset named in the request, after a permission check,
 * choosing the database object by the filter value and collecting the columns that hold no data
 * for the view to hide.
 */
using System;
using System.Data;
using System.Linq;
using LS;
using LS.Enums;
using System.Collections.Generic;

public partial class softlinux : LS.NoViewStatePage
{

    public DataTable DsSoftware;
    public LinuxSoftwareFilterType SoftwareFilter;
    public string DbObject;
    public List<string> ColumnsToHide = new List<string>();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.ViewInventory);

        // On a missing or unparsable value, TryParse leaves the enum's default value.
        Enum.TryParse(Request["filter"], out SoftwareFilter);

        if (SoftwareFilter == LinuxSoftwareFilterType.All)
        {
            DbObject = "web50softwarelinux";
        }
        else
        {
            DbObject = "web50softwarelinuxfiltered";
        }

        DsSoftware = DB.ExecuteObject(DbObject, true,
            DB.NewDBParameter("@assetid", Request["AssetID"]),
            DB.NewDBParameter("@type", (int)SoftwareFilter));

        // Loop through all columns and check which columns don't contain any
        // data, so the columns can be hidden in the table view.
        foreach (var column in DsSoftware.Columns.Cast<DataColumn>().ToArray())
        {
            // With zero rows both All checks return true, so every column is hidden.
            if (DsSoftware.AsEnumerable().All(dr => dr.IsNull(column)) || DsSoftware.AsEnumerable().All(dr => dr[column].ToString() == ""))
            {
                // Names are stored lowercased, so lookups must compare in lowercase.
                ColumnsToHide.Add(column.ColumnName.ToLower());
            }
        }
    }
}
