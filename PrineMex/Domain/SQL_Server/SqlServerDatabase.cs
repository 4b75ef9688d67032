/*
 * A database of a SqlServer instance: its name and a nullable size.
 */
namespace PrineMex.Domain.SQL_Server
{
    public class SqlServerDatabase
    {
        public string Name { get; set; }
        public decimal? Size { get; set; }
    }
}
