using System;

namespace LS.Models.Intune
{
    /// <summary>The state of an action sent to an Intune device (tblIntuneDeviceActionResult): a wipe, a sync, a restart.</summary>
    public class IntuneDeviceActionResult
    {
        public string ActionName;
        public string ActionState;
        public DateTime? StartDateTime;
        public DateTime? LastUpdatedDateTime;
    }
}
