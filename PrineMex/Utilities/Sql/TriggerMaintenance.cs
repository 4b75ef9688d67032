using System;
using System.Data;

namespace PrineMex.Utilities.Sql
{
    /// <summary>
    /// The keys of the SQL Server procedures spListData and spSaveData that the version 20 upgrade
    /// script takes off before it runs and puts back after. No file shows what the keys are, so
    /// these refuse; only a SQL Server database below version 20 reaches them.
    /// </summary>
    public static class TriggerMaintenance
    {
        public static void AddSpListDataKeys(IDbConnection connection, bool upgrade)
        {
            throw new NotSupportedException("The spListData keys are not known to this build.");
        }

        public static void RemoveSpListDataKeys(IDbConnection connection, bool upgrade)
        {
            throw new NotSupportedException("The spListData keys are not known to this build.");
        }

        public static void RemoveSpSaveDataKeyProteger(IDbConnection connection, bool upgrade)
        {
            throw new NotSupportedException("The spSaveData key is not known to this build.");
        }
    }
}
