/*
 * Reads and deletes stored directory groups. GetAllIncludingAdObjects lists each tblADGroups row
 * together with the account name and domain from tblADObjects. Remove deletes a group's row,
 * memberships, properties, BitLocker keys and object row through AdObjectRemover.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain.ActiveDirectory;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.ActiveDirectory
{
    public class AdGroupManager : IAdGroupManager
    {
        private readonly IDB db;

        public AdGroupManager(IDB db)
        {
            this.db = db ?? throw new ArgumentNullException(nameof(db));
        }

        public List<AdGroup> GetAllIncludingAdObjects(IDbContext context)
        {
            // The LEFT JOIN keeps groups that have no tblADObjects row; their joined columns come
            // back as DBNull.
            using (DataTable table = db.ExecuteDataset(context.Connection, "SELECT g.ADObjectID, g.Name, o.sAMAccountName, o.Domain FROM tblADGroups g LEFT JOIN tblADObjects o ON o.ADObjectID = g.ADObjectID"))
            {
                // AdObject is null whenever Domain is DBNull, which also covers an object row
                // whose domain is empty in the database.
                return table.Rows.Cast<DataRow>().Select(row => new AdGroup
                {
                    ADObjectID = Convert.ToInt32(row["ADObjectID"]),
                    Name = Utils.FixDbNull<string>(row["Name"]),
                    AdObject = row["Domain"] == DBNull.Value ? null : new AdObject { ADObjectID = Convert.ToInt32(row["ADObjectID"]), SamAccountName = Utils.FixDbNull<string>(row["sAMAccountName"]), Domain = Utils.FixDbNull<string>(row["Domain"]) }
                }).ToList();
            }
        }

        public void Remove(AdGroup group, IDbContext context)
        {
            // The group is removed by its ADObjectID, so its other fields are not read.
            AdObjectRemover.Remove(db, context, "tblADGroups", group.ADObjectID);
        }
    }
}
