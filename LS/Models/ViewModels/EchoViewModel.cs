using System.Collections.Generic;
using System.Data;
using LS.Models.LsAgent;

namespace LS.Models.ViewModels
{
    /// <summary>The LsAgent pages (Scanning/Echo/): the groups, a group with its servers and assets, the relay.</summary>
    public class EchoViewModel
    {
        public List<LsAgentGroup> EchoAssetGroups = new List<LsAgentGroup>();
        public List<LsAgentGroup> Groups = new List<LsAgentGroup>();
        public LsAgentGroup Group;
        public List<ScanServer> Urls = new List<ScanServer>();
        public DataTable Schedules;
        public DataTable Scanservers;
        public List<int> GroupAssets = new List<int>();
        public string MinVersion;
        public string CurrentVersion;
        public DataTable Assets;
        public int TotalAssets;
        public int Sort = 2;
        public string Order = "ASC";
        public int Page = 1;
        public LsAgentRelayConfig RelayConfig;
        public DataRow Config;
    }

    /// <summary>The relay that LsAgents outside the network reach the scanning server through (tsysEchoRelayConfig).</summary>
    public class LsAgentRelayConfig
    {
        public bool Enabled;
        public System.Guid? AgentKey;
        public string ServerName = "";
        public bool OverrideAvailable;
        public string RelayErrorMessage = "";
        public bool RequestValidation;
        public bool RequestOverride;
    }
}
