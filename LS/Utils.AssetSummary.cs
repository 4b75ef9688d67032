using System.Data;
using LS.DAL;

namespace LS
{
    public static partial class Utils
    {
        /// <summary>A model filled from the row's columns of the same names.</summary>
        public static T DataRowToObject<T>(DataRow row) where T : new()
        {
            return RowMapper.Map<T>(row);
        }

        public static System.Collections.Generic.List<T> DataTableToList<T>(DataTable table) where T : new()
        {
            return RowMapper.MapAll<T>(table);
        }
    }
}
