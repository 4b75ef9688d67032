/*
 * Loads the data that the ChromeOS summary markup renders. Page_Load parses AssetID and type, and
 * only when type is 84 does it fetch the entity, its last user and the directory users matching
 * its annotated user. For any other type every field keeps its default, so the rendered section is
 * empty.
 */
using System;
using LS;
using System.Data;
using LS.Controllers.ChromeOs;
using LS.DAL;
using LS.Models.ChromeOs;

public class Asset_Summary_ChromeOsSummaryData : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Static, so one controller and its repository serve all requests.
    /// </summary>
    private static readonly ChromeOsController ChromeOsController = new ChromeOsController(new ChromeOsRepository());

    new protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    public int Type;
    public ChromeOsEntity ChromeOsEntity;
    public ChromeOsRecentUser ChromeOsLastUser;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.WriteAccess);

        // int.Parse throws when AssetID or type is missing or not numeric.
        var assetId = int.Parse(Request["AssetID"]);
        Type = int.Parse(Request["type"]);

        if (Type == 84)
        {
            ChromeOsEntity = ChromeOsController.GetChromeOsByAssetId(assetId);
            if (ChromeOsEntity != null)
            {
                ChromeOsLastUser = ChromeOsController.GetChromeOsLastUser(ChromeOsEntity.ChromeOsId);
            }

            // The left join keeps a row even when no user matches, and COALESCE then gives an
            // empty domain and username.
            UserData = DB.ExecuteDataset(@"SELECT tblChromeOs.ChromeOsId, COALESCE(tblADusers.Userdomain, '') AS ChromeUserdomain,
                                                   COALESCE(tblADusers.Username, '') AS ChromeUsername, tblADusers.Displayname AS ChromeDisplayname
                                                   FROM tblChromeOs
                                                   LEFT OUTER JOIN tblADusers ON LOWER(tblADusers.email) = LOWER(tblChromeOs.AnnotatedUser) OR LOWER(tblADusers.UPN) = LOWER(tblChromeOs.AnnotatedUser)
                                                   WHERE tblChromeOs.AssetId = @assetId", DB.NewDBParameter("@assetId", assetId));
        }
    }

    /// <summary>
    /// Starts empty so the render's Rows.Count test is false whenever no query ran.
    /// </summary>
    public System.Data.DataTable UserData = new System.Data.DataTable();
}
