namespace PrineMex.Domain.ActiveDirectory
{
    public class AdObjectStatusInfo
    {
    }
}
