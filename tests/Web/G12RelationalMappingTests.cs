/*
 * Walks one relation type through the relational mapping actions endpoint. The add form is fetched
 * and posted, and the new id is read as the highest RelationTypeID. The name cell is then edited
 * in place and checked on the list page. A blank name and an add without a name must both be
 * refused before the type is removed. The added id ties every later step together, since the edit,
 * the refusals and the removal all post it.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12RelationalMappingTests
    {
        private const string Actions = "configuration/RelationalMapping/RelationalMappingActions.aspx";
        private readonly WebConsole site;

        public G12RelationalMappingTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_relation_type_is_added_from_its_form_edited_in_place_listed_and_removed()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // A GET of the add action returns the form itself, which must contain the reverse
                // name field posted next.
                Assert.Contains("name=\"reversename\"", client.GetStringAsync(Actions + "?action=addrelationtype").Result);
                string added = G12Client.Post(client, Actions + "?action=addrelationtype", "__VIEWSTATE", "", "name", "Cabled to", "reversename", "Cable of", "icon10", "network10.png", "icon16", "network16.png");
                // MAX finds the row just added only because the tests of the Web collection run
                // one after another.
                string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(RelationTypeID) FROM tsysAssetRelationTypes"));
                Assert.StartsWith("{\"Error\":false", added);
                // The answer lists name, reverse name and id in that order, e.g. "Cabled
                // to","Cable of",5, for a new id of 5.
                Assert.Contains("\"Cabled to\",\"Cable of\"," + id + ",", added);   // as the table's template row orders them

                // the name cell is being edited: the row posts its other cells and the new value
                string edited = G12Client.Post(client, Actions, "action", "relationtypestable", "RelationType", id, "RelationTypenameReverse", "Cable of",
                    "RelationTypeIcon10", "network10.png", "RelationTypeIcon16", "network16.png", "value", "Wired to");
                // The edit answers with the new cell value wrapped in a row and a table, [["Wired
                // to"]].
                Assert.Contains("[[\"Wired to\"]]", edited);
                Assert.Contains("<td axis=\"RelationTypename\" >Wired to</td>", client.GetStringAsync("configuration/RelationalMapping/Default.aspx").Result);

                // A name of a single space counts as empty and the edit is refused.
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions, "action", "relationtypestable", "RelationType", id, "RelationTypenameReverse", "Cable of",
                    "RelationTypeIcon10", "a", "RelationTypeIcon16", "b", "value", " "));
                Assert.Contains("\"Emsg\":\"Fill in a name and a reverse name.\"", G12Client.Post(client, Actions + "?action=addrelationtype", "__VIEWSTATE", "", "name", "", "reversename", "x"));

                G12Client.Post(client, Actions, "action", "removerelationtype", "RelationType", id);
                // The removal's answer isn't checked; the count of rows with the id is what proves
                // the type is gone.
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysAssetRelationTypes WHERE RelationTypeID = @p0", id)));
            }
        }
    }
}
