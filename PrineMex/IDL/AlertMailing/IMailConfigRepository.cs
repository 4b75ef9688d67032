/*
 * Reads all alert mail configurations through a concrete DatabaseContext.
 */
using System.Collections.Generic;
using PrineMex.DL;
using PrineMex.Domain.AlertMailing;

namespace PrineMex.IDL.AlertMailing
{
    public interface IMailConfigRepository
    {
        IEnumerable<MailConfig> GetAll(DatabaseContext context);
    }
}
