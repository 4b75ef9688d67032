using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The hardware pages inside asset.master: a section's rows (the database object Web50hw, Web50hwlinux or Web50hwmac + subdet).</summary>
    [Collection("Web")]
    public class G01HardwareTests
    {
        private readonly WebConsole site;

        public G01HardwareTests(WebConsole site)
        {
            this.site = site;
        }

        private int Asset(string name, int type)
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES (@p0, @p0, @p1)", name, type);
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) VALUES (@p0, 1)", id);
            return id;
        }

        private static string Get(HttpClient client, string url)
        {
            HttpResponseMessage response = client.GetAsync(url).Result;
            string page = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + response.StatusCode + " " + page);
            return page;
        }

        [Fact]
        public void The_windows_linux_and_mac_pages_show_a_sections_rows_with_the_keyboards_layout_named()
        {
            int pc = Asset("G01B-PC", -1);
            Sql.Execute(site.Database, "INSERT INTO tblKeyboard (AssetID, Caption, Layout) VALUES (@p0, 'G01B keyboard', '00000409')", pc);
            int linux = Asset("G01B-LNX", 2);
            Sql.Execute(site.Database, "INSERT INTO tblLinuxSystem (AssetID, OsRelease) VALUES (@p0, 'Debian 12 g01b')", linux);
            int mac = Asset("G01B-MAC", 3);
            Sql.Execute(site.Database, "INSERT INTO tblMacOSInfo (AssetID, SystemVersion) VALUES (@p0, 'macOS 14 g01b')", mac);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string keyboard = Get(client, "hardware.aspx?AssetID=" + pc + "&win=1&maindet=devices&cfgname=Keyboard&subdet=Keyboard&long=1");
                Assert.Contains("G01B-PC", keyboard);                                   // the asset master's header
                Assert.Contains("maindet=ie&amp;cfgname=IEACTIVEX", keyboard);           // the Windows hardware menu
                Assert.Contains("G01B keyboard", keyboard);
                Assert.Contains("<b>Layout name:&nbsp;</b></td><td valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\">US<a href=\"https://kbdlayout.info/kbdus\"", keyboard);
                Assert.Contains("No information found", Get(client, "hardware.aspx?AssetID=" + pc + "&maindet=devices&cfgname=Tape&subdet=Tape&long=1"));

                Assert.Contains("hardwarelinux.aspx?AssetID=" + linux + "&lin=1&maindet=System&subdet=System&long=1", Get(client, "asset.aspx?AssetID=" + linux));
                Assert.Contains("Debian 12 g01b", Get(client, "hardwarelinux.aspx?AssetID=" + linux + "&maindet=System&subdet=System&long=1"));
                Sql.Execute(site.Database, "INSERT INTO tblCitrixHost (PoolID, IsMaster, AssetID, Name) VALUES (0, 1, @p0, 'g01b-xenhost')", linux);
                try
                {
                    string xen = Get(client, "hardwarelinux.aspx?AssetID=" + linux + "&lin=1&xen=1&maindet=xenserver&cfgname=Host&subdet=Host&long=1");
                    Assert.Contains("because of your license type", xen);                // the host's section stays behind the licence
                    Assert.DoesNotContain("g01b-xenhost", xen);
                }
                finally
                {
                    Sql.Execute(site.Database, "DELETE FROM tblCitrixHost WHERE AssetID = @p0", linux);
                }
                Assert.Contains("macOS 14 g01b", Get(client, "hardwaremac.aspx?AssetID=" + mac + "&maindet=applemac&cfgname=OS&subdet=MacOS&long=1"));
            }
        }
    }
}
