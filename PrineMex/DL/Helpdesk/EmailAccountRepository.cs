/*
 * The helpdesk's mail accounts (htblemailaccounts), on the context's connection or, for none, on a
 * connection of its own.
 */
using System.Collections.Generic;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Helpdesk;
using PrineMex.IDL.Helpdesk;
using PrineMex.Utilities;

namespace PrineMex.DL.Helpdesk
{
    public class EmailAccountRepository : IEmailAccountRepository
    {
        public IEnumerable<EmailAccount> GetAll(DatabaseContext context)
        {
            using (DatabaseContext own = context == null ? new DatabaseContext() : null)
            using (DataTable table = DB.Instance.ExecuteDataset((context ?? own).Connection,
                "SELECT *, incomingmailserver AS ServerIncoming, SMTPserver AS ServerOutgoing FROM htblemailaccounts ORDER BY accountid"))
            {
                return Utils.DataTableToList<EmailAccount>(table);
            }
        }
    }
}
