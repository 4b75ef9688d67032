using System;
using System.Collections.Generic;
using LS.Enums;

namespace LS.Models.LsAgent
{
    /// <summary>A group of LsAgent assets (tsysEchoGroups) with the scanning servers its agents send their scans to, in order.</summary>
    public class LsAgentGroup
    {
        public int GroupID;
        public Guid LsAgentGroupID;
        public string Name = "";
        public bool Default;
        public LsAgentGroupState Status = LsAgentGroupState.Enabled;
        public int? ScheduleID;
        public bool? IsExclusive;
        public bool AutoUpdate;
        public int NumberOfAssets;
        public List<LsAgentGroupUrl> Urls = new List<LsAgentGroupUrl>();
    }

    /// <summary>A scanning server that a group's agents send their scans to (tsysEchoGroupUrls).</summary>
    public class LsAgentGroupUrl : ScanServer
    {
        public int EchoUrlID;
    }
}
