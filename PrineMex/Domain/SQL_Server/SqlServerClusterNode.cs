/*
 * One node of a SqlServerCluster, known only by its name.
 */
namespace PrineMex.Domain.SQL_Server
{
    public class SqlServerClusterNode
    {
        public string Name { get; set; }
    }
}
