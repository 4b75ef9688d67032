using System.Collections.Generic;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.ActiveDirectory;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.Repositories.ActiveDirectory
{
    /// <summary>
    /// The BitLocker recovery keys of computer accounts in tblADBitLockerRecoveryKeys.
    /// </summary>
    public class BitLockerRecoveryKeyRepository
    {
        /// <summary>
        /// Every call here works on the caller's context, so the factory is not kept.
        /// </summary>
        public BitLockerRecoveryKeyRepository(IDbContextFactory dbContextFactory)
        {
        }

        public void RemoveByAdObjectId(int adObjectId, DatabaseContext context)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, "DELETE FROM tblADBitLockerRecoveryKeys WHERE ADObjectID = @id", DB.Instance.NewDBParameter("@id", adObjectId));
        }

        public void AddAndSave(List<BitLockerRecoveryKey> keys, DatabaseContext context)
        {
            foreach (var key in keys)
                DB.Instance.ExecuteNonQuery(context.Connection, "INSERT INTO tblADBitLockerRecoveryKeys (ADObjectID, RecoveryKey, RecoveryGuid, Created) VALUES (@id, @key, @guid, @created)",
                    DB.Instance.NewDBParameter("@id", key.AdObjectId), DB.Instance.NewDBParameter("@key", key.RecoveryKey),
                    DB.Instance.NewDBParameter("@guid", key.RecoveryGuid), DB.Instance.NewDBParameter("@created", key.Created));
        }
    }
}
