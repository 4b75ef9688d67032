using PrineMex.IBL.Softwares;

namespace PrineMex.BL.Softwares
{
    /// <summary>
    /// The unique software names that installed software rows point at.
    /// </summary>
    public class SoftwareUniManager : ISoftwareUniManager
    {
    }
}
