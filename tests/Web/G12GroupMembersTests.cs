/*
 * Builds a static group with one linked asset and a second asset outside it, then checks the group
 * page puts each on the right side of the "Assets not in this group" heading. The finally block
 * deletes the link first and the group last, so no link is left pointing at a removed asset or
 * group.
 */
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12GroupMembersTests
    {
        private readonly WebConsole site;

        public G12GroupMembersTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_static_groups_page_lists_its_members_the_assets_outside_it_and_those_in_no_group()
        {
            // Dynamic 0 makes the group static, with members taken only from the link table.
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('G12 Members', 0)");
            // Each id is read back as the highest one right after its insert; the cast to int
            // needs the scalar to be an Int32.
            int group = (int)Sql.Scalar(site.Database, "SELECT MAX(AssetGroupID) FROM tblAssetGroups");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G12MEMBER', 'G12MEMBER', -1)");
            int member = (int)Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G12OUTSIDER', 'G12OUTSIDER', -1)");
            int outsider = (int)Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets");
            // Only the member is linked; the outsider stays in no group at all.
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) VALUES (@p0, @p1)", group, member);
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // The outsider is expected twice below while the member appears once, which with
                // free=true matches the test's name: it is listed outside the group and again
                // among assets in no group.
                string page = client.GetStringAsync("configuration/Assetgroups/GetGroupCurrent.aspx?free=true&GID=" + group).Result;
                Assert.Contains("Group name: G12 Members", page);
                int notInGroup = page.IndexOf("Assets not in this group");
                // The range 0 to the heading's index proves the member is present and listed
                // before the heading.
                Assert.InRange(page.IndexOf(">G12MEMBER</a>"), 0, notInGroup);
                Assert.Single(Regex.Matches(page, ">G12MEMBER</a>"));
                Assert.True(page.IndexOf(">G12OUTSIDER</a>") > notInGroup);
                // Two matches: once among assets outside the group and once among those in no
                // group.
                Assert.Equal(2, Regex.Matches(page, ">G12OUTSIDER</a>").Count);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblAssetGroupLink WHERE AssetGroupID = @p0", group);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID IN (@p0, @p1)", member, outsider);
                Sql.Execute(site.Database, "DELETE FROM tblAssetGroups WHERE AssetGroupID = @p0", group);
            }
        }
    }
}
