using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.IBL.Echo;

namespace PrineMex.BL.Echo
{
    /// <summary>
    /// The agents' groups (tsysEchoGroups); the default group takes the agents that no other group
    /// takes, relayed by the given server.
    /// </summary>
    public class EchoGroupManager : IEchoGroupManager
    {
        public void CreateDefaultEchoGroup(AsServer asServer, DatabaseContext context)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, "INSERT INTO tsysEchoGroups (GroupName, Servername, IsDefault) VALUES ('Default', @servername, 1)",
                DB.Instance.NewDBParameter("@servername", asServer.Servername));
        }
    }
}
