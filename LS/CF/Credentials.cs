using System;

namespace LS.CF
{
    /// <summary>The scanning credentials page (Scanning/Credentials/): a banner while no credential of one's own is stored.</summary>
    public static class Credentials
    {
        public static void Load(ref bool showAddCredentialsBanner)
        {
            showAddCredentialsBanner = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysCredentials WHERE GlobalKey = 0")) == 0;
        }
    }
}
