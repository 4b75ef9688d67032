using System.ComponentModel;

namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// How this installation was set up; stored as a number in tsysConfig.InstallationMode.
    /// </summary>
    public enum InstallationMode
    {
        [Description("Standard")]
        Standard = 0,
        [Description("Smart install")]
        SmartInstall = 1,
        [Description("Active slave")]
        ActiveSlave = 2
    }
}
