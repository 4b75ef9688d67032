using System.Collections.Generic;
using LS.Models.AutoUpdate;

namespace LS.Models.ViewModels.AutoUpdate
{
    /// <summary>The auto-update page: its settings (the page loads the updates found and the history beside them).</summary>
    public class AutoUpdateViewModel
    {
        public AutoUpdateConfig Config;
    }

    /// <summary>The auto-update history: a page of ten installations, their number, the servers and the filter.</summary>
    public class AutoUpdateHistoryViewModel
    {
        public bool Any;
        public int Amount;
        public List<AutoUpdateLog> History = new List<AutoUpdateLog>();
        public List<string> Servers = new List<string>();
        public AutoUpdateHistoryFilter Filter = new AutoUpdateHistoryFilter();
    }

    /// <summary>The history's filter boxes (filter1 server, filter2 version, filter3 description, filter5 status), the box last typed in and the page.</summary>
    public class AutoUpdateHistoryFilter
    {
        public string ScanServer = "";
        public string Version = "";
        public string Description = "";
        public string Status = "";
        public int Selected;
        public int Page;
    }
}
