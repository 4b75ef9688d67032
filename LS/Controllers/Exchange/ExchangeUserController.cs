using System;
using System.Data;
using System.Linq;
using LS.DAL;
using LS.Models.Exchange;

namespace LS.Controllers.Exchange
{
    /// <summary>The users' mailboxes of the scanned Exchange servers, as the user page's Exchange tab shows them.</summary>
    public class ExchangeUserController
    {
        private readonly ExchangeUserRepository _repository;
        private readonly ExchangeServerController _exchangeServerController;

        public ExchangeUserController(ExchangeUserRepository repository, ExchangeServerController exchangeServerController)
        {
            _repository = repository;
            _exchangeServerController = exchangeServerController;
        }

        /// <summary>The user with its server, mailbox, groups and licence; null where no user mailbox has the id.</summary>
        public ExchangeUser GetExchangeUser(int userId)
        {
            DataTable table = _repository.GetExchangeUser(userId);
            ExchangeUser user = RowMapper.MapFirst<ExchangeUser>(table);
            if (user == null) return null;
            ExchangeMailbox mailbox = RowMapper.Map<ExchangeMailbox>(table.Rows[0]);
            mailbox.Addresses = table.Rows[0]["EmailAddresses"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
            user.Mailboxes.Add(mailbox);
            string license = table.Rows[0]["License"].ToString();
            if (license != "") user.Licenses.Add(new ExchangeLicense { LicenseId = license, LicenseName = license });
            user.Groups = RowMapper.MapAll<ExchangeGroup>(_repository.GetExchangeUserGroups(userId));
            user.Server = _exchangeServerController.GetExchangeServer(user.ServerId);
            return user;
        }
    }
}
