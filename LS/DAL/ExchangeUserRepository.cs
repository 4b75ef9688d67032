/*
 * Reads one mailbox by MailboxID and the group mailboxes it belongs to. Users and groups share
 * tblExchangeMailbox, and the user query tells them apart by IsGroup.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>The users' mailboxes of the scanned Exchange servers (tblExchangeMailbox) and the groups they are members of.</summary>
    public class ExchangeUserRepository
    {
        public DataTable GetExchangeUser(int userId)
        {
            // IsGroup = 0 leaves group mailboxes out, so a group's MailboxID gives an empty table.
            // MailboxID comes back as UserId.
            return DB.ExecuteDataset(@"SELECT MailboxID AS UserId, ServerAssetID AS ServerId, Domain, Mailbox, DisplayName, WindowsEmailAddress, Alias, EmailAddresses,
    RecipientType, RecipientTypeDetails, IsMailboxEnabled, UMEnabled, OWAEnabled, ActiveSyncEnabled, WhenMailboxCreated, License
FROM tblExchangeMailbox WHERE MailboxID = @userId AND IsGroup = 0", DB.NewDBParameter("@userId", userId));
        }

        public DataTable GetExchangeUserGroups(int userId)
        {
            // tblExchangeGroupMember links a member mailbox to a group mailbox. Each link where
            // this mailbox is the member gives one group row, with the group's MailboxID as
            // GroupId, sorted by Mailbox.
            return DB.ExecuteDataset(@"SELECT tblExchangeMailbox.MailboxID AS GroupId, tblExchangeMailbox.Mailbox AS Name, tblExchangeMailbox.DisplayName,
    tblExchangeMailbox.DistinguishedName, tblExchangeMailbox.GroupType, tblExchangeMailbox.IsDirSynced, tblExchangeMailbox.OrganizationalUnit,
    tblExchangeMailbox.RecipientTypeDetails, tblExchangeMailbox.WhenCreatedUTC, tblExchangeMailbox.WhenChangedUTC
FROM tblExchangeGroupMember INNER JOIN tblExchangeMailbox ON tblExchangeMailbox.MailboxID = tblExchangeGroupMember.GroupMailboxID
WHERE tblExchangeGroupMember.MemberMailboxID = @userId ORDER BY tblExchangeMailbox.Mailbox", DB.NewDBParameter("@userId", userId));
        }
    }
}
