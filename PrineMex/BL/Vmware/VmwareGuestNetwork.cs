namespace PrineMex.BL.Vmware
{
    public class VmwareGuestNetwork
    {
    }
}
