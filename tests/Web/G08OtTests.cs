/*
 * Checks the OT bus page and the OT summary section for one PLC asset. The Ids are GUID strings
 * made in the test, so the rows can refer to each other without reading keys back. The rows are a
 * main module, a bus under it, a CPU module on that bus tied to the PLC asset, and a second module
 * on the same bus. The bus page is requested with the main module's Id, and the summary section is
 * expected to answer with an empty body.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>An OT (operational technology) module's buses (Asset/Ot/BusConfigs.aspx) and its summary section.</summary>
    [Collection("Web")]
    public class G08OtTests
    {
        private readonly WebConsole site;

        public G08OtTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_bus_page_draws_the_main_modules_bus_with_its_modules_and_the_summary_waits_for_its_toggle()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('PLC-G08', 'PLC-G08', 296)");
            int plc = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            string main = Guid.NewGuid().ToString(), bus = Guid.NewGuid().ToString();
            Sql.Execute(site.Database, "INSERT INTO tblOTMainModule (Id, Route) VALUES (@p0, '10.7.0.1')", main);
            Sql.Execute(site.Database, "INSERT INTO tblOTBusConfig (Id, MainModuleId, [Index], Name, MaxSize, [Type]) VALUES (@p0, @p1, 0, 'Rack 0', 4, 0)", bus, main);
            // The CPU module reuses the main module's GUID as its Id. It is the only module with
            // an AssetId, which is what links the PLC asset to this bus.
            Sql.Execute(site.Database, "INSERT INTO tblOTModule (Id, AssetId, BusConfigId, Name, ComponentType, PositionInBusConfig) VALUES (@p0, @p1, @p2, 'CPU 1212C', 1, 0)", main, plc, bus);
            // The second module has no asset and sits at PositionInBusConfig 2 on the same bus.
            Sql.Execute(site.Database, "INSERT INTO tblOTModule (Id, BusConfigId, Name, ComponentType, PositionInBusConfig) VALUES (@p0, @p1, 'AI 4x13BIT', 2, 2)", Guid.NewGuid().ToString(), bus);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("Asset/Ot/BusConfigs.aspx?AssetID=" + plc + "&moduleId=" + main).Result;
                Assert.Contains("data-bus-config-id=\"" + bus + "\"", page);
                Assert.Contains("title=\"CPU 1212C\"", page);
                Assert.Contains("[0,2]", page);                                            // the second module's slot
                // The body is trimmed before the comparison, so only whitespace may come back.
                Assert.Equal("", client.GetStringAsync("Asset/Summary/Ot.aspx?AssetID=" + plc + "&type=296").Result.Trim());
            }
        }
    }
}
