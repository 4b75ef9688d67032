/*
 * A service of a SqlServer instance, with its state and start mode as text.
 */
namespace PrineMex.Domain.SQL_Server
{
    public class SqlServerService
    {
        public string Name { get; set; }
        public string State { get; set; }
        public string StartMode { get; set; }
    }
}
