using System;
using System.Collections.Generic;

namespace LS.Models.AzureAd.Widgets
{
    /// <summary>The devices of a group (an empty name: of none), and how many of them are enabled.</summary>
    public class AzureAdDeviceAmountPerGroup
    {
        public string GroupName;
        public int Enabled;
        public int Total;
    }
}
