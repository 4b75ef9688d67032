/*
 * Passes listing and adding of Linux custom file scanning paths straight through to the repository
 * given at construction.
 */
using System.Data;
using LS.DAL.CustomFileScanning;

namespace LS.Controllers.CustomFileScanning
{
    public class LinuxFileScanningController
    {
        private readonly LinuxFileScanningRepository repository;

        public LinuxFileScanningController(LinuxFileScanningRepository repository)
        {
            this.repository = repository;
        }

        public DataTable GetFileScanning()
        {
            return repository.GetFileScanning();
        }

        /// <summary>
        /// Returns whatever int the repository's Add gives back for this path and enabled flag.
        /// </summary>
        public int Add(string filePath, bool enabled)
        {
            return repository.Add(filePath, enabled);
        }
    }
}
