using System.Data.Common;

namespace PrineMex.Utilities.Data
{
    /// <summary>
    /// The insert, update and delete commands of a data adapter, kept for the next adapter of the
    /// same table.
    /// </summary>
    public class SQLCommands
    {
        public DbCommand DBInsertCommand { get; private set; }
        public DbCommand DBUpdateCommand { get; private set; }
        public DbCommand DBDeleteCommand { get; private set; }

        public static SQLCommands Create(IDB db)
        {
            return new SQLCommands
            {
                DBInsertCommand = db.NewDbCommand(),
                DBUpdateCommand = db.NewDbCommand(),
                DBDeleteCommand = db.NewDbCommand()
            };
        }
    }
}
