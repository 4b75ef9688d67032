/*
 * Declares the data a page holds: a table of scan servers and a set of relay settings, bundled in
 * one view model that is passed as the type argument of the page's base class.
 */
using System;
using System.Data;
using LS;

public partial class Scanning_Echo_RemoteServiceConfiguration : ViewStatePage<Scanning_Echo_RemoteServiceConfiguration.RelayViewModel>
{
    public class RelayViewModel
    {
        public DataTable Scanservers { get; set; }
        public RelayConfiguration RelayConfig { get; set; }
    }

    public class RelayConfiguration
    {
        public bool Enabled { get; set; }
        /// <summary>
        /// Nullable, so a relay with no agent key can be represented.
        /// </summary>
        public Guid? AgentKey { get; set; }
        public string ServerName { get; set; }
        public bool OverrideAvailable { get; set; }
        public string RelayErrorMessage { get; set; }
        public bool RequestValidation { get; set; }
        public bool RequestOverride { get; set; }
    }
}
