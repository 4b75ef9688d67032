/*
 * Runs raw SQL through the shared DB instance on the connection of the context passed in. One
 * query tells whether an agent is in an exclusive group, and the other inserts the default group
 * row.
 */
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.IBL.Echo;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.Echo
{
    /// <summary>
    /// The agents' groups (tsysEchoGroups); the default group takes the agents that no other group
    /// takes, relayed by the given server.
    /// </summary>
    public class EchoGroupManager : IEchoGroupManager
    {
        public bool GetIsExclusive(string assetUnique, string ipAddress, string mac, IDbContext context)
        {
            // A member matches by unique key, IP or MAC, and each test is skipped when its value
            // is empty. Nulls become empty strings first, so a missing identifier never matches
            // members whose column is empty. When all three are empty, the count is 0.
            object count = DB.Instance.ExecuteScalar(context.Connection,
                "SELECT COUNT(*) FROM tsysEchoGroupMembers m INNER JOIN tsysEchoGroups g ON g.GroupID = m.GroupID WHERE g.IsExclusive = 1 AND ((@unique <> '' AND m.AssetUnique = @unique) OR (@ip <> '' AND m.IPAddress = @ip) OR (@mac <> '' AND m.Mac = @mac))",
                DB.Instance.NewDBParameter("@unique", assetUnique ?? string.Empty), DB.Instance.NewDBParameter("@ip", ipAddress ?? string.Empty), DB.Instance.NewDBParameter("@mac", mac ?? string.Empty));
            // Any count above zero gives true, so membership in several exclusive groups counts
            // the same as one.
            return System.Convert.ToInt32(count) > 0;
        }

        public void CreateDefaultEchoGroup(AsServer asServer, DatabaseContext context)
        {
            // Each call inserts a new 'Default' row, because this statement does not check for one
            // already there.
            DB.Instance.ExecuteNonQuery(context.Connection, "INSERT INTO tsysEchoGroups (GroupName, Servername, IsDefault) VALUES ('Default', @servername, 1)",
                DB.Instance.NewDBParameter("@servername", asServer.Servername));
        }
    }
}
