/*
 * Reads and saves the default package share and the share of each IP location. The page Load
 * gathers the locations, the default share row from Share and the run mode, and flags a stored
 * password saved under a key hash other than the current CredentialEncryption's. The dialog Load
 * fills its out values first, then on postback saves the edited share. Both saves keep the stored
 * password when the form posts the Hidden marker, and return the encoded share and user name for
 * the table row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The package shares (PackageShares.aspx, PackageShareActions.aspx): the default share that packages are deployed
    /// from with its account (tsysPackageShares), the share of each IP location (tsysIPLocations) for the assets in
    /// its range, and the default way packages run (tsysConfig.DeploymentRunMode: 1 system account, 2 scanning
    /// credentials, 3 the user logged on). A password shown as ***** is kept as stored.
    /// </summary>
    public static class PackageShares
    {
        /// <summary>
        /// Posted in place of a stored password; the SQL CASE compares against it and then leaves
        /// the password column unchanged.
        /// </summary>
        private const string Hidden = "*****";

        /// <summary>The package shares page.</summary>
        public static void Load(ref DataTable iprangeLocations, ref DataRow packageShare, ref DataRow settings, ref bool hasherror)
        {
            var encryption = Encryption();
            iprangeLocations = AssetgroupsActions.IPLocations();
            packageShare = Share();
            // Rows[0] requires tsysConfig to hold a row.
            settings = DB.ExecuteDataset("SELECT TOP 1 DeploymentRunMode FROM tsysConfig").Rows[0];
            // No stored password means no flag, whatever the hash; a password with a differing
            // hash sets it.
            hasherror = packageShare["DefaultSharePassword"].ToString() != "" && packageShare["DefaultShareKeyHash"].ToString() != encryption.credentialEncryptionHash;
        }

        /// <summary>The share dialogs (editshare, editShareLocation) and, posted back, what they save.</summary>
        public static void Load(out DataRow packageShare, out bool passwordEmpty, out DataRow currentIPLocation)
        {
            HttpRequest request = ConfigActions.Request;
            Page page = (Page)HttpContext.Current.Handler;
            string action = ConfigActions.Action.ToLowerInvariant();
            packageShare = Share();
            currentIPLocation = null;
            // Set for the default share first and replaced below when a location is edited.
            passwordEmpty = packageShare["DefaultSharePassword"].ToString() == "";
            if (action == "editsharelocation")
            {
                // int.Parse throws when locationId is missing or not a number.
                DataTable location = DB.ExecuteDataset("SELECT LocationID, ISNULL(PackageShare, '') AS packageShare, ISNULL(ShareUsername, '') AS shareUsername, ISNULL(SharePassword, '') AS SharePassword " +
                    "FROM tsysIPLocations WHERE LocationID = @id", DB.NewDBParameter("@id", int.Parse(request["locationId"])));
                // An unknown location leaves currentIPLocation null and returns before any save.
                if (location.Rows.Count == 0) return;
                currentIPLocation = location.Rows[0];
                passwordEmpty = currentIPLocation["SharePassword"].ToString() == "";
            }
            // Opened, the dialog only shows the values; saving needs a postback.
            if (!page.IsPostBack) return;
            if (action == "editshare")
                ConfigActions.Answer(() =>
                {
                    string share = (request.Form["share"] ?? "").Trim(), name = (request.Form["name"] ?? "").Trim(), password = request.Form["password"] ?? "";
                    if (share == "") return ConfigActions.Failed("Fill in the package share.");
                    // The current hash goes with every save, so once the password is saved again
                    // the page's hash flag turns false.
                    var values = new[] { DB.NewDBParameter("@share", share), DB.NewDBParameter("@name", name), DB.NewDBParameter("@password", password), DB.NewDBParameter("@hash", Encryption().credentialEncryptionHash) };
                    // With no share saved yet the first row is inserted; otherwise the row with
                    // the lowest ShareID is updated, the same row Share reads.
                    if (Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysPackageShares")) == 0)
                        DB.ExecuteNonQuery("INSERT INTO tsysPackageShares (Path, Username, Password, KeyHash) VALUES (@share, @name, @password, @hash)", values);
                    else
                        DB.ExecuteNonQuery("UPDATE tsysPackageShares SET Path = @share, Username = @name, Password = CASE WHEN @password = '" + Hidden + "' THEN Password ELSE @password END, " +
                            "KeyHash = @hash WHERE ShareID = (SELECT MIN(ShareID) FROM tsysPackageShares)", values);
                    return ConfigActions.Row(HttpUtility.HtmlEncode(share), HttpUtility.HtmlEncode(name), "1");
                });
            else if (action == "editsharelocation" && currentIPLocation != null)
            {
                // The id is read once, before the callback, from the row loaded above.
                object location = currentIPLocation["LocationID"];
                ConfigActions.Answer(() =>
                {
                    string share = (request.Form["sharePackage"] ?? "").Trim(), name = (request.Form["shareUsername"] ?? "").Trim(), password = request.Form["sharePassword"] ?? "";
                    if (share == "") return ConfigActions.Failed("Fill in the package share.");
                    DB.ExecuteNonQuery("UPDATE tsysIPLocations SET PackageShare = @share, ShareUsername = @name, SharePassword = CASE WHEN @password = '" + Hidden + "' THEN SharePassword ELSE @password END " +
                        "WHERE LocationID = @id", DB.NewDBParameter("@share", share), DB.NewDBParameter("@name", name), DB.NewDBParameter("@password", password), DB.NewDBParameter("@id", location));
                    // The fourth cell carries the location id, which the default share's answer
                    // lacks.
                    return ConfigActions.Row(HttpUtility.HtmlEncode(share), HttpUtility.HtmlEncode(name), "1", location.ToString());
                });
            }
        }

        /// <summary>The default package share (empty where none is saved yet).</summary>
        private static DataRow Share()
        {
            // Null user name, password and hash come back as empty strings.
            DataTable share = DB.ExecuteDataset("SELECT TOP 1 Path AS DefaultPackageShare, ISNULL(Username, '') AS DefaultShareUsername, ISNULL(Password, '') AS DefaultSharePassword, " +
                "ISNULL(KeyHash, '') AS DefaultShareKeyHash FROM tsysPackageShares ORDER BY ShareID");
            // A missing share yields one empty row, so callers read its columns without checking
            // for null.
            if (share.Rows.Count == 0) share.Rows.Add("", "", "", "");
            return share.Rows[0];
        }

        private static CredentialEncryption Encryption()
        {
            HttpApplicationState application = HttpContext.Current.Application;
            // An instance is created on first use and kept in application state for later
            // requests.
            if (application["CredentialEncryption"] == null) application["CredentialEncryption"] = new CredentialEncryption();
            return (CredentialEncryption)application["CredentialEncryption"];
        }
    }
}
