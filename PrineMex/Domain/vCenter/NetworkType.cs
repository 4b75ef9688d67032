namespace PrineMex.Domain.vCenter
{
    /// <summary>
    /// The kind of a VMware network (tblVmwareNetwork.NetworkType).
    /// </summary>
    public enum NetworkType
    {
        Physical
    }
}
