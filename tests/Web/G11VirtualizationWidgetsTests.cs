using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The widgets of the scanned virtualization servers.</summary>
    [Collection("Web")]
    public class G11VirtualizationWidgetsTests
    {
        private readonly WebConsole site;

        public G11VirtualizationWidgetsTests(WebConsole site)
        {
            this.site = site;
        }

        private int Insert(string sql, string key, string table, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + table));
        }

        private static string Text(string page)
        {
            return Regex.Replace(Regex.Replace(Regex.Replace(page, "<script.*?</script>|<form.*?</form>", "", RegexOptions.Singleline), "<[^>]*>|&nbsp;", " "), "\\s+", " ");
        }

        [Fact]
        public void The_vcenter_widget_shows_each_vcenters_hosts_with_their_guests_datastores_and_networks_as_chosen()
        {
            int vcenterAsset = Insert("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G11VC', 'G11VC', -1)", "AssetID", "tblAssets");
            int hostAsset = Insert("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G11ESX', 'G11ESX', -1)", "AssetID", "tblAssets");
            int vcenter = Insert("INSERT INTO tblVmwareVcenters (AssetID) VALUES (@p0)", "VcenterID", "tblVmwareVcenters", vcenterAsset);
            int datacenter = Insert("INSERT INTO tblVmwareDatacenters (VcenterID, Name) VALUES (@p0, 'G11 DC')", "DatacenterID", "tblVmwareDatacenters", vcenter);
            int host = Insert("INSERT INTO tblVmwareInfo (AssetID, DatacenterId) VALUES (@p0, @p1)", "VmwareID", "tblVmwareInfo", hostAsset, datacenter);
            Sql.Execute(site.Database, "INSERT INTO tblVmwareGuest (HostID, Name) VALUES (@p0, 'G11 guest VM')", host);
            Sql.Execute(site.Database, "INSERT INTO tblVmwareDatastores (HostID, DatacenterID, Name) VALUES (@p0, @p1, 'G11 datastore')", host, datacenter);
            Sql.Execute(site.Database, "INSERT INTO tblVmwareNetwork (HostID, Name) VALUES (@p0, 'G11 VM network')", host);
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string widget = G11WidgetSettingsTests.Widget(site, client, "Widgets/vCenterOverview.aspx");
                    string page = Text(client.GetStringAsync("Widgets/vCenterOverview.aspx?TabControlID=" + widget).Result);
                    Assert.Contains("G11VC Hosts (1) G11ESX (1) G11 guest VM Datastores (1) G11 datastore Networks (1) G11 VM network", page);
                    G11DashboardTests.Post(client, "Widgets/vCenterOverview.aspx?TabControlID=" + widget, "__VIEWSTATE", "", "showguests", "on", "showstorages", "on", "vcenterheight", "x");
                    page = client.GetStringAsync("Widgets/vCenterOverview.aspx?TabControlID=" + widget).Result;
                    Assert.Contains("G11 datastore", page);
                    Assert.DoesNotContain("G11ESX", page);          // no hosts, so no guests either
                    Assert.DoesNotContain("G11 VM network", page);
                    Assert.Contains("height: auto;", page);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblVmwareNetwork WHERE HostID = @p0", host);
                Sql.Execute(site.Database, "DELETE FROM tblVmwareDatastores WHERE HostID = @p0", host);
                Sql.Execute(site.Database, "DELETE FROM tblVmwareGuest WHERE HostID = @p0", host);
                Sql.Execute(site.Database, "DELETE FROM tblVmwareInfo WHERE VmwareID = @p0", host);
                Sql.Execute(site.Database, "DELETE FROM tblVmwareDatacenters WHERE DatacenterID = @p0", datacenter);
                Sql.Execute(site.Database, "DELETE FROM tblVmwareVcenters WHERE VcenterID = @p0", vcenter);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID IN (@p0, @p1)", vcenterAsset, hostAsset);
            }
        }
    }
}
