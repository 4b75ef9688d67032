namespace PrineMex.Domain.Lec
{
    public class CloudConfiguration
    {
    }
}
