namespace LS
{
    public partial class License
    {
        /// <summary>The agents that the license lets be active (none without a valid key).</summary>
        public int LicensedAgents;
        /// <summary>True while the license is a trial that lets every agent be active.</summary>
        public bool AgentTrial;
    }
}
