/*
 * Follows the navigation link to the database options page, checks the data source line and the
 * table sizes loaded by a second request, and saves the log shrink choice. The finally block
 * resets that choice directly in the database.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12DatabaseTests
    {
        private readonly WebConsole site;

        public G12DatabaseTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_database_page_shows_the_compact_database_its_tables_rows_and_saves_the_log_shrinking()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // the navigation's link, then the page's own relative request for the sizes
                string folder = client.GetAsync("Configuration/DatabaseOptions").Result.Headers.Location.OriginalString;
                // The redirect target is used as a folder prefix, so the sizes request resolves
                // the way the page's relative URL does.
                string page = client.GetStringAsync(folder).Result;
                Assert.Contains("<div id=\"navigationLeft\">", page);
                Assert.Contains("<td>SQL Compact: data/ralvorix.sdf</td>", page);
                Assert.Contains("options.aspx?action=getsizes", page);

                string sizes = client.GetStringAsync(folder + "options.aspx?action=getsizes").Result;
                // tsysConfig holds exactly one row; \s* allows any whitespace between the two
                // cells.
                Assert.Matches(@"<td>tsysConfig</td>\s*<td>1</td>", sizes);

                // The choice is stored inverted: posting shrink=false must set DoNotShrinkLogFiles
                // to true.
                G12Client.Post(client, "configuration/DatabaseOptions/Options.aspx?description=Shrink database log&action=shrinkLog", "shrink", "false");
                Assert.True(Convert.ToBoolean(Sql.Scalar(site.Database, "SELECT DoNotShrinkLogFiles FROM tsysConfig")));
            }
            finally
            {
                Sql.Execute(site.Database, "UPDATE tsysConfig SET DoNotShrinkLogFiles = 0");
            }
        }
    }
}
