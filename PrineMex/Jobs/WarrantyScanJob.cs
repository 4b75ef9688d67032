using System;
using PrineMex.Interfaces;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Every minute, and at start, runs one pass of the warranty lookup over the assets that wait
    /// in the warranty queue (IWarrantyScanning.StartScanning).
    /// </summary>
    public class WarrantyScanJob : JobDefinition
    {
        private readonly IWarrantyScanning warrantyScanning;

        public WarrantyScanJob(IWarrantyScanning warrantyScanning)
            : base(TimeSpan.FromMinutes(1))
        {
            this.warrantyScanning = warrantyScanning ?? throw new ArgumentNullException(nameof(warrantyScanning));
            this.TriggerOnStartup = true;
        }

        public override void Execute(JobExecutionResultEventArgs e) => this.warrantyScanning.StartScanning();
    }
}
