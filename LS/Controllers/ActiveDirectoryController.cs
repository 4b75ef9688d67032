/*
 * Reads the directory data of assets from the repository passed to the constructor and reshapes
 * its rows. Group rows become AdGroup objects whose numeric groupType is turned into words by
 * GroupTypeName, recovery keys are mapped by RowMapper, the last scan time becomes a nullable
 * DateTime, and user domains become a list of strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.DAL;
using LS.Models.ActiveDirectory;

namespace LS.Controllers
{
    /// <summary>The Active Directory data of assets and users.</summary>
    public partial class ActiveDirectoryController
    {
        /// <summary>
        /// Set once by the constructor; every lookup of this class goes through it.
        /// </summary>
        private readonly ActiveDirectoryRepository _repository;

        public ActiveDirectoryController(ActiveDirectoryRepository repository)
        {
            _repository = repository;
        }

        public List<AdGroup> GetAssetAdGroups(int assetId)
        {
            // ADObjectID is cast straight to int, so that column must hold an int; the other
            // columns go through ToString.
            return _repository.GetAssetAdGroups(assetId).Rows.Cast<DataRow>().Select(x => new AdGroup
            {
                AdObjectId = (int)x["ADObjectID"],
                Name = x["Name"].ToString(),
                Description = x["Description"].ToString(),
                Type = GroupTypeName(Utils.FixDbNull<int>(x["GroupType"]))
            }).ToList();
        }

        public List<BitLockerRecoveryKey> GetBitLockerRecoveryKeys(int assetId)
        {
            return RowMapper.MapAll<BitLockerRecoveryKey>(_repository.GetBitLockerRecoveryKeys(assetId));
        }

        /// <summary>When the directory scan last read the asset's computer object; null where it never did.</summary>
        public DateTime? GetLastScan(int assetId)
        {
            object last = _repository.GetLastScan(assetId);
            // A null and a DBNull result both give null; any other value goes through
            // Convert.ToDateTime.
            return last == null || last == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(last);
        }

        public List<string> GetAllUserdomains()
        {
            // One string per row of the Userdomain column, in the order the repository returns
            // them.
            return _repository.GetAllUserdomains().Rows.Cast<DataRow>().Select(x => x["Userdomain"].ToString()).ToList();
        }

        /// <summary>The directory's groupType flags: 2 global, 4 domain local, 8 universal; the sign bit makes it a security group.</summary>
        private static string GroupTypeName(int groupType)
        {
            // The scope bits are tested in the order 4, 8, 2, so a value with several set takes
            // the first match; with none set the scope is empty.
            string scope = (groupType & 4) != 0 ? "Domain local" : (groupType & 8) != 0 ? "Universal" : (groupType & 2) != 0 ? "Global" : "";
            string kind = groupType < 0 ? "security group" : "distribution group";
            // For -2147483646 (sign bit plus 2) this gives "Global security group"; for 0 the
            // empty scope is trimmed away, leaving "distribution group".
            return (scope + " " + kind).Trim();
        }
    }
}
