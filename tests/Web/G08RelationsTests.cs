/*
 * Checks an asset's relation editor. It seeds two assets, a relation type, one relation with the
 * printer asset as parent and the host as child, and a user relation from the host to an OU. It
 * then opens the editor for the host and looks for the parent link, the start-date field named
 * after the relation's ID, the comment, the OU link and the relation-type option.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The relation editor of editasset.aspx (Asset/Relations/EditRelations.aspx).</summary>
    [Collection("Web")]
    public class G08RelationsTests
    {
        private readonly WebConsole site;

        public G08RelationsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_relation_editor_lists_the_assets_parents_children_and_users_and_offers_the_relation_types()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('REL-HOST', 'REL-HOST', -1)");
            int host = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('REL-PRINTER', 'REL-PRINTER', 16)");
            int printer = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tsysAssetRelationTypes (Name, ReverseName, RelationTypeIcon16) VALUES ('Prints for', 'Printed by', 'printer16.png')");
            int type = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(RelationTypeID) FROM tsysAssetRelationTypes"));
            // StartDate 2024-02-03 is expected back day first, as 03/02/2024.
            Sql.Execute(site.Database, "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, StartDate, Comments) VALUES (@p0, @p1, @p2, '2024-02-03', 'desk 4')", printer, host, type);
            int relation = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(RelationID) FROM tblAssetRelations"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetUserRelations (AssetID, OU, Type) VALUES (@p0, 'OU=Finance,DC=corp,DC=local', @p1)", host, type);

            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("Asset/Relations/EditRelations.aspx?AssetID=" + host).Result;
                Assert.Contains("asset.aspx?assetid=" + printer + "\">REL-PRINTER", page);      // its parent
                Assert.Contains("id=\"startdateasset" + relation + "\"", page);
                Assert.Contains("03/02/2024", page);
                Assert.Contains("value=\"desk 4\"", page);
                // The OU is URL-encoded in the link: '=' becomes %3d and ',' becomes %2c.
                Assert.Contains("@OU=OU%3dFinance%2cDC%3dcorp%2cDC%3dlocal", page);                 // the OU relation
                // The option's value is the new type's ID and its data-icon is the
                // RelationTypeIcon16 stored above.
                Assert.Contains("<option value=\"" + type + "\" data-icon=\"printer16.png\">Prints for</option>", page);
                // The printer ID has 999 appended as text, so 42 would become 42999; that asset is
                // expected to have no relations, so the editor shows its empty text.
                Assert.Contains("No asset relations yet.", client.GetStringAsync("Asset/Relations/EditRelations.aspx?AssetID=" + printer + "999").Result);
            }
        }
    }
}
