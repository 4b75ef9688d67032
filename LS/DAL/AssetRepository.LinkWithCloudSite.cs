/*
 * Counts all rows of tblAssets and returns the total as an integer.
 */
using System;

namespace LS.DAL
{
    public partial class AssetRepository
    {
        public int GetAssetCount()
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets"));
        }
    }
}
