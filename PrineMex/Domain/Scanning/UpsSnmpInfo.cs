using System.Collections.Generic;
using System.Data;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// What a UPS told over SNMP, by tblUps column.
    /// </summary>
    public class UpsSnmpInfo
    {
        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

        public void FillDataRow(DataRow row)
        {
            foreach (var value in this.Values)
            {
                if (row.Table.Columns.Contains(value.Key))
                {
                    row[value.Key] = value.Value;
                }
            }
        }
    }
}
