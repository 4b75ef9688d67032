/*
 * Collects database details after both permission checks: on SQL Server it reads the version,
 * server name, space usage and log shrink setting, then on any backend it reads the schema version
 * and asset count. Last, on SQL Server, it flags whether the stored connection string uses one of
 * two fixed passwords. Results stay in public fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

public partial class Configuration_DatabaseServer_Default : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// These three tables are filled only when the IsSqlServer flag is set, and stay null
    /// otherwise.
    /// </summary>
    public DataTable Dsname, Dsspace, Dssql;
    public Dictionary<string, long> Size;
    public int Schemaversion, TotalAssets;
    public bool DefaultPassword, ShrinkLog;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetManagement);
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.RalvorixConfiguration);
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        if ((bool)HttpContext.Current.Application["IsSqlServer"])
        {
            Dssql = LS.DB.ExecuteDataset("select @@version as theversion");
            Dsname = LS.DB.ExecuteDataset("select SERVERPROPERTY('ServerName') as name");
            Dsspace = LS.DB.ExecuteDataset("execute sp_spaceused");
            // ShrinkLog holds the inverse of the DoNotShrinkLogFiles column.
            ShrinkLog = !(bool)LS.DB.ExecuteScalar("SELECT DoNotShrinkLogFiles FROM tsysConfig");

        }
        // Runs for every backend, unlike the SQL Server queries above.
        Schemaversion = (int)LS.DB.ExecuteScalar("SELECT Schemaversion FROM Tsysconfig");
        TotalAssets = (int)LS.DB.ExecuteScalar("SELECT Count(AssetID) FROM tblAssets");

        if ((bool)HttpContext.Current.Application["IsSqlServer"])
        {
            try
            {
                // A missing key or an unparsable string lands in the empty catch, leaving
                // DefaultPassword false.
                SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder(HttpContext.Current.Application["connectionstring"].ToString());
                // String equality is case-sensitive, so only these two spellings match.
                if (connectionString.Password == "mysecretpassword0*" || connectionString.Password == "Mysecretpassword0*")
                {
                    DefaultPassword = true;
                }
            }
            catch
            {
            }
        }
    }
}
