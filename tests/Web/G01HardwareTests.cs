/*
 * Checks the hardware pages inside the asset master for Windows, Linux and Mac assets. Each test
 * seeds assets through the Asset helper and adds section rows by direct inserts, then reads pages
 * with a signed-in client. Every page goes through Get, which fails on any status other than OK. A
 * section that only has to open is therefore checked by calling Get alone. The tests cover one row
 * per platform, a licence-gated section, whole Linux and Mac menus, and the configuration report's
 * title block.
 */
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

        /// <summary>
        /// Adds an asset of the given type with a tblAssetCustom row in state 1 and returns its id.
        /// The id is read back as the largest AssetID, which assumes no other insert runs in
        /// between.
        /// </summary>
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
            // Assert.True with a message is used so that a failure shows the url, the status and
            // the error page's body.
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
                // The url names the section by maindet, cfgname and subdet. win=1 adds the Windows
                // hardware menu that is checked two lines below.
                string keyboard = Get(client, "hardware.aspx?AssetID=" + pc + "&win=1&maindet=devices&cfgname=Keyboard&subdet=Keyboard&long=1");
                Assert.Contains("G01B-PC", keyboard);                                   // the asset master's header
                Assert.Contains("maindet=ie&amp;cfgname=IEACTIVEX", keyboard);           // the Windows hardware menu
                Assert.Contains("G01B keyboard", keyboard);
                // The layout is stored as a code, and the page must show its name followed by a
                // link, inside this exact cell markup.
                Assert.Contains("<b>Layout name:&nbsp;</b></td><td valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\">US<a href=\"https://kbdlayout.info/kbdus\"", keyboard);
                // No tape rows were seeded, so this section must answer OK with its empty message.
                Assert.Contains("No information found", Get(client, "hardware.aspx?AssetID=" + pc + "&maindet=devices&cfgname=Tape&subdet=Tape&long=1"));

                // The Linux asset's summary must link to the System section of its hardware page.
                Assert.Contains("hardwarelinux.aspx?AssetID=" + linux + "&lin=1&maindet=System&subdet=System&long=1", Get(client, "asset.aspx?AssetID=" + linux));
                Assert.Contains("Debian 12 g01b", Get(client, "hardwarelinux.aspx?AssetID=" + linux + "&maindet=System&subdet=System&long=1"));
                // Seeded only for this check and deleted in the finally block, so the host row
                // never reaches later tests even when an assert fails.
                Sql.Execute(site.Database, "INSERT INTO tblCitrixHost (PoolID, IsMaster, AssetID, Name) VALUES (0, 1, @p0, 'g01b-xenhost')", linux);
                try
                {
                    string xen = Get(client, "hardwarelinux.aspx?AssetID=" + linux + "&lin=1&xen=1&maindet=xenserver&cfgname=Host&subdet=Host&long=1");
                    // The page still answers OK but shows the licence message in place of the
                    // rows, which is why the host's name must be absent.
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

        [Fact]
        public void Every_section_of_the_linux_and_mac_menus_opens_and_shows_its_rows()
        {
            int linux = Asset("G01B-LNX2", 2), mac = Asset("G01B-MAC2", 3);
            Sql.Execute(site.Database, "INSERT INTO tblLinuxMemoryDevices (AssetID, Locator, Size) VALUES (@p0, 'DIMM g01b', '8192 MB')", linux);
            Sql.Execute(site.Database, "INSERT INTO tblMacNetworkVolumes (AssetID, Name, MountPoint) VALUES (@p0, 'share', '/Volumes/g01b')", mac);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Each entry is maindet|subdet. The bar becomes &subdet= in the url, so
                // "disk|Volumes" asks for maindet=disk&subdet=Volumes.
                string[] linuxSections = { "hardware|PhysicalProcessor", "hardware|Processor", "hardware|Memorycontroller", "hardware|Bios",
                    "hardware|Baseboard", "hardware|Sound", "hardware|Memorymodules", "hardware|pcicards", "hardware|Enclosure", "display|Video",
                    "disk|physicalharddisks", "disk|Volumes", "disk|VolumeGroups", "disk|PhysicalVolumes", "disk|LogicalVolumes", "disk|Cdrom",
                    "scannedinfo|FileInfo", "userinfo|LinuxUsers", "userinfo|LinuxGroups", "userinfo|LinuxUsersInGroups", "xenserver|PCIs",
                    "xenserver|PhysicalCPUs", "xenserver|CrashDumps", "xenserver|ExtraInfo_1", "xenserver|Patches" };
                // These sections only have to open with status OK; their contents are not checked.
                foreach (string section in linuxSections)
                    Get(client, "hardwarelinux.aspx?AssetID=" + linux + "&maindet=" + section.Replace("|", "&subdet=") + "&long=1");
                // Asked for with long=0, unlike the walk above, and must still list the seeded
                // memory device.
                Assert.Contains("DIMM g01b", Get(client, "hardwarelinux.aspx?AssetID=" + linux + "&maindet=hardware&cfgname=MemoryDevices&subdet=Memorydevices&long=0"));
                foreach (string section in new[] { "hardware|System", "hardware|Memorydevices", "devices|Modem", "devices|Firewire", "display|Display", "disk|Cdrom" })
                    Get(client, "hardwaremac.aspx?AssetID=" + mac + "&maindet=" + section.Replace("|", "&subdet=") + "&long=1");
                // Sent without the long value, and must still list the seeded volume's mount
                // point.
                Assert.Contains("/Volumes/g01b", Get(client, "hardwaremac.aspx?AssetID=" + mac + "&maindet=networkinfo&cfgname=networkvolumes&subdet=NetworkVolumes"));
            }
        }

        [Fact]
        public void The_configuration_report_titles_the_asset_with_its_description_and_title_block()
        {
            int pc = Asset("G01B-CFGREP", -1);
            Sql.Execute(site.Database, "UPDATE tblAssets SET Description = 'g01b build box', IPAddress = '10.9.8.7' WHERE AssetID = @p0", pc);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = Get(client, "configrep.aspx?AssetID=" + pc);
                Assert.Contains("G01B-CFGREP - g01b build box", page);                    // incdescription.aspx
                // Carriage returns are dropped so that the expected \n between the cells matches
                // whichever line endings the page is written with.
                Assert.Contains("<b>IP address:&nbsp;</b></td>\n        <td valign=\"top\" class=\"stippel\" width=\"100%\">10.9.8.7</td>", page.Replace("\r", "")); // inc-comptitel.aspx
                Assert.Contains(">Windows</td>", page);
            }
        }
    }
}
