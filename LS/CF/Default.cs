/*
 * Fills the start page's values in one pass from the current licence, the current user and the
 * database, and assigns each through the ref parameter the page passes in. The licence gives the
 * edition, the status and the validity dates. The scan server table gives the server list and the
 * highest version, and tsysConfig, tsysAgentLicenses, tsysApiKeys and htblagents give the rest.
 */
using System;
using System.Data;
using LS.Enums;

namespace LS.CF
{
    /// <summary>The configuration start page: the installation's licence, its agent licences, the scanning servers' versions and the update check.</summary>
    public static class Default
    {
        public static void Load(ref DataTable dsservices, ref LicenseType licenseEdition, ref LicenseStatus licenseStatus, ref string serviceversion,
            ref string validuntil, ref string webversion, ref bool updates, ref DataTable agentlicenses, ref DataTable standardlicense, ref bool standardused,
            ref DataTable apikeys, ref int activeagents, ref bool agenttrial, ref string agenttrialvalidto, ref int trialleft, ref SiteMode siteMode)
        {
            License license = License.Current();
            User user = User.Current();
            licenseEdition = license.Edition;
            licenseStatus = license.Status;
            // Both licence dates become text in the current user's date format.
            validuntil = license.Validto.ToString(user.DateFormat);
            agenttrial = license.AgentTrial;
            agenttrialvalidto = license.AgentTrialValidTo.ToString(user.DateFormat);
            dsservices = DB.ExecuteDataset("SELECT Servername, Version FROM tsysASServers ORDER BY Servername");
            serviceversion = Convert.ToString(DB.ExecuteScalar("SELECT MAX(Version) FROM tsysASServers"));
            webversion = General.GetWebversion(true);
            // CheckUpdates is read from the first tsysConfig row only.
            updates = Convert.ToBoolean(DB.ExecuteScalar("SELECT TOP 1 CheckUpdates FROM tsysConfig"));
            // an agent key is the maker's like the main key: none is decoded, so none is taken as valid
            agentlicenses = DB.ExecuteDataset(@"SELECT licenseid, 'Unauthorized' AS agentlicensestatus, '' AS agentorderreference, '' AS agentOrderedby,
                0 AS agentlicensequantity, CAST(NULL AS datetime) AS agentvalidto, 0 AS assigned FROM tsysAgentLicenses ORDER BY licenseid");
            apikeys = DB.ExecuteDataset("SELECT keyid, description FROM tsysApiKeys ORDER BY description");
            activeagents = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblagents WHERE active = 1"));
            // The site mode is set to OnPremise on every call.
            siteMode = SiteMode.OnPremise;
        }
    }
}
