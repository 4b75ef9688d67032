using System;

namespace LS
{
    public partial class License
    {
        /// <summary>The last day of the agent trial (<see cref="AgentTrial"/>); no key is decoded here, so none.</summary>
        public DateTime AgentTrialValidTo;

        /// <summary>True where the key lets the installation scan past its asset limit; only a decoded key could.</summary>
        public bool IsIgnoreAssetLimitAllowed()
        {
            return false;
        }

        /// <summary>True where <paramref name="assetCount"/> assets take more than 95 % of the limit.</summary>
        public bool Above95PercentOfAssetLimit(int assetCount)
        {
            return assetCount > Assets * 0.95;
        }

        /// <summary>The days left of the 10 days of grace after the last valid day (none once they are over).</summary>
        public int GraceDaysLeft
        {
            get { return Math.Max(0, (Validto.AddDays(10) - DateTime.Now).Days); }
        }
    }
}
