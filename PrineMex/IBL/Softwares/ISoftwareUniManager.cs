namespace PrineMex.IBL.Softwares
{
    /// <summary>
    /// The unique software names that installed software rows point at (tblSoftwareUni).
    /// </summary>
    public interface ISoftwareUniManager
    {
    }
}
