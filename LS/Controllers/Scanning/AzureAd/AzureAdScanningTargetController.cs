/*
 * Reads Azure AD scanning targets through the repository given at construction, naming the table
 * and the column to pass.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.AzureAd;

namespace LS.Controllers.Scanning.AzureAd
{
    public class AzureAdScanningTargetController
    {
        private readonly ScanningTargetRepository repository;

        public AzureAdScanningTargetController(ScanningTargetRepository repository)
        {
            this.repository = repository;
        }

        public List<AzureAdScanningTarget> GetAllScanningTargets(string filter)
        {
            // The filter argument does not reach the query, so every call asks for the same
            // targets.
            return repository.GetScanningTargets<AzureAdScanningTarget>("tsysAzureAdScanningTargets", "Name");
        }
    }
}
