/*
 * Reads the helpdesk's cache pages and checks that each lists the items of its kind, that an id
 * picks out one item, and that an unknown id answers "Item not found". An e-mail template and a
 * credential mapping are seeded first, and the mapping is removed in a finally block so that it
 * does not stay in the shared database.
 */
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The cache pages (~/Cache/, G04): the helpdesk's cached items, all of a kind or one by its id, inside Cache.master.</summary>
    [Collection("Web")]
    public class G04CacheTests
    {
        private readonly WebConsole site;

        public G04CacheTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_cache_pages_list_the_items_of_their_kind_and_one_by_its_id()
        {
            // The template inserted here must show through the EmailTemplate page.
            Sql.Execute(site.Database, "INSERT INTO htblemailtemplates (name, subject) VALUES (@p0, @p1)", "Ticket received", "We got your ticket");
            using (HttpClient client = G12Client.Admin(site))
            {
                string states = client.GetStringAsync("Cache/State.aspx").Result;               // precompiled, inside Cache.master
                Assert.Contains("id=\"cachenavigation\"", states);
                Assert.Contains("Name: Closed</br>", states);
                Assert.Contains("Name: Open", states);
                // id=1 narrows the page to state 1, Closed, so Open is gone.
                string one = client.GetStringAsync("Cache/State.aspx?id=1").Result;
                Assert.Contains("Name: Closed", one);
                Assert.DoesNotContain("Name: Open", one);
                // An id with no item gives a page with "Item not found" rather than an error
                // status.
                Assert.Contains("Item not found", client.GetStringAsync("Cache/State.aspx?id=999").Result);

                Assert.Contains("Subject: We got your ticket", client.GetStringAsync("Cache/EmailTemplate.aspx").Result);
                Assert.Contains("Name: Low", client.GetStringAsync("Cache/Priority.aspx").Result);   // markup page
                Assert.Contains("Name: Appointment", client.GetStringAsync("Cache/EventType.aspx").Result);   // code-behind only

                // The mapping borrows the lowest existing CredID, so it needs at least one
                // credential row in the database.
                Sql.Execute(site.Database, "INSERT INTO tsysCredentialMappings (MappingType, Target, CredID) SELECT 1, 'g04.example', MIN(CredID) FROM tsysCredentials");
                try
                {
                    Assert.Contains("Mapping: g04.example", client.GetStringAsync("Cache/CredentialMapping.aspx").Result);
                    // Mapping ids are "type|target", with the bar URL-encoded as %7C; a target
                    // that does not exist gives "Item not found".
                    Assert.Contains("ItemID: g04.example", client.GetStringAsync("Cache/CredentialMapping.aspx?id=1%7Cg04.example").Result);   // by "type|target"
                    Assert.Contains("Item not found", client.GetStringAsync("Cache/CredentialMapping.aspx?id=1%7Cnone.example").Result);
                }
                finally
                {
                    Sql.Execute(site.Database, "DELETE FROM tsysCredentialMappings WHERE Target = 'g04.example'");
                }
            }
        }
    }
}
