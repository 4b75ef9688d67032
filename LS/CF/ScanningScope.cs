/*
 * Saves or loads the directory and Azure AD scanning options of one scanning server. Load picks
 * the server from the request's Server value. For the saveoptions action it writes the posted
 * boxes through the Columns map and answers. Otherwise it reads the server's tsysASServers row
 * into an AdScanningOptions for the block. The three Remove options are read but have no entry in
 * Columns, so saveoptions leaves them as they are.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Models.ActiveDirectory;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The scanning scope block of a scanning server (ScanningScope.aspx in Scanning/ScanningMethods): its options, and
    /// their saving (action saveoptions: each box of the block posted by its id as 1 or 0).
    /// </summary>
    public static class ScanningScope
    {
        /// <summary>The boxes of the block and the tsysASServers columns they set.</summary>
        private static readonly Dictionary<string, string> Columns = new Dictionary<string, string>
        {
            { "ScanDisabledComputers", "SADDCOMP" }, { "ScanDisabledUsers", "SADDUSER" }, { "ScanLastLogon", "ScanLastLogon" },
            { "RefreshComputerDetails", "REFRADCOMP" }, { "RefreshUserDetails", "REFRADUSERS" },
            { "ScanDisabledAzureAdUsers", "ScanDisabledAzureAdUsers" }, { "RefreshAzureAdUserDetails", "RefreshAzureAdUserDetails" }
        };

        public static void Load(ref AdScanningOptions ScanningOptions)
        {
            HttpRequest request = HttpContext.Current.Request;
            // A name matching no server, in any case, falls back to the first server by name.
            string server = ScanningMethods.Server(DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername"), request["Server"]);
            if (ConfigActions.Action == "saveoptions")
            {
                ConfigActions.Answer(() =>
                {
                    // Only boxes present in the form are written, one UPDATE each; "1" stores true
                    // and any other posted value false.
                    foreach (KeyValuePair<string, string> box in Columns.Where(c => request.Form[c.Key] != null))
                        DB.ExecuteNonQuery("UPDATE tsysASServers SET " + box.Value + " = @value WHERE Servername = @server",
                            DB.NewDBParameter("@value", request.Form[box.Key] == "1"), DB.NewDBParameter("@server", server));
                    return new JsReturnObject();
                });
                // Returning here leaves ScanningOptions as it was passed in, since the answer
                // needs no options.
                return;
            }
            // Rows[0] expects a row for the server, and each option column is cast straight to
            // bool.
            DataRow row = DB.ExecuteDataset("SELECT * FROM tsysASServers WHERE Servername = @server", DB.NewDBParameter("@server", server)).Rows[0];
            ScanningOptions = new AdScanningOptions
            {
                ScanDisabledComputers = (bool)row["SADDCOMP"],
                RemoveDisabledComputers = (bool)row["RMDICOMP"],
                ScanDisabledUsers = (bool)row["SADDUSER"],
                RemoveDisabledUsers = (bool)row["RMDIUSER"],
                ScanLastLogon = (bool)row["ScanLastLogon"],
                RefreshComputerDetails = (bool)row["REFRADCOMP"],
                RefreshUserDetails = (bool)row["REFRADUSERS"],
                ScanDisabledAzureAdUsers = (bool)row["ScanDisabledAzureAdUsers"],
                RemoveDisabledAzureAdUsers = (bool)row["RemoveDisabledAzureAdUsers"],
                RefreshAzureAdUserDetails = (bool)row["RefreshAzureAdUserDetails"]
            };
        }
    }
}
