/*
 * Passes reads of chosen configuration columns straight through to the repository given at
 * construction.
 */
using System.Data;
using LS.DAL;

namespace LS.Controllers
{
    public class ConfigController
    {
        private readonly ConfigRepository repository;

        public ConfigController(ConfigRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// The row holds only the columns named in the array.
        /// </summary>
        public DataRow GetConfig(string[] columns)
        {
            return repository.GetConfig(columns);
        }
    }
}
