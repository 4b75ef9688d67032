namespace PrineMex.Utilities.Data
{
    /// <summary>
    /// A table that a delete joins to choose its rows: Table's JoinColumn (Column where none is
    /// given) equals Column of FromTable (the table deleted from where none is given).
    /// </summary>
    public class JoinTable
    {
        public JoinTable(string table, string column, string joinColumn, string fromTable = null)
        {
            Table = table;
            Column = column;
            JoinColumn = joinColumn ?? column;
            FromTable = fromTable;
        }

        public string Table { get; }
        public string Column { get; }
        public string JoinColumn { get; }
        public string FromTable { get; }
    }
}
