using System;
using System.Collections.Generic;

namespace LS.Models.ViewModels.AzureAd
{
    /// <summary>The users of a group (an empty name: of none), and how many of them are enabled.</summary>
    public class AzureAdUserAmountPerGroup
    {
        public string GroupName;
        public int Enabled;
        public int Total;
    }
}
