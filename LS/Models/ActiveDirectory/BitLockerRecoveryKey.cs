using System;

namespace LS.Models.ActiveDirectory
{
    /// <summary>A BitLocker recovery key that the directory holds for a computer (tblADBitLockerRecoveryKeys).</summary>
    public class BitLockerRecoveryKey
    {
        public string RecoveryKey;
        public string RecoveryGuid;
        public DateTime? Created;
    }
}
