/*
 * Fills the shared fields that page rendering reads: credentials holds the rows matching the
 * request's type, name, login and URL filters with the current sort and page, hasherror flags hash
 * mismatches, and globalcredentials holds the global rows on the first page only. showPage must
 * run before rendering.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using Ralvorix;
using Ralvorix.FeatureToggles;
using LS;
using LS.Controllers;
using LS.Enums;
using LS.Extensions;

public partial class Scanning_Credentials_CurrentCredentials : Ralvorix.PageBase {
    void showPage() {
        Ralvorix.DB.LsSqlCommand sqlfiltercredentials = CredentialOperations.CredentialsList(Request["credentialstypefilter"], Request["credentialsnamefilter"], Request["credentialsloginfilter"],
            Request["credentialsapiurlfilter"], sortdir, sortid, page);
        credentials = sqlfiltercredentials.ExecuteIDataReader();
        hasherror = CredentialOperations.CheckHashError();

        // This matches the page test used during rendering, so globalcredentials is loaded exactly
        // when it will be read.
        if (Request["page"] == null || Request["page"] == "0") {
            const string sqlcredglobal = "SELECT * FROM ralvorix..credentials WHERE GlobalKey = 1";
            globalcredentials = LsDB.Exec(sqlcredglobal);
        }
    }

    public DataTable globalcredentials;
    public DataTable credentials;

   
    /// <summary>
    /// The result is written into HTML unescaped, so the login is encoded here.
    /// </summary>
    public string CheckLoginAssigned(string login) {
        return string.IsNullOrEmpty(login) ? "<span class=\"rred\">Login not assigned</span>" : HttpUtility.HtmlEncode(login);
    }

    protected static string AmountFilteredCredentials(Ralvorix.DB.LsSqlCommand sqlfiltercredentials) {
        int amount = ExecuteStatements.GetDField(ExecuteStatements.Type.None, ExecuteStatements.Action.Count, sqlfiltercredentials.CommandText, 0);
        return amount.ToString();
    }
}
