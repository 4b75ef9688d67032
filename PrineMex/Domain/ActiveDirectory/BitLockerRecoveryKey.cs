using System;

namespace PrineMex.Domain.ActiveDirectory
{
    /// <summary>
    /// A BitLocker recovery password that the directory keeps under a computer account, a row of
    /// tblADBitLockerRecoveryKeys.
    /// </summary>
    public class BitLockerRecoveryKey
    {
        public int AdObjectId { get; set; }
        public string RecoveryKey { get; set; }
        public string RecoveryGuid { get; set; }
        public DateTime? Created { get; set; }
    }
}
