/*
 * Drives the asset mapping actions handler over HTTP as a logged-in administrator, then checks
 * each effect in the handler's replies, in the rendered pages and in the rows it writes. The first
 * test walks one SNMP OID through add, duplicate refusal, column search, field edits and removal.
 * The second does the same for a user-defined asset type. Each step works on the row left by the
 * step before it, so the order of calls inside a test matters.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>
    /// Tests in the "Web" collection run one after another and share one WebConsole instance, so
    /// rows one test leaves behind can be seen by the next.
    /// </summary>
    [Collection("Web")]
    public class G12AssetMappingTests
    {
        /// <summary>
        /// Every request in both tests goes to this one handler, with the action picked either by
        /// query string or by a posted "action" field.
        /// </summary>
        private const string Actions = "Configuration/Assetmapping/AssetMappingActions.aspx";
        /// <summary>
        /// This one string is the key for add, search, edit and remove, and the table's JSON also
        /// reports it back as the row id.
        /// </summary>
        private const string Oid = "1.3.6.1.4.1.11.2.3.9";
        private readonly WebConsole site;

        /// <summary>
        /// xUnit hands in the collection's shared WebConsole, which gives both the base address for
        /// requests and the database for direct checks.
        /// </summary>
        public G12AssetMappingTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_snmp_oid_is_mapped_to_a_type_found_by_the_tables_search_edited_and_removed()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // The add dialog must offer asset type 16 before the post below uses it, so the
                // new mapping points at a type the dialog actually lists.
                Assert.Contains("<option value=\"16\">Printer</option>", client.GetStringAsync(Actions + "?action=adddevice").Result);
                // The empty __VIEWSTATE mirrors the dialog's form. The reply is not checked; the
                // refusal of the second add is what proves this row was stored.
                G12Client.Post(client, Actions + "?action=adddevice", "__VIEWSTATE", "", "OID", Oid, "assetType", "16", "model", "LaserJet", "manufacturer", "HP");
                // A repeat add with the same OID must be refused with the handler's message even
                // though model and manufacturer are left out.
                Assert.Contains("\"Emsg\":\"This SNMP OID is already mapped.\"", G12Client.Post(client, Actions + "?action=adddevice", "__VIEWSTATE", "", "OID", Oid, "assetType", "16"));

                // Each sSearch_n filters its own column: "11.2.3" matches part of the OID and
                // "Printer" the type name. sEcho must come back unchanged, here 2.
                string found = client.GetStringAsync(Actions + "?action=getassetmapping&sEcho=2&iDisplayStart=0&iDisplayLength=40&sSearch_0=11.2.3&sSearch_1=Printer").Result;
                Assert.Contains("\"sEcho\":2", found);
                Assert.Contains("\"DT_RowId\":\"" + Oid + "\"", found);
                // A type-column search that matches nothing gives zero display records, which
                // shows the filter narrows the rows rather than being ignored.
                Assert.Contains("\"iTotalDisplayRecords\":0", client.GetStringAsync(Actions + "?action=getassetmapping&sEcho=3&sSearch_1=Windows").Result);

                // Inline edit as the table's script sends it: changedField names the column and
                // value carries the new model text.
                G12Client.Post(client, Actions + "?action=SaveAsset", "row_id", Oid, "model", "", "oid", Oid, "manufacturer", "HP", "changedField", "model", "value", "LaserJet 4");
                // SelectDevice and AllowOverwrite take id and value from the query string alone
                // and post an empty form.
                G12Client.Post(client, Actions + "?action=SelectDevice&id=" + Oid + "&val=-1");
                G12Client.Post(client, Actions + "?action=AllowOverwrite&id=" + Oid + "&val=true");
                // The three columns are joined with '|' so one scalar covers all edits: type set
                // to -1, the edited model, and AllowOverwrite stored as 1 for "true".
                Assert.Equal("-1|LaserJet 4|1", Convert.ToString(Sql.Scalar(site.Database, "SELECT AssetType || '|' || Model || '|' || AllowOverwrite FROM tsysOIDLookup WHERE OID = @p0", Oid)));

                G12Client.Post(client, Actions + "?action=removesnmp&id=" + Oid);
                // The whole table is counted, not just this OID, so the zero also shows no other
                // mapping was left by earlier steps.
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysOIDLookup")));
            }
        }

        [Fact]
        public void An_asset_type_is_added_renamed_listed_and_removed()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // The reply holds the new row but the test takes the type id from the highest
                // AssetType, which is right only if nothing else inserts a type in between.
                string added = G12Client.Post(client, Actions + "?action=addassettype", "__VIEWSTATE", "", "name", "Drone", "icon10", "d10.png", "icon16", "d16.png", "icon48", "d48.png");
                string type = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(AssetType) FROM tsysAssetTypes"));
                Assert.Contains("\"Drone\"," + type + ",\"d10.png\"", added);   // as the table's template row orders them
                // A name of only a space is refused with Error true.
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions + "?action=addassettype", "__VIEWSTATE", "", "name", " "));
                // The rename goes as a table row post: all three icon names are sent again next to
                // the new name in "value".
                G12Client.Post(client, Actions, "action", "edittsysassettypes", "AssetType", type, "AssetTypeIcon10", "d10.png", "AssetTypeIcon16", "d16.png", "AssetTypeIcon48", "d48.png", "value", "UAV");
                string page = client.GetStringAsync("configuration/AssetMapping/Default.aspx").Result;
                Assert.Contains("axis=\"AssetTypename\" >UAV</td>", page);
                // The lookahead keeps the match inside this type's row. From id="<type>" it only
                // crosses characters that do not begin "</tr>" before reaching the remove link.
                Assert.Matches("id=\"" + type + "\">((?!</tr>)[\\s\\S])*rel=\"removeassettype\"", page);   // the user's types can be removed
                // The JSON list pairs each type's name with its id, so the rename must show there
                // as well.
                Assert.Contains("[\"UAV\"," + type + "]", client.GetStringAsync("configuration/AssetMapping/getJson.aspx?action=getassettypes").Result);
                G12Client.Post(client, Actions, "action", "removeassettype", "AssetType", type);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysAssetTypes WHERE AssetType = @p0", type)));
            }
        }
    }
}
