using System.Data;

namespace LS
{
    public static partial class DB
    {
        /// <summary>A page of the rows of a stored database object: <paramref name="length"/> rows from row
        /// <paramref name="start"/> on (the history report pages through web50fullhistory).</summary>
        public static DataTable ExecuteObject(string name, int start, int length)
        {
            DataTable rows = ExecuteObject(name);
            DataTable page = rows.Clone();
            for (int i = start; i < rows.Rows.Count && i < start + length; i++) page.ImportRow(rows.Rows[i]);
            return page;
        }
    }
}
