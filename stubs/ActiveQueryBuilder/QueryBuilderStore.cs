// Stand-in for the commercial ActiveQueryBuilder library's web store (not available here): the query builders that
// the report editor keeps on the server, by their id. Only the member the web console calls.
using System.Collections.Generic;

namespace ActiveQueryBuilder.Web.Server
{
    public static class QueryBuilderStore
    {
        private static readonly Dictionary<string, object> builders = new Dictionary<string, object>();

        /// <summary>The query builder kept under the id, or null.</summary>
        public static object Get(string id)
        {
            lock (builders)
            {
                object builder;
                builders.TryGetValue(id, out builder);
                return builder;
            }
        }
    }
}
