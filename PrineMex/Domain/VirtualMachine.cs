namespace PrineMex.Domain
{
    public class VirtualMachine
    {
    }
}
