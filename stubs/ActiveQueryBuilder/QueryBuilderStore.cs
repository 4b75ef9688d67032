// Stand-in for the commercial ActiveQueryBuilder library's web store (not available here): the query builders that
// the report editor keeps on the server, by their id. Only the members the web console calls.
using System.Collections.Generic;

namespace ActiveQueryBuilder.Web.Server
{
    public static class QueryBuilderStore
    {
        private static readonly Dictionary<string, QueryBuilder> builders = new Dictionary<string, QueryBuilder>();

        /// <summary>The query builder kept under the id, or null.</summary>
        public static QueryBuilder Get(string id)
        {
            lock (builders)
            {
                QueryBuilder builder;
                builders.TryGetValue(id ?? "", out builder);
                return builder;
            }
        }

        /// <summary>A new query builder kept under the id, in place of the one kept there before.</summary>
        public static QueryBuilder Create(string id)
        {
            lock (builders) return builders[id] = new QueryBuilder();
        }

        public static void Remove(string id)
        {
            lock (builders) builders.Remove(id ?? "");
        }
    }

    /// <summary>A query builder: the SQL that its page's editor last sent.</summary>
    public class QueryBuilder
    {
        public string SQL = "";
    }
}
