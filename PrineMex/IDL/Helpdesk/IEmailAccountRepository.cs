/*
 * Reads all helpdesk email accounts through a concrete DatabaseContext.
 */
using System.Collections.Generic;
using PrineMex.DL;
using PrineMex.Domain.Helpdesk;

namespace PrineMex.IDL.Helpdesk
{
    public interface IEmailAccountRepository
    {
        IEnumerable<EmailAccount> GetAll(DatabaseContext context);
    }
}
