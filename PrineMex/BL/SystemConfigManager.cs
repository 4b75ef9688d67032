/*
 * Each write-only property runs one UPDATE through DB.Instance with no WHERE, so the value lands
 * in every row of tsysConfig.
 */
using System;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL;

namespace PrineMex.BL
{
    /// <summary>
    /// Writes each setting straight into the tsysConfig row.
    /// </summary>
    public class SystemConfigManager : ISystemConfig
    {
        public int Schemaversion
        {
            set => Set("Schemaversion", value);
        }

        public DateTime LastUpdateCheck
        {
            set => Set("LastUpdateCheck", value);
        }

        public bool IsExtendedDisplayScanningEnabled
        {
            set => Set("IsExtendedDisplayScanningEnabled", value);
        }

        private static void Set(string column, object value)
        {
            // The column name is pasted into the SQL text, and only the value is a parameter.
            DB.Instance.ExecuteNonQuery($"UPDATE tsysConfig SET {column} = @value", DB.Instance.NewDBParameter("@value", value));
        }
    }
}
