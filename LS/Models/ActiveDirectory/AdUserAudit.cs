using System;

namespace LS.Models.ActiveDirectory
{
    /// <summary>A directory user's account and password state (tblADusers); a value the scan didn't read stays null.</summary>
    public class AdUserAudit
    {
        public bool IsEnabled;
        public DateTime? ExpirationDate;
        public DateTime? LockoutDate;
        public DateTime? LastLogon;
        public DateTime? PasswordLastSet;
        public bool? PasswordRequired;
        public bool? PasswordNeverExpires;
        public DateTime? PasswordExpirationDate;
        public bool? UserCannotChangePassword;
        public DateTime? PasswordChangeableDate;
    }
}
