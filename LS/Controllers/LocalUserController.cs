using LS.DAL;
using LS.Models;

namespace LS.Controllers
{
    /// <summary>The computers' local user accounts.</summary>
    public class LocalUserController
    {
        private readonly LocalUserRepository _repository;

        public LocalUserController(LocalUserRepository repository)
        {
            _repository = repository;
        }

        /// <summary>The local account; null where the computer has none of the name.</summary>
        public LocalUser GetLocalUser(string computername, string username)
        {
            return RowMapper.MapFirst<LocalUser>(_repository.GetLocalUser(computername, username));
        }
    }
}
