namespace PrineMex.Domain.vCenter
{
    /// <summary>
    /// A network device of a VMware guest (tblVmwareGuestNetwork).
    /// </summary>
    public class VmwareGuestNetwork
    {
        public string Mac { get; set; }
    }
}
