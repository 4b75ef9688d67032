/*
 * Creates an asset group, then goes through the edit page as its script does. The validity check
 * comes first to get a checksum, then a new printer is posted with it, then an edit adds the
 * group. Last, an edit with a wrong checksum must be turned away. Post turns alternating names and
 * values into a url-encoded form and returns the raw response, so the status and Location of a
 * redirect can be checked. The finally block removes the group and its links; the asset stays.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>editasset.aspx: a new asset and an asset's changes, posted as its script does after AssetActions.aspx's check.</summary>
    [Collection("Web")]
    public class G01EditAssetTests
    {
        private readonly WebConsole site;

        public G01EditAssetTests(WebConsole site)
        {
            this.site = site;
        }

        private static HttpResponseMessage Post(HttpClient client, string url, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            // fields come in pairs: fields[i] is a name and fields[i + 1] its value.
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        }

        [Fact]
        public void A_new_asset_is_saved_with_its_fields_and_edited_with_its_groups_but_not_without_the_check()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('G01 edit group', 0)");
            int group = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetGroupID) FROM tblAssetGroups"));
            int asset = 0;
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    Assert.Contains("id=\"assetgroupsavailable\"", client.GetStringAsync("editasset.aspx?new=1").Result);
                    string key = "10.77.0.1\\1";   // a printer's key, as the script makes it of its IP address
                    string check = Post(client, "AssetActions.aspx?action=checkAssetValidity", "assettype", "16", "assetunique", key, "mac", "").Content.ReadAsStringAsync().Result;
                    // The checksum is cut from the JSON with a regex and posted back unchanged as
                    // chksm.
                    string checksum = Regex.Match(check, "\"Checksum\":\"(\\d+)\"").Groups[1].Value;
                    HttpResponseMessage saved = Post(client, "editasset.aspx?new=1", "assettype", "16", "assetname", "G01-PRN", "ipaddress", "10.77.0.1", "manufacturer", "HP",
                        "state", "1", "purchased", "01/02/2026", "manufacturerlock", "on", "customfield1", "abc", "chksm", checksum);
                    // The new asset is found by the key the check used, though the save posted
                    // only ipaddress, not au.
                    asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = @p0", key));
                    Assert.Equal(HttpStatusCode.Found, saved.StatusCode);
                    Assert.EndsWith("asset.aspx?AssetID=" + asset, saved.Headers.Location.ToString());
                    // The fields are joined with || into one string. The purchase field is read
                    // day first, so its first two digits become the day of the stored date, and
                    // the checkbox value on is stored as 1.
                    Assert.Equal("HP|1|abc|2026-02-01", Sql.Scalar(site.Database, "SELECT Manufacturer || '|' || Manufacturerlock || '|' || Custom1 || '|' || substr(PurchaseDate, 1, 10) FROM tblAssetCustom WHERE AssetID = @p0", asset));

                    string edit = client.GetStringAsync("editasset.aspx?AssetID=" + asset).Result;
                    Assert.Contains("id=\"purchased\" value=\"01/02/2026\"", edit);
                    Assert.Contains("id=\"au\" name=\"au\" value=\"10.77.0.1\\1\"", edit);
                    // This edit posts the key as au with the same checksum, adds the group through
                    // assetgroups and leaves manufacturerlock out.
                    Post(client, "editasset.aspx?AssetID=" + asset, "assettype", "16", "assetname", "G01-PRN", "description", "Second floor", "au", key, "chksm", checksum, "assetgroups", group.ToString());
                    Assert.Equal("Second floor", Sql.Scalar(site.Database, "SELECT Description FROM tblAssets WHERE AssetID = @p0", asset));
                    Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT Manufacturerlock FROM tblAssetCustom WHERE AssetID = @p0", asset)));   // not posted: unlocked
                    Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetGroupLink WHERE AssetID = @p0 AND AssetGroupID = @p1", asset, group)));

                    // A checksum of 1 does not match, so the page redirects back to the edit form
                    // and the name is not changed.
                    HttpResponseMessage refused = Post(client, "editasset.aspx?AssetID=" + asset, "assettype", "16", "assetname", "CHANGED", "au", key, "chksm", "1");
                    Assert.EndsWith("editasset.aspx?AssetID=" + asset, refused.Headers.Location.ToString());
                    Assert.Equal("G01-PRN", Sql.Scalar(site.Database, "SELECT AssetName FROM tblAssets WHERE AssetID = @p0", asset));
                }
            }
            finally
            {
                // Links go before the group itself, and both are removed even when an assert
                // fails.
                Sql.Execute(site.Database, "DELETE FROM tblAssetGroupLink WHERE AssetGroupID = @p0", group);
                Sql.Execute(site.Database, "DELETE FROM tblAssetGroups WHERE AssetGroupID = @p0", group);
            }
        }
    }
}
