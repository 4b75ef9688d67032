/*
 * Holds the repository shared by both halves of this partial class and lists every scan server
 * through it.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models;

namespace LS.Controllers
{
    public partial class ScanServerController
    {
        private readonly ScanServerRepository repository;

        public ScanServerController(ScanServerRepository repository)
        {
            this.repository = repository;
        }

        public List<ScanServer> GetScanServers()
        {
            return repository.GetScanServers();
        }
    }
}
